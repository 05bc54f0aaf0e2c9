/*
 * Base safe handle for a native array of class structs: a zero pointer counts as invalid, and
 * subclasses choose ownership.
 */
namespace WebKit.Internal;

using System;
using System.Runtime.InteropServices;
using GObject.Internal;

public abstract class MediaKeySystemPermissionRequestClassArrayHandle : SafeHandle
{
    public sealed override bool IsInvalid { get => handle == IntPtr.Zero;}
    
    protected MediaKeySystemPermissionRequestClassArrayHandle(bool ownsHandle) : base(IntPtr.Zero, ownsHandle) {}
}
