/*
 * Managed setter hook receiving the new Value wrapper alongside the string property name.
 */
using System;

namespace JavaScriptCore {
  public delegate bool ClassSetPropertyFunction (Class jscClass, Context context, IntPtr instance, string name, Value value);
}
