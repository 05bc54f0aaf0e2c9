/*
 * Native context class struct layout holding just the GObject parent class data.
 */
using System.Runtime.Versioning;

using GLib;

namespace JavaScriptCore.Internal {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public struct ContextClassData {
    public GObject.Internal.ObjectClassData ParentClass;
  }
}
