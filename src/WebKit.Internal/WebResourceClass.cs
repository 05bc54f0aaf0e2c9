/*
 * Allocates a zeroed copy of a native class struct consisting of a GObject class struct and frees
 * it with g_free when its owning SafeHandle is released.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public struct WebResourceClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class WebResourceClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private WebResourceClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static WebResourceClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<WebResourceClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new WebResourceClassData (), memory, false);
			return new WebResourceClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	/// <summary>
	/// Only holds the handle and adds no release of its own. The memory lives until the handle is
	/// disposed or finalized.
	/// </summary>
	public class WebResourceClass {
		public Internal.WebResourceClassOwnedHandle Handle { get; }

		public WebResourceClass (Internal.WebResourceClassOwnedHandle handle) => Handle = handle;
	}
}
