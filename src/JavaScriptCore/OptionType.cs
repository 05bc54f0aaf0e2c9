/*
 * Kinds of value an option can hold; members take implicit values 0 through 6 in declared order.
 */
using System;
using System.Runtime.Versioning;
using System.Diagnostics.CodeAnalysis;

namespace JavaScriptCore {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public enum OptionType {
    Boolean,
    Int,
    Uint,
    Size,
    Double,
    String,
    RangeString,
  }
}
