/*
 * SafeHandle wrappers for native SoupMessageBody structs and for contiguous arrays of them. The
 * owned variant frees via GLib boxed free, the managed variant frees memory it allocated itself
 * with g_free, and the unowned variant never frees. The accessors read and write fields by copying
 * the whole MessageBodyData struct between native memory and managed code. Array handles walk
 * elements at a fixed stride of the struct size and copy each one out into a separate wrapper.
 */
using System;
using System.Runtime.InteropServices;
using GLib;

namespace Soup.Internal
{
	/// <summary>
	/// Internal representation of the Soup.MessageBody type.
	/// </summary>
	[System.Runtime.Versioning.UnsupportedOSPlatform("OSX")]
	[System.Runtime.Versioning.UnsupportedOSPlatform("Windows")]
	public abstract class MessageBodyHandle : SafeHandle, IEquatable<MessageBodyHandle>
	{
	    /// <summary>
	    /// Zero is the only invalid value; a handle built without a pointer, such as NullHandle,
	    /// reports invalid.
	    /// </summary>
	    public sealed override bool IsInvalid
	    {
	        get { return handle == IntPtr.Zero; }
	    }

		protected MessageBodyHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{
		}

		/// <summary>
		/// Creates a copy of the native object, returning it as an owned handle.
		/// </summary>
		public MessageBodyOwnedHandle OwnedCopy ()
		{
			// Boxed-copies the body through its GType, giving an independent native object that
			// the new handle frees.
			return new MessageBodyOwnedHandle(GObject.Internal.Functions.BoxedCopy((GObject.Type)MessageBody.GetGType(), handle));
		}

		/// <summary>
		/// Creates a copy of the native object, returning it as an unowned handle.
		/// </summary>
		public MessageBodyUnownedHandle UnownedCopy ()
		{
			return new MessageBodyUnownedHandle(GObject.Internal.Functions.BoxedCopy((GObject.Type)MessageBody.GetGType(), handle));
		}

		public byte[] GetData ()
		{
		    if (IsClosed || IsInvalid) throw new InvalidOperationException("Handle is closed or invalid");
			// Marshals the native struct to read its Data pointer and Length, then copies Length
			// bytes into a new array; with Length 0 no copy is made and an empty array is
			// returned.
			var data = Marshal.PtrToStructure<MessageBodyData>(handle);
			var bytes = new byte[data.Length];
			if (bytes.Length > 0)
				Marshal.Copy(data.Data, bytes, 0, bytes.Length);
			return bytes;
		}

		/// <param name="value">A <see cref="System.Byte"/></param>
		public void SetData (byte[] value)
		{
		    if (IsClosed || IsInvalid) throw new InvalidOperationException("Handle is closed or invalid");
		    var data = Marshal.PtrToStructure<MessageBodyData>(handle);
			var pinned = GCHandle.Alloc(value, GCHandleType.Pinned);
			// The array is pinned only so its address stays fixed while Memdup2 copies it into
			// GLib memory; the Length field is not touched here, so SetLength writes it
			// separately.
			data.Data = GLib.Functions.Memdup2(pinned.AddrOfPinnedObject(), (nuint)value.Length);
			pinned.Free();
			Marshal.StructureToPtr(data, handle, false);
		}

		public long GetLength ()
		{
		    if (IsClosed || IsInvalid) throw new InvalidOperationException("Handle is closed or invalid");
			return Marshal.PtrToStructure<MessageBodyData>(handle).Length;
		}

		/// <param name="value">A <see cref="System.Int64"/></param>
		public void SetLength (long value)
		{
		    if (IsClosed || IsInvalid) throw new InvalidOperationException("Handle is closed or invalid");
		    // Read-modify-write of the whole struct: only Length changes, other fields are written
		    // back as they were read.
		    var data = Marshal.PtrToStructure<MessageBodyData>(handle);
			data.Length = value;
			Marshal.StructureToPtr(data, handle, false);
		}

		public bool Equals(MessageBodyHandle other)
		{
		    if (other == null)
		        return false;

		    if (ReferenceEquals(this, other))
		        return true;

		    // Two handles are equal when they wrap the same native pointer, regardless of
		    // ownership.
		    return (handle.Equals(other.handle));
		}

		public override bool Equals(object obj)
		{
		    if (ReferenceEquals(this, obj))
		        return true;

		    return Equals(obj as MessageBodyHandle);
		}

		public override int GetHashCode()
		{
		    return handle.GetHashCode();
		}
	}

	public class MessageBodyUnownedHandle : MessageBodyHandle
	{
		private static MessageBodyUnownedHandle nullHandle;
		/// <summary>
		/// Lazily creates one shared handle wrapping IntPtr.Zero, reused for every request for a
		/// null body.
		/// </summary>
		public static MessageBodyUnownedHandle NullHandle { get { return nullHandle ?? (nullHandle = new MessageBodyUnownedHandle()); } }

		internal MessageBodyUnownedHandle() : base(false) { }

		public MessageBodyUnownedHandle(IntPtr ptr) : base(false)
		{
			SetHandle(ptr);
		}

