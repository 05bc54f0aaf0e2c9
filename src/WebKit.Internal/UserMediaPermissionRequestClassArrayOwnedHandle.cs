/*
 * Copies the native struct behind each UserMediaPermissionRequestClass into one contiguous
 * unmanaged block, and returns a handle that owns the block and frees it with FreeHGlobal on
 * release.
 */
using System.Runtime.InteropServices;
using System;
using WebKit;

namespace WebKit.Internal {
    public class UserMediaPermissionRequestClassArrayOwnedHandle : UserMediaPermissionRequestClassArrayHandle {
        UserMediaPermissionRequestClassArrayOwnedHandle(IntPtr ptr) : base(true) => SetHandle(ptr);

        public static UserMediaPermissionRequestClassArrayOwnedHandle Create (UserMediaPermissionRequestClass[] data)
        {
            int size = Marshal.SizeOf<UserMediaPermissionRequestClassData>();
            IntPtr ptr = Marshal.AllocHGlobal (size * data.Length);
            IntPtr location = ptr;
            for (int i = 0; i < data.Length; i++) {
                // Reads each element's struct through the raw pointer its handle holds and writes
                // a copy into the next slot; false because the new slot holds no earlier data to
                // free.
                Marshal.StructureToPtr (Marshal.PtrToStructure<UserMediaPermissionRequestClassData> (data [i].Handle.DangerousGetHandle ()), location, false);
                location += size;
            }

            return new UserMediaPermissionRequestClassArrayOwnedHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            Marshal.FreeHGlobal (handle);
            return true;
        }
    }
}
