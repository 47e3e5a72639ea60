// TBContext members whose types are in files not yet built (see the project's Compile Remove list):
// CheckBSManage (needs its missing bases) and FunctionContext (needs the missing TBQDBase).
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
