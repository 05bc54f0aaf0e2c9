/*
 * Creates, holds and frees a back-forward list item class struct whose single field is the parent
 * class data, with a public class that keeps the owning handle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	/// <summary>
	/// ParentClass is first and alone, so a pointer to this struct is also a pointer to its parent
	/// class data.
	/// </summary>
	public struct BackForwardListItemClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class BackForwardListItemClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private BackForwardListItemClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static BackForwardListItemClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<BackForwardListItemClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new BackForwardListItemClassData (), memory, false);
			return new BackForwardListItemClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	/// <summary>
	/// Keeps the handle but does not dispose it; freeing happens when the handle itself is
	/// released.
	/// </summary>
	public class BackForwardListItemClass {
		public Internal.BackForwardListItemClassOwnedHandle Handle { get; }

		public BackForwardListItemClass (Internal.BackForwardListItemClassOwnedHandle handle) => Handle = handle;
	}
}
