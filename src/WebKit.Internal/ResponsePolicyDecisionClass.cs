/*
 * Makes and frees zeroed copies of a native class struct that extends the policy-decision class
 * struct, using g_malloc memory owned by a SafeHandle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	/// <summary>
	/// Embedded by value, so the layout starts with the GObject class struct and the eight reserved
	/// slots: 200 bytes on 64-bit, all zeroed by Create.
	/// </summary>
	public struct ResponsePolicyDecisionClassData {
		public PolicyDecisionClassData ParentClass;
	}

	public class ResponsePolicyDecisionClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private ResponsePolicyDecisionClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static ResponsePolicyDecisionClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<ResponsePolicyDecisionClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new ResponsePolicyDecisionClassData (), memory, false);
			return new ResponsePolicyDecisionClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class ResponsePolicyDecisionClass {
		public Internal.ResponsePolicyDecisionClassOwnedHandle Handle { get; }

		public ResponsePolicyDecisionClass (Internal.ResponsePolicyDecisionClassOwnedHandle handle) => Handle = handle;
	}
}
