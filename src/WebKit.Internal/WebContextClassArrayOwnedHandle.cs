/*
 * Builds one unmanaged array holding a copy of the native struct behind each WebContextClass, so
 * native code can read it as a C array, and frees that block with FreeHGlobal when the owning
 * SafeHandle is disposed or finalized.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Gio;
using GLib;

namespace WebKit.Internal
{
	public class WebContextClassArrayOwnedHandle: WebContextClassArrayHandle
	{
		private WebContextClassArrayOwnedHandle(IntPtr ptr) : base(true)
		{
			SetHandle(ptr);
		}

		public static WebContextClassArrayOwnedHandle Create(WebContextClass[] data)
		{
			int structSize = Marshal.SizeOf<WebContextClassData>();
			IntPtr ptr = Marshal.AllocHGlobal(structSize * (data.Length));
			
			IntPtr pointer = ptr;
			for(int i =0; i < data.Length; i++)
			{
				// fDeleteOld is false because the destination slot is freshly allocated memory
				// with nothing in it to release.
				Marshal.StructureToPtr(
				    Marshal.PtrToStructure<WebContextClassData>(data[i].Handle.DangerousGetHandle()),
				    pointer,
				    false
				);
				pointer += structSize;
			}
			
			return new WebContextClassArrayOwnedHandle(ptr);
		}

		protected override bool ReleaseHandle()
		{
			Marshal.FreeHGlobal(handle);
			return true;
		}
	}
}
