/*
 * Bit flags that combine with |; for example, Configurable | Writable is 1 + 4 = 5.
 */
using System;
using System.Runtime.Versioning;
using System.Diagnostics.CodeAnalysis;

namespace JavaScriptCore {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  [Flags]
  public enum ValuePropertyFlags : uint {
    Configurable = 1 << 0,
    Enumerable = 1 << 1,
    Writable = 1 << 2,
  }
}
