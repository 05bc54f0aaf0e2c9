/*
 * Builds one contiguous unmanaged array from the native structures that an array of
 * PointerLockPermissionRequestClass objects point to, and hands it back inside an owning
 * SafeHandle. Create allocates and fills the block, and ReleaseHandle later frees it.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal
{
    public abstract class PointerLockPermissionRequestClassArrayHandle : SafeHandle {
        /// <summary>
        /// Sealed so every subclass treats only a zero pointer as invalid.
        /// </summary>
        public sealed override bool IsInvalid => handle == IntPtr.Zero;
        protected PointerLockPermissionRequestClassArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle) {}
    }

    public class PointerLockPermissionRequestClassArrayOwnedHandle : PointerLockPermissionRequestClassArrayHandle {
        PointerLockPermissionRequestClassArrayOwnedHandle (IntPtr ptr) : base (true) => SetHandle (ptr);

        public static PointerLockPermissionRequestClassArrayOwnedHandle Create (PointerLockPermissionRequestClass [] data)
        {
            var size = Marshal.SizeOf<PointerLockPermissionRequestClassData>();
            // The size is the element count times the marshaled struct size, so element i starts
            // at byte i times size.
            var ptr = Marshal.AllocHGlobal(size * data.Length);
            var dest = ptr;
            for (int i = 0; i < data.Length; i++)
            {
                // Copies the struct from each source handle into the block; false avoids freeing
                // fields at the destination, which holds no earlier struct.
                Marshal.StructureToPtr(Marshal.PtrToStructure<PointerLockPermissionRequestClassData>(data [i].Handle.DangerousGetHandle ()), dest, false);
                // Advances by one struct so the next copy lands directly after this one.
                dest += size;
            }
            
            return new PointerLockPermissionRequestClassArrayOwnedHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            // Frees the block allocated in Create.
            Marshal.FreeHGlobal (handle);
            return true;
        }
    }
}
