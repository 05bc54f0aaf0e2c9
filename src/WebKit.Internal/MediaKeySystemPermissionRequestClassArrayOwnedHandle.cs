/*
 * Builds an owned unmanaged array holding copies of the native structs behind each request class
 * wrapper; the handle frees the whole block when released.
 */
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
        // One allocation holds data.Length structs. The elements are copies, so later changes to
        // the originals do not reach this block.
        nint memPtr = Marshal.AllocHGlobal(size * data.Length);
        nint itemPtr = memPtr;
        
            for (var i = 0; i < data.Length; i++) {
              Marshal.StructureToPtr(
                Marshal.PtrToStructure<MediaKeySystemPermissionRequestClassData>(
                  data[i].Handle.DangerousGetHandle()
                ), 
                itemPtr, 
                false
              );
              itemPtr += size;
            }
        
        return new MediaKeySystemPermissionRequestClassArrayOwnedHandle(memPtr);
    }
        protected override bool ReleaseHandle() {
            // Frees the single block allocated in Create with the matching HGlobal deallocator.
            Marshal.FreeHGlobal(handle);
            return true;
        }
}
