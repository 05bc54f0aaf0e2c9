// Stand-in for the GirCore GLib-2.0 bindings: only the members that the library calls, on Debian's libglib-2.0.so.0.
using System;
using System.Runtime.InteropServices;

namespace GLib.Internal {
	public delegate void DestroyNotify (IntPtr data);

	public abstract class NonNullableUtf8StringHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		protected NonNullableUtf8StringHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle) { }

		public string ConvertToString () => Marshal.PtrToStringUTF8 (handle);
	}

	public class NonNullableUtf8StringOwnedHandle : NonNullableUtf8StringHandle {
		NonNullableUtf8StringOwnedHandle (IntPtr ptr) : base (true) => SetHandle (ptr);

		public static NonNullableUtf8StringOwnedHandle Create (string s)
			=> new NonNullableUtf8StringOwnedHandle (Marshal.StringToCoTaskMemUTF8 (s));

		protected override bool ReleaseHandle ()
		{
			Marshal.FreeCoTaskMem (handle);
			return true;
		}
	}

	public class NonNullableUtf8StringUnownedHandle : NonNullableUtf8StringHandle {
		internal NonNullableUtf8StringUnownedHandle () : base (false) { }

		protected override bool ReleaseHandle () => throw new Exception ("UnownedHandle must not be freed");
	}

	public abstract class NullableUtf8StringHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		protected NullableUtf8StringHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle) { }

		public string ConvertToString () => Marshal.PtrToStringUTF8 (handle);
	}

	public class NullableUtf8StringOwnedHandle : NullableUtf8StringHandle {
		NullableUtf8StringOwnedHandle (IntPtr ptr) : base (true) => SetHandle (ptr);

		public static NullableUtf8StringOwnedHandle Create (string s) => new NullableUtf8StringOwnedHandle (Marshal.StringToCoTaskMemUTF8 (s));

		protected override bool ReleaseHandle ()
		{
			Marshal.FreeCoTaskMem (handle);
			return true;
		}
	}

	public class NullableUtf8StringUnownedHandle : NullableUtf8StringHandle {
		internal NullableUtf8StringUnownedHandle () : base (false) { }

		protected override bool ReleaseHandle () => throw new Exception ("UnownedHandle must not be freed");
	}

	// A GUri.
	public abstract class UriHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		protected UriHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle) { }

		public string ConvertToString ()
		{
			var str = g_uri_to_string (handle);
			var result = Marshal.PtrToStringUTF8 (str);
			Functions.Free (str);
			return result;
		}

		[DllImport ("libglib-2.0.so.0")]
		static extern IntPtr g_uri_to_string (IntPtr uri);
	}

	public class UriOwnedHandle : UriHandle {
		const int G_URI_FLAGS_ENCODED = 8;

		UriOwnedHandle (IntPtr ptr) : base (true) => SetHandle (ptr);

		// A URI that doesn't parse gives an invalid handle.
		public static UriOwnedHandle Parse (string uriString) => new UriOwnedHandle (g_uri_parse (uriString, G_URI_FLAGS_ENCODED, IntPtr.Zero));

		protected override bool ReleaseHandle ()
		{
			g_uri_unref (handle);
			return true;
		}

		[DllImport ("libglib-2.0.so.0")]
		static extern IntPtr g_uri_parse ([MarshalAs (UnmanagedType.LPUTF8Str)] string uriString, int flags, IntPtr error);

		[DllImport ("libglib-2.0.so.0")]
		static extern void g_uri_unref (IntPtr uri);
	}

	public class UriUnownedHandle : UriHandle {
		internal UriUnownedHandle () : base (false) { }

		protected override bool ReleaseHandle () => throw new Exception ("UnownedHandle must not be freed");
	}

	// A GBytes.
	public abstract class BytesHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		protected BytesHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle) { }

		public byte[] ToArray ()
		{
			var data = g_bytes_get_data (handle, out var size);
			var result = new byte [size];
			if (size > 0)
				Marshal.Copy (data, result, 0, result.Length);
			return result;
		}

		[DllImport ("libglib-2.0.so.0")]
		static extern IntPtr g_bytes_get_data (IntPtr bytes, out nuint size);
	}

	public class BytesOwnedHandle : BytesHandle {
		internal BytesOwnedHandle () : base (true) { }

		BytesOwnedHandle (IntPtr ptr) : base (true) => SetHandle (ptr);

		public static BytesOwnedHandle Create (byte[] data) => new BytesOwnedHandle (g_bytes_new (data, (nuint) data.Length));

		protected override bool ReleaseHandle ()
		{
			g_bytes_unref (handle);
			return true;
		}

		[DllImport ("libglib-2.0.so.0")]
		static extern IntPtr g_bytes_new (byte[] data, nuint size);

		[DllImport ("libglib-2.0.so.0")]
		static extern void g_bytes_unref (IntPtr bytes);
	}
}
