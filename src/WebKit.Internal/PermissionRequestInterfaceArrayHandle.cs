/*
 * Copies the native structures behind an array of PermissionRequestInterface objects into one new
 * contiguous unmanaged block, and wraps that block in a SafeHandle that frees it when released.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal
{
    public abstract class PermissionRequestInterfaceArrayHandle : SafeHandle {
        /// <summary>
        /// A zero pointer counts as invalid, so the SafeHandle runtime skips ReleaseHandle for it.
        /// </summary>
        public sealed override bool IsInvalid => handle == IntPtr.Zero;
        protected PermissionRequestInterfaceArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle) {}
    }

    public class PermissionRequestInterfaceArrayOwnedHandle : PermissionRequestInterfaceArrayHandle {
        PermissionRequestInterfaceArrayOwnedHandle (IntPtr ptr) : base (true) => SetHandle (ptr);

        public static PermissionRequestInterfaceArrayOwnedHandle Create (PermissionRequestInterface [] data)
        {
            var size = Marshal.SizeOf<PermissionRequestInterfaceData>();
            // One block holds every element back to back; for example, three elements of 16 bytes
            // take 48 bytes.
            var ptr = Marshal.AllocHGlobal(size * data.Length);
            var dest = ptr;
            for (int i = 0; i < data.Length; i++)
            {
                // Each element's data is read through its own handle and written at the current
                // offset; false skips destroying old contents because the block is new.
                Marshal.StructureToPtr(Marshal.PtrToStructure<PermissionRequestInterfaceData>(data [i].Handle.DangerousGetHandle ()), dest, false);
                dest += size;
            }
            
            return new PermissionRequestInterfaceArrayOwnedHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            // Frees the whole block from Create with a single call.
            Marshal.FreeHGlobal (handle);
            return true;
        }
    }
}
