/*
 * Value object wrapper on GObject.Object; the protected constructor takes the pointer and its
 * reference ownership flag.
 */
using System;
using System.Runtime.Versioning;

namespace JavaScriptCore {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public class Value : GObject.Object {
    protected Value (IntPtr handle, bool ownedRef) : base (handle, ownedRef) { }
  }
}
