/*
 * Wraps a native array of ValueClass structs that this handle does not own, and turns it into
 * managed ValueClass objects. Each element is duplicated into an owned handle, so the returned
 * array stays usable independently of the borrowed buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace JavaScriptCore.Internal {
  public class ValueClassArrayUnownedHandle : ValueClassArrayHandle {
    internal ValueClassArrayUnownedHandle () : base (false) {
    }

    public ValueClassArrayUnownedHandle (IntPtr ptr, int length) : base (false) {
      this.length = length;
      SetHandle (ptr);
    }

    private static ValueClassArrayUnownedHandle nullHandle;
    public static ValueClassArrayUnownedHandle NullHandle {
      // Creates one shared handle with a zero pointer on first access.
      get { return nullHandle ?? (nullHandle = new ValueClassArrayUnownedHandle ()); }
    }
    
    private int length;
    
    public JavaScriptCore.ValueClass [] ToArray (int length) {
      return ToNullableArray (length) ?? throw new InvalidOperationException ("Handle is invalid");
    }
    
    public JavaScriptCore.ValueClass [] ToNullableArray (int length) {
      if (IsInvalid) return null;
      // ToNullableArray(2) reads elements at handle and at handle plus one struct size. An invalid
      // handle yields null here and an exception in ToArray.
      var array = new JavaScriptCore.ValueClass [length];
      var ptr = handle;
      for (int i = 0; i < length; i++) {
        var valueClassUnownedHandle = new ValueClassUnownedHandle (ptr);
        var ownedHandle = valueClassUnownedHandle.Copy ();
        array [i] = new JavaScriptCore.ValueClass (ownedHandle);
        ptr += Marshal.SizeOf<ValueClassData> ();
      }
      return array;
    }

    protected override bool ReleaseHandle ()
    {
      throw new Exception("UnownedHandle must not be freed");
    }
  }
}
