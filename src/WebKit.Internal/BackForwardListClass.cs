/*
 * Owns a back-forward list class struct in GLib-allocated memory: Create allocates and initializes
 * it, and ReleaseHandle frees it once when the handle is disposed or finalized. The public class
 * only carries the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public struct BackForwardListClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class BackForwardListClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		/// <summary>
		/// Private, so handles come only from Create, which always passes a pointer it has just
		/// filled.
		/// </summary>
		private BackForwardListClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static BackForwardListClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<BackForwardListClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new BackForwardListClassData (), memory, false);
			return new BackForwardListClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class BackForwardListClass {
		public Internal.BackForwardListClassOwnedHandle Handle { get; }

		public BackForwardListClass (Internal.BackForwardListClassOwnedHandle handle) => Handle = handle;
	}
}
