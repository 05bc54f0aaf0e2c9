/*
 * Chooses whether source is checked as a classic script or as a module.
 */
using System.Runtime.Versioning;
using System.Diagnostics.CodeAnalysis;

namespace JavaScriptCore {
  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public enum CheckSyntaxMode {
    Script,
    Module,
  }
}
