// Stand-in for the GirCore GLib-2.0 bindings: only the members that the library calls, on Debian's libglib-2.0.so.0.
using System;
using System.Runtime.InteropServices;

namespace GLib {
	public static class Functions {
		[DllImport ("libglib-2.0.so.0", EntryPoint = "g_malloc")]
		public static extern IntPtr Malloc (nuint nBytes);

		[DllImport ("libglib-2.0.so.0", EntryPoint = "g_memdup2")]
		public static extern IntPtr Memdup2 (IntPtr mem, nuint byteSize);

		[DllImport ("libglib-2.0.so.0", EntryPoint = "g_free")]
		public static extern void Free (IntPtr mem);
	}

	[AttributeUsage (AttributeTargets.All)]
	public class VersionAttribute : Attribute {
		public VersionAttribute (string version) { }
	}
}
