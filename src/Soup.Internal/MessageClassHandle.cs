/*
 * SafeHandle wrappers for a native SoupMessage class struct and for arrays of it. Unlike the body
 * handles, copies here are plain byte copies via g_memdup2 of the struct size, not boxed copies,
 * and owned copies are released with g_free. The array handles step through memory in struct-sized
 * strides and copy each element into its own owned wrapper.
 */
using System;
using System.Runtime.InteropServices;
using GLib;

namespace Soup.Internal
{
	/// <summary>
	/// Internal representation of the Soup.MessageClass type.
	/// </summary>
	[System.Runtime.Versioning.UnsupportedOSPlatform("OSX")]
	[System.Runtime.Versioning.UnsupportedOSPlatform("Windows")]
	public abstract class MessageClassHandle : SafeHandle
	{
	    public sealed override bool IsInvalid
	    {
	        get { return handle == IntPtr.Zero; }
	    }

		protected MessageClassHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{
		}

		public GObject.Internal.ObjectClassData GetParentClass ()
		{
		    if (IsClosed || IsInvalid) throw new InvalidOperationException("Handle is closed or invalid");
			// The whole struct is marshalled to return just its embedded parent class data.
			return Marshal.PtrToStructure<MessageClassData>(handle).ParentClass;
		}

		public bool Equals(MessageClassHandle other)
		{
		    if (other == null)
		        return false;

		    if (ReferenceEquals(this, other))
		        return true;

		    return (handle.Equals(other.handle));
		}

		public override bool Equals(object obj)
		{
		    if (ReferenceEquals(this, obj))
		        return true;

		    return Equals(obj as MessageClassHandle);
		}

		public override int GetHashCode()
		{
		    return handle.GetHashCode();
		}
	}

	public class MessageClassUnownedHandle : MessageClassHandle
	{
		private static MessageClassUnownedHandle nullHandle;
		public static MessageClassUnownedHandle NullHandle { get { return nullHandle ?? (nullHandle = new MessageClassUnownedHandle()); } }

		internal MessageClassUnownedHandle() : base(false) { }

		public MessageClassUnownedHandle(IntPtr ptr) : base(false)
		{
			SetHandle(ptr);
		}

		public MessageClassOwnedHandle Copy ()
		{
			// Duplicates exactly sizeof(MessageClassData) bytes into GLib memory; the resulting
			// owned handle frees it with g_free.
			uint cbytes = (uint)Marshal.SizeOf<MessageClassData>();
			return new MessageClassOwnedHandle (GLib.Functions.Memdup2(handle, new UIntPtr (cbytes)));
		}

		protected override bool ReleaseHandle()
		{
		    throw new Exception("UnownedHandle must not be freed");
		}
	}

	public class MessageClassOwnedHandle : MessageClassHandle
	{
		internal MessageClassOwnedHandle() : base (true)
		{
		}

		public MessageClassOwnedHandle(IntPtr ptr) : base (true)
		{
			SetHandle(ptr);
		}

		/// <summary>
		/// Allocates new memory for Message Class and marshaling buffer.
		/// </summary>
		public static MessageClassOwnedHandle Create ()
		{
			// g_malloc plus a default struct write gives a zeroed block that the owned handle
			// later frees with g_free.
			var ptr = GLib.Functions.Malloc (new UIntPtr ((uint)Marshal.SizeOf<MessageClassData>()));
			Marshal.StructureToPtr (new MessageClassData (), ptr, false);
			return new MessageClassOwnedHandle (ptr);
		}

		/// <summary>
		/// Copies the contents of this handle to the specified <see cref="IntPtr"/>
		/// </summary>
		/// <param name="ptr">A pointer to copy this element to</param>
		public void CopyTo (IntPtr ptr)
		{
			// Copies this struct's bytes into caller-provided memory; ptr must have room for one
			// MessageClassData.
			Marshal.StructureToPtr (Marshal.PtrToStructure<MessageClassData>(this.handle), ptr, false);
		}

		public MessageClassUnownedHandle UnownedCopy ()
		{
			uint cbytes = (uint)Marshal.SizeOf<MessageClassData>();
			return new MessageClassUnownedHandle (GLib.Functions.Memdup2(handle, new UIntPtr (cbytes)));
		}

		protected override bool ReleaseHandle()
		{
		    // g_free matches both Malloc in Create and Memdup2 in Copy, the two ways owned handles
		    // are filled here.
		    GLib.Functions.Free(handle);
		    return true;
		}
	}

	public abstract class MessageClassArrayHandle : SafeHandle
	{
	    public sealed override bool IsInvalid
	    {
	        get { return handle == IntPtr.Zero; }
	    }

		protected MessageClassArrayHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{
		}
	}

	public class MessageClassArrayUnownedHandle : MessageClassArrayHandle
	{
		private static MessageClassArrayUnownedHandle nullHandle;
		public static MessageClassArrayUnownedHandle NullHandle { get { return nullHandle ?? (nullHandle = new MessageClassArrayUnownedHandle()); } }

		internal MessageClassArrayUnownedHandle() : base(false) { }

		int length;

		public MessageClassArrayUnownedHandle(IntPtr ptr, int length) : base(false)
		{
			this.length = length;
			SetHandle(ptr);
		}

		public Soup.MessageClass[] ToArray(int length)
		{
			return ToNullableArray (length) ?? throw new InvalidOperationException("Handle is invalid");
		}

		public Soup.MessageClass[] ToNullableArray(int length)
		{
		    if (IsInvalid)
		        return null;

			var result = new Soup.MessageClass[length];
			IntPtr elem = handle;
			// Same stride walk as the body arrays: element i starts i × sizeof(MessageClassData)
			// bytes past the handle.
			for (int i = 0; i < length; i++, elem = new IntPtr (elem.ToInt64 () + Marshal.SizeOf<MessageClassData> ())) {
				// Each element is duplicated so the returned wrappers do not depend on the native
				// array's lifetime.
				var ownedElem = new MessageClassUnownedHandle(elem).Copy();
				result [i] = new Soup.MessageClass(ownedElem);
			}
			return result;
		}

		protected override bool ReleaseHandle()
		{
		    throw new Exception("UnownedHandle must not be freed");
		}
	}

	public class MessageClassArrayOwnedHandle : MessageClassArrayHandle
	{
		private MessageClassArrayOwnedHandle(IntPtr ptr) : base(true)
		{
			SetHandle(ptr);
		}

		public static MessageClassArrayOwnedHandle Create(Soup.MessageClass[] data)
		{
			var elemSize = Marshal.SizeOf<MessageClassData> ();
			var ptr = Marshal.AllocHGlobal (elemSize * (data.Length));
			var elem = ptr;
			for (int i = 0; i < data.Length; i++, elem = new IntPtr (elem.ToInt64 () + elemSize)) {
				// Copies each wrapper's struct bytes into the contiguous block at its slot.
				Marshal.StructureToPtr (Marshal.PtrToStructure<MessageClassData>(data[i].Handle.DangerousGetHandle()), elem, false);
			}
			return new MessageClassArrayOwnedHandle(ptr);
		}

		protected override bool ReleaseHandle()
		{
			// FreeHGlobal pairs with the AllocHGlobal in Create.
			Marshal.FreeHGlobal (handle);
		    return true;
		}
	}
}
