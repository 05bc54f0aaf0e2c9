/*
 * Managed exception callback receiving Context and Exception wrappers, with no user data pointer.
 */
using System;
using System.Runtime.Versioning;
using System.Diagnostics.CodeAnalysis;

namespace JavaScriptCore {
  public delegate void ExceptionHandler (Context context, Exception exception);
}
