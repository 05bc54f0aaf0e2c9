/*
 * Pairs a form submission request class struct with an owning handle that allocates it in Create
 * and frees it in ReleaseHandle, plus a public class that carries that handle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
	/// <summary>
	/// Only ParentClass is declared, so the struct's marshaled size equals that of ObjectClassData.
	/// </summary>
	public struct FormSubmissionRequestClassData {
		public GObject.Internal.ObjectClassData ParentClass;
	}

	public class FormSubmissionRequestClassOwnedHandle : SafeHandle {
		public sealed override bool IsInvalid => handle == IntPtr.Zero;

		private FormSubmissionRequestClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

		public static FormSubmissionRequestClassOwnedHandle Create ()
		{
			var size = Marshal.SizeOf<FormSubmissionRequestClassData> ();
			var memory = GLib.Functions.Malloc ((uint) size);
			Marshal.StructureToPtr (new FormSubmissionRequestClassData (), memory, false);
			return new FormSubmissionRequestClassOwnedHandle (memory);
		}

		protected override bool ReleaseHandle ()
		{
			GLib.Functions.Free (handle);
			return true;
		}
	}
}

namespace WebKit {
	public class FormSubmissionRequestClass {
		public Internal.FormSubmissionRequestClassOwnedHandle Handle { get; }

		public FormSubmissionRequestClass (Internal.FormSubmissionRequestClassOwnedHandle handle) => Handle = handle;
	}
}
