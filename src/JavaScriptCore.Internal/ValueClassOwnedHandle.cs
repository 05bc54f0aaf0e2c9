/*
 * Owns a value class struct in native memory: Create allocates and fills it, CopyTo and
 * UnownedCopy copy it out, and disposal passes the pointer to Functions.Free.
 */
using System;
using System.Runtime.InteropServices;
using GLib;

#nullable enable

namespace JavaScriptCore.Internal {
  public class ValueClassOwnedHandle : ValueClassHandle {
    internal ValueClassOwnedHandle () : base (true) { }

    public ValueClassOwnedHandle (IntPtr ptr) : base (true)
    {
      SetHandle (ptr);
    }
    
    public static ValueClassOwnedHandle Create ()
    {
      var size = Marshal.SizeOf<ValueClassData> ();
      var memory = Functions.Malloc ((uint) size);
      // A default struct is written so the new block's fields start known; false is passed because
      // the block holds nothing to release yet.
      Marshal.StructureToPtr(new ValueClassData(), memory, false);
      return new ValueClassOwnedHandle(memory);
    }

    /// <summary>
    /// The destination must hold at least Marshal.SizeOf&lt;ValueClassData&gt;() bytes.
    /// </summary>
    public void CopyTo (IntPtr ptr)
    {
      Marshal.StructureToPtr (Marshal.PtrToStructure<ValueClassData> (handle), ptr, false);
    }

    /// <summary>
    /// The duplicate is wrapped unowned, so the returned handle never frees it.
    /// </summary>
    public ValueClassUnownedHandle UnownedCopy ()
    {
      var size = Marshal.SizeOf<ValueClassData> ();
      return new ValueClassUnownedHandle (Functions.Memdup2 (handle, (uint) size));
    }

    protected override bool ReleaseHandle ()
    {
      Functions.Free (handle);

      return true;
    }

  }
}
