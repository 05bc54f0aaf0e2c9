/*
 * Weak value class struct layout holding just the GObject parent class data.
 */
using System.Runtime.Versioning;

using GLib;

namespace JavaScriptCore.Internal {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public struct WeakValueClassData {
    public GObject.Internal.ObjectClassData ParentClass;
  }
}
