/*
 * Uses reflection to check the WebKit binding's class-struct types against the native layout,
 * finding each helper type from a name in the list by a fixed naming pattern. One test fills two
 * instances with different bytes and checks that the packed array holds them back to back in
 * order. The other test compares each Data struct's marshalled size with fixed expected sizes.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

public class WebKitTests {
	/// <summary>
	/// Each name needs WebKit.&lt;name&gt; and, under WebKit.Internal, &lt;name&gt;Data,
	/// &lt;name&gt;OwnedHandle and &lt;name&gt;ArrayOwnedHandle, because a type that is not found
	/// throws.
	/// </summary>
	static readonly string[] ClassStructs = {
		"AuthenticationRequestClass", "AutomationSessionClass", "BackForwardListClass", "BackForwardListItemClass",
		"ClipboardPermissionRequestClass", "ColorChooserRequestClass", "ContextMenuClass", "FaviconDatabaseClass",
		"FileChooserRequestClass", "FindControllerClass", "FormSubmissionRequestClass", "GeolocationManagerClass",
		"GeolocationPermissionRequestClass", "InputMethodContextClass", "MediaKeySystemPermissionRequestClass",
		"NetworkSessionClass", "NotificationClass", "NotificationPermissionRequestClass", "OptionMenuClass",
		"PermissionRequestInterface", "PointerLockPermissionRequestClass", "PolicyDecisionClass", "PrintOperationClass",
		"ResponsePolicyDecisionClass", "UserContentFilterStoreClass", "UserContentManagerClass",
		"UserMediaPermissionRequestClass", "UserMessageClass", "WebContextClass", "WebInspectorClass", "WebResourceClass",
		"WebsiteDataAccessPermissionRequestClass",
	};

	/// <summary>
	/// throwOnError is true, so a misspelled name throws instead of returning null.
	/// </summary>
	static Type WebKitType (string name) => typeof (WebKit.WebContextClass).Assembly.GetType (name, true);

	// Makes a WebKit.<X> whose struct is filled with one byte value.
	static object NewClassStruct (string name, byte fill)
	{
		// Create is called as a static method with no arguments, and its result is cast to
		// SafeHandle.
		var handle = (SafeHandle) WebKitType ($"WebKit.Internal.{name}OwnedHandle").GetMethod ("Create").Invoke (null, null);
		var size = Marshal.SizeOf (WebKitType ($"WebKit.Internal.{name}Data"));
		// Overwriting every byte of the Data size makes the two elements differ in every position.
		for (int i = 0; i < size; i++)
			Marshal.WriteByte (handle.DangerousGetHandle (), i, fill);
		return Activator.CreateInstance (WebKitType ($"WebKit.{name}"), handle);
	}

	[Fact]
	public void ArrayOwnedHandleCreate_PacksClassStructsInOrder ()
	{
		foreach (var name in ClassStructs) {
			var array = Array.CreateInstance (WebKitType ($"WebKit.{name}"), 2);
			array.SetValue (NewClassStruct (name, 0x11), 0);
			array.SetValue (NewClassStruct (name, 0x22), 1);
			using var packed = (SafeHandle) WebKitType ($"WebKit.Internal.{name}ArrayOwnedHandle").GetMethod ("Create").Invoke (null, new object[] { array });

			var size = Marshal.SizeOf (WebKitType ($"WebKit.Internal.{name}Data"));
			var bytes = new byte [2 * size];
			// For InputMethodContextClass, with a size of 368, bytes 0 to 367 must be 0x11 and
			// bytes 368 to 735 must be 0x22, so any gap or swapped order fails.
			Marshal.Copy (packed.DangerousGetHandle (), bytes, 0, bytes.Length);
			Assert.True (bytes.Take (size).All (b => b == 0x11), name);
			Assert.True (bytes.Skip (size).All (b => b == 0x22), name);
		}
	}

	[Fact]
	public void ClassStructData_HasTheNativeSize ()
	{
		foreach (var name in ClassStructs) {
			// Names not matched here are expected to be 136 bytes.
			var expected = name switch {
				"InputMethodContextClass" => 368,
				"PolicyDecisionClass" or "ResponsePolicyDecisionClass" => 200,
				"PermissionRequestInterface" => 32,
				_ => 136,
			};
			Assert.True (expected == Marshal.SizeOf (WebKitType ($"WebKit.Internal.{name}Data")), name);
		}
	}
}
