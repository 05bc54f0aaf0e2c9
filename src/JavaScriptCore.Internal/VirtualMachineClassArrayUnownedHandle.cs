/*
 * Borrows a native array of VirtualMachineClass structs and converts it into managed wrappers,
 * each backed by its own duplicated owned handle. The borrowed buffer is not freed through this
 * handle, since it is created with ownsHandle false.
 */
using System;
using System.Runtime.InteropServices;

namespace JavaScriptCore.Internal {
  public class VirtualMachineClassArrayUnownedHandle : VirtualMachineClassArrayHandle {
    internal VirtualMachineClassArrayUnownedHandle () : base (false) {
    }

    public VirtualMachineClassArrayUnownedHandle (IntPtr ptr, int length) : base (false) {
      this.length = length;
      SetHandle (ptr);
    }

    private static VirtualMachineClassArrayUnownedHandle nullHandle;
    public static VirtualMachineClassArrayUnownedHandle NullHandle {
      // The shared NullHandle is created on first access and holds a zero pointer, so it reports
      // invalid.
      get { return nullHandle ?? (nullHandle = new VirtualMachineClassArrayUnownedHandle ()); }
    }
    
    private int length;
    
    public JavaScriptCore.VirtualMachineClass [] ToArray (int length) {
      return ToNullableArray (length) ?? throw new InvalidOperationException ("Handle is invalid");
    }
    
    public JavaScriptCore.VirtualMachineClass [] ToNullableArray (int length) {
      // An invalid handle returns null; ToArray turns that into an InvalidOperationException.
      if (IsInvalid) return null;
      var array = new JavaScriptCore.VirtualMachineClass [length];
      var ptr = handle;
      for (int i = 0; i < length; i++) {
        var virtualMachineClassUnownedHandle = new VirtualMachineClassUnownedHandle (ptr);
        // Duplicating here keeps each wrapper valid after the borrowed memory goes away.
        var ownedHandle = virtualMachineClassUnownedHandle.Copy ();
        array [i] = new JavaScriptCore.VirtualMachineClass (ownedHandle);
        ptr += Marshal.SizeOf<VirtualMachineClassData> ();
      }
      return array;
    }

    protected override bool ReleaseHandle ()
    {
      throw new Exception("UnownedHandle must not be freed");
    }
  }
}
