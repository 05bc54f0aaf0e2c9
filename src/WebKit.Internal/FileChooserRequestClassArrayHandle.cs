/*
 * Gives FileChooserRequestClass arrays a SafeHandle: the abstract base treats a zero pointer as
 * invalid, and the owned subclass builds a packed unmanaged copy of the items' structs and frees
 * it on release.
 */
using GObject.Internal;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using WebKit.Internal;

namespace WebKit.Internal
{
	public abstract class FileChooserRequestClassArrayHandle : SafeHandle
	{
		public override sealed bool IsInvalid
		{
			get
			{
				// A zero pointer means no block is held, so SafeHandle skips ReleaseHandle for it.
				return handle == IntPtr.Zero;
			}
		}
		
		protected FileChooserRequestClassArrayHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{
		}
	}
	
	public class FileChooserRequestClassArrayOwnedHandle : FileChooserRequestClassArrayHandle
	{
		/// <summary>
		/// The constructor is private, so Create is the only way to get an instance; it passes
		/// ownsHandle true.
		/// </summary>
		private FileChooserRequestClassArrayOwnedHandle(nint ptr) : base(true)
		{
			SetHandle(ptr);
		}
		
		public static FileChooserRequestClassArrayOwnedHandle Create(FileChooserRequestClass[] data)
		{
			var structSize = Marshal.SizeOf<FileChooserRequestClassData>();
			// The block holds exactly data.Length structs back to back, e.g. 3 items of 24 bytes
			// take 72 bytes, at offsets 0, 24 and 48.
			var ptr = Marshal.AllocHGlobal(structSize * data.Length);
			var currentPtr = ptr;
			foreach(var item in data)
			{
				Marshal.StructureToPtr(Marshal.PtrToStructure<FileChooserRequestClassData>(item.Handle.DangerousGetHandle()), currentPtr, false);
				currentPtr += structSize;
			}
			return new FileChooserRequestClassArrayOwnedHandle(ptr);
		}
		
		protected override bool ReleaseHandle()
		{
			// Returning true tells SafeHandle the release succeeded.
			Marshal.FreeHGlobal(handle);
			return true;
		}
	}
}
