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
			var managedSize = Marshal.SizeOf<FaviconDatabaseClassData>();
			var ptr = Marshal.AllocHGlobal(managedSize * data.Length);
			var currentPtr = ptr;
			foreach(var item in data)
			{
				Marshal.StructureToPtr(Marshal.PtrToStructure<FaviconDatabaseClassData>(item.Handle.DangerousGetHandle()), currentPtr, false);
				currentPtr += managedSize;
			}
			return new FaviconDatabaseClassArrayOwnedHandle(ptr);
		}
		
		protected override bool ReleaseHandle()
		{
			Marshal.FreeHGlobal(handle);
			return true;
		}
	}
}
