/*
 * P/Invoke entry points for the native virtual machine type: its GType as an unsigned pointer, and
 * a constructor returning a raw instance pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

using JavaScriptCore.Internal;

namespace JavaScriptCore.Internal {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public class VirtualMachine {
    
    [DllImport("JavaScriptCore", EntryPoint = "jsc_virtual_machine_get_type")]
    public static extern System.UIntPtr GetGType();

    [DllImport("JavaScriptCore", EntryPoint = "jsc_virtual_machine_new")]
    public static extern System.IntPtr New();
  }
}
