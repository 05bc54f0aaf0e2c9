/*
 * Gives a media key system permission request class struct, which holds only the parent GObject
 * class data, an owning handle and a public wrapper. Create sizes the block by the marshaled
 * layout, allocates it through GLib, writes a default struct and wraps it; releasing the handle
 * frees that block.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
    public struct MediaKeySystemPermissionRequestClassData {
        public GObject.Internal.ObjectClassData ParentClass;
    }

    public class MediaKeySystemPermissionRequestClassOwnedHandle : SafeHandle {
        public sealed override bool IsInvalid => handle == IntPtr.Zero;

        private MediaKeySystemPermissionRequestClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

        public static MediaKeySystemPermissionRequestClassOwnedHandle Create ()
        {
            var size = Marshal.SizeOf<MediaKeySystemPermissionRequestClassData> ();
            var memory = GLib.Functions.Malloc ((uint) size);
            Marshal.StructureToPtr (new MediaKeySystemPermissionRequestClassData (), memory, false);
            return new MediaKeySystemPermissionRequestClassOwnedHandle (memory);
        }

        /// <summary>
        /// Called only for a valid owned handle, so Free always gets the pointer Create allocated.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }
}

namespace WebKit {
    public class MediaKeySystemPermissionRequestClass {
        public Internal.MediaKeySystemPermissionRequestClassOwnedHandle Handle { get; }

        public MediaKeySystemPermissionRequestClass (Internal.MediaKeySystemPermissionRequestClassOwnedHandle handle) => Handle = handle;
    }
}
