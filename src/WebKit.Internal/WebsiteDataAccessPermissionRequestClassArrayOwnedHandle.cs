/*
 * Packs the native structs behind an array of WebsiteDataAccessPermissionRequestClass into one
 * contiguous unmanaged buffer for native calls; the owned handle keeps that buffer, and SafeHandle
 * disposal or finalization runs ReleaseHandle to free it.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Gio;
using GLib;

namespace WebKit.Internal
{
	public abstract class WebsiteDataAccessPermissionRequestClassArrayHandle: SafeHandle
	{
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		/// <summary>
		/// ownsHandle decides whether ReleaseHandle runs; the owned subclass passes true.
		/// </summary>
		protected WebsiteDataAccessPermissionRequestClassArrayHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{
		}
	}

	public class WebsiteDataAccessPermissionRequestClassArrayOwnedHandle: WebsiteDataAccessPermissionRequestClassArrayHandle
	{
		private WebsiteDataAccessPermissionRequestClassArrayOwnedHandle(IntPtr ptr) : base(true)
		{
			SetHandle(ptr);
		}

		public static WebsiteDataAccessPermissionRequestClassArrayOwnedHandle Create(WebsiteDataAccessPermissionRequestClass[] data)
		{
			int structSize = Marshal.SizeOf<WebsiteDataAccessPermissionRequestClassData>();
			IntPtr ptr = Marshal.AllocHGlobal(structSize * (data.Length));
			
			IntPtr pointer = ptr;
			for(int i =0; i < data.Length; i++)
			{
				Marshal.StructureToPtr(
				    Marshal.PtrToStructure<WebsiteDataAccessPermissionRequestClassData>(data[i].Handle.DangerousGetHandle()),
				    pointer,
				    false
				);
				// Advancing by exactly structSize places the elements back to back, with no gaps,
				// in the layout a native array of this struct expects.
				pointer += structSize;
			}
			
			return new WebsiteDataAccessPermissionRequestClassArrayOwnedHandle(ptr);
		}

		protected override bool ReleaseHandle()
		{
			// FreeHGlobal pairs with the AllocHGlobal in Create, and returning true tells
			// SafeHandle the release succeeded.
			Marshal.FreeHGlobal(handle);
			return true;
		}
	}
}
