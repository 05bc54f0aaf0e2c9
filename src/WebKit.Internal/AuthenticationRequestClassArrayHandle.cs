/*
 * Copies the native struct behind each AuthenticationRequestClass wrapper into one contiguous
 * unmanaged AuthenticationRequestClassData array for native calls. The returned SafeHandle owns
 * that block and frees it when disposed or finalized.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public abstract class AuthenticationRequestClassArrayHandle : SafeHandle {
		/// <summary>
		/// A zero pointer counts as invalid, so SafeHandle never calls ReleaseHandle for it.
		/// </summary>
		public sealed override bool IsInvalid { get { return handle == IntPtr.Zero; } }
		protected AuthenticationRequestClassArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
		{
		}
	}

	public class AuthenticationRequestClassArrayOwnedHandle : AuthenticationRequestClassArrayHandle {
		AuthenticationRequestClassArrayOwnedHandle (IntPtr ptr) : base (true)
		{
			SetHandle (ptr);
		}

		public static AuthenticationRequestClassArrayOwnedHandle Create (global::WebKit.AuthenticationRequestClass[] data)
		{
			var structSize = Marshal.SizeOf<AuthenticationRequestClassData> ();
			// One block holds every item back to back. For example, a 16-byte struct and 3 items
			// give 48 bytes, written at offsets 0, 16 and 32.
			var dataPtr = Marshal.AllocHGlobal (structSize * data.Length);
			var itemPtr = dataPtr;
			foreach (var item in data) {
				Marshal.StructureToPtr (Marshal.PtrToStructure<AuthenticationRequestClassData> (item.Handle.DangerousGetHandle ()), itemPtr, false);
				itemPtr += structSize;
			}
			return new AuthenticationRequestClassArrayOwnedHandle (dataPtr);
		}

		protected override bool ReleaseHandle ()
		{
			Marshal.FreeHGlobal (handle);
			return true;
		}
	}
}
