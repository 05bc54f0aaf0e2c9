/*
 * Builds one unmanaged block that holds copies of each UserMessageClass element's native struct,
 * laid out back to back, and keeps it until the handle is released.
 */
using System.Runtime.InteropServices;
using System;
using WebKit;

namespace WebKit.Internal {
    public class UserMessageClassArrayOwnedHandle : UserMessageClassArrayHandle {
        UserMessageClassArrayOwnedHandle(IntPtr ptr) : base(true) => SetHandle(ptr);

        public static UserMessageClassArrayOwnedHandle Create (UserMessageClass[] data)
        {
            int size = Marshal.SizeOf<UserMessageClassData>();
            IntPtr ptr = Marshal.AllocHGlobal (size * data.Length);
            // For example, with 3 elements of 16 bytes each, 48 bytes are allocated and the copies
            // go at offsets 0, 16 and 32.
            IntPtr location = ptr;
            for (int i = 0; i < data.Length; i++) {
                Marshal.StructureToPtr (Marshal.PtrToStructure<UserMessageClassData> (data [i].Handle.DangerousGetHandle ()), location, false);
                location += size;
            }

            return new UserMessageClassArrayOwnedHandle (ptr);
        }

        protected override bool ReleaseHandle ()
        {
            Marshal.FreeHGlobal (handle);
            return true;
        }
    }
}
