// The library's one short example: runs a job of each part on input it makes and prints what the native libraries gave back.
using System;
using System.Runtime.InteropServices;
using System.Text;
using GLib.Internal;

// Soup: a message made from a method and a URI.
var msg = Soup.Internal.Message.New (NonNullableUtf8StringOwnedHandle.Create ("GET"),
	NonNullableUtf8StringOwnedHandle.Create ("https://example.org/docs?page=2"));
Console.WriteLine ($"Soup message: {Soup.Internal.Message.GetMethod (msg).ConvertToString ()} {Soup.Internal.Message.GetUri (msg).ConvertToString ()}");

// Soup: a message body, two chunks appended, then flattened.
using var body = Soup.Internal.MessageBody.New ();
foreach (var chunk in new[] { "Hello from ", "libsoup" }) {
	var bytes = Encoding.UTF8.GetBytes (chunk);
	Soup.Internal.MessageBody.Append (body, Soup.MemoryUse.Copy, ref bytes [0], (nuint) bytes.Length);
}
Soup.Internal.MessageBody.Complete (body);
using var flat = Soup.Internal.MessageBody.Flatten (body);
Console.WriteLine ($"Soup body: \"{Encoding.UTF8.GetString (flat.ToArray ())}\", {body.GetLength ()} bytes");

// JavaScriptCore: a virtual machine; its class struct's first field is its GType.
var vm = JavaScriptCore.Internal.VirtualMachine.New ();
var vmClass = new JavaScriptCore.Internal.VirtualMachineClassUnownedHandle (Marshal.ReadIntPtr (vm)).Copy ();
var gtype = JavaScriptCore.Internal.VirtualMachine.GetGType ();
Console.WriteLine ($"JavaScriptCore virtual machine: GType {gtype}, class struct says {vmClass.GetParentClass ().GType}: {(gtype == vmClass.GetParentClass ().GType ? "match" : "MISMATCH")}");

// WebKit: two class structs packed into one native array and read back.
var first = WebKit.Internal.WebContextClassOwnedHandle.Create ();
var second = WebKit.Internal.WebContextClassOwnedHandle.Create ();
Marshal.WriteIntPtr (first.DangerousGetHandle (), 1001);
Marshal.WriteIntPtr (second.DangerousGetHandle (), 2002);
using var packed = WebKit.Internal.WebContextClassArrayOwnedHandle.Create (new[] {
	new WebKit.WebContextClass (first), new WebKit.WebContextClass (second) });
var size = Marshal.SizeOf<WebKit.Internal.WebContextClassData> ();
var back = new[] {
	Marshal.PtrToStructure<WebKit.Internal.WebContextClassData> (packed.DangerousGetHandle ()),
	Marshal.PtrToStructure<WebKit.Internal.WebContextClassData> (packed.DangerousGetHandle () + size),
};
Console.WriteLine ($"WebKit: {back.Length} WebContextClass structs of {size} bytes packed, read back with first fields {back [0].ParentClass.GType} and {back [1].ParentClass.GType}");
