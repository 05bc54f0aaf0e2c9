/*
 * Logger wrapper on GObject.Object, built by subclasses from a pointer and an owned-reference
 * flag.
 */
using System;

namespace Soup {
    [System.Runtime.Versioning.UnsupportedOSPlatform("OSX")]
    [System.Runtime.Versioning.UnsupportedOSPlatform("Windows")]
    public class Logger : GObject.Object {
        protected Logger (IntPtr handle, bool ownedRef) : base (handle, ownedRef) { }
    }
}
