/*
 * Makes and frees a zero-filled copy of a native class struct that contains only a GObject class
 * struct, and a public class keeps the owning SafeHandle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
    public struct PointerLockPermissionRequestClassData {
        public GObject.Internal.ObjectClassData ParentClass;
    }

    public class PointerLockPermissionRequestClassOwnedHandle : SafeHandle {
        public sealed override bool IsInvalid => handle == IntPtr.Zero;

        /// <summary>
        /// Zero is the invalid value and ownership is true, so Dispose or the finalizer calls
        /// ReleaseHandle once, and not at all for a zero pointer. The constructor is private, so
        /// only Create supplies pointers.
        /// </summary>
        private PointerLockPermissionRequestClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

        public static PointerLockPermissionRequestClassOwnedHandle Create ()
        {
            var size = Marshal.SizeOf<PointerLockPermissionRequestClassData> ();
            var memory = GLib.Functions.Malloc ((uint) size);
            Marshal.StructureToPtr (new PointerLockPermissionRequestClassData (), memory, false);
            return new PointerLockPermissionRequestClassOwnedHandle (memory);
        }

        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }
}

namespace WebKit {
    public class PointerLockPermissionRequestClass {
        public Internal.PointerLockPermissionRequestClassOwnedHandle Handle { get; }

        public PointerLockPermissionRequestClass (Internal.PointerLockPermissionRequestClassOwnedHandle handle) => Handle = handle;
    }
}
