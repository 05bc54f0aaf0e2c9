/*
 * Pairs an abstract handle, which treats a zero pointer as invalid, with an owned subclass whose
 * Create copies each WebInspectorClass's native struct into one contiguous unmanaged block that
 * ReleaseHandle later frees.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using Gio;
using GLib;

namespace WebKit.Internal
{
	public abstract class WebInspectorClassArrayHandle: SafeHandle
	{
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		/// <summary>
		/// The base starts at IntPtr.Zero, so the handle stays invalid until the subclass calls
		/// SetHandle.
		/// </summary>
		protected WebInspectorClassArrayHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{
		}
	}

	public class WebInspectorClassArrayOwnedHandle: WebInspectorClassArrayHandle
	{
		private WebInspectorClassArrayOwnedHandle(IntPtr ptr) : base(true)
		{
			SetHandle(ptr);
		}

		public static WebInspectorClassArrayOwnedHandle Create(WebInspectorClass[] data)
		{
			int structSize = Marshal.SizeOf<WebInspectorClassData>();
			// One slot per element: a 24-byte struct with 3 elements gives a 72-byte block with
			// slots at offsets 0, 24 and 48.
			IntPtr ptr = Marshal.AllocHGlobal(structSize * (data.Length));
			
			IntPtr pointer = ptr;
			for(int i =0; i < data.Length; i++)
			{
				Marshal.StructureToPtr(
				    Marshal.PtrToStructure<WebInspectorClassData>(data[i].Handle.DangerousGetHandle()),
				    pointer,
				    false
				);
				pointer += structSize;
			}
			
			return new WebInspectorClassArrayOwnedHandle(ptr);
		}

		protected override bool ReleaseHandle()
		{
			Marshal.FreeHGlobal(handle);
			return true;
		}
	}
}
