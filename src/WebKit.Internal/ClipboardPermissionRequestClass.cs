/*
 * Manages a clipboard permission request class struct in native memory. Create measures the
 * marshaled size, allocates that many bytes through GLib, writes a default struct and hands back a
 * handle that frees the block on release; the public class just holds that handle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
    public struct ClipboardPermissionRequestClassData {
        public GObject.Internal.ObjectClassData ParentClass;
    }

    public class ClipboardPermissionRequestClassOwnedHandle : SafeHandle {
        public sealed override bool IsInvalid => handle == IntPtr.Zero;

        private ClipboardPermissionRequestClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

        public static ClipboardPermissionRequestClassOwnedHandle Create ()
        {
            // The marshaled size, not the managed one, is used so the allocation matches what
            // StructureToPtr writes.
            var size = Marshal.SizeOf<ClipboardPermissionRequestClassData> ();
            var memory = GLib.Functions.Malloc ((uint) size);
            Marshal.StructureToPtr (new ClipboardPermissionRequestClassData (), memory, false);
            return new ClipboardPermissionRequestClassOwnedHandle (memory);
        }

        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }
}

namespace WebKit {
    public class ClipboardPermissionRequestClass {
        public Internal.ClipboardPermissionRequestClassOwnedHandle Handle { get; }

        public ClipboardPermissionRequestClass (Internal.ClipboardPermissionRequestClassOwnedHandle handle) => Handle = handle;
    }
}
