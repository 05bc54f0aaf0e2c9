/*
 * Makes a native class struct, only a GObject class struct, in g_malloc memory with every field
 * zeroed, and releases it with g_free through an owning SafeHandle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public struct WebInspectorClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class WebInspectorClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		/// <summary>
		/// Private: only Create builds this handle, which keeps g_malloc and g_free paired.
		/// </summary>
		private WebInspectorClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static WebInspectorClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<WebInspectorClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new WebInspectorClassData (), memory, false);
			return new WebInspectorClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class WebInspectorClass {
		public Internal.WebInspectorClassOwnedHandle Handle { get; }

		public WebInspectorClass (Internal.WebInspectorClassOwnedHandle handle) => Handle = handle;
	}
}
