/*
 * Flattens BackForwardListClass wrappers into a single owned unmanaged block of
 * BackForwardListClassData structs. The block stays alive until this handle is released.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public abstract class BackForwardListClassArrayHandle : SafeHandle {
		public sealed override bool IsInvalid { get { return handle == IntPtr.Zero; } }
		protected BackForwardListClassArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
		{
		}
	}

	public class BackForwardListClassArrayOwnedHandle : BackForwardListClassArrayHandle {
		/// <summary>
		/// The constructor is private, so Create is the only way to get an owning instance.
		/// </summary>
		BackForwardListClassArrayOwnedHandle (IntPtr ptr) : base (true)
		{
			SetHandle (ptr);
		}

		public static BackForwardListClassArrayOwnedHandle Create (global::WebKit.BackForwardListClass[] data)
		{
			var structSize = Marshal.SizeOf<BackForwardListClassData> ();
			// A null data array fails here on Length, before any memory is allocated.
			var dataPtr = Marshal.AllocHGlobal (structSize * data.Length);
			var itemPtr = dataPtr;
			foreach (var item in data) {
				Marshal.StructureToPtr (Marshal.PtrToStructure<BackForwardListClassData> (item.Handle.DangerousGetHandle ()), itemPtr, false);
				itemPtr += structSize;
			}
			return new BackForwardListClassArrayOwnedHandle (dataPtr);
		}

		protected override bool ReleaseHandle ()
		{
			Marshal.FreeHGlobal (handle);
			return true;
		}
	}
}
