/*
 * Copies the struct behind each VirtualMachineClass wrapper into one contiguous AllocHGlobal block
 * that this handle owns.
 */
using System;
using System.Runtime.InteropServices;

namespace JavaScriptCore.Internal {
  public class VirtualMachineClassArrayOwnedHandle : VirtualMachineClassArrayHandle {
    private VirtualMachineClassArrayOwnedHandle (IntPtr ptr) : base (true) {
      SetHandle (ptr);
    }
    
    public static VirtualMachineClassArrayOwnedHandle Create (JavaScriptCore.VirtualMachineClass [] data) {
      var structSize = Marshal.SizeOf<VirtualMachineClassData> ();
      // Entries sit back to back: with struct size S, entry i lands at ptr + i*S.
      var ptr = Marshal.AllocHGlobal (structSize * data.Length);
      var p = ptr;
      for (int i = 0; i < data.Length; i++) {
        Marshal.StructureToPtr (Marshal.PtrToStructure<VirtualMachineClassData> (data [i].Handle.DangerousGetHandle ()), p, false);
        p += structSize;
      }
      return new VirtualMachineClassArrayOwnedHandle (ptr);
    }
    
    protected override bool ReleaseHandle ()
    {
      // Frees with FreeHGlobal to match the AllocHGlobal in Create, not the GLib free used by
      // single owned handles.
      Marshal.FreeHGlobal (handle);
      return true;
    }
  }
}
