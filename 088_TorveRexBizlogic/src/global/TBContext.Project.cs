// Written for TorveRex.Bizlogic: the TBContext members about the open project (see
// ProjectFileInfo.Core.cs).
namespace TorveRex.Bizlogic.@global
{
    public partial class TBContext
    {
        /// <summary>The open project: the area's ProjectFileInfo, made on first use.</summary>
        public ProjectFileInfo ProjectFileInfo
        {
            get
            {
                if (m_ProjectFileInfo == null)
                {
                    m_ProjectFileInfo = GetExtType<ProjectFileInfo>();
                    m_ProjectFileInfo.context = this;
                }
                return m_ProjectFileInfo;
            }
            set { m_ProjectFileInfo = value; }
        }
        ProjectFileInfo m_ProjectFileInfo;

        /// <summary>Whether the bill of quantities can be exported.</summary>
        public virtual bool CanExpQD
        {
            get { return IsOpened && ProjectFileInfo != null && ProjectFileInfo.CurrentProject != null; }
            set { FirePropertyChanging(); }
        }

        /// <summary>Administrative-division code of the open project, else the configured one.</summary>
        public string GetXiaQuCode()
        {
            if (ProjectFileInfo != null && ProjectFileInfo.CurrentProject != null && !string.IsNullOrEmpty(ProjectFileInfo.CurrentProject.XiaQuCode))
            {
                return ProjectFileInfo.CurrentProject.XiaQuCode;
            }
            return BasicDB.XiaQuCode;
        }

    }
}
