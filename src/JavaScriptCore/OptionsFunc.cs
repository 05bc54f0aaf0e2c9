/*
 * Managed option callback with a string name and description and no user data pointer.
 */
using System.Runtime.Versioning;
using System.Diagnostics.CodeAnalysis;

namespace JavaScriptCore {
  public delegate bool OptionsFunc (string option, OptionType type, string description);
}
