/*
 * Gathers the native BackForwardListItemClassData struct of each wrapper into one contiguous
 * HGlobal allocation. The owning SafeHandle frees that allocation on release.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public abstract class BackForwardListItemClassArrayHandle : SafeHandle {
		public sealed override bool IsInvalid { get { return handle == IntPtr.Zero; } }
		protected BackForwardListItemClassArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
		{
		}
	}

	public class BackForwardListItemClassArrayOwnedHandle : BackForwardListItemClassArrayHandle {
		/// <summary>
		/// Passing true makes this handle the owner, so SafeHandle runs ReleaseHandle on the block.
		/// </summary>
		BackForwardListItemClassArrayOwnedHandle (IntPtr ptr) : base (true)
		{
			SetHandle (ptr);
		}

		public static BackForwardListItemClassArrayOwnedHandle Create (global::WebKit.BackForwardListItemClass[] data)
		{
			var structSize = Marshal.SizeOf<BackForwardListItemClassData> ();
			var dataPtr = Marshal.AllocHGlobal (structSize * data.Length);
			var itemPtr = dataPtr;
			foreach (var item in data) {
				Marshal.StructureToPtr (Marshal.PtrToStructure<BackForwardListItemClassData> (item.Handle.DangerousGetHandle ()), itemPtr, false);
				itemPtr += structSize;
			}
			return new BackForwardListItemClassArrayOwnedHandle (dataPtr);
		}

		protected override bool ReleaseHandle ()
		{
			// This frees only the block allocated in Create; the per-item handles it was copied
			// from are left untouched.
			Marshal.FreeHGlobal (handle);
			return true;
		}
	}
}
