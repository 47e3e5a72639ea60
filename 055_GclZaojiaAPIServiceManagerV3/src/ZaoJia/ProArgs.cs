/*
 * Event argument that carries the project being opened, fixed once constructed, plus an open flag
 * that any holder can change later.
 */
using BriraLin.GclZaojiaAPIV3.DB;
using System;

namespace GclZaojiaAPI.ServiceManagerV3.ZaoJia
{
    public class ProArgs : EventArgs
    {
        private ProjectInfo projectInfo;

        private bool isOpened;

        /// <summary>
        /// 打开项目 传参
        /// </summary>
        public ProArgs(ProjectInfo _ProInfo)
        {
            ProInfo = _ProInfo;
        }

        public ProjectInfo ProInfo
        {
            get { return projectInfo; }
            private set { projectInfo = value; }
        }

        public bool IsOpened
        {
            get
            {
                return isOpened;
            }
            // IsOpened starts false, and the constructor does not set it; only this public setter
            // changes it.
            set
            {
                isOpened = value;
            }
        }
    }
}
