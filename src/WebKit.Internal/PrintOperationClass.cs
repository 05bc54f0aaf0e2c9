/*
 * Creates a zero-filled copy of a native class struct, a bare GObject class struct, in g_malloc
 * memory and frees it with g_free when its SafeHandle is released.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public struct PrintOperationClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class PrintOperationClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private PrintOperationClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static PrintOperationClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<PrintOperationClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new PrintOperationClassData (), memory, false);
			return new PrintOperationClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			// Create is the only way to build this handle, so its pointer comes from g_malloc and
			// g_free is the matching release.
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class PrintOperationClass {
		public Internal.PrintOperationClassOwnedHandle Handle { get; }

		public PrintOperationClass (Internal.PrintOperationClassOwnedHandle handle) => Handle = handle;
	}
}
