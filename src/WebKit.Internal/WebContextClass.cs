/*
 * Gives managed code a zero-filled, g_malloc-backed copy of a native class struct made of a
 * GObject class struct, which its SafeHandle frees with g_free.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public struct WebContextClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class WebContextClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private WebContextClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static WebContextClassOwnedHandle Create ()
		{
			// 136 bytes in a 64-bit process, from the 17 pointer-sized fields of the
			// ObjectClassData shown.
			var size = Marshal.SizeOf<WebContextClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new WebContextClassData (), memory, false);
			return new WebContextClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class WebContextClass {
		public Internal.WebContextClassOwnedHandle Handle { get; }

		public WebContextClass (Internal.WebContextClassOwnedHandle handle) => Handle = handle;
	}
}
