/*
 * Declares the raw-pointer callback signatures for a class's property hooks, and a struct that
 * groups them with eight reserved slots. Each delegate takes the class, context and instance as
 * IntPtr, plus the property name as a non-nullable UTF-8 string handle where one applies.
 */
using System;
using System.Runtime.Versioning;

using GLib;
using GObject;

using JavaScriptCore.Internal;

namespace JavaScriptCore.Internal {
  /// <summary>
  /// Returns the property value as a raw pointer rather than a managed wrapper.
  /// </summary>
  public delegate IntPtr ClassGetPropertyFunction (IntPtr jscClass, IntPtr context, IntPtr instance, GLib.Internal.NonNullableUtf8StringHandle name);
  public delegate bool ClassSetPropertyFunction (IntPtr jscClass, IntPtr context, IntPtr instance, GLib.Internal.NonNullableUtf8StringHandle name, IntPtr value);
  public delegate bool ClassHasPropertyFunction (IntPtr jscClass, IntPtr context, IntPtr instance, GLib.Internal.NonNullableUtf8StringHandle name);
  public delegate bool ClassDeletePropertyFunction (IntPtr jscClass, IntPtr context, IntPtr instance, GLib.Internal.NonNullableUtf8StringHandle name);
  public delegate string [] ClassEnumeratePropertiesFunction (IntPtr jscClass, IntPtr context, IntPtr instance);

  [UnsupportedOSPlatform ("OSX")]
  [UnsupportedOSPlatform ("Windows")]
  public struct ClassVTableData {
    /// <summary>
    /// The reserved callbacks take and return nothing; they fill the slots after the five property
    /// hooks.
    /// </summary>
    public delegate void JscReserved0Callback ();

    public delegate void JscReserved1Callback ();

    public delegate void JscReserved2Callback ();

    public delegate void JscReserved3Callback ();

    public delegate void JscReserved4Callback ();

    public delegate void JscReserved5Callback ();

    public delegate void JscReserved6Callback ();

    public delegate void JscReserved7Callback ();


    public ClassGetPropertyFunction GetProperty;
    public ClassSetPropertyFunction SetProperty;
    public ClassHasPropertyFunction HasProperty;
    public ClassDeletePropertyFunction DeleteProperty;
    public ClassEnumeratePropertiesFunction EnumerateProperties;

    public JscReserved0Callback JscReserved0;

    public JscReserved1Callback JscReserved1;

    public JscReserved2Callback JscReserved2;

    public JscReserved3Callback JscReserved3;

    public JscReserved4Callback JscReserved4;

    public JscReserved5Callback JscReserved5;

    public JscReserved6Callback JscReserved6;

    public JscReserved7Callback JscReserved7;

  }
}
