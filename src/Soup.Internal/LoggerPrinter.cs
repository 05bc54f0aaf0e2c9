using System;
using System.Runtime.InteropServices;

namespace Soup.Internal
{
    /// <summary>
    /// Internal class, used for notified callback handling
    /// </summary>
    [System.Runtime.Versioning.UnsupportedOSPlatform("OSX")]
    [System.Runtime.Versioning.UnsupportedOSPlatform("Windows")]
    public class LoggerPrinterNotifiedHandler
    {
        public LoggerPrinter NativeCallback;
        
        public GLib.Internal.DestroyNotify DestroyNotify;

        private Soup.LoggerPrinter managedCallback;
        private GCHandle gch;

        /// <summary>
        /// A null managed callback leaves NativeCallback and DestroyNotify null, so native code is
        /// given nothing to call.
        /// </summary>
        public LoggerPrinterNotifiedHandler (global::Soup.LoggerPrinter managed)
        {
            DestroyNotify = new GLib.Internal.DestroyNotify (DestroyCallback);
            managedCallback = managed;
            if (managedCallback == null) {
                NativeCallback = null;
                DestroyNotify = null;
                return;
            }
            // The GCHandle keeps this object, and with it NativeCallback, alive until native code
            // calls DestroyNotify.
            gch = GCHandle.Alloc (this);
            NativeCallback = (logger, level, direction, data, userData) => {
                // The logger is wrapped with false because the callback receives it without taking
                // a reference.
                global::Soup.Logger logger_wrapper = GObject.Internal.ObjectWrapper.WrapHandle<global::Soup.Logger> (logger, false);
                // Copies the text into a managed string, so it stays valid after the callback
                // returns.
                string data_string = data.ConvertToString ();
                managedCallback (logger_wrapper, level, direction, data_string);
            };
        }
        
        private void DestroyCallback (IntPtr userData)
        {
            // Freeing a GCHandle twice throws, so native code must call this exactly once.
            gch.Free ();
        }
    }
}

namespace Soup
{
    public delegate void LoggerPrinter (Soup.Logger logger, Soup.LoggerLogLevel level, sbyte direction, string data);
}

namespace Soup.Internal
{
    /// <summary>
    /// SoupLoggerPrinter, as libsoup calls it. A callback from native code can't take a SafeHandle, so data is a <see cref="LoggerPrinterData"/>.
    /// </summary>
    public delegate void LoggerPrinter (IntPtr logger, Soup.LoggerLogLevel level, sbyte direction, LoggerPrinterData data, IntPtr userData);

    /// <summary>
    /// The const char* data of a SoupLoggerPrinter, owned by libsoup.
    /// </summary>
    public readonly struct LoggerPrinterData
    {
        public readonly IntPtr Handle;

        public string ConvertToString () => Marshal.PtrToStringUTF8 (Handle);
    }
}
