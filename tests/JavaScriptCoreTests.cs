/*
 * Checks the JavaScriptCore class-struct handles and WeakValue bindings against the native
 * library: class structs copied from live instances, packed into arrays and read back, null
 * handles rejected, and a weak reference resolved to its value. Several tests reach class data by
 * reading an instance's first pointer, its class struct, and then that struct's first word, its
 * GType.
 */
using System;
using System.Runtime.InteropServices;
using JavaScriptCore.Internal;
using Xunit;

public class JavaScriptCoreTests {
	const string Jsc = "libjavascriptcoregtk-6.0.so.1";

	[DllImport (Jsc)] static extern IntPtr jsc_context_new ();
	[DllImport (Jsc)] static extern IntPtr jsc_value_new_number (IntPtr context, double number);
	[DllImport (Jsc)] static extern double jsc_value_to_double (IntPtr value);

	[Fact]
	public void VirtualMachineClass_CopiedFromTheRealClassStruct_PacksAndReadsBack ()
	{
		var vm = VirtualMachine.New ();
		// Reading the instance's first pointer gives its class struct. The unowned handle only
		// views that struct, and Copy gives owned memory the test can pack.
		var copy = new VirtualMachineClassUnownedHandle (Marshal.ReadIntPtr (vm)).Copy ();
		Assert.Equal (VirtualMachine.GetGType (), copy.GetParentClass ().GType);

		var data = new[] {
			new JavaScriptCore.VirtualMachineClass (copy),
			new JavaScriptCore.VirtualMachineClass (VirtualMachineClassOwnedHandle.Create ()),
		};
		using var packed = VirtualMachineClassArrayOwnedHandle.Create (data);
		// Both elements come back in order from contiguous native memory, each with its own bytes.
		var back = new VirtualMachineClassArrayUnownedHandle (packed.DangerousGetHandle (), 2).ToArray (2);
		Assert.Equal (VirtualMachine.GetGType (), back [0].Handle.GetParentClass ().GType);
		// The second element came from Create, so its zero-filled parent class reads back GType 0.
		Assert.Equal (0u, back [1].Handle.GetParentClass ().GType);
	}

	[Fact]
	public void ClassStructHandles_InvalidHandle_Rejected ()
	{
		Assert.Null (VirtualMachineClassArrayUnownedHandle.NullHandle.ToNullableArray (1));
		Assert.Throws<InvalidOperationException> (() => VirtualMachineClassArrayUnownedHandle.NullHandle.ToArray (1));
		Assert.Throws<InvalidOperationException> (() => VirtualMachineClassUnownedHandle.NullHandle.GetParentClass ());
	}

	[Fact]
	public void ValueClass_PacksAndReadsBack ()
	{
		// The class pointer of a new number value is the source struct, and its first word is the
		// GType compared below.
		var klass = Marshal.ReadIntPtr (jsc_value_new_number (jsc_context_new (), 1));
		var value = new JavaScriptCore.ValueClass (new ValueClassUnownedHandle (klass).Copy ());
		using var packed = ValueClassArrayOwnedHandle.Create (new[] { value });
		var back = new ValueClassArrayUnownedHandle (packed.DangerousGetHandle (), 1).ToArray (1);
		Assert.Equal ((nuint) Marshal.ReadIntPtr (klass), back [0].Handle.GetParentClass ().GType);
	}

	[Fact]
	public void WeakValue_GivesTheValueBack ()
	{
		var value = jsc_value_new_number (jsc_context_new (), 42);
		var weak = WeakValue.New (value);
		// Two reads go from instance to class to GType, showing that New built an instance of
		// WeakValue's type.
		Assert.Equal (WeakValue.GetGType (), (nuint) Marshal.ReadIntPtr (Marshal.ReadIntPtr (weak)));
		Assert.Equal (42, jsc_value_to_double (WeakValue.GetValue (weak)));
	}
}
