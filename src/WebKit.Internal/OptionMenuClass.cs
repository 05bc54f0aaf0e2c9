/*
 * Allocates a zeroed native class struct made of a GObject class struct in GLib memory, frees it
 * through a SafeHandle, and exposes the handle on a public class.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public struct OptionMenuClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class OptionMenuClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private OptionMenuClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static OptionMenuClassOwnedHandle Create ()
		{
			// The unmanaged size. With the ObjectClassData shown, which has 17 pointer-sized
			// fields, that is 136 bytes in a 64-bit process.
			var size = Marshal.SizeOf<OptionMenuClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new OptionMenuClassData (), memory, false);
			return new OptionMenuClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class OptionMenuClass {
		public Internal.OptionMenuClassOwnedHandle Handle { get; }

		public OptionMenuClass (Internal.OptionMenuClassOwnedHandle handle) => Handle = handle;
	}
}
