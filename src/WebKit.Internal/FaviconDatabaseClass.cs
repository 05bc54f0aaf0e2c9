/*
 * Declares the handle types for a favicon database class struct: an abstract array handle base
 * whose ownership subclasses choose, and an owning handle whose Create allocates, fills and wraps
 * one struct, freed on release. A public class holds the owning handle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	/// <summary>
	/// Both ownership modes share the zero-pointer invalid test; the flag decides whether
	/// SafeHandle ever calls ReleaseHandle.
	/// </summary>
	public abstract class FaviconDatabaseClassArrayHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		protected FaviconDatabaseClassArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle) { }
	}

	public struct FaviconDatabaseClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class FaviconDatabaseClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private FaviconDatabaseClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static FaviconDatabaseClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<FaviconDatabaseClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new FaviconDatabaseClassData (), memory, false);
			return new FaviconDatabaseClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class FaviconDatabaseClass {
		public Internal.FaviconDatabaseClassOwnedHandle Handle { get; }

		public FaviconDatabaseClass (Internal.FaviconDatabaseClassOwnedHandle handle) => Handle = handle;
	}
}
