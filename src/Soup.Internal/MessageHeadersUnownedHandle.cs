/*
 * Refers to message headers without owning them: ownsHandle is false, so SafeHandle never calls
 * the throwing ReleaseHandle; the parameterless constructor leaves a zero pointer, which counts as
 * invalid.
 */
using System;
using System.Runtime.InteropServices;

namespace Soup.Internal {
    [System.Runtime.Versioning.UnsupportedOSPlatform("OSX")]
    [System.Runtime.Versioning.UnsupportedOSPlatform("Windows")]
    public class MessageHeadersUnownedHandle : SafeHandle {
        public sealed override bool IsInvalid => handle == IntPtr.Zero;

        internal MessageHeadersUnownedHandle () : base (IntPtr.Zero, false) { }

        protected override bool ReleaseHandle () => throw new Exception ("UnownedHandle must not be freed");
    }
}
