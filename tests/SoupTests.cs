/*
 * Exercises the Soup bindings against libsoup and GLib: building messages and reading back method,
 * URI and flags, messages from forms and multiparts, appending and flattening bodies, managed body
 * fields and arrays, class-struct copying, and the logger printer callback. Some inputs are built
 * with direct native calls, and two tests watch side effects through GLib: a GBytes free callback
 * and a log handler counting criticals.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using GLib.Internal;
using Soup;
using Soup.Internal;
using Xunit;

public class SoupTests {
	[DllImport ("libsoup-3.0.so.0")] static extern IntPtr soup_logger_new (LoggerLogLevel level);
	[DllImport ("libglib-2.0.so.0")] static extern uint g_log_set_handler (string domain, int levels, LogFunc func, IntPtr data);
	[DllImport ("libglib-2.0.so.0")] static extern void g_log_remove_handler (string domain, uint id);
	delegate void LogFunc (IntPtr domain, int level, IntPtr message, IntPtr data);
	[DllImport ("libsoup-3.0.so.0")] static extern IntPtr soup_multipart_new (string mimeType);
	[DllImport ("libsoup-3.0.so.0")] static extern IntPtr soup_message_headers_new (int type);
	[DllImport ("libsoup-3.0.so.0")] static extern void soup_multipart_append_part (IntPtr multipart, IntPtr headers, IntPtr body);
	[DllImport ("libglib-2.0.so.0")] static extern IntPtr g_bytes_new_with_free_func (IntPtr data, nuint size, DestroyNotify freeFunc, IntPtr userData);
	[DllImport ("libglib-2.0.so.0")] static extern void g_bytes_unref (IntPtr bytes);

	/// <summary>
	/// Each call allocates a fresh native UTF-8 copy of the string.
	/// </summary>
	static NonNullableUtf8StringOwnedHandle Utf8 (string s) => NonNullableUtf8StringOwnedHandle.Create (s);

	static IntPtr NewMessage (string method, string uri) => Soup.Internal.Message.New (Utf8 (method), Utf8 (uri));

	[Fact]
	public void Message_GivesBackItsMethodAndUri ()
	{
		var msg = NewMessage ("POST", "https://example.org/a/b?q=1");
		Assert.Equal ("POST", Soup.Internal.Message.GetMethod (msg).ConvertToString ());
		Assert.Equal ("https://example.org/a/b?q=1", Soup.Internal.Message.GetUri (msg).ConvertToString ());
		// An unparsable URI gives a null message pointer rather than an exception.
		Assert.Equal (IntPtr.Zero, NewMessage ("GET", "not a uri"));
	}

	[Fact]
	public void Message_FlagsAddedQueriedAndRemoved ()
	{
		var msg = NewMessage ("GET", "http://example.org/");
		Soup.Internal.Message.AddFlags (msg, MessageFlags.NoRedirect | MessageFlags.Idempotent);
		Assert.True (Soup.Internal.Message.QueryFlags (msg, MessageFlags.NoRedirect));
		Soup.Internal.Message.RemoveFlags (msg, MessageFlags.NoRedirect);
		Assert.False (Soup.Internal.Message.QueryFlags (msg, MessageFlags.NoRedirect));
		// After adding two flags and removing one, only Idempotent is left, so GetFlags equals it
		// exactly.
		Assert.Equal (MessageFlags.Idempotent, Soup.Internal.Message.GetFlags (msg));
	}

	[Fact]
	public void Message_FromEncodedForm_FormBecomesTheQuery ()
	{
		var msg = Soup.Internal.Message.NewFromEncodedForm (Utf8 ("GET"), Utf8 ("http://example.org/search"), Utf8 ("q=soup&n=2"));
		// The encoded form is appended to the URI as its query after a question mark.
		Assert.Equal ("http://example.org/search?q=soup&n=2", Soup.Internal.Message.GetUri (msg).ConvertToString ());
	}

	[Fact]
	public void Message_FromMultipart_HandleFreesTheMultipart ()
	{
		var freed = false;
		DestroyNotify onFree = data => freed = true;
		// A zero-length GBytes whose free callback sets freed, so the test can see when its last
		// reference goes.
		var part = g_bytes_new_with_free_func (IntPtr.Zero, 0, onFree, IntPtr.Zero);
		var multipart = new MultipartHandle (soup_multipart_new ("multipart/form-data"));
		soup_multipart_append_part (multipart.DangerousGetHandle (), soup_message_headers_new (2), part);
		// Dropping the test's own reference leaves the part alive only through the multipart.
		g_bytes_unref (part);

		var msg = Soup.Internal.Message.NewFromMultipart (Utf8 ("http://example.org/upload"), multipart);
		Assert.Equal ("POST", Soup.Internal.Message.GetMethod (msg).ConvertToString ());
		// Building the message must not release the parts. Only disposing the multipart does,
		// below.
		Assert.False (freed);
		multipart.Dispose ();
		// Keeps the delegate reachable until the native free callback has run, so the GC cannot
		// collect it while native code still holds its pointer.
		GC.KeepAlive (onFree);
		Assert.True (freed);
	}

	[Fact]
	public void MessageBody_AppendedChunks_FlattenAndReadThroughTheHandle ()
	{
		using var body = Soup.Internal.MessageBody.New ();
		foreach (var chunk in new[] { "Hello, ", "world" }) {
			var bytes = Encoding.UTF8.GetBytes (chunk);
			// MemoryUse.Copy has libsoup take its own copy, so each loop array can go once
			// appended.
			Soup.Internal.MessageBody.Append (body, MemoryUse.Copy, ref bytes [0], (nuint) bytes.Length);
		}
		var bang = new byte[] { (byte) '!' };
		Soup.Internal.MessageBody.Append (body, ref bang [0], 1);
		// This overload takes no MemoryUse. Changing the byte to a question mark afterwards still
		// reads back an exclamation mark, which shows the byte was copied.
		bang [0] = (byte) '?';
		Soup.Internal.MessageBody.Complete (body);
		using var flat = Soup.Internal.MessageBody.Flatten (body);
		Assert.Equal ("Hello, world!", Encoding.UTF8.GetString (flat.ToArray ()));
		// 13 is 7 bytes for the greeting chunk, 5 for world and 1 for the mark.
		Assert.Equal (13, body.GetLength ());
		Assert.Equal ("Hello, world!", Encoding.UTF8.GetString (body.GetData ()));
	}

	[Fact]
	public void MessageBody_ManagedFields_SetReadBackAndReleased ()
	{
		var criticals = 0;
		LogFunc count = (domain, level, message, data) => criticals++;
		// Counts messages in the GLib domain at level 1 << 3, the critical level, so a critical
		// during set, read or dispose fails the test.
		var id = g_log_set_handler ("GLib", 1 << 3, count, IntPtr.Zero);

		var body = MessageBodyManagedHandle.Create ();
		// A freshly created managed body has no data, so GetData gives an empty array.
		Assert.Empty (body.GetData ());
		body.SetData (new byte[] { 1, 2, 3 });
		body.SetLength (3);
		// Data and length are set by separate calls. After both, GetData gives the three bytes
		// back.
		Assert.Equal (new byte[] { 1, 2, 3 }, body.GetData ());
		body.Dispose ();

		g_log_remove_handler ("GLib", id);
		// Keeps the log delegate reachable until the handler is removed.
		GC.KeepAlive (count);
		Assert.Equal (0, criticals);
	}

	[Fact]
	public void MessageBodyArray_PacksTwoBodies ()
	{
		using var first = MessageBodyManagedHandle.Create ();
		first.SetLength (1);
		using var second = MessageBodyManagedHandle.Create ();
		second.SetLength (2);
		using var packed = MessageBodyArrayOwnedHandle.Create (new[] { new Soup.MessageBody (first), new Soup.MessageBody (second) });
		var size = Marshal.SizeOf<MessageBodyData> ();
		Assert.Equal (1, Marshal.PtrToStructure<MessageBodyData> (packed.DangerousGetHandle ()).Length);
		// The bodies are packed back to back, so the second starts one MessageBodyData size past
		// the first. Lengths 1 and 2 show the order was kept.
		Assert.Equal (2, Marshal.PtrToStructure<MessageBodyData> (packed.DangerousGetHandle () + size).Length);
	}

	[Fact]
	public void MessageClass_CopiedFromTheRealClassStruct ()
	{
		var msg = NewMessage ("GET", "http://example.org/");
		// The message's first pointer is its class struct. Copy gives an owned copy whose parent
		// class carries the Message GType.
		using var copy = new MessageClassUnownedHandle (Marshal.ReadIntPtr (msg)).Copy ();
		Assert.Equal (Soup.Internal.Message.GetGType (), copy.GetParentClass ().GType);
	}

	[Fact]
	public unsafe void LoggerPrinter_CalledAsLibsoupDoes_ReachesTheManagedPrinter ()
	{
		var logger = soup_logger_new (LoggerLogLevel.Body);
		Soup.Logger gotLogger = null;
		var got = "";
		var handler = new LoggerPrinterNotifiedHandler ((l, level, direction, data) => {
			gotLogger = l;
			got = $"{level} {(char) direction} {data}";
		});
		var text = Marshal.StringToCoTaskMemUTF8 ("GET /ä HTTP/1.1");
		// Calling the delegate through an unmanaged function pointer reaches the handler as
		// libsoup would, with a UTF-8 C string and a signed char direction.
		var callback = (delegate* unmanaged<IntPtr, LoggerLogLevel, sbyte, IntPtr, IntPtr, void>) Marshal.GetFunctionPointerForDelegate (handler.NativeCallback);
		callback (logger, LoggerLogLevel.Headers, (sbyte) '>', text, IntPtr.Zero);
		// Freed right after the call, so the handler must already have made its managed string, as
		// the assert below confirms.
		Marshal.FreeCoTaskMem (text);

		Assert.Equal (logger, gotLogger.Handle);
		// The level prints as its name, the direction byte becomes the character, and the
		// non-ASCII letter survives UTF-8 decoding.
		Assert.Equal ("Headers > GET /ä HTTP/1.1", got);

		// A handler made from a null delegate gives neither a native callback nor a destroy
		// notify.
		var none = new LoggerPrinterNotifiedHandler (null);
		Assert.Null (none.NativeCallback);
		Assert.Null (none.DestroyNotify);
	}
}
