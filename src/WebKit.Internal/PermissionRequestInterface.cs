/*
 * Lays out a native interface struct and makes zeroed copies of it in g_malloc memory, owned by a
 * SafeHandle that frees them with g_free and carried by a public class.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
    /// <summary>
    /// Field order is the native layout: the type-interface header first, then the Allow and Deny
    /// function slots, which Create leaves null. Here that is four pointer-sized fields, 32 bytes
    /// on 64-bit.
    /// </summary>
    public struct PermissionRequestInterfaceData {
        public GObject.Internal.TypeInterfaceData ParentInterface;
        public IntPtr Allow;
        public IntPtr Deny;
    }

    public class PermissionRequestInterfaceOwnedHandle : SafeHandle {
        public sealed override bool IsInvalid => handle == IntPtr.Zero;

        private PermissionRequestInterfaceOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

        public static PermissionRequestInterfaceOwnedHandle Create ()
        {
            var size = Marshal.SizeOf<PermissionRequestInterfaceData> ();
            var memory = GLib.Functions.Malloc ((uint) size);
            Marshal.StructureToPtr (new PermissionRequestInterfaceData (), memory, false);
            return new PermissionRequestInterfaceOwnedHandle (memory);
        }

        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }
}

namespace WebKit {
    public class PermissionRequestInterface {
        public Internal.PermissionRequestInterfaceOwnedHandle Handle { get; }

        public PermissionRequestInterface (Internal.PermissionRequestInterfaceOwnedHandle handle) => Handle = handle;
    }
}