		/// <summary>
		/// Never invoked by SafeHandle because the handle was created with ownsHandle false.
		/// </summary>
		protected override bool ReleaseHandle()
		{
		    throw new Exception("UnownedHandle must not be freed");
		}
	}

	public class MessageBodyOwnedHandle : MessageBodyHandle
	{
		internal MessageBodyOwnedHandle() : base (true)
		{
		}

		public MessageBodyOwnedHandle(IntPtr ptr) : base (true)
		{
			SetHandle(ptr);
		}

		/// <summary>
		/// Creates an owned copy of a native object, from an unowned handle.
		/// </summary>
		public static MessageBodyOwnedHandle FromUnowned (IntPtr ptr)
		{
			// Boxed-copies a borrowed pointer so the returned handle owns and later frees its own
			// object.
			return new MessageBodyOwnedHandle(GObject.Internal.Functions.BoxedCopy((GObject.Type)MessageBody.GetGType(), ptr));
		}

		protected override bool ReleaseHandle()
		{
		    GObject.Internal.Functions.BoxedFree((GObject.Type)MessageBody.GetGType(), handle);
		    return true;
		}
	}

    /// <summary>
    /// Handle used for managed struct allocations.
    /// </summary>
	public class MessageBodyManagedHandle : MessageBodyOwnedHandle
	{
	    private MessageBodyManagedHandle(IntPtr handle) :  base(handle) {}

        /// <summary>
        /// Allocates new memory for Message Body and marshaling buffer.
        /// </summary>
		public static MessageBodyManagedHandle Create ()
		{
			// Allocates the struct with g_malloc and writes a default MessageBodyData into it, so
			// every field starts zeroed.
			var ptr = GLib.Functions.Malloc (new UIntPtr ((uint)Marshal.SizeOf<MessageBodyData>()));
			Marshal.StructureToPtr (new MessageBodyData (), ptr, false);
			return new MessageBodyManagedHandle (ptr);
		}

		protected override bool ReleaseHandle()
		{
		    // Uses g_free rather than boxed free because the memory came from g_malloc in Create.
		    GLib.Functions.Free(handle);
			return true;
		}
	}

	public abstract class MessageBodyArrayHandle : SafeHandle
	{
	    public sealed override bool IsInvalid
	    {
	        get { return handle == IntPtr.Zero; }
	    }

		protected MessageBodyArrayHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
		{
		}
	}

	public class MessageBodyArrayUnownedHandle : MessageBodyArrayHandle
	{
		private static MessageBodyArrayUnownedHandle nullHandle;
		public static MessageBodyArrayUnownedHandle NullHandle { get { return nullHandle ?? (nullHandle = new MessageBodyArrayUnownedHandle()); } }

		internal MessageBodyArrayUnownedHandle() : base(false) { }

		int length;

		public MessageBodyArrayUnownedHandle(IntPtr ptr, int length) : base(false)
		{
			this.length = length;
			SetHandle(ptr);
		}

		public Soup.MessageBody[] ToArray(int length)
		{
			return ToNullableArray (length) ?? throw new InvalidOperationException("Handle is invalid");
		}

		public Soup.MessageBody[] ToNullableArray(int length)
		{
		    if (IsInvalid)
		        return null;

			var result = new Soup.MessageBody[length];
			IntPtr elem = handle;
			// Element i sits at handle + i × struct size; with a 16-byte struct, element 2 starts
			// 32 bytes past the handle.
			for (int i = 0; i < length; i++, elem = new IntPtr (elem.ToInt64 () + Marshal.SizeOf<MessageBodyData> ())) {
				// Each element is boxed-copied so the returned wrappers own their data and stay
				// valid after the native array goes away.
				var ownedElem = new MessageBodyUnownedHandle(elem).OwnedCopy();
				result [i] = new Soup.MessageBody(ownedElem);
			}
			return result;
		}

		protected override bool ReleaseHandle()
		{
		    throw new Exception("UnownedHandle must not be freed");
		}
	}

	public class MessageBodyArrayOwnedHandle : MessageBodyArrayHandle
	{
		private MessageBodyArrayOwnedHandle(IntPtr ptr) : base(true)
		{
			SetHandle(ptr);
		}

		public static MessageBodyArrayOwnedHandle Create(Soup.MessageBody[] data)
		{
			var elemSize = Marshal.SizeOf<MessageBodyData> ();
			// One HGlobal block sized for all elements; the struct contents are copied byte for
			// byte from each wrapper's native pointer.
			var ptr = Marshal.AllocHGlobal (elemSize * (data.Length));
			var elem = ptr;
			for (int i = 0; i < data.Length; i++, elem = new IntPtr (elem.ToInt64 () + elemSize)) {
				Marshal.StructureToPtr (Marshal.PtrToStructure<MessageBodyData>(data[i].Handle.DangerousGetHandle()), elem, false);
			}
			return new MessageBodyArrayOwnedHandle(ptr);
		}

		protected override bool ReleaseHandle()
		{
			// Freed with FreeHGlobal to match AllocHGlobal in Create.
			Marshal.FreeHGlobal (handle);
		    return true;
		}
	}
}
