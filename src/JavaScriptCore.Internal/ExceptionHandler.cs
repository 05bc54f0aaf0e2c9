/*
 * Raw exception callback taking context, exception and user data as pointers.
 */
using System;
using System.Runtime.Versioning;

using GLib;
using GObject;

using JavaScriptCore.Internal;

namespace JavaScriptCore.Internal {
  public delegate void ExceptionHandler (IntPtr context, IntPtr exception, IntPtr userData);
}
