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
        nint AllocatedHGlobalIt = memPtr;
        
            for (var countItem = 0; countItem < data.Length; countItem++) {
              Marshal.StructureToPtr(
                Marshal.PtrToStructure<InputMethodContextClassData>(
                  data[countItem].Handle.DangerousGetHandle()
                ), 
                AllocatedHGlobalIt, 
                false
              );
              AllocatedHGlobalIt += size;
            }
        
        return new InputMethodContextClassArrayOwnedHandle(memPtr);
    }
        protected override bool ReleaseHandle() {
            Marshal.FreeHGlobal(handle);
            return true;
        }
}
