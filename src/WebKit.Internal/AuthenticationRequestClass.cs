/*
 * Allocates and frees an authentication request class struct, whose only field is the parent
 * GObject class data, and wraps the owned handle in a public class. The private constructor makes
 * Create the only way to build a handle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public struct AuthenticationRequestClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class AuthenticationRequestClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private AuthenticationRequestClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static AuthenticationRequestClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<AuthenticationRequestClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			// A default struct is written over the new block so its bytes are not left as Malloc
			// returned them; fDeleteOld is false because nothing earlier needs freeing.
			Marshal.StructureToPtr (new AuthenticationRequestClassData (), memory, false);
			return new AuthenticationRequestClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class AuthenticationRequestClass {
		public Internal.AuthenticationRequestClassOwnedHandle Handle { get; }

		public AuthenticationRequestClass (Internal.AuthenticationRequestClassOwnedHandle handle) => Handle = handle;
	}
}
