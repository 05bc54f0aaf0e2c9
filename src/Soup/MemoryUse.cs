/*
 * Numbers 0 to 2; the example passes Copy when appending managed byte arrays to a body.
 */
namespace Soup {
    [System.Runtime.Versioning.UnsupportedOSPlatform("OSX")]
    [System.Runtime.Versioning.UnsupportedOSPlatform("Windows")]
    public enum MemoryUse {
        Static = 0,
        Take = 1,
        Copy = 2,
    }
}
