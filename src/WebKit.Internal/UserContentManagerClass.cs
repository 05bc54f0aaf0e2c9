/*
 * Creates a zeroed native class struct holding a GObject class struct in g_malloc memory and frees
 * it with g_free through a SafeHandle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public struct UserContentManagerClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class UserContentManagerClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private UserContentManagerClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static UserContentManagerClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<UserContentManagerClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new UserContentManagerClassData (), memory, false);
			return new UserContentManagerClassOwnedHandle (memory);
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
	/// Keeps the handle but does not dispose it, so dropping this object frees nothing by itself.
	/// The memory goes when the handle is disposed or finalized.
	/// </summary>
	public class UserContentManagerClass {
		public Internal.UserContentManagerClassOwnedHandle Handle { get; }

		public UserContentManagerClass (Internal.UserContentManagerClassOwnedHandle handle) => Handle = handle;
	}
}
