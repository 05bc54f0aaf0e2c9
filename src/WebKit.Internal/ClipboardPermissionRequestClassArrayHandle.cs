/*
 * Builds one unmanaged block that holds the clipboard permission request class structures of a
 * managed array, side by side, and frees it when the handle is released. Create copies each
 * element's native structure, read through that element's handle, into the next slot of the block.
 * The owning subclass frees the block with FreeHGlobal.
 */
namespace WebKit.Internal
{
    using System;
    using System.Runtime.InteropServices;

    public abstract class ClipboardPermissionRequestClassArrayHandle : SafeHandle
    {
        /// <summary>
        /// Zero counts as invalid, which matches the IntPtr.Zero given to the base constructor
        /// before SetHandle runs.
        /// </summary>
        public override sealed bool IsInvalid => this.handle == IntPtr.Zero;
        protected ClipboardPermissionRequestClassArrayHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
        {
        }
    }

    public class ClipboardPermissionRequestClassArrayOwnedHandle : ClipboardPermissionRequestClassArrayHandle
    {
        private ClipboardPermissionRequestClassArrayOwnedHandle(IntPtr ptr) : base(true)
        {
            this.SetHandle(ptr);
        }

        public static ClipboardPermissionRequestClassArrayOwnedHandle Create(WebKit.ClipboardPermissionRequestClass[] data)
        {
            var size = Marshal.SizeOf<ClipboardPermissionRequestClassData>();
            // One block holds every element. For example, with a 16-byte structure and three items
            // it is 48 bytes, with elements at offsets 0, 16 and 32.
            var ptr = Marshal.AllocHGlobal(size * data.Length);
            var nextElementPtr = ptr;
            foreach (var item in data)
            {
                Marshal.StructureToPtr(Marshal.PtrToStructure<ClipboardPermissionRequestClassData>(item.Handle.DangerousGetHandle()), nextElementPtr, false);
                nextElementPtr += size;
            }

            return new ClipboardPermissionRequestClassArrayOwnedHandle(ptr);
        }

        protected override bool ReleaseHandle()
        {
            Marshal.FreeHGlobal(this.handle);
            return true;
        }
    }
}
