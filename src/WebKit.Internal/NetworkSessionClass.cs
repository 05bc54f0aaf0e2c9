/*
 * Holds the handle types for a network session class struct: an abstract array handle base where
 * subclasses pick ownership, and an owning handle that allocates one struct in Create and frees it
 * on release. The public class keeps the owning handle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	/// <summary>
	/// A zero pointer counts as invalid for owned and borrowed arrays alike.
	/// </summary>
	public abstract class NetworkSessionClassArrayHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		protected NetworkSessionClassArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle) { }
	}

	public struct NetworkSessionClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class NetworkSessionClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private NetworkSessionClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		/// <summary>
		/// Create passes fDeleteOld as false because the freshly allocated block holds no earlier
		/// struct to clean up.
		/// </summary>
		public static NetworkSessionClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<NetworkSessionClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new NetworkSessionClassData (), memory, false);
			return new NetworkSessionClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class NetworkSessionClass {
		public Internal.NetworkSessionClassOwnedHandle Handle { get; }

		public NetworkSessionClass (Internal.NetworkSessionClassOwnedHandle handle) => Handle = handle;
	}
}
