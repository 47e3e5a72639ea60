// TBContext member whose type is in a file not yet built (see the project's Compile Remove list):
// CheckBSManage (needs its missing bases). FuncContext is in TBContext.QD.cs.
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

    }
}
