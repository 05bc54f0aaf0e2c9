/*
 * Base SafeHandle for native weak value class arrays; zero is invalid, and the subclass
 * constructor decides ownership.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using GLib;

namespace JavaScriptCore.Internal {
  public abstract class WeakValueClassArrayHandle : SafeHandle {
    public sealed override bool IsInvalid
    {
      get { return handle == IntPtr.Zero; }
    }

    protected WeakValueClassArrayHandle (bool ownsHandle) : base (IntPtr.Zero, ownsHandle) { }

  }
}
