/*
 * Explicit values fix each HTTP version's number: 1.0 is 0, 1.1 is 1, 2.0 is 2.
 */
namespace Soup {
    [System.Runtime.Versioning.UnsupportedOSPlatform("OSX")]
    [System.Runtime.Versioning.UnsupportedOSPlatform("Windows")]
    public enum HTTPVersion {
        Http10 = 0,
        Http11 = 1,
        Http20 = 2,
    }
}
