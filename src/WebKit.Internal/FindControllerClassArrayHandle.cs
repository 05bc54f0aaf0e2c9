/*
 * Packs FindControllerClass objects into one unmanaged array. Create sizes the block from the
 * marshalled struct size and the item count, then copies each item's struct in order. The owned
 * handle frees the block when disposed or finalized.
 */
using Gio;
using Gio.Internal;
using GLib;
using GLib.Internal;
using GObject;
using GObject.Internal;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WebKit.Internal;

namespace WebKit.Internal
{
	public abstract class FindControllerClassArrayHandle : SafeHandle
	{
		public override sealed bool IsInvalid
		{
			get
			{
				// IntPtr.Zero is also the value the base constructor starts with, so the handle is
				// invalid until SetHandle runs.
				return handle == IntPtr.Zero;
			}
		}
		
		protected FindControllerClassArrayHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{
		}
	}
	
	public class FindControllerClassArrayOwnedHandle : FindControllerClassArrayHandle
	{
		/// <summary>
		/// Ownership is fixed to true, so the block built in Create is always freed by
		/// ReleaseHandle.
		/// </summary>
		private FindControllerClassArrayOwnedHandle(nint ptr) : base(true)
		{
			SetHandle(ptr);
		}
		
		public static FindControllerClassArrayOwnedHandle Create(FindControllerClass[] data)
		{
			var structSize = Marshal.SizeOf<FindControllerClassData>();
			// The size grows with the item count; AllocHGlobal throws OutOfMemoryException if the
			// block cannot be allocated.
			var ptr = Marshal.AllocHGlobal(structSize * data.Length);
			var currentPtr = ptr;
			foreach(var item in data)
			{
				// Writing at currentPtr and then advancing by structSize keeps the items in the
				// same order as the input array.
				Marshal.StructureToPtr(Marshal.PtrToStructure<FindControllerClassData>(item.Handle.DangerousGetHandle()), currentPtr, false);
				currentPtr += structSize;
			}
			return new FindControllerClassArrayOwnedHandle(ptr);
		}
		
		protected override bool ReleaseHandle()
		{
			// This pairs with the AllocHGlobal call in Create.
			Marshal.FreeHGlobal(handle);
			return true;
		}
	}
}
