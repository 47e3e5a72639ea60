/*
 * Event argument that carries a project and a GjInstance, both fixed at construction, plus a
 * public IsSucess field that starts false.
 */
using BriraLin.GclZaojiaAPIV3.DB;
using BriraLin.GclZaojiaAPIV3.DB.Gj;
using System;

namespace GclZaojiaAPI.ServiceManagerV3.ZaoJia
{
    public class SlJssArgs : EventArgs
    {
        private ProjectInfo projectInfo;

        private GjInstance gjInstance;

        public bool IsSucess;

        /// <summary>
        /// 未成功 失败的状态
        /// </summary>
        public SlJssArgs(ProjectInfo _ProInfo, GjInstance _GjInstance)
        {
            ProInfo = _ProInfo;
            // The this qualifier matters here: the parameter has the same name as the property, so
            // without it the parameter would be assigned to itself.
            this._GjInstance = _GjInstance;
        }

        public ProjectInfo ProInfo
        {
            get { return projectInfo; }
            private set { projectInfo = value; }
        }

        public GjInstance _GjInstance
        {
            get { return gjInstance; }
            private set { gjInstance = value; }
        }
    }
}
