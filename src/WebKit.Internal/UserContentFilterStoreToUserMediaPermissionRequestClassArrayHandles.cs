/*
 * Copies arrays of managed wrappers into contiguous unmanaged blocks of their native class
 * structs, each block held by a SafeHandle. Each abstract base treats a zero pointer as invalid.
 * Each owned subclass builds its block in Create by copying every element's struct from its native
 * handle, and frees the block with FreeHGlobal when released.
 */
using System;
using System.Runtime.InteropServices;
namespace WebKit.Internal {
	
	public abstract class UserContentFilterStoreClassArrayHandle : SafeHandle {
		public override sealed bool IsInvalid {
			get { return handle == IntPtr.Zero; }
		}
		
		/// <summary>
		/// Starts at IntPtr.Zero, so the handle reads as invalid until a subclass calls SetHandle.
		/// </summary>
		protected UserContentFilterStoreClassArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle) {}
	}

	public class UserContentFilterStoreClassArrayOwnedHandle : UserContentFilterStoreClassArrayHandle {
		UserContentFilterStoreClassArrayOwnedHandle (IntPtr ptr) : base (true)
		{
			SetHandle (ptr);
		}
		
		public static UserContentFilterStoreClassArrayOwnedHandle Create (WebKit.UserContentFilterStoreClass [] data)
		{
			var dataSize = Marshal.SizeOf<UserContentFilterStoreClassData> ();
			// The block holds dataSize bytes per element; for example, three elements of a 16-byte
			// struct take 48 bytes, with element i written at offset 16*i.
			var aptr = Marshal.AllocHGlobal (dataSize * data.Length);
			var ptr = aptr;
			for (int i = 0; i < data.Length; i++) {
				// Reads the struct the element's handle points at and writes a copy at ptr; false
				// skips freeing prior contents, as the memory is freshly allocated.
				Marshal.StructureToPtr (
				    Marshal.PtrToStructure<UserContentFilterStoreClassData> (data [i].Handle.DangerousGetHandle ()),
				    ptr, false);
				ptr += dataSize;
			}
			
			return new UserContentFilterStoreClassArrayOwnedHandle (aptr);
		}
		
		protected override bool ReleaseHandle()
		{
			// Frees only the block from Create; the elements' own native memory is not touched.
			Marshal.FreeHGlobal (handle);
			return true;
		}
	}

	public abstract class UserContentManagerClassArrayHandle : SafeHandle {
		public override sealed bool IsInvalid {
			get { return handle == IntPtr.Zero; }
		}
		
		protected UserContentManagerClassArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle) {}
	}

	public class UserContentManagerClassArrayOwnedHandle : UserContentManagerClassArrayHandle {
		UserContentManagerClassArrayOwnedHandle (IntPtr ptr) : base (true)
		{
			SetHandle (ptr);
		}
		
		public static UserContentManagerClassArrayOwnedHandle Create (WebKit.UserContentManagerClass [] data)
		{
			var dataSize = Marshal.SizeOf<UserContentManagerClassData> ();
			var aptr = Marshal.AllocHGlobal (dataSize * data.Length);
			var ptr = aptr;
			for (int i = 0; i < data.Length; i++) {
				// Same per-element copy as the filter-store version.
				Marshal.StructureToPtr (
				    Marshal.PtrToStructure<UserContentManagerClassData> (data [i].Handle.DangerousGetHandle ()),
				    ptr, false);
				ptr += dataSize;
			}
			
			return new UserContentManagerClassArrayOwnedHandle (aptr);
		}
		
		protected override bool ReleaseHandle()
		{
			Marshal.FreeHGlobal (handle);
			return true;
		}
	}

	public abstract class UserMediaPermissionRequestClassArrayHandle : SafeHandle {
		public override sealed bool IsInvalid {
			get { return handle == IntPtr.Zero; }
		}
		
		/// <summary>
		/// Same zero-pointer validity rule as the other bases.
		/// </summary>
		protected UserMediaPermissionRequestClassArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle) {}
	}
}
