/*
 * Copies the native structs behind an array of FaviconDatabaseClass objects into one contiguous
 * unmanaged block, which this owned handle frees when it is released.
 */
using GObject.Internal;
using JavaScriptCore.Internal;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WebKit.Internal;

namespace WebKit.Internal
{
	public class FaviconDatabaseClassArrayOwnedHandle : FaviconDatabaseClassArrayHandle
	{
		private FaviconDatabaseClassArrayOwnedHandle(nint ptr) : base(true)
		{
			SetHandle(ptr);
		}
		
		public static FaviconDatabaseClassArrayOwnedHandle Create(FaviconDatabaseClass[] data)
		{
			var structSize = Marshal.SizeOf<FaviconDatabaseClassData>();
			var ptr = Marshal.AllocHGlobal(structSize * data.Length);
			var currentPtr = ptr;
			foreach(var item in data)
			{
				// Each struct is read through the item's handle and written at the next slot;
				// false is passed because the fresh block has no old contents to free.
				Marshal.StructureToPtr(Marshal.PtrToStructure<FaviconDatabaseClassData>(item.Handle.DangerousGetHandle()), currentPtr, false);
				currentPtr += structSize;
			}
			return new FaviconDatabaseClassArrayOwnedHandle(ptr);
		}
		
		protected override bool ReleaseHandle()
		{
			// FreeHGlobal matches the AllocHGlobal in Create.
			Marshal.FreeHGlobal(handle);
			return true;
		}
	}
}
