/*
 * Owns one virtual machine class struct allocated through GLib and released with Functions.Free
 * when the handle is released.
 */
using System;
using System.Runtime.InteropServices;
using GLib;

#nullable enable

namespace JavaScriptCore.Internal {
  public class VirtualMachineClassOwnedHandle : VirtualMachineClassHandle {
    internal VirtualMachineClassOwnedHandle () : base (true) { }

    public VirtualMachineClassOwnedHandle (IntPtr ptr) : base (true)
    {
      SetHandle (ptr);
    }
    
    public static VirtualMachineClassOwnedHandle Create ()
    {
      var size = Marshal.SizeOf<VirtualMachineClassData> ();
      var memory = Functions.Malloc ((uint) size);
      // Writes a default-initialized struct so the fresh block holds no leftover bytes.
      Marshal.StructureToPtr(new VirtualMachineClassData(), memory, false);
      return new VirtualMachineClassOwnedHandle(memory);
    }

    public void CopyTo (IntPtr ptr)
    {
      // Overwrites the struct at ptr with this one's contents; ptr must have room for a full
      // struct.
      Marshal.StructureToPtr (Marshal.PtrToStructure<VirtualMachineClassData> (handle), ptr, false);
    }

    public VirtualMachineClassUnownedHandle UnownedCopy ()
    {
      var size = Marshal.SizeOf<VirtualMachineClassData> ();
      // The duplicate is wrapped as unowned, so this handle does not free it and that falls to the
      // receiver.
      return new VirtualMachineClassUnownedHandle (Functions.Memdup2 (handle, (uint) size));
    }

    protected override bool ReleaseHandle ()
    {
      Functions.Free (handle);

      return true;
    }

  }
}
