/*
 * Soup.MessageClass wraps an owned handle to a native MessageClassData struct; the internal
 * MessageClass class has no members.
 */
using GLib;

namespace Soup.Internal {
    [System.Runtime.Versioning.UnsupportedOSPlatform("OSX")]
    [System.Runtime.Versioning.UnsupportedOSPlatform("Windows")]
    public class MessageClass {
    }
}

namespace Soup {
    [System.Runtime.Versioning.UnsupportedOSPlatform("OSX")]
    [System.Runtime.Versioning.UnsupportedOSPlatform("Windows")]
    public class MessageClass {
        public Soup.Internal.MessageClassOwnedHandle Handle { get; }

        public MessageClass (Soup.Internal.MessageClassOwnedHandle handle) {
            Handle = handle;
        }
    }
}
