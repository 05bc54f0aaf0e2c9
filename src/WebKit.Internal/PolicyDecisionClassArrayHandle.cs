/*
 * Packs the native structs behind an array of policy decision class wrappers into one contiguous
 * unmanaged block, owned by a handle that frees it with FreeHGlobal when it is disposed or
 * finalized.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal
{
	public abstract class PolicyDecisionClassArrayHandle : SafeHandle
	{
		public override sealed bool IsInvalid
		{
			get { return (handle == IntPtr.Zero); }
		}

		protected PolicyDecisionClassArrayHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{}
	}

	public class PolicyDecisionClassArrayOwnedHandle : PolicyDecisionClassArrayHandle
	{
		private PolicyDecisionClassArrayOwnedHandle(IntPtr ptr) : base(true)
		{ SetHandle(ptr); }

		public static PolicyDecisionClassArrayOwnedHandle Create(PolicyDecisionClass[] data)
		{
			var size = Marshal.SizeOf(typeof(PolicyDecisionClassData));
			// The block holds every element back to back: with a struct size of 16 and three
			// elements, 48 bytes are allocated and the copies land at offsets 0, 16 and 32.
			var ptr = Marshal.AllocHGlobal(size * data.Length);

			IntPtr offset = ptr;
			for (int i = 0; i < data.Length; i++)
			{
				Marshal.StructureToPtr((PolicyDecisionClassData)Marshal.PtrToStructure(
					data[i].Handle.DangerousGetHandle(), typeof(PolicyDecisionClassData)), offset, false);
				offset += size;
			}

			return new PolicyDecisionClassArrayOwnedHandle(ptr);
		}

		protected override bool ReleaseHandle()
		{
			Marshal.FreeHGlobal(handle);
			return true;
		}
	}
}
