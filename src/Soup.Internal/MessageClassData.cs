/*
 * Message class struct whose only field is its parent GObject class data, so both begin at one
 * address.
 */
namespace Soup.Internal {
    [System.Runtime.Versioning.UnsupportedOSPlatform("OSX")]
    [System.Runtime.Versioning.UnsupportedOSPlatform("Windows")]
    public struct MessageClassData {
        public GObject.Internal.ObjectClassData ParentClass;
    }
}
