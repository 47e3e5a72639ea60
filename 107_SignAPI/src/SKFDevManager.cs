/*
 * Builds a table of SKF driver providers from the Provider entries in config.xml, each mapped to
 * the device names it enumerates, and starts one background thread per provider that updates its
 * name list as devices are inserted or removed. Lookups resolve provider, device, application and
 * then container or file by case-insensitive name, and an empty name at any level picks the first
 * entry. Each level is opened through the one above it, so every GetContainer or GetFile call
 * opens a fresh device and application. Failures return null and usually pass an ErrorInfo code to
 * GlobalError.SetError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

namespace SignAPI
{
    #region Dev Manager

    /// <summary>
    /// Dev Manager
    /// </summary>
    internal class SKFDevManager
    {
        /// <summary>
        /// Maps each provider's SKFAPI instance to its attached device names; the constructor fills
        /// it, and the monitor threads then add and remove names.
        /// </summary>
        private Dictionary<SKFAPI, List<string>> dicDev = new Dictionary<SKFAPI, List<string>>();
        /// <summary>
        /// Taken as a writer lock by the monitor threads around every change to a device list.
        /// </summary>
        private ReaderWriterLock _rwLock = new ReaderWriterLock();

        /// <summary>
        /// One monitor thread per provider, kept so the finalizer can abort them.
        /// </summary>
        private List<Thread> lstthread = new List<Thread>();

        public SKFDevManager()
        {
            // Each Provider element must have name, driver and version children; a missing one
            // makes the indexer throw KeyNotFoundException out of the constructor.
            List<Dictionary<string, string>> providerDict = Util.GetXmlInfo("Provider");
            foreach (Dictionary<string, string> item in providerDict)
            {
                SKFAPI skf = new SKFAPI(item["name"], item["driver"], item["version"]);

                List<string> lstDev = new List<string>();
                // Devices already present are listed before the monitor starts, so the table is
                // filled even if no plug event ever arrives.
                EnumDev(ref skf, ref lstDev);

                if (null == skf)
                    continue;

                dicDev.Add(skf, lstDev);

                // skf is declared inside the loop body, so each lambda captures its own provider
                // rather than the last one.
                ThreadStart myThreadStart = () => MonitorKeyInAndOut(skf);

                var myThread = new Thread(myThreadStart);
                lstthread.Add(myThread);
                // A background thread does not keep the process alive, and MonitorKeyInAndOut
                // loops for as long as its provider exists.
                myThread.IsBackground = true;
                myThread.Start();
            }
        }

        ~SKFDevManager()
        {
            foreach (var th in lstthread)
            {
                if (null == th)
                    continue;
                th.Abort();
            }
        }

        /// <summary>
        /// Returns a new list in the dictionary's enumeration order; index 0 is what the other
        /// methods use as the default provider.
        /// </summary>
        public List<string> GetProviders()
        {
            List<string> vals = new List<string>();
            foreach (KeyValuePair<SKFAPI, List<string>> item in dicDev)
            {
                vals.Add(item.Key.Provider);
            }

            return vals;
        }

        /// <summary>
        /// Finds the device-name list for a provider by case-insensitive name; a null or empty
        /// provider means the first provider, and an unknown one gives null.
        /// </summary>
        public List<string> GetDevNames(string provider)
        {
            try
            {
                if (String.IsNullOrEmpty(provider))
                {
                    // With no providers, keys[0] throws, and the catch below turns that into
                    // DEVICE_NEED_LOGIN and a null result.
                    SKFAPI[] keys = new SKFAPI[dicDev.Keys.Count];
                    dicDev.Keys.CopyTo(keys, 0);
                    return dicDev[keys[0]];
                }

                foreach (KeyValuePair<SKFAPI, List<string>> item in dicDev)
                {
                    if (0 == String.Compare(provider, item.Key.Provider, true))
                    {
                        // This is the dictionary's own list, not a copy, so the caller sees later
                        // changes made by the monitor thread.
                        return item.Value;
                    }
                }
            }
            catch
            {
                GlobalError.SetError(ErrorInfo.DEVICE_NEED_LOGIN);
                return null;
            }

            return null;
        }

        public List<string> GetAppNames(string provider, string szDevName)
        {
            SKFDev dev = GetDevice(provider, szDevName);
            if (null == dev)
                return null;

            return dev.EnumAppNames();
        }

        public List<string> GetConNames(string provider, string szDevName, string szAppName)
        {
            SKFApplication app = GetApplication(provider, szDevName, szAppName);
            if (null == app)
                return null;

            return app.EnumConNames();
        }

        public List<string> GetFileNames(string provider, string szDevName, string szAppName)
        {
            SKFApplication app = GetApplication(provider, szDevName, szAppName);
            if (null == app)
                return null;

            return app.EnumFileNames();
        }

        /// <summary>
        /// Resolves names to a newly built SKFDev. Example: with providers [P1, P2] and P1 listing
        /// [KeyA, KeyB], GetDevice(null, null) picks P1 and then KeyA, and GetDevice("p1", "keyb")
        /// matches KeyB because both comparisons ignore case. A name that is not listed falls
        /// through to null without setting an error.
        /// </summary>
        public SKFDev GetDevice(string provider, string szDevName)
        {
            //设备被人拔出时,有抛出异常的可能
            try
            {
                if (String.IsNullOrEmpty(provider))
                {
                    //没有初始加设备
                    List<string> lstProvider = GetProviders();
                    // An empty provider table stops here with NO_INITDEVICE.
                    if (null != lstProvider && lstProvider.Count <= 0)
                    {
                        GlobalError.SetError(ErrorInfo.NO_INITDEVICE);
                        return null;
                    }
                    provider = lstProvider[0];
                }

                foreach (KeyValuePair<SKFAPI, List<string>> item in dicDev)
                {
                    if (0 == String.Compare(provider, item.Key.Provider, true))
                    {

                        if (String.IsNullOrEmpty(szDevName))
                        {
                            //获取默认key
                            List<string> providers = GetDevNames(item.Key.Provider);
                            // A provider with no devices stops here with NO_FIND_DEVICE; otherwise
                            // its first listed device becomes the default.
                            if (null != providers && providers.Count <= 0)
                            {
                                GlobalError.SetError(ErrorInfo.NO_FIND_DEVICE);
                                return null;
                            }
                            szDevName = item.Value[0];
                        }

                        foreach (string val in item.Value)
                        {
                            if (0 == String.Compare(szDevName, val, true))
                            {
                                return new SKFDev(item.Key, val);
                            }
                        }

                    }
                }
            }
            catch
            {
                GlobalError.SetError(ErrorInfo.DEVICE_ABORT);
                return null;
            }

            return null;

        }

        /// <summary>
        /// Opens the device and then the application, taking the first enumerated application name
        /// when appName is empty; any exception on the way sets DEVICE_ABORT and returns null.
        /// </summary>
        public SKFApplication GetApplication(string provider, string szDevName, string appName)
        {
            try
            {
                SKFDev skfDev = GetDevice(provider, szDevName);
                if (null == skfDev)
                {
                    GlobalError.SetError(ErrorInfo.DEVICE_ABORT);
                    return null;
                }

                if (String.IsNullOrEmpty(appName))
                {
                    //获取默认key
                    List<string> lstAppName = skfDev.EnumAppNames();
                    if (!(lstAppName.Count > 0))
                    {
                        GlobalError.SetError(ErrorInfo.NO_FIND_APPLICATION);
                        return null;
                    }

                    appName = lstAppName[0];
                }
                // Suppresses the SKFDev finalizer before its SKF and HANDLE are passed to the
                // SKFApplication, which keeps using that handle after skfDev is no longer
                // referenced.
                GC.SuppressFinalize(skfDev);
                return new SKFApplication(skfDev.SKF, skfDev.HANDLE, appName);
            }
            catch
            {
                GlobalError.SetError(ErrorInfo.DEVICE_ABORT);
                return null;
            }
        }

        /// <summary>
        /// Works the same way one level down: it takes the first container name when conName is
        /// empty and builds the SKFContainer on the application's SKF and HANDLE; an empty
        /// container list sets NO_FIND_APPLICATION.
        /// </summary>
        public SKFContainer GetContainer(string provider, string szDevName, string appName, string conName)
        {
            try
            {
                SKFApplication app = GetApplication(provider, szDevName, appName);
                if (null == app)
                {
                    return null;
                }

                if (String.IsNullOrEmpty(conName))
                {
                    //获取默认key
                    List<string> lstConName = app.EnumConNames();
                    if (!(lstConName.Count > 0))
                    {
                        GlobalError.SetError(ErrorInfo.NO_FIND_APPLICATION);
                        return null;
                    }

                    conName = lstConName[0];
                }
                // As in GetApplication, the application's finalizer is suppressed because its
                // handle is passed on to the container.
                GC.SuppressFinalize(app);
                return new SKFContainer(app.SKF, app.HANDLE, conName);
            }
            catch
            {
                GlobalError.SetError(ErrorInfo.DEVICE_ABORT);
                return null;
            }
        }

        /// <summary>
        /// Does for files what GetContainer does for containers: an empty fileName takes the first
        /// name from EnumFileNames.
        /// </summary>
        public SKFFile GetFile(string provider, string szDevName, string appName, string fileName)
        {
            try
            {
                SKFApplication app = GetApplication(provider, szDevName, appName);
                if (null == app)
                {
                    return null;
                }

                if (String.IsNullOrEmpty(fileName))
                {
                    //获取默认key
                    List<string> lstConName = app.EnumFileNames();
                    if (!(lstConName.Count > 0))
                    {
                        GlobalError.SetError(ErrorInfo.NO_FIND_APPLICATION);
                        return null;
                    }

                    fileName = lstConName[0];
                }
                GC.SuppressFinalize(app);
                return new SKFFile(app.SKF, app.HANDLE, fileName);
            }
            catch
            {
                GlobalError.SetError(ErrorInfo.DEVICE_ABORT);
                return null;
            }
        }

        private void EnumDev(ref SKFAPI skf, ref List<string> devs)
        {
            // The list is cleared first, so any early return leaves it empty rather than holding
            // old names.
            devs.Clear();

            if (null == skf.SKF_EnumDev)
                return;
            uint len = 0;
            // The first call passes no buffer and reads back len, which sizes the array for the
            // second call; a non-zero return from either call leaves the list empty.
            if (0 != skf.SKF_EnumDev(true, null, ref len))
                return;

            byte[] names = new byte[len];
            if (0 == skf.SKF_EnumDev(true, names, ref len))
            {
                string value = System.Text.Encoding.Default.GetString(names);
                // The names come back as a NUL-separated block decoded with the system default
                // encoding, e.g. "KeyA\0KeyB\0\0" splits into KeyA, KeyB and two empty strings,
                // and the empty strings are dropped.
                string[] result = value.Split(new char[] { '\0' });
                foreach (string item in result)
                {
                    if (!String.IsNullOrEmpty(item))
                        devs.Add(item);
                }
            }
        }

        /// <summary>
        /// Runs on its own thread and calls SKF_WaitForDevEvent repeatedly; the loop ends only when
        /// skf or its SKF_WaitForDevEvent is null, and a failed wait is retried at once.
        /// </summary>
        private void MonitorKeyInAndOut(SKFAPI skf)
        {
            string szDevName = null;

            while (true)
            {
                if (null == skf || null == skf.SKF_WaitForDevEvent)
                    return;

                // Each wait gets a fresh 260-byte buffer with ulSize set to its length; the device
                // name is read from the buffer and the event kind from ulSerial.
                Byte[] pbEvent = new Byte[260];
                uint ulSize = 260;
                uint ulSerial = 0;

                if (0 != skf.SKF_WaitForDevEvent(pbEvent, ref ulSize, ref ulSerial))
                {
                    continue;
                }

                // Asks for the writer lock with a 100 ms timeout before touching the shared list;
                // the finally block releases it.
                _rwLock.AcquireWriterLock(100);
                try
                {
                    String value = System.Text.Encoding.Default.GetString(pbEvent);
                    var split = value.Split(new Char[] { '\0' });
                    // Only the text before the first NUL is the name, and an empty name means the
                    // event changes nothing.
                    szDevName = split[0];
                    if (!String.IsNullOrEmpty(szDevName))
                    {
                        // Kind 2 removes matching entries with a case-sensitive compare, unlike
                        // the lookups; kind 1 appends the name, so a repeated insert event adds a
                        // duplicate; other kinds are ignored.
                        if (2 == ulSerial)//拔出 dev list 
                        {
                            for (int i = 0; i < dicDev[skf].Count; i++)
                            {
                                //移除
                                if (0 == dicDev[skf][i].CompareTo(szDevName))
                                {
                                    dicDev[skf].Remove(dicDev[skf][i]);
                                }
                            }
                        }
                        else if (1 == ulSerial)//插入
                            dicDev[skf].Add(szDevName);
                    }

                }
                finally
                {
                    _rwLock.ReleaseWriterLock();
                }
            }
        }
        /// <summary>
        /// Walks every provider, device, application and container and collects the certificate
        /// bytes each container returns. A level that yields null is skipped, so an empty list
        /// means nothing was found, and each container is reopened through GetContainer.
        /// </summary>
        public List<byte[]> GetAllCerts(bool IsSigCert)
        {
            List<byte[]> vals = new List<byte[]>();
            List<string> providers = GetProviders();
            if (null == providers) return null;
            foreach (var provider in providers)
            {
                List<string> devs = GetDevNames(provider);
                if (null == devs)
                {
                    continue;
                }

                foreach (var dev in devs)
                {
                    List<string> apps = GetAppNames(provider, dev);
                    if (null == apps)
                    {
                        continue;
                    }

                    foreach (var app in apps)
                    {
                        List<string> cons = GetConNames(provider, dev, app);
                        if (null == cons)
                        {
                            continue;
                        }

                        foreach (var con in cons)
                        {
                            SKFContainer container = GetContainer(provider, dev, app, con);
                            if (null == container)
                            {
                                continue;
                            }

                            byte[] cert = container.GetCertData(IsSigCert);
                            if (null == cert)
                            {
                                continue;
                            }

                            vals.Add(cert);
                        }
                    }
                }
            }

            return vals;
        }

        /// <summary>
        /// 获取所有证书序列号
        /// </summary>
        /// <param name="IsSigCert"></param>
        /// <returns></returns>
        public List<string> GetAllCertSN(bool IsSigCert)
        {
            // Does the same walk as GetAllCerts but collects serial-number strings from GetCertSN.
            List<string> vals = new List<string>();

            List<string> providers = GetProviders();
            if (null == providers)
                return null;

            foreach (var provider in providers)
            {
                List<string> devs = GetDevNames(provider);
                if (null == devs)
                    continue;

                foreach (var dev in devs)
                {
                    List<string> apps = GetAppNames(provider, dev);
                    if (null == apps)
                        continue;
                    foreach (var app in apps)
                    {

                        List<string> cons = GetConNames(provider, dev, app);
                        if (null == cons)
                            continue;

                        foreach (var con in cons)
                        {
                            SKFContainer container = GetContainer(provider, dev, app, con);
                            if (null == container)
                                continue;

                            string certSN = container.GetCertSN(IsSigCert);
                            if (null == certSN)
                                continue;

                            vals.Add(certSN);
                        }

                    }
                }
            }

            return vals;
        }



    }
    #endregion


}
