/*
 * Event argument types that carry project details to listeners. ProArgs holds a ProjectInfo fixed
 * at construction plus a settable IsOpened flag. SlJssArgs pairs a ProjectInfo with a GjInstance,
 * and both are set only by its constructor.
 */
using BriraLin.GclZaojiaAPIV2;
using BriraLin.GclZaojiaAPIV2.DB;
using BriraLin.GclZaojiaAPIV2.DB.Gj;
using BriraLin.GclZaojiaAPIV2.Gcl;
using BriraLin.GclZaojiaAPIV2.Zaojia;
using System;
using System.ServiceModel;


namespace GclZaojiaAPI.ServiceManagerV2.ZaoJia
{
    public class ProArgs : EventArgs
    {

        public ProjectInfo ProInfo { get; private set; }
        public bool IsOpened { get; set; }

        public ProArgs(ProjectInfo _ProInfo) { ProInfo = _ProInfo; }

    }
    public class SlJssArgs : EventArgs
    {

        public ProjectInfo ProInfo { get; private set; }
        public GjInstance _GjInstance { get; private set; }

        public SlJssArgs(ProjectInfo _ProInfo, GjInstance _GjInstance) { ProInfo = _ProInfo; this._GjInstance = _GjInstance; }

    }
}
