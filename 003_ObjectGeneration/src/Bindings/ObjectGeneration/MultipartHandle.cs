using System;
using System.Runtime.InteropServices;

namespace Soup.Internal {
    /// <summary>
    /// A SoupMultipart that the caller owns and frees.
    /// </summary>
    [System.Runtime.Versioning.UnsupportedOSPlatform("OSX")]
    [System.Runtime.Versioning.UnsupportedOSPlatform("Windows")]
    public class MultipartHandle : SafeHandle {
        public sealed override bool IsInvalid => handle == IntPtr.Zero;

        public MultipartHandle (IntPtr ptr) : base (IntPtr.Zero, false) {
            SetHandle (ptr);
        }

        protected override bool ReleaseHandle () => throw new Exception ("UnownedHandle must not be freed");
    }
}
