/*
 * Copies the unmanaged struct behind each print operation class wrapper into a single newly
 * allocated block laid out as an array, and wraps the block in an owning handle that releases it.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal
{
	public abstract class PrintOperationClassArrayHandle : SafeHandle
	{
		public override sealed bool IsInvalid
		{
			get { return (handle == IntPtr.Zero); }
		}

		protected PrintOperationClassArrayHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{}
	}

	public class PrintOperationClassArrayOwnedHandle : PrintOperationClassArrayHandle
	{
		private PrintOperationClassArrayOwnedHandle(IntPtr ptr) : base(true)
		{ SetHandle(ptr); }

		public static PrintOperationClassArrayOwnedHandle Create(PrintOperationClass[] data)
		{
			var size = Marshal.SizeOf(typeof(PrintOperationClassData));
			var ptr = Marshal.AllocHGlobal(size * data.Length);

			IntPtr offset = ptr;
			for (int i = 0; i < data.Length; i++)
			{
				// The struct is read through the wrapper's own handle and written at the running
				// offset; false skips freeing an old structure, since the target memory is fresh.
				Marshal.StructureToPtr((PrintOperationClassData)Marshal.PtrToStructure(
					data[i].Handle.DangerousGetHandle(), typeof(PrintOperationClassData)), offset, false);
				offset += size;
			}

			return new PrintOperationClassArrayOwnedHandle(ptr);
		}

		protected override bool ReleaseHandle()
		{
			Marshal.FreeHGlobal(handle);
			return true;
		}
	}
}
