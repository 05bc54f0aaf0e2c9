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

        public LoggerPrinterNotifiedHandler (global::Soup.LoggerPrinter managed)
        {
            DestroyNotify = new GLib.Internal.DestroyNotify (DestroyCallback);
            managedCallback = managed;
            if (managedCallback == null) {
                NativeCallback = null;
                DestroyNotify = null;
                return;
            }
            gch = GCHandle.Alloc (this);
            NativeCallback = (logger, level, direction, data, userData) => {
                global::Soup.Logger logger_wrapper = GObject.Internal.ObjectWrapper.WrapHandle<global::Soup.Logger> (logger, false);
                string data_string = data.ConvertToString ();
                managedCallback (logger_wrapper, level, direction, data_string);
            };
        }
        
        private void DestroyCallback (IntPtr userData)
        {
            gch.Free ();
        }
    }
}
