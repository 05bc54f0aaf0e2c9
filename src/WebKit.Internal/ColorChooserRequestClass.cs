/*
 * Allocates a color chooser request class struct, initializes it with default values and frees it
 * when the owning handle is released. A zero pointer counts as invalid, so an unset handle is
 * never freed.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
    public struct ColorChooserRequestClassData {
        public GObject.Internal.ObjectClassData ParentClass;
    }

    public class ColorChooserRequestClassOwnedHandle : SafeHandle {
        public sealed override bool IsInvalid => handle == IntPtr.Zero;

        private ColorChooserRequestClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

        /// <summary>
        /// The struct adds no fields to its parent, so if ObjectClassData marshals to N bytes,
        /// Create asks Malloc for exactly N bytes.
        /// </summary>
        public static ColorChooserRequestClassOwnedHandle Create ()
        {
            var size = Marshal.SizeOf<ColorChooserRequestClassData> ();
            var memory = GLib.Functions.Malloc ((uint) size);
            Marshal.StructureToPtr (new ColorChooserRequestClassData (), memory, false);
            return new ColorChooserRequestClassOwnedHandle (memory);
        }

        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }
}

namespace WebKit {
    public class ColorChooserRequestClass {
        public Internal.ColorChooserRequestClassOwnedHandle Handle { get; }

        public ColorChooserRequestClass (Internal.ColorChooserRequestClassOwnedHandle handle) => Handle = handle;
    }
}
