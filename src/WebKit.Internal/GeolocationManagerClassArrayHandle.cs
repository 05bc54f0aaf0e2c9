/*
 * Builds a native array from managed wrappers: each element's struct is read from the pointer
 * behind its handle and written into the next slot of a single HGlobal block, which the owned
 * handle releases on disposal or finalization.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal;

public abstract class GeolocationManagerClassArrayHandle : SafeHandle
{
	public sealed override bool IsInvalid => handle == IntPtr.Zero;

	protected GeolocationManagerClassArrayHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
	{
	}
}

public class GeolocationManagerClassArrayOwnedHandle : GeolocationManagerClassArrayHandle
{
	private GeolocationManagerClassArrayOwnedHandle(nint ptr) : base(true)
	{
		SetHandle(ptr);
	}

	public static GeolocationManagerClassArrayOwnedHandle Create(GeolocationManagerClass[] data)
	{
		var structSize = Marshal.SizeOf<GeolocationManagerClassData>();
		var ptr = Marshal.AllocHGlobal(structSize * data.Length);
		var currPtr = ptr;
		for (var i = 0; i < data.Length; i++, currPtr += structSize)
		{
			// Passing false skips freeing old contents, as the freshly allocated slot holds none.
			Marshal.StructureToPtr(Marshal.PtrToStructure<GeolocationManagerClassData>(data[i].Handle.DangerousGetHandle()), currPtr, false);
		}
		return new GeolocationManagerClassArrayOwnedHandle(ptr);
	}

	protected override bool ReleaseHandle()
	{
		Marshal.FreeHGlobal(handle);
		return true;
	}
}
