/*
 * Builds a file chooser request class struct in GLib memory through Create and frees it when the
 * owning handle is released. The struct mirrors only its parent class data, and the public class
 * keeps the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public struct FileChooserRequestClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class FileChooserRequestClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private FileChooserRequestClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static FileChooserRequestClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<FileChooserRequestClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			// Initializing here means a handle from Create never exposes uninitialized parent
			// class bytes.
			Marshal.StructureToPtr (new FileChooserRequestClassData (), memory, false);
			return new FileChooserRequestClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class FileChooserRequestClass {
		public Internal.FileChooserRequestClassOwnedHandle Handle { get; }

		public FileChooserRequestClass (Internal.FileChooserRequestClassOwnedHandle handle) => Handle = handle;
	}
}
