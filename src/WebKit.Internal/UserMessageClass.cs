/*
 * Allocates and frees zeroed copies of a native class struct built from a GObject class struct,
 * owning each through a SafeHandle held by a public class.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
    public struct UserMessageClassData {
        public GObject.Internal.ObjectClassData ParentClass;
    }

    public class UserMessageClassOwnedHandle : SafeHandle {
        public sealed override bool IsInvalid => handle == IntPtr.Zero;

        private UserMessageClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

        public static UserMessageClassOwnedHandle Create ()
        {
            var size = Marshal.SizeOf<UserMessageClassData> ();
            var memory = GLib.Functions.Malloc ((uint) size);
            // Without this write the block would hold whatever g_malloc left there. The default
            // struct zeroes it.
            Marshal.StructureToPtr (new UserMessageClassData (), memory, false);
            return new UserMessageClassOwnedHandle (memory);
        }

        /// <summary>
        /// Returning true reports a successful release to SafeHandle.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }
}

namespace WebKit {
    public class UserMessageClass {
        public Internal.UserMessageClassOwnedHandle Handle { get; }

        public UserMessageClass (Internal.UserMessageClassOwnedHandle handle) => Handle = handle;
    }
}
