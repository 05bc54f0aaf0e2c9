// Stand-in for the GirCore GObject-2.0 bindings: only the members that the library calls, on Debian's libgobject-2.0.so.0.
using System;
using System.Runtime.InteropServices;

namespace GObject {
	// A GType, passed by value to native code.
	public readonly struct Type {
		public readonly nuint Value;

		Type (nuint value) => Value = value;

		public static explicit operator Type (nuint value) => new Type (value);
	}

	// The base of the wrappers of native objects: holds the pointer and a reference to it.
	public class Object : IDisposable {
		public IntPtr Handle { get; private set; }

		protected Object (IntPtr handle, bool ownedRef)
		{
			Handle = handle;
			if (!ownedRef)
				g_object_ref (handle);
		}

		~Object () => Release ();

		public void Dispose ()
		{
			Release ();
			GC.SuppressFinalize (this);
		}

		void Release ()
		{
			if (Handle != IntPtr.Zero)
				g_object_unref (Handle);
			Handle = IntPtr.Zero;
		}

		[DllImport ("libgobject-2.0.so.0")]
		static extern IntPtr g_object_ref (IntPtr obj);

		[DllImport ("libgobject-2.0.so.0")]
		static extern void g_object_unref (IntPtr obj);
	}
}
