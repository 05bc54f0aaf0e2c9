/*
 * Abstract SafeHandle base for UserMessageClass array pointers: a zero pointer counts as invalid,
 * and each subclass decides ownership.
 */
using System;
using System.Runtime.InteropServices;
using WebKit;

namespace WebKit.Internal {
    public abstract class UserMessageClassArrayHandle : SafeHandle {
        public sealed override bool IsInvalid => handle == IntPtr.Zero;

        protected UserMessageClassArrayHandle (bool ownsHandle) : base(IntPtr.Zero, ownsHandle)
        {
        }
    }
}
