namespace WebKit.Internal;

using System;
using System.Runtime.InteropServices;

public class MediaKeySystemPermissionRequestClassArrayOwnedHandle : MediaKeySystemPermissionRequestClassArrayHandle
{
    MediaKeySystemPermissionRequestClassArrayOwnedHandle(IntPtr ptr) : base (true)
      => SetHandle(ptr);

    public static MediaKeySystemPermissionRequestClassArrayOwnedHandle Create(MediaKeySystemPermissionRequestClass[] data) 
    {
        int size = Marshal.SizeOf<MediaKeySystemPermissionRequestClassData>();
        nint memPtr = Marshal.AllocHGlobal(size * data.Length);
        nint AllocatedHGlobalIt = memPtr;
        
            for (var countItem = 0; countItem < data.Length; countItem++) {
              Marshal.StructureToPtr(
                Marshal.PtrToStructure<MediaKeySystemPermissionRequestClassData>(
                  data[countItem].Handle.DangerousGetHandle()
                ), 
                AllocatedHGlobalIt, 
                false
              );
              AllocatedHGlobalIt += size;
            }
        
        return new MediaKeySystemPermissionRequestClassArrayOwnedHandle(memPtr);
    }
        protected override bool ReleaseHandle() {
            Marshal.FreeHGlobal(handle);
            return true;
        }
}
