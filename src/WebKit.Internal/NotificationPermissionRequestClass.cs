/*
 * Gives this type's native class struct, only a GObject class struct, a managed layout and an
 * owning handle: Create fills a g_malloc block with zeros, ReleaseHandle hands it to g_free, and
 * the public class carries the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public struct NotificationPermissionRequestClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class NotificationPermissionRequestClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		/// <summary>
		/// Private, so every instance comes from Create and its pointer came from g_malloc,
		/// matching the g_free in ReleaseHandle.
		/// </summary>
		private NotificationPermissionRequestClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static NotificationPermissionRequestClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<NotificationPermissionRequestClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new NotificationPermissionRequestClassData (), memory, false);
			return new NotificationPermissionRequestClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class NotificationPermissionRequestClass {
		public Internal.NotificationPermissionRequestClassOwnedHandle Handle { get; }

		public NotificationPermissionRequestClass (Internal.NotificationPermissionRequestClassOwnedHandle handle) => Handle = handle;
	}
}
