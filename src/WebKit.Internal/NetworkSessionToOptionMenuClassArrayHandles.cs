/*
 * Builds SafeHandle wrappers around unmanaged arrays of class-data structs for four class types.
 * Each owned handle's static Create allocates one contiguous unmanaged block and copies, element
 * by element, the struct that each input object's handle points to into successive slots. The
 * handle owns that block and frees it in ReleaseHandle. The three abstract bases shown treat a
 * zero pointer as invalid and start from that zero pointer until a subclass sets the real one.
 */
namespace WebKit.Internal {
	using System;
	using System.Runtime.InteropServices;
	using GLib;

	public class NetworkSessionClassArrayOwnedHandle : NetworkSessionClassArrayHandle {
		/// <summary>
		/// The constructor is private, so instances come only from Create; passing true makes the
		/// runtime call ReleaseHandle on dispose or finalization.
		/// </summary>
		private NetworkSessionClassArrayOwnedHandle (IntPtr ptr) : base (true)
		{
			SetHandle (ptr);
		}

		public static NetworkSessionClassArrayOwnedHandle Create (NetworkSessionClass[] data)
		{
			int size = Marshal.SizeOf<NetworkSessionClassData> ();
			// One block holds every element back to back; a null array throws here when Length is
			// read.
			IntPtr ptr = Marshal.AllocHGlobal (size * data.Length);
			IntPtr cur = ptr;
			for (int i = 0; i < data.Length; i++) {
				// The struct is read from the element's own native memory and written into the
				// slot, copying its fields as they are; pointers inside it still point where they
				// did. Passing false skips freeing old contents, because the fresh slot holds
				// nothing to free.
				Marshal.StructureToPtr(Marshal.PtrToStructure<NetworkSessionClassData>(data [i].Handle.DangerousGetHandle ()), cur, false);
				// Element i lands at offset i times size, so with a 16-byte struct the third
				// element starts 32 bytes in.
				cur += size;
			}
			return new NetworkSessionClassArrayOwnedHandle (ptr);
		}

		protected override bool ReleaseHandle ()
		{
			// The block came from AllocHGlobal in Create, so FreeHGlobal is the matching release.
			Marshal.FreeHGlobal (handle);
			return true;
		}
	}

	public abstract class NotificationClassArrayHandle : SafeHandle {
		public sealed override bool IsInvalid {
			// A zero pointer means no block is held, which is also the state every handle starts
			// in.
			get { return handle == IntPtr.Zero; }
		}

		protected NotificationClassArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
		{
		}
	}

	public class NotificationClassArrayOwnedHandle : NotificationClassArrayHandle {
		private NotificationClassArrayOwnedHandle (IntPtr ptr) : base (true)
		{
			SetHandle (ptr);
		}

		public static NotificationClassArrayOwnedHandle Create (NotificationClass[] data)
		{
			int size = Marshal.SizeOf<NotificationClassData> ();
			// Same layout as the network session array: one slot per element, sized by the
			// marshalled struct.
			IntPtr ptr = Marshal.AllocHGlobal (size * data.Length);
			IntPtr cur = ptr;
			for (int i = 0; i < data.Length; i++) {
				Marshal.StructureToPtr(Marshal.PtrToStructure<NotificationClassData>(data [i].Handle.DangerousGetHandle ()), cur, false);
				cur += size;
			}
			return new NotificationClassArrayOwnedHandle (ptr);
		}

		protected override bool ReleaseHandle ()
		{
			Marshal.FreeHGlobal (handle);
			return true;
		}
	}

	public abstract class NotificationPermissionRequestClassArrayHandle : SafeHandle {
		public sealed override bool IsInvalid {
			get { return handle == IntPtr.Zero; }
		}

		protected NotificationPermissionRequestClassArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
		{
		}
	}

	public class NotificationPermissionRequestClassArrayOwnedHandle : NotificationPermissionRequestClassArrayHandle {
		private NotificationPermissionRequestClassArrayOwnedHandle (IntPtr ptr) : base (true)
		{
			SetHandle (ptr);
		}

		public static NotificationPermissionRequestClassArrayOwnedHandle Create (NotificationPermissionRequestClass[] data)
		{
			int size = Marshal.SizeOf<NotificationPermissionRequestClassData> ();
			IntPtr ptr = Marshal.AllocHGlobal (size * data.Length);
			IntPtr cur = ptr;
			for (int i = 0; i < data.Length; i++) {
				// Copies each request's struct into its slot, so the copy no longer depends on the
				// source handle afterwards.
				Marshal.StructureToPtr(Marshal.PtrToStructure<NotificationPermissionRequestClassData>(data [i].Handle.DangerousGetHandle ()), cur, false);
				cur += size;
			}
			return new NotificationPermissionRequestClassArrayOwnedHandle (ptr);
		}

		protected override bool ReleaseHandle ()
		{
			Marshal.FreeHGlobal (handle);
			return true;
		}
	}

	public abstract class OptionMenuClassArrayHandle : SafeHandle {
		public sealed override bool IsInvalid {
			get { return handle == IntPtr.Zero; }
		}

		protected OptionMenuClassArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle)
		{
		}
	}

	public class OptionMenuClassArrayOwnedHandle : OptionMenuClassArrayHandle {
		private OptionMenuClassArrayOwnedHandle (IntPtr ptr) : base (true)
		{
			SetHandle (ptr);
		}

		public static OptionMenuClassArrayOwnedHandle Create (OptionMenuClass[] data)
		{
			int size = Marshal.SizeOf<OptionMenuClassData> ();
			// The byte count is the marshalled struct size times the element count.
			IntPtr ptr = Marshal.AllocHGlobal (size * data.Length);
			IntPtr cur = ptr;
			for (int i = 0; i < data.Length; i++) {
				Marshal.StructureToPtr(Marshal.PtrToStructure<OptionMenuClassData>(data [i].Handle.DangerousGetHandle ()), cur, false);
				cur += size;
			}
			return new OptionMenuClassArrayOwnedHandle (ptr);
		}

		protected override bool ReleaseHandle ()
		{
			// Returning true reports a successful release to the SafeHandle machinery.
			Marshal.FreeHGlobal (handle);
			return true;
		}
	}
}
