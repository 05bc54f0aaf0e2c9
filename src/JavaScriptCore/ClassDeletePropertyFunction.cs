/*
 * Managed deletion hook using Class and Context wrappers and a string property name.
 */
using System;

namespace JavaScriptCore {
  public delegate bool ClassDeletePropertyFunction (Class jscClass, Context context, IntPtr instance, string name);
}
