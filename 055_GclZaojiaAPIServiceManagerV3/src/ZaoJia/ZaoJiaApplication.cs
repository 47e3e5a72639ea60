/*
 * Holds a session and a replaceable list of IGclSession objects, with startup, shutdown and lookup
 * hooks. As the code stands, startup returns true, shutdown does nothing and lookup returns null.
 */
using BriraLin.GclZaojiaAPIV3;
using BriraLin.GclZaojiaAPIV3.Gcl;
using GclZaojiaAPI.ServiceManagerV3;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace GclZaojiaAPI.ServiceManagerV3.ZaoJia
{
    public class ZaoJiaApplication
    {
        /// <summary>
        /// Nothing in this class assigns this field, so the zaojiaSession getter returns null.
        /// </summary>
        private ZaojiaSession _zaojiaSession;

        private List<IGclSession> _LstGclSession;

        private Process zjProcess;

        /// <summary>
        /// Imports the Win32 ShowWindow function, which sets a window's show state from a window
        /// handle and a show command.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "ShowWindow")]
        internal static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// 造价的Session
        /// </summary>
        public ZaojiaSession zaojiaSession
        {
            get
            {
                return _zaojiaSession;
            }
        }

        /// <summary>
        /// 算量的多Session
        /// </summary>
        public List<IGclSession> LstGclSession
        {
            // The setter replaces the list reference itself, not its contents. The field starts
            // null because the constructor creates no list.
            get { return _LstGclSession; }
            set { _LstGclSession = value; }
        }

        /// <summary>
        /// 开启
        /// </summary>
        public bool OnStartup(IGclSession gclSession)
        {
            return true;
        }

        public void OnShutdown()
        {
        }

        /// <summary>
        /// 获取GclSession
        /// </summary>
        /// <param name="singleID">单体ID</param>
        private IGclSession GetGclSession(Guid singleID)
        {
            return null;
        }

        public ZaoJiaApplication()
        {
        }
    }
}
