/*
 * Reads a borrowed native array of weak value class structs into managed WeakValueClass objects
 * without taking ownership of the array. Each element is copied into its own owned handle, so the
 * results stay valid after the borrowed memory is gone.
 */
using System;
using System.Runtime.InteropServices;

namespace JavaScriptCore.Internal {
  public class WeakValueClassArrayUnownedHandle : WeakValueClassArrayHandle {
    internal WeakValueClassArrayUnownedHandle () : base (false) {
    }

    public WeakValueClassArrayUnownedHandle (IntPtr ptr, int length) : base (false) {
      this.length = length;
      SetHandle (ptr);
    }

    private static WeakValueClassArrayUnownedHandle nullHandle;
    public static WeakValueClassArrayUnownedHandle NullHandle {
      // First access creates a shared handle with a zero pointer.
      get { return nullHandle ?? (nullHandle = new WeakValueClassArrayUnownedHandle ()); }
    }
    
    private int length;
    
    public JavaScriptCore.WeakValueClass [] ToArray (int length) {
      return ToNullableArray (length) ?? throw new InvalidOperationException ("Handle is invalid");
    }
    
    public JavaScriptCore.WeakValueClass [] ToNullableArray (int length) {
      // Returns null when invalid; ToArray converts that to an exception.
      if (IsInvalid) return null;
      var array = new JavaScriptCore.WeakValueClass [length];
      var ptr = handle;
      for (int i = 0; i < length; i++) {
        var weakValueClassUnownedHandle = new WeakValueClassUnownedHandle (ptr);
        var ownedHandle = weakValueClassUnownedHandle.Copy ();
        array [i] = new JavaScriptCore.WeakValueClass (ownedHandle);
        // Advances by one struct size per element, so length must not exceed the native element
        // count.
        ptr += Marshal.SizeOf<WeakValueClassData> ();
      }
      return array;
    }

    protected override bool ReleaseHandle ()
    {
      throw new Exception("UnownedHandle must not be freed");
    }
  }
}
