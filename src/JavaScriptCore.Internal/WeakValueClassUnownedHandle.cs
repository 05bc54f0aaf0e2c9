/*
 * Borrows a weak value class struct; Copy duplicates its bytes into a new owned handle that frees
 * them.
 */
using System;
using System.Runtime.InteropServices;
using GLib;

namespace JavaScriptCore.Internal {
	public class WeakValueClassUnownedHandle : WeakValueClassHandle {
		internal WeakValueClassUnownedHandle () : base (false) {
		}

		public WeakValueClassUnownedHandle (IntPtr ptr) : base (false)
		{
			SetHandle (ptr);
		}

		private static WeakValueClassUnownedHandle nullHandle;
		public static WeakValueClassUnownedHandle NullHandle {
			// Zero-pointer singleton created on first access.
			get { return nullHandle ?? (nullHandle = new WeakValueClassUnownedHandle ()); }
		}

		public WeakValueClassOwnedHandle Copy ()
		{
			var size = Marshal.SizeOf<WeakValueClassData> ();
			return new WeakValueClassOwnedHandle (Functions.Memdup2 (handle, (uint) size));
		}

		protected override bool ReleaseHandle ()
		{
			// Not called while ownsHandle is false.
			throw new Exception("UnownedHandle must not be freed");
		}
	}
}
