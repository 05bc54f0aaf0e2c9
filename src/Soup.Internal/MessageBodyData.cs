/*
 * Lays out a body as a data pointer followed by a 64-bit length, in that field order.
 */
using System;

namespace Soup.Internal {
    [System.Runtime.Versioning.UnsupportedOSPlatform("OSX")]
    [System.Runtime.Versioning.UnsupportedOSPlatform("Windows")]
    public struct MessageBodyData {
        public IntPtr Data;
        public long Length;
    }
}
