/*
 * Packs an array of class wrappers into one contiguous unmanaged block: Create copies each
 * element's native struct, read through the element's handle, into consecutive slots, and the
 * owned handle frees the block with FreeHGlobal when released.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal;

public abstract class FormSubmissionRequestClassArrayHandle : SafeHandle
{
	public sealed override bool IsInvalid => handle == IntPtr.Zero;

	protected FormSubmissionRequestClassArrayHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
	{
	}
}

public class FormSubmissionRequestClassArrayOwnedHandle : FormSubmissionRequestClassArrayHandle
{
	private FormSubmissionRequestClassArrayOwnedHandle(nint ptr) : base(true)
	{
		SetHandle(ptr);
	}

	public static FormSubmissionRequestClassArrayOwnedHandle Create(FormSubmissionRequestClass[] data)
	{
		var structSize = Marshal.SizeOf<FormSubmissionRequestClassData>();
		// There is one slot per element; for example, a 16-byte struct and 3 elements give 48
		// bytes at offsets 0, 16 and 32.
		var ptr = Marshal.AllocHGlobal(structSize * data.Length);
		var currPtr = ptr;
		for (var i = 0; i < data.Length; i++, currPtr += structSize)
		{
			Marshal.StructureToPtr(Marshal.PtrToStructure<FormSubmissionRequestClassData>(data[i].Handle.DangerousGetHandle()), currPtr, false);
		}
		return new FormSubmissionRequestClassArrayOwnedHandle(ptr);
	}

	protected override bool ReleaseHandle()
	{
		Marshal.FreeHGlobal(handle);
		return true;
	}
}
