/*
 * Builds a packed unmanaged array of AutomationSessionClassData by copying the struct each
 * wrapper's handle points at. Create allocates and fills the block, and ReleaseHandle frees it
 * with the matching FreeHGlobal.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public abstract class AutomationSessionClassArrayHandle : SafeHandle {
		public sealed override bool IsInvalid { get { return handle == IntPtr.Zero; } }
		protected AutomationSessionClassArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
		{
		}
	}

	public class AutomationSessionClassArrayOwnedHandle : AutomationSessionClassArrayHandle {
		AutomationSessionClassArrayOwnedHandle (IntPtr ptr) : base (true)
		{
			SetHandle (ptr);
		}

		public static AutomationSessionClassArrayOwnedHandle Create (global::WebKit.AutomationSessionClass[] data)
		{
			var structSize = Marshal.SizeOf<AutomationSessionClassData> ();
			var dataPtr = Marshal.AllocHGlobal (structSize * data.Length);
			var itemPtr = dataPtr;
			foreach (var item in data) {
				// Each struct is read from the memory behind the item's own handle and copied by
				// value. Passing false skips freeing old contents, which the freshly allocated
				// block does not hold.
				Marshal.StructureToPtr (Marshal.PtrToStructure<AutomationSessionClassData> (item.Handle.DangerousGetHandle ()), itemPtr, false);
				itemPtr += structSize;
			}
			return new AutomationSessionClassArrayOwnedHandle (dataPtr);
		}

		protected override bool ReleaseHandle ()
		{
			Marshal.FreeHGlobal (handle);
			return true;
		}
	}
}
