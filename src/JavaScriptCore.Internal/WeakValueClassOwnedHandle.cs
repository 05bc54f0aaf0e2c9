/*
 * Owns a single weak value class struct in GLib-allocated memory and frees it with Functions.Free
 * on release.
 */
using System;
using System.Runtime.InteropServices;
using GLib;

#nullable enable

namespace JavaScriptCore.Internal {
  public class WeakValueClassOwnedHandle : WeakValueClassHandle {
    internal WeakValueClassOwnedHandle () : base (true) { }

    public WeakValueClassOwnedHandle (IntPtr ptr) : base (true)
    {
      SetHandle (ptr);
    }
    
    public static WeakValueClassOwnedHandle Create ()
    {
      var size = Marshal.SizeOf<WeakValueClassData> ();
      var memory = Functions.Malloc ((uint) size);
      // Fills the fresh block with a default struct before handing it to the handle.
      Marshal.StructureToPtr(new WeakValueClassData(), memory, false);
      return new WeakValueClassOwnedHandle(memory);
    }

    public void CopyTo (IntPtr ptr)
    {
      Marshal.StructureToPtr (Marshal.PtrToStructure<WeakValueClassData> (handle), ptr, false);
    }

    public WeakValueClassUnownedHandle UnownedCopy ()
    {
      var size = Marshal.SizeOf<WeakValueClassData> ();
      // Returns the duplicate under an unowned handle, so freeing it is up to the receiver.
      return new WeakValueClassUnownedHandle (Functions.Memdup2 (handle, (uint) size));
    }

    protected override bool ReleaseHandle ()
    {
      Functions.Free (handle);

      return true;
    }

  }
}
