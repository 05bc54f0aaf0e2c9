/*
 * Public wrapper that keeps the owned value class handle it was given; disposing that handle frees
 * the struct, not this wrapper.
 */
using System.Runtime.Versioning;

using JavaScriptCore.Internal;

namespace JavaScriptCore {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public class ValueClass {
    public ValueClassOwnedHandle Handle { get; }

    public ValueClass (ValueClassOwnedHandle handle) {
      Handle = handle;
    }
  }
}
