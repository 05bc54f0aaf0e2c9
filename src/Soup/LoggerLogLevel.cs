/*
 * Explicit values fix each logging level's number, from None at 0 through Body at 3.
 */
namespace Soup {
    [System.Runtime.Versioning.UnsupportedOSPlatform("OSX")]
    [System.Runtime.Versioning.UnsupportedOSPlatform("Windows")]
    public enum LoggerLogLevel {
        None = 0,
        Minimal = 1,
        Headers = 2,
        Body = 3,
    }
}
