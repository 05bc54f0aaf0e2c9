/*
 * Copies the native struct behind each WebResourceClass, in array order, into a single unmanaged
 * block owned by a SafeHandle, which frees it with FreeHGlobal on release; a zero pointer marks
 * the handle invalid.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Gio;
using GLib;

namespace WebKit.Internal
{
	public abstract class WebResourceClassArrayHandle: SafeHandle
	{
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		protected WebResourceClassArrayHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{
		}
	}

	public class WebResourceClassArrayOwnedHandle: WebResourceClassArrayHandle
	{
		/// <summary>
		/// Passing true for ownsHandle makes SafeHandle call ReleaseHandle on dispose or
		/// finalization, so the block is freed once.
		/// </summary>
		private WebResourceClassArrayOwnedHandle(IntPtr ptr) : base(true)
		{
			SetHandle(ptr);
		}

		public static WebResourceClassArrayOwnedHandle Create(WebResourceClass[] data)
		{
			int structSize = Marshal.SizeOf<WebResourceClassData>();
			IntPtr ptr = Marshal.AllocHGlobal(structSize * (data.Length));
			
			IntPtr pointer = ptr;
			for(int i =0; i < data.Length; i++)
			{
				// The element's struct is read by value, so later changes to the element do not
				// reach the copy in the array.
				Marshal.StructureToPtr(
				    Marshal.PtrToStructure<WebResourceClassData>(data[i].Handle.DangerousGetHandle()),
				    pointer,
				    false
				);
				pointer += structSize;
			}
			
			return new WebResourceClassArrayOwnedHandle(ptr);
		}

		protected override bool ReleaseHandle()
		{
			Marshal.FreeHGlobal(handle);
			return true;
		}
	}
}
