/*
 * Builds one owned unmanaged block holding a copy of each WeakValueClass's struct, laid out
 * contiguously in input order.
 */
using System;
using System.Runtime.InteropServices;

namespace JavaScriptCore.Internal {
  public class WeakValueClassArrayOwnedHandle : WeakValueClassArrayHandle {
    private WeakValueClassArrayOwnedHandle (IntPtr ptr) : base (true) {
      SetHandle (ptr);
    }
    
    public static WeakValueClassArrayOwnedHandle Create (JavaScriptCore.WeakValueClass [] data) {
      var structSize = Marshal.SizeOf<WeakValueClassData> ();
      // Two entries of size S need 2*S bytes, with the second at ptr + S.
      var ptr = Marshal.AllocHGlobal (structSize * data.Length);
      var p = ptr;
      for (int i = 0; i < data.Length; i++) {
        Marshal.StructureToPtr (Marshal.PtrToStructure<WeakValueClassData> (data [i].Handle.DangerousGetHandle ()), p, false);
        p += structSize;
      }
      return new WeakValueClassArrayOwnedHandle (ptr);
    }
    
    protected override bool ReleaseHandle ()
    {
      // Matches the AllocHGlobal in Create.
      Marshal.FreeHGlobal (handle);
      return true;
    }
  }
}
