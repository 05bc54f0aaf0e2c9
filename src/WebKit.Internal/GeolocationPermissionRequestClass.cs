/*
 * Allocates, initializes and frees a geolocation permission request class struct, exposing it
 * through an owning SafeHandle and a public wrapper. Only Create can build the handle, since its
 * constructor is private.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public struct GeolocationPermissionRequestClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class GeolocationPermissionRequestClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private GeolocationPermissionRequestClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		/// <summary>
		/// Order matters: size, allocate, write the default struct, then wrap, so the handle never
		/// holds an unfilled block.
		/// </summary>
		public static GeolocationPermissionRequestClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<GeolocationPermissionRequestClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new GeolocationPermissionRequestClassData (), memory, false);
			return new GeolocationPermissionRequestClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class GeolocationPermissionRequestClass {
		public Internal.GeolocationPermissionRequestClassOwnedHandle Handle { get; }

		public GeolocationPermissionRequestClass (Internal.GeolocationPermissionRequestClassOwnedHandle handle) => Handle = handle;
	}
}
