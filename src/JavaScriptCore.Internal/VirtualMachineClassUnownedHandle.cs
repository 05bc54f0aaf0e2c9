/*
 * Borrows a virtual machine class struct without freeing it; Copy duplicates its bytes into a new
 * owned handle.
 */
using System;
using System.Runtime.InteropServices;
using GLib;

namespace JavaScriptCore.Internal {
	public class VirtualMachineClassUnownedHandle : VirtualMachineClassHandle {
		internal VirtualMachineClassUnownedHandle () : base (false) {
		}

		public VirtualMachineClassUnownedHandle (IntPtr ptr) : base (false)
		{
			SetHandle (ptr);
		}

		private static VirtualMachineClassUnownedHandle nullHandle;
		public static VirtualMachineClassUnownedHandle NullHandle {
			// Zero-pointer singleton, created on first use.
			get { return nullHandle ?? (nullHandle = new VirtualMachineClassUnownedHandle ()); }
		}

		public VirtualMachineClassOwnedHandle Copy ()
		{
			var size = Marshal.SizeOf<VirtualMachineClassData> ();
			return new VirtualMachineClassOwnedHandle (Functions.Memdup2 (handle, (uint) size));
		}

		protected override bool ReleaseHandle ()
		{
			// SafeHandle does not call this while ownsHandle is false, so it is reached only if
			// that contract is broken.
			throw new Exception("UnownedHandle must not be freed");
		}
	}
}
