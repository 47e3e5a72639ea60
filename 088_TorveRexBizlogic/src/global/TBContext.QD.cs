// Written for TorveRex.Bizlogic: the TBContext members about bills of quantities: QDContext
// (the program's bill context, see TBQDBase) and FuncContext (the contexts by function code).
namespace TorveRex.Bizlogic.@global
{
    public partial class TBContext
    {
        /// <summary>The program's bill context, made and initialised on first use.</summary>
        public TBQDBase QDContext
        {
            get
            {
                if (m_QDContext == null)
                {
                    m_QDContext = new TBQDBase().CreateInstance();
                    m_QDContext.Init(this);
                }
                return m_QDContext;
            }
            set { m_QDContext = value; }
        }
        TBQDBase m_QDContext;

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
