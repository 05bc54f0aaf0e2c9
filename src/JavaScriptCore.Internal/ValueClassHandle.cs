/*
 * Holds what owned and unowned value class handles share: a zero pointer is invalid, the parent
 * class is read from the struct at the pointer, and equality and hashing go by address alone.
 */
using System;
using System.Runtime.InteropServices;

#nullable enable

namespace JavaScriptCore.Internal {
  using System.Runtime.Versioning;
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public abstract class ValueClassHandle : SafeHandle {
    public sealed override bool IsInvalid
    {
      get { return handle == IntPtr.Zero; }
    }

    protected ValueClassHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle) { }
    
    /// <summary>
    /// Marshals the whole ValueClassData at the pointer and returns its ParentClass field; it
    /// throws InvalidOperationException before reading if the handle is closed or zero.
    /// </summary>
    public GObject.Internal.ObjectClassData GetParentClass()
    {
      if (IsClosed || IsInvalid) throw new InvalidOperationException ("Handle is closed or invalid");
      return Marshal.PtrToStructure<ValueClassData> (handle).ParentClass;
    }

    /// <summary>
    /// An owned and an unowned handle over the same address compare equal; a null argument gives
    /// false.
    /// </summary>
    public bool Equals (ValueClassHandle? other)
    {
      if (other == null) return false;
      if (ReferenceEquals (this, other)) return true;
      return handle.Equals (other.handle);
    }

    public override bool Equals (object? obj)
    {
      if (ReferenceEquals (this, obj)) return true;
      return obj is ValueClassHandle other && Equals(other);
    }

    public override int GetHashCode ()
    {
      return handle.GetHashCode ();
    }
  }
}
