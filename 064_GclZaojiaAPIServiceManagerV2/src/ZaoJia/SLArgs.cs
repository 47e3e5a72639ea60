/*
 * Event arguments for BackToSuanLiang, carrying the project and workset given to
 * CallbackToSuanLiang. Both are set once in the constructor and are read-only to handlers.
 */
using System;
using BriraLin.GclZaojiaAPIV2.DB;
using BriraLin.GclZaojiaAPIV2.DB.Gj;
using BriraLin.GclZaojiaAPIV2.DB.Statistics;

namespace GclZaojiaAPI.ServiceManagerV2.ZaoJia
{
    public partial class SLArgs : EventArgs
    {
        public SLArgs(ProjectInfo _ProInfo, Workset _workset)
        {
            this.ProInfo = _ProInfo;
            // The this prefix is required because the parameter has the same name as the property
            // and would otherwise be assigned to itself.
            this._workset = _workset;
        }
        public ProjectInfo ProInfo { get; private set; }
        public Workset _workset { get; private set; }
    }
}
