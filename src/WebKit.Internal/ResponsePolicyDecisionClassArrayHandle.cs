/*
 * Builds a contiguous unmanaged array of response policy decision class structs by copying each
 * wrapper's native data, and ties the block's lifetime to an owning handle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal
{
	public abstract class ResponsePolicyDecisionClassArrayHandle : SafeHandle
	{
		public override sealed bool IsInvalid
		{
			// A zero pointer counts as invalid, so the runtime skips ReleaseHandle for a handle
			// that never received a block.
			get { return (handle == IntPtr.Zero); }
		}

		protected ResponsePolicyDecisionClassArrayHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{}
	}

	public class ResponsePolicyDecisionClassArrayOwnedHandle : ResponsePolicyDecisionClassArrayHandle
	{
		private ResponsePolicyDecisionClassArrayOwnedHandle(IntPtr ptr) : base(true)
		{ SetHandle(ptr); }

		public static ResponsePolicyDecisionClassArrayOwnedHandle Create(ResponsePolicyDecisionClass[] data)
		{
			var size = Marshal.SizeOf(typeof(ResponsePolicyDecisionClassData));
			var ptr = Marshal.AllocHGlobal(size * data.Length);

			IntPtr offset = ptr;
			for (int i = 0; i < data.Length; i++)
			{
				Marshal.StructureToPtr((ResponsePolicyDecisionClassData)Marshal.PtrToStructure(
					data[i].Handle.DangerousGetHandle(), typeof(ResponsePolicyDecisionClassData)), offset, false);
				offset += size;
			}

			return new ResponsePolicyDecisionClassArrayOwnedHandle(ptr);
		}

		protected override bool ReleaseHandle()
		{
			// Frees with FreeHGlobal to match the AllocHGlobal call in Create.
			Marshal.FreeHGlobal(handle);
			return true;
		}
	}
}
