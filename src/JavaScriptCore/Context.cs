/*
 * Context object wrapper on GObject.Object, constructed by subclasses from a pointer and an
 * owned-reference flag.
 */
using System;
using System.Runtime.Versioning;

namespace JavaScriptCore {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public class Context : GObject.Object {
    protected Context (IntPtr handle, bool ownedRef) : base (handle, ownedRef) { }
  }
}
