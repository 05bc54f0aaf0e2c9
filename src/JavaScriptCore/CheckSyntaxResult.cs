/*
 * Outcomes of a syntax check: Success is 0, and the error kinds follow with implicit values 1 to
 * 5.
 */
using System.Runtime.Versioning;
using System.Diagnostics.CodeAnalysis;

namespace JavaScriptCore {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public enum CheckSyntaxResult {
    Success,
    RecoverableError,
    IrrecoverableError,
    UnterminatedLiteralError,
    OutOfMemoryError,
    StackOverflowError,
  }
}
