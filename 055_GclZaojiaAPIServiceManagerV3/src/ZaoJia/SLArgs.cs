/*
 * Event argument that pairs a project with a workset and a feedback state. The project and workset
 * are fixed once constructed, while the feedback state and the IsSucess field stay writable by any
 * holder.
 */
using BriraLin.GclZaojiaAPIV3.DB;
using BriraLin.GclZaojiaAPIV3.DB.Enum;
using System;

namespace GclZaojiaAPI.ServiceManagerV3.ZaoJia
{
    public class SLArgs : EventArgs
    {
        private ProjectInfo projectInfo;

        private Workset workset;

        private FeedbackState feedbackState;

        /// <summary>
        /// IsSucess is a public field rather than a property, so it starts false and the
        /// constructor never sets it.
        /// </summary>
        public bool IsSucess;

        /// <summary>
        /// 工作集 feedback Sucess
        /// </summary>
        public SLArgs(ProjectInfo proInfo, Workset workset, FeedbackState feedbackState)
        {
            ProInfo = proInfo;
            Workset = workset;
            FeedbackState = feedbackState;
        }

        public ProjectInfo ProInfo
        {
            get { return projectInfo; }
            private set { projectInfo = value; }
        }

        public Workset Workset
        {
            get { return workset; }
            private set { workset = value; }
        }

        public FeedbackState FeedbackState
        {
            get { return feedbackState; }
            set { feedbackState = value; }
        }
    }
}
