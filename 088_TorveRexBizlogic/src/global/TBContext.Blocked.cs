// TBContext members whose types are in files not yet built (see the project's Compile Remove list):
// CheckBSManage (needs its missing bases), FunctionContext (needs the missing TBQDBase) and
// ProjectFileInfo (its fragments need the missing global.ZBFileInfo and Entities.ProjectInfor).
using TorveRex.Bizlogic.CheckBS;

namespace TorveRex.Bizlogic.@global
{
    public partial class TBContext
    {
        /// <summary>Bid self-check engine of the area (CheckBSManage.CreateInstance).</summary>
        public CheckBSManage CheckBSManage
        {
            get
            {
                if (m_CheckBSManage == null)
                {
                    m_CheckBSManage = CheckBSManage.CreateInstance(this);
                }
                return m_CheckBSManage;
            }
            set { m_CheckBSManage = value; }
        }
        CheckBSManage m_CheckBSManage;


        /// <summary>The open project (null when none is open).</summary>
        public ProjectFileInfo ProjectFileInfo { get; set; }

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

        /// <summary>Function contexts by function code ("Default" is the program's own).</summary>
        public FunctionContext FuncContext
        {
            get
            {
                if (m_FuncContext == null)
                {
                    m_FuncContext = new FunctionContext().CreateInstance();
                }
                return m_FuncContext;
            }
        }
        FunctionContext m_FuncContext;
    }
}
