/*
 * Lets managed code make a zero-filled copy of a native class struct, holding only its GObject
 * parent class struct, in g_malloc memory that a SafeHandle frees with g_free.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public struct NotificationClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class NotificationClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private NotificationClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static NotificationClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<NotificationClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			// g_malloc leaves the block uninitialized, so writing a default struct zeroes every
			// field. False skips freeing old contents, as there are none.
			Marshal.StructureToPtr (new NotificationClassData (), memory, false);
			return new NotificationClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class NotificationClass {
		public Internal.NotificationClassOwnedHandle Handle { get; }

		public NotificationClass (Internal.NotificationClassOwnedHandle handle) => Handle = handle;
	}
}
