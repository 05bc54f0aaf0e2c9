/*
 * Raw option callback taking the name, OptionType, a nullable description handle and user data.
 */
using System;
using System.Runtime.Versioning;

using GLib;
using GObject;

using JavaScriptCore.Internal;

namespace JavaScriptCore.Internal {
  public delegate bool OptionsFunc (GLib.Internal.NonNullableUtf8StringHandle option, OptionType type, GLib.Internal.NullableUtf8StringHandle description, IntPtr userData);
}
