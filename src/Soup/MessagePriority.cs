/*
 * Priorities ranked by explicit numbers, VeryLow at 0 through VeryHigh at 4, with Normal at 2.
 */
namespace Soup {
    [System.Runtime.Versioning.UnsupportedOSPlatform("OSX")]
    [System.Runtime.Versioning.UnsupportedOSPlatform("Windows")]
    public enum MessagePriority {
        VeryLow = 0,
        Low = 1,
        Normal = 2,
        High = 3,
        VeryHigh = 4,
    }
}
