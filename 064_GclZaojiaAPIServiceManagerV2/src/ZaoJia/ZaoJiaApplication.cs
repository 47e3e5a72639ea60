/*
 * Keeps one ZaojiaSession and a list of IGclSession objects, one per distinct project. OnStartup
 * adds an incoming session unless a held session already names the same project. A private helper
 * finds a held session by its guid. OnShutdown does nothing.
 */
using BriraLin.GclZaojiaAPIV2;
using BriraLin.GclZaojiaAPIV2.DB;
using BriraLin.GclZaojiaAPIV2.Gcl;
using BriraLin.GclZaojiaAPIV2.Zaojia;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;

namespace GclZaojiaAPI.ServiceManagerV2.ZaoJia
{
    public class ZaoJiaApplication
    {
        /// <summary>
        /// ZaojiaSession
        /// </summary>
        private ZaojiaSession zaojiaSessionField = new ZaojiaSession();
        public ZaojiaSession zaojiaSession
        {
            get { return zaojiaSessionField; }
        }

        /// <summary>
        /// 造价application可操作sessions
        /// </summary>
        private List<IGclSession> _LstGclSession = new List<IGclSession>();
        public List<IGclSession> LstGclSession
        {
            get { return _LstGclSession; }
            set { _LstGclSession = value; }
        }

        private Process zaojiaProcessField;


        /// <summary>
        /// 造价Session初始化
        /// </summary>
        /// <param name="gclSession"></param>
        /// <returns></returns>
        public bool OnStartup(IGclSession gclSession)
        {
            // An empty list takes the session without any comparison, so the incoming session's
            // Project fields are not read on this path.
            if (LstGclSession.Count == 0)
            {
                LstGclSession.Add(gclSession);
            }
            else
            {
                // A held session matches only when its Project is set and its ID, Area and
                // LibraryName all equal the incoming ones. For example, the same ID with a
                // different Area still adds a second entry.
                var qSession = from a in LstGclSession
                               where a.Project != null
                               && a.Project.ID == gclSession.Project.ID
                               && a.Project.Area == gclSession.Project.Area
                               && a.Project.LibraryName == gclSession.Project.LibraryName
                               select a;
                if (qSession.Count() == 0)
                {
                    LstGclSession.Add(gclSession);
                }
            }
            // True is returned whether the session was added or skipped as a duplicate.
            return true;
        }


        public void OnShutdown()
        {
        }
        /// <summary>
        /// base on guid to find gclSession
        /// </summary>
        /// <param name="guid"></param>
        /// <returns></returns>
        private IGclSession GetGclSessionByZaojiaApp(Guid guid)
        {
            // ToList makes a snapshot, so the query runs over a copy rather than the live list.
            var qSessIon = from gclsession in LstGclSession.ToList() where gclsession.guid == guid select gclsession;

            // Returns the first session whose guid matches, or null when none does. Any later
            // sessions with the same guid are never returned.
            if (qSessIon.Count() > 0)
            {
                return qSessIon.First();
            }
            else
            {
                return null;
            }
        }
    }
}
