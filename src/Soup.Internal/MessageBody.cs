/*
 * Binds libsoup's SoupMessageBody functions and wraps the result in Soup.MessageBody. Native calls
 * take any MessageBodyHandle but return owned handles, so the caller ends up freeing what libsoup
 * gives back.
 */
using System;
using System.Runtime.InteropServices;

namespace Soup.Internal {
    [System.Runtime.Versioning.UnsupportedOSPlatform("OSX")]
    [System.Runtime.Versioning.UnsupportedOSPlatform("Windows")]
    public class MessageBody {
        /// <summary>
        /// The owned handle frees the body through GLib's boxed free when released.
        /// </summary>
        [DllImport ("Soup", EntryPoint = "soup_message_body_new")]
        public static extern MessageBodyOwnedHandle New();

        [DllImport ("Soup", EntryPoint = "soup_message_body_get_type")]
        public static extern nuint GetGType();

        /// <summary>
        /// data is passed by reference to the first byte, so the array element stays pinned only
        /// for the call; length counts bytes from there.
        /// </summary>
        [DllImport ("Soup", EntryPoint = "soup_message_body_append")]
        public static extern void Append(MessageBodyHandle body, Soup.MemoryUse use, ref byte data, nuint length);
        [DllImport ("Soup", EntryPoint = "soup_message_body_append_bytes")]
        public static extern void AppendBytes(MessageBodyHandle body, GLib.Internal.BytesHandle buffer);
        /// <summary>
        /// Defaults to MemoryUse.Copy so libsoup takes its own copy and the pinned managed bytes
        /// are not referenced after return.
        /// </summary>
        public static void Append(MessageBodyHandle body, ref byte data, nuint length) => Append(body, Soup.MemoryUse.Copy, ref data, length);
        [DllImport ("Soup", EntryPoint = "soup_message_body_complete")]
        public static extern void Complete(MessageBodyHandle body);
        /// <summary>
        /// Returns a new GBytes holding the whole body, owned by the caller.
        /// </summary>
        [DllImport ("Soup", EntryPoint = "soup_message_body_flatten")]
        public static extern GLib.Internal.BytesOwnedHandle Flatten(MessageBodyHandle body);
        [DllImport ("Soup", EntryPoint = "soup_message_body_get_accumulate")]
        public static extern bool GetAccumulate(MessageBodyHandle body);
        [DllImport ("Soup", EntryPoint = "soup_message_body_get_chunk")]
        public static extern GLib.Internal.BytesOwnedHandle GetChunk(MessageBodyHandle body, long offset);
        [DllImport ("Soup", EntryPoint = "soup_message_body_got_chunk")]
        public static extern void GotChunk(MessageBodyHandle body, GLib.Internal.BytesHandle chunk);
        /// <summary>
        /// Ref returns an owned handle, so each Ref is balanced by the handle's own release.
        /// </summary>
        [DllImport ("Soup", EntryPoint = "soup_message_body_ref")]
        public static extern MessageBodyOwnedHandle Ref(MessageBodyHandle body);
        [DllImport ("Soup", EntryPoint = "soup_message_body_set_accumulate")]
        public static extern void SetAccumulate(MessageBodyHandle body, bool accumulate);
        [DllImport ("Soup", EntryPoint = "soup_message_body_truncate")]
        public static extern void Truncate(MessageBodyHandle body);
        [DllImport ("Soup", EntryPoint = "soup_message_body_unref")]
        public static extern void Unref(MessageBodyHandle body);
        [DllImport ("Soup", EntryPoint = "soup_message_body_wrote_chunk")]
        public static extern void WroteChunk(MessageBodyHandle body, GLib.Internal.BytesHandle chunk);
    }
}

namespace Soup {
    [System.Runtime.Versioning.UnsupportedOSPlatform("OSX")]
    [System.Runtime.Versioning.UnsupportedOSPlatform("Windows")]
    public class MessageBody {
        /// <summary>
        /// Holds the owned handle; disposing it frees the native body.
        /// </summary>
        public Soup.Internal.MessageBodyOwnedHandle Handle { get; }

        public MessageBody (Soup.Internal.MessageBodyOwnedHandle handle) {
            Handle = handle;
        }
    }
}
