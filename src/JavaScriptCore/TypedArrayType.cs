/*
 * Element types of a typed array, with None as 0; members number 0 through 11 in declared order,
 * so reordering changes their values.
 */
using System;
using System.Runtime.Versioning;
using System.Diagnostics.CodeAnalysis;

namespace JavaScriptCore {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public enum TypedArrayType {
    None,
    Int8,
    Int16,
    Int32,
    Int64,
    Uint8,
    Uint8Clamped,
    Uint16,
    Uint32,
    Uint64,
    Float32,
    Float64,
  }
}
