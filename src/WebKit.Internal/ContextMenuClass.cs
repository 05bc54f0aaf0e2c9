/*
 * Owning handle and public wrapper for a context menu class struct that holds only the parent
 * GObject class data. Memory comes from GLib.Functions.Malloc in Create and goes back through
 * GLib.Functions.Free in ReleaseHandle.
 */
using System;
using System.Runtime.InteropServices;

namespace WebKit.Internal {
    public struct ContextMenuClassData {
        public GObject.Internal.ObjectClassData ParentClass;
    }

    public class ContextMenuClassOwnedHandle : SafeHandle {
        public sealed override bool IsInvalid => handle == IntPtr.Zero;

        private ContextMenuClassOwnedHandle (IntPtr ptr) : base (IntPtr.Zero, true) => SetHandle (ptr);

        public static ContextMenuClassOwnedHandle Create ()
        {
            var size = Marshal.SizeOf<ContextMenuClassData> ();
            var memory = GLib.Functions.Malloc ((uint) size);
            Marshal.StructureToPtr (new ContextMenuClassData (), memory, false);
            return new ContextMenuClassOwnedHandle (memory);
        }

        /// <summary>
        /// Returning true tells SafeHandle the release succeeded; the pointer is not used again
        /// afterwards.
        /// </summary>
        protected override bool ReleaseHandle ()
        {
            GLib.Functions.Free (handle);
            return true;
        }
    }
}

namespace WebKit {
    public class ContextMenuClass {
        public Internal.ContextMenuClassOwnedHandle Handle { get; }

        public ContextMenuClass (Internal.ContextMenuClassOwnedHandle handle) => Handle = handle;
    }
}
