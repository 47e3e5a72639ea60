/*
 * Exported to MEF as the IGclApplication part with the Shared creation policy, so a container
 * hands every importer the same instance. Startup and the test call return no session object, and
 * shutdown does nothing.
 */
using System.ComponentModel.Composition;

using BriraLin.GclZaojiaAPIV2.Zaojia;
using BriraLin.GclZaojiaAPIV2.DB;
using BriraLin.GclZaojiaAPIV2.Gcl;
using GclZaojiaAPI.ServiceManagerV2.ZaoJia;

namespace GclZaojiaAPI.ServiceManagerV2.SuanLiang
{
    [Export(typeof(IGclApplication))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class GclApplication : IGclApplication
    {
        private ZaoJiaApplication _zaoJiaApplication;
        /// <summary>
        /// Read-only wrapper over _zaoJiaApplication; nothing in this class assigns the field.
        /// </summary>
        private ZaoJiaApplication zaoJiaApplication
        {
            get { return _zaoJiaApplication; }
        }
        public IZaojiaSession OnStartup(IGclSession gclSession)
        {
            return null;
        }

        public void OnShutdown()
        {
        }
        public IZaojiaSession TestZaojiaSession()
        {
            return null;
        }

    }
}
