/*
 * Makes a zero-filled copy of a native class struct that has only a GObject class struct, in GLib
 * memory owned by a SafeHandle that the public class carries.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
    public struct UserMediaPermissionRequestClassData {
        public GObject.Internal.ObjectClassData ParentClass;
    }

    public class UserMediaPermissionRequestClassOwnedHandle : SafeHandle {
        /// <summary>
        /// A zero pointer counts as invalid, so SafeHandle does not pass it to ReleaseHandle.
        /// </summary>
        public sealed override bool IsInvalid => handle == IntPtr.Zero;

        private UserMediaPermissionRequestClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

        public static UserMediaPermissionRequestClassOwnedHandle Create ()
        {
            var size = Marshal.SizeOf<UserMediaPermissionRequestClassData> ();
            var memory = GLib.Functions.Malloc ((uint) size);
            // Fills the uninitialized g_malloc block with zeros. False because there is no earlier
            // struct there to clean up.
            Marshal.StructureToPtr (new UserMediaPermissionRequestClassData (), memory, false);
            return new UserMediaPermissionRequestClassOwnedHandle (memory);
        }

        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }
}

namespace WebKit {
    public class UserMediaPermissionRequestClass {
        public Internal.UserMediaPermissionRequestClassOwnedHandle Handle { get; }

        public UserMediaPermissionRequestClass (Internal.UserMediaPermissionRequestClassOwnedHandle handle) => Handle = handle;
    }
}
