using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace JavaScriptCore.Internal {
  // Maps the DllImport names of the library's parts to Debian's sonames; any other name falls through to the default.
  internal static class ImportResolver {
    /// <summary>
    /// Runs before any other code in this assembly, so the resolver is in place before the first
    /// DllImport is bound.
    /// </summary>
    [ModuleInitializer]
    internal static void Register () {
      NativeLibrary.SetDllImportResolver (typeof (ImportResolver).Assembly, Resolve);
    }

    private static IntPtr Resolve (string libraryName, Assembly assembly, DllImportSearchPath? searchPath) {
      // NativeLibrary.Load throws if a mapped soname can't be loaded, and the default search is
      // not tried for that name.
      return libraryName switch {
        "Soup" => NativeLibrary.Load ("libsoup-3.0.so.0", assembly, searchPath),
        "JavaScriptCore" => NativeLibrary.Load ("libjavascriptcoregtk-6.0.so.1", assembly, searchPath),
        _ => IntPtr.Zero,
      };
    }
  }
}
