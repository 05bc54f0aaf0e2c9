/*
 * Copies the native structures of context menu class wrappers into one contiguous unmanaged block
 * that a SafeHandle owns, so the block is freed when the handle is disposed or finalized.
 */
namespace WebKit.Internal
{
    using System;
    using System.Runtime.InteropServices;

    public abstract class ContextMenuClassArrayHandle : SafeHandle
    {
        public override sealed bool IsInvalid => this.handle == IntPtr.Zero;
        protected ContextMenuClassArrayHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
        {
        }
    }

    public class ContextMenuClassArrayOwnedHandle : ContextMenuClassArrayHandle
    {
        private ContextMenuClassArrayOwnedHandle(IntPtr ptr) : base(true)
        {
            this.SetHandle(ptr);
        }

        /// <summary>
        /// Elements are copied in array order, so slot i of the block mirrors data[i].
        /// </summary>
        public static ContextMenuClassArrayOwnedHandle Create(WebKit.ContextMenuClass[] data)
        {
            var size = Marshal.SizeOf<ContextMenuClassData>();
            var ptr = Marshal.AllocHGlobal(size * data.Length);
            var nextElementPtr = ptr;
            foreach (var item in data)
            {
                Marshal.StructureToPtr(Marshal.PtrToStructure<ContextMenuClassData>(item.Handle.DangerousGetHandle()), nextElementPtr, false);
                // Advancing by the marshalled size keeps the elements packed with no gaps,
                // matching the block size requested above.
                nextElementPtr += size;
            }

            return new ContextMenuClassArrayOwnedHandle(ptr);
        }

        protected override bool ReleaseHandle()
        {
            Marshal.FreeHGlobal(this.handle);
            return true;
        }
    }
}
