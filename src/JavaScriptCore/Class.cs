/*
 * Wraps a class object as a GObject.Object; only subclasses construct it, giving a pointer and
 * whether the reference is owned.
 */
using System;
using System.Runtime.Versioning;

namespace JavaScriptCore {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public class Class : GObject.Object {
    protected Class (IntPtr handle, bool ownedRef) : base (handle, ownedRef) { }
  }
}
