/*
 * Creates a zero-filled copy of a native class struct that contains just a GObject class struct,
 * in g_malloc memory that a SafeHandle frees with g_free, and wraps that handle in a public class.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public struct WebsiteDataAccessPermissionRequestClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class WebsiteDataAccessPermissionRequestClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private WebsiteDataAccessPermissionRequestClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static WebsiteDataAccessPermissionRequestClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<WebsiteDataAccessPermissionRequestClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			// g_malloc does not clear memory, so the default struct is written over it. False
			// since no earlier struct needs its fields freed.
			Marshal.StructureToPtr (new WebsiteDataAccessPermissionRequestClassData (), memory, false);
			return new WebsiteDataAccessPermissionRequestClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class WebsiteDataAccessPermissionRequestClass {
		public Internal.WebsiteDataAccessPermissionRequestClassOwnedHandle Handle { get; }

		public WebsiteDataAccessPermissionRequestClass (Internal.WebsiteDataAccessPermissionRequestClassOwnedHandle handle) => Handle = handle;
	}
}
