/*
 * Lays out an input method context class struct and manages its memory: after the parent class
 * data come pointer slots for preedit, commit, surrounding text, key filtering, focus, cursor area
 * and reset, then sixteen reserved slots. Create allocates and default-fills one struct, the
 * owning handle frees it, and the public class holds the handle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
    /// <summary>
    /// Field order defines the marshaled layout, so moving or removing a field shifts every later
    /// offset. ParentClass is followed by 29 pointer fields, adding 29 × 8 = 232 bytes on a 64-bit
    /// process beyond ParentClass and any alignment padding.
    /// </summary>
    public struct InputMethodContextClassData {
        public GObject.Internal.ObjectClassData ParentClass;
        public IntPtr PreeditStarted;
        public IntPtr PreeditChanged;
        public IntPtr PreeditFinished;
        public IntPtr Committed;
        public IntPtr DeleteSurrounding;
        public IntPtr SetEnablePreedit;
        public IntPtr GetPreedit;
        public IntPtr FilterKeyEvent;
        public IntPtr NotifyFocusIn;
        public IntPtr NotifyFocusOut;
        public IntPtr NotifyCursorArea;
        public IntPtr NotifySurrounding;
        public IntPtr Reset;
        /// <summary>
        /// The reserved slots count toward the size like any other field; dropping them would
        /// shrink what Create allocates.
        /// </summary>
        public IntPtr WebkitReserved0;
        public IntPtr WebkitReserved1;
        public IntPtr WebkitReserved2;
        public IntPtr WebkitReserved3;
        public IntPtr WebkitReserved4;
        public IntPtr WebkitReserved5;
        public IntPtr WebkitReserved6;
        public IntPtr WebkitReserved7;
        public IntPtr WebkitReserved8;
        public IntPtr WebkitReserved9;
        public IntPtr WebkitReserved10;
        public IntPtr WebkitReserved11;
        public IntPtr WebkitReserved12;
        public IntPtr WebkitReserved13;
        public IntPtr WebkitReserved14;
        public IntPtr WebkitReserved15;
    }

    public class InputMethodContextClassOwnedHandle : SafeHandle {
        public sealed override bool IsInvalid => handle == IntPtr.Zero;

        private InputMethodContextClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

        /// <summary>
        /// Writing a default struct leaves each pointer slot at IntPtr.Zero until something sets
        /// it.
        /// </summary>
        public static InputMethodContextClassOwnedHandle Create ()
        {
            var size = Marshal.SizeOf<InputMethodContextClassData> ();
            var memory = GLib.Functions.Malloc ((uint) size);
            Marshal.StructureToPtr (new InputMethodContextClassData (), memory, false);
            return new InputMethodContextClassOwnedHandle (memory);
        }

        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }
}

namespace WebKit {
    public class InputMethodContextClass {
        public Internal.InputMethodContextClassOwnedHandle Handle { get; }

        public InputMethodContextClass (Internal.InputMethodContextClassOwnedHandle handle) => Handle = handle;
    }
}
