/*
 * Gives an automation session class struct, holding only its parent GObject class data, an owning
 * SafeHandle and a public wrapper. Create sizes the block with Marshal.SizeOf, allocates it
 * through GLib.Functions.Malloc and fills it before wrapping.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	public struct AutomationSessionClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class AutomationSessionClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private AutomationSessionClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static AutomationSessionClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<AutomationSessionClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new AutomationSessionClassData (), memory, false);
			return new AutomationSessionClassOwnedHandle (memory);
		}

		/// <summary>
		/// Runs when the handle is disposed or finalized while valid; a zero pointer never reaches
		/// Free.
		/// </summary>
		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class AutomationSessionClass {
		public Internal.AutomationSessionClassOwnedHandle Handle { get; }

		public AutomationSessionClass (Internal.AutomationSessionClassOwnedHandle handle) => Handle = handle;
	}
}
