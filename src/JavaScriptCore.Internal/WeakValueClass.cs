/*
 * An empty internal class plus a public class of the same name that holds the owned handle it is
 * given.
 */
using System.Runtime.Versioning;

using JavaScriptCore.Internal;

namespace JavaScriptCore.Internal {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public class WeakValueClass {
  }
}

namespace JavaScriptCore {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public class WeakValueClass {
    public WeakValueClassOwnedHandle Handle { get; }

    public WeakValueClass (WeakValueClassOwnedHandle handle) {
      Handle = handle;
    }
  }
}
