/*
 * Copies the native struct behind each managed class wrapper into one contiguous unmanaged block,
 * then wraps that block in a handle that owns it and frees it on release.
 */
namespace WebKit.Internal;

using System;
using System.Runtime.InteropServices;

public class InputMethodContextClassArrayOwnedHandle : InputMethodContextClassArrayHandle
{
    InputMethodContextClassArrayOwnedHandle(IntPtr ptr) : base (true)
      => SetHandle(ptr);

    public static InputMethodContextClassArrayOwnedHandle Create(InputMethodContextClass[] data) 
    {
        int size = Marshal.SizeOf<InputMethodContextClassData>();
        nint memPtr = Marshal.AllocHGlobal(size * data.Length);
        nint itemPtr = memPtr;
        
            for (var i = 0; i < data.Length; i++) {
              // Copies the struct at each element's native pointer into the current slot; false
              // skips freeing the slot's uninitialized contents.
              Marshal.StructureToPtr(
                Marshal.PtrToStructure<InputMethodContextClassData>(
                  data[i].Handle.DangerousGetHandle()
                ), 
                itemPtr, 
                false
              );
              // Slots sit back to back: with a size of 16, the offsets are 0, 16 and 32.
              itemPtr += size;
            }
        
        return new InputMethodContextClassArrayOwnedHandle(memPtr);
    }
        protected override bool ReleaseHandle() {
            Marshal.FreeHGlobal(handle);
            return true;
        }
}
