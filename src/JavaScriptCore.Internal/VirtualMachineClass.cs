/*
 * Declares an empty internal class and a public class of the same name that keeps the owned handle
 * passed to its constructor.
 */
using System.Runtime.Versioning;

using JavaScriptCore.Internal;

namespace JavaScriptCore.Internal {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public class VirtualMachineClass {
  }
}

namespace JavaScriptCore {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public class VirtualMachineClass {
    public VirtualMachineClassOwnedHandle Handle { get; }

    public VirtualMachineClass (VirtualMachineClassOwnedHandle handle) {
      Handle = handle;
    }
  }
}
