/*
 * Base for handles to arrays of input method context class structs; zero is invalid, ownership set
 * by subclasses.
 */
namespace WebKit.Internal;

using System;
using System.Runtime.InteropServices;

public abstract class InputMethodContextClassArrayHandle : SafeHandle
{
    public sealed override bool IsInvalid { get => handle == IntPtr.Zero;}
    
    protected InputMethodContextClassArrayHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle) {}
}
