/*
 * Managed getter hook returning a Value wrapper instead of a raw pointer.
 */
using System;

namespace JavaScriptCore {
  public delegate Value ClassGetPropertyFunction (Class jscClass, Context context, IntPtr instance, string name);
}
