// Stand-in for the GirCore GObject-2.0 bindings: only the members that the library calls, on Debian's libgobject-2.0.so.0.
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace GObject.Internal {
	public delegate void Callback ();

	// GObjectClass.
	public struct ObjectClassData {
		// GTypeClass g_type_class: its one field.
		public nuint GType;
		public IntPtr ConstructProperties;
		public IntPtr Constructor;
		public IntPtr SetProperty;
		public IntPtr GetProperty;
		public IntPtr Dispose;
		public IntPtr Finalize;
		public IntPtr DispatchPropertiesChanged;
		public IntPtr Notify;
		public IntPtr Constructed;
		public nuint Flags;
		public nuint NConstructProperties;
		public IntPtr Pspecs;
		public nuint NPspecs;
		public IntPtr Pdummy0;
		public IntPtr Pdummy1;
		public IntPtr Pdummy2;
	}

	// GTypeInterface.
	public struct TypeInterfaceData {
		public nuint GType;
		public nuint GInstanceType;
	}

	public static class Functions {
		[DllImport ("libgobject-2.0.so.0", EntryPoint = "g_boxed_copy")]
		public static extern IntPtr BoxedCopy (Type boxedType, IntPtr srcBoxed);

		[DllImport ("libgobject-2.0.so.0", EntryPoint = "g_boxed_free")]
		public static extern void BoxedFree (Type boxedType, IntPtr boxed);
	}

	public static class ObjectWrapper {
		// Makes the T wrapper of a native object; with ownedRef false it takes a reference of its own.
		public static T WrapHandle<T> (IntPtr handle, bool ownedRef) where T : Object
			=> (T) Activator.CreateInstance (typeof (T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
				null, new object[] { handle, ownedRef }, null);
	}
}
