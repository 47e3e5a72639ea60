/*
 * Holds one shared, lazily created context object whose public fields give callers a common
 * logger, string parameter map, Cabase, PDFBase and UsbWatcher.
 */
using NorvoBex;
using AlvorioServiceSecurity;
using Alvorio.ZTB.WebControls.EpDocShowCtl;
using log4net;
using System.Collections.Generic;

namespace iWebNet
{
    public class iWebContext
    {
        static iWebContext _instance = null;
        public ILog myLogger;
        public Dictionary<string, string> Dic_Param;
        public CABase Cabase;
        public IPdf PDFBase;
        public UsbDeviceWatcher UsbWatcher;
        /// <summary>
        /// Private, so Instance is the only way to get an object; only Dic_Param is set here, and
        /// the other fields stay null until callers assign them.
        /// </summary>
        private iWebContext()
        {
            Dic_Param = new Dictionary<string, string>();
        }

        public static iWebContext Instance
        {
            get
            {
                // The first read creates the object, and later reads return that same one.
                if (_instance == null)
                {
                    _instance = new iWebContext();
                }
                return _instance;
            }
        }
    }
}
