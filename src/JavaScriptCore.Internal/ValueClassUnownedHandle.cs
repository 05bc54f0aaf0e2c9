/*
 * Points at a value class struct it never frees; Copy turns it into an owned duplicate, as the
 * example does with a virtual machine's class pointer.
 */
using System;
using System.Runtime.InteropServices;
using GLib;

namespace JavaScriptCore.Internal {
	public class ValueClassUnownedHandle : ValueClassHandle {
		internal ValueClassUnownedHandle () : base (false) {
		}

		public ValueClassUnownedHandle (IntPtr ptr) : base (false)
		{
			SetHandle (ptr);
		}

		/// <summary>
		/// Created on first access and reused afterwards; it wraps a zero pointer, so IsInvalid is
		/// true.
		/// </summary>
		private static ValueClassUnownedHandle nullHandle;
		public static ValueClassUnownedHandle NullHandle {
			get { return nullHandle ?? (nullHandle = new ValueClassUnownedHandle ()); }
		}

		public ValueClassOwnedHandle Copy ()
		{
			var size = Marshal.SizeOf<ValueClassData> ();
			return new ValueClassOwnedHandle (Functions.Memdup2 (handle, (uint) size));
		}

		/// <summary>
		/// SafeHandle calls this only for handles that own their pointer, and this class passes
		/// false, so disposal never reaches the throw.
		/// </summary>
		protected override bool ReleaseHandle ()
		{
			throw new Exception("UnownedHandle must not be freed");
		}
	}
}
