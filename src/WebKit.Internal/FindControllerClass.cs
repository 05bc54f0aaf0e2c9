/*
 * Owns the memory of a find controller class struct: Create allocates Marshal.SizeOf bytes, writes
 * a default struct and wraps the pointer; disposal frees it through GLib.Functions.Free. The
 * public class exposes the handle unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public struct FindControllerClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class FindControllerClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private FindControllerClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static FindControllerClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<FindControllerClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new FindControllerClassData (), memory, false);
			return new FindControllerClassOwnedHandle (memory);
		}

		/// <summary>
		/// SafeHandle runs this at most once per handle, so the block is freed once.
		/// </summary>
		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class FindControllerClass {
		public Internal.FindControllerClassOwnedHandle Handle { get; }

		public FindControllerClass (Internal.FindControllerClassOwnedHandle handle) => Handle = handle;
	}
}

// For the `using Gio.Internal;` of FindControllerClassArrayHandle.cs: an empty namespace of another assembly is not seen.
namespace Gio.Internal {
}
