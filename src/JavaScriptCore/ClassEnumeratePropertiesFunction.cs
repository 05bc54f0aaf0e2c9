/*
 * Managed hook returning property names as a string array, using wrapper types instead of
 * pointers.
 */
using System;

namespace JavaScriptCore {
  public delegate string [] ClassEnumeratePropertiesFunction (Class jscClass, Context context, IntPtr instance);
}
