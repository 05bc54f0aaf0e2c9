/*
 * Mirrors a native class struct of a GObject class struct followed by eight reserved pointer
 * slots, and makes and frees zeroed copies of it in GLib memory through an owning SafeHandle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public struct PolicyDecisionClassData {
		public GObject.Internal.ObjectClassData ParentClass;
		/// <summary>
		/// Create leaves these reserved slots zero. With 17 pointer-sized parent fields the struct
		/// is 25 pointers, 200 bytes on 64-bit, and ResponsePolicyDecisionClassData embeds it
		/// whole.
		/// </summary>
		public IntPtr WebkitReserved0;
		public IntPtr WebkitReserved1;
		public IntPtr WebkitReserved2;
		public IntPtr WebkitReserved3;
		public IntPtr WebkitReserved4;
		public IntPtr WebkitReserved5;
		public IntPtr WebkitReserved6;
		public IntPtr WebkitReserved7;
	}

	public class PolicyDecisionClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private PolicyDecisionClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static PolicyDecisionClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<PolicyDecisionClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new PolicyDecisionClassData (), memory, false);
			return new PolicyDecisionClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class PolicyDecisionClass {
		public Internal.PolicyDecisionClassOwnedHandle Handle { get; }

		public PolicyDecisionClass (Internal.PolicyDecisionClassOwnedHandle handle) => Handle = handle;
	}
}
