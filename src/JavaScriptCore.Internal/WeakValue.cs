/*
 * P/Invoke bindings for native weak values: the type's GType, creating a weak value from a value
 * pointer, and reading the value back as a raw pointer.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

using JavaScriptCore.Internal;

namespace JavaScriptCore.Internal {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public class WeakValue {
    
    [DllImport("JavaScriptCore", EntryPoint = "jsc_weak_value_get_type")]
    public static extern System.UIntPtr GetGType();

    [DllImport("JavaScriptCore", EntryPoint = "jsc_weak_value_get_value")]
    public static extern System.IntPtr GetValue(System.IntPtr weakValue);

    [DllImport("JavaScriptCore", EntryPoint = "jsc_weak_value_new")]
    public static extern System.IntPtr New(System.IntPtr value);
  }
}
