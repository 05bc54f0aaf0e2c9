/*
 * Manages one geolocation manager class struct: Create allocates and default-fills it, the handle
 * frees it on release, and the public class holds the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public struct GeolocationManagerClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	/// <summary>
	/// A zero pointer is treated as invalid, so releasing an unset handle skips Free.
	/// </summary>
	public class GeolocationManagerClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private GeolocationManagerClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static GeolocationManagerClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<GeolocationManagerClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new GeolocationManagerClassData (), memory, false);
			return new GeolocationManagerClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class GeolocationManagerClass {
		public Internal.GeolocationManagerClassOwnedHandle Handle { get; }

		public GeolocationManagerClass (Internal.GeolocationManagerClassOwnedHandle handle) => Handle = handle;
	}
}
