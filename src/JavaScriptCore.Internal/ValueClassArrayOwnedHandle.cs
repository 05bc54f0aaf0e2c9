/*
 * Packs the structs behind a set of ValueClass wrappers into one contiguous unmanaged block that
 * this handle owns and frees.
 */
using System;
using System.Runtime.InteropServices;

namespace JavaScriptCore.Internal {
  public class ValueClassArrayOwnedHandle : ValueClassArrayHandle {
    private ValueClassArrayOwnedHandle (IntPtr ptr) : base (true) {
      SetHandle (ptr);
    }
    
    public static ValueClassArrayOwnedHandle Create (JavaScriptCore.ValueClass [] data) {
      var structSize = Marshal.SizeOf<ValueClassData> ();
      // For three entries of struct size S, this allocates 3*S bytes and writes entry i at offset
      // i*S.
      var ptr = Marshal.AllocHGlobal (structSize * data.Length);
      var p = ptr;
      for (int i = 0; i < data.Length; i++) {
        Marshal.StructureToPtr (Marshal.PtrToStructure<ValueClassData> (data [i].Handle.DangerousGetHandle ()), p, false);
        p += structSize;
      }
      return new ValueClassArrayOwnedHandle (ptr);
    }
    
    protected override bool ReleaseHandle ()
    {
      Marshal.FreeHGlobal (handle);
      return true;
    }
  }
}
