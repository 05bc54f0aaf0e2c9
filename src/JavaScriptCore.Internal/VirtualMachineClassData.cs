/*
 * Virtual machine class struct layout holding just the GObject parent class data.
 */
using System.Runtime.Versioning;

using GLib;

namespace JavaScriptCore.Internal {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public struct VirtualMachineClassData {
    public GObject.Internal.ObjectClassData ParentClass;
  }
}
