/*
 * Bit flags combined with OR, each member a distinct power of two: NoRedirect | Idempotent gives 2
 * + 8 = 10, and no member uses 1.
 */
using System;

namespace Soup {
    [System.Runtime.Versioning.UnsupportedOSPlatform("OSX")]
    [System.Runtime.Versioning.UnsupportedOSPlatform("Windows")]
    [Flags]
    public enum MessageFlags : uint {
        NoRedirect = 2,
        NewConnection = 4,
        Idempotent = 8,
        DoNotUseAuthCache = 16,
        CollectMetrics = 32,
    }
}
