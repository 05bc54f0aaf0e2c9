/*
 * Wraps a multipart pointer and passes it to soup_multipart_free from the Soup library on release;
 * a zero pointer is invalid and SafeHandle releases only valid handles, so Free never receives
 * null.
 */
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

        public MultipartHandle (IntPtr ptr) : base (IntPtr.Zero, true) {
            SetHandle (ptr);
        }

        [DllImport ("Soup", EntryPoint = "soup_multipart_free")]
        static extern void Free (IntPtr multipart);

        protected override bool ReleaseHandle () { Free (handle); return true; }
    }
}
