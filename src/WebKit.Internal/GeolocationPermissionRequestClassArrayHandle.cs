/*
 * Copies the native structs behind an array of wrappers into one contiguous HGlobal buffer,
 * yielding a single pointer to all of them; the returned handle owns that buffer, while the
 * wrappers' own structs stay as they were.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal;

public abstract class GeolocationPermissionRequestClassArrayHandle : SafeHandle
{
	/// <summary>
	/// A zero pointer marks the handle invalid, so SafeHandle never calls ReleaseHandle for it.
	/// </summary>
	public sealed override bool IsInvalid => handle == IntPtr.Zero;

	protected GeolocationPermissionRequestClassArrayHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
	{
	}
}

public class GeolocationPermissionRequestClassArrayOwnedHandle : GeolocationPermissionRequestClassArrayHandle
{
	private GeolocationPermissionRequestClassArrayOwnedHandle(nint ptr) : base(true)
	{
		SetHandle(ptr);
	}

	public static GeolocationPermissionRequestClassArrayOwnedHandle Create(GeolocationPermissionRequestClass[] data)
	{
		var structSize = Marshal.SizeOf<GeolocationPermissionRequestClassData>();
		var ptr = Marshal.AllocHGlobal(structSize * data.Length);
		var currPtr = ptr;
		// currPtr advances by structSize each pass, so element i lands at offset i times
		// structSize.
		for (var i = 0; i < data.Length; i++, currPtr += structSize)
		{
			Marshal.StructureToPtr(Marshal.PtrToStructure<GeolocationPermissionRequestClassData>(data[i].Handle.DangerousGetHandle()), currPtr, false);
		}
		return new GeolocationPermissionRequestClassArrayOwnedHandle(ptr);
	}

	protected override bool ReleaseHandle()
	{
		Marshal.FreeHGlobal(handle);
		return true;
	}
}
