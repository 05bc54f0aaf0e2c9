/*
 * Packs the native structures behind an array of color chooser request class wrappers into one
 * unmanaged block, one after another. Create allocates the block, copies each structure in, and
 * returns an owning handle; ReleaseHandle frees that block.
 */
namespace WebKit.Internal
{
    using System;
    using System.Runtime.InteropServices;

    public abstract class ColorChooserRequestClassArrayHandle : SafeHandle
    {
        public override sealed bool IsInvalid => this.handle == IntPtr.Zero;
        protected ColorChooserRequestClassArrayHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
        {
        }
    }

    public class ColorChooserRequestClassArrayOwnedHandle : ColorChooserRequestClassArrayHandle
    {
        private ColorChooserRequestClassArrayOwnedHandle(IntPtr ptr) : base(true)
        {
            this.SetHandle(ptr);
        }

        public static ColorChooserRequestClassArrayOwnedHandle Create(WebKit.ColorChooserRequestClass[] data)
        {
            var size = Marshal.SizeOf<ColorChooserRequestClassData>();
            // A null array throws here at data.Length, before anything is allocated.
            var ptr = Marshal.AllocHGlobal(size * data.Length);
            var nextElementPtr = ptr;
            foreach (var item in data)
            {
                // The last argument is false because the destination slot is freshly allocated and
                // holds no earlier structure to destroy.
                Marshal.StructureToPtr(Marshal.PtrToStructure<ColorChooserRequestClassData>(item.Handle.DangerousGetHandle()), nextElementPtr, false);
                nextElementPtr += size;
            }

            return new ColorChooserRequestClassArrayOwnedHandle(ptr);
        }

        protected override bool ReleaseHandle()
        {
            // This pairs with the AllocHGlobal in Create. Returning true reports that the release
            // succeeded.
            Marshal.FreeHGlobal(this.handle);
            return true;
        }
    }
}
