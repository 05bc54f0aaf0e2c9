using System.Runtime.Versioning;

using JavaScriptCore.Internal;

namespace JavaScriptCore.Internal {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public class WeakValueClass {
  }
}
