/*
 * Managed has-property hook taking wrapper types and a string name instead of handles.
 */
using System;

namespace JavaScriptCore {
  public delegate bool ClassHasPropertyFunction (Class jscClass, Context context, IntPtr instance, string name);
}
