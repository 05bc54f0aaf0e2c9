/*
 * Allocates, zero-fills and releases a native class struct consisting of a GObject class struct,
 * through an owning SafeHandle wrapped by a public class.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public struct UserContentFilterStoreClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class UserContentFilterStoreClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private UserContentFilterStoreClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static UserContentFilterStoreClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<UserContentFilterStoreClassData> ();
			// The int size is cast to uint and widened to the nuint that Malloc takes. g_malloc
			// aborts rather than returning null when memory runs out, so the handle made from it
			// is valid.
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new UserContentFilterStoreClassData (), memory, false);
			return new UserContentFilterStoreClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class UserContentFilterStoreClass {
		public Internal.UserContentFilterStoreClassOwnedHandle Handle { get; }

		public UserContentFilterStoreClass (Internal.UserContentFilterStoreClassOwnedHandle handle) => Handle = handle;
	}
}
