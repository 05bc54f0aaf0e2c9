/*
 * Abstract SafeHandle base for WebContextClass array pointers: a zero pointer is invalid, and
 * subclasses decide whether the handle owns its memory.
 */
using System;
using System.Runtime.InteropServices;
using WebKit;

namespace WebKit.Internal {
    public abstract class WebContextClassArrayHandle : SafeHandle {
        public sealed override bool IsInvalid => handle == IntPtr.Zero;

        protected WebContextClassArrayHandle (bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
        {
        }
    }
}
