// Written for TorveRex.Bizlogic: TBContext.BiaoShuManage, the area's bid-file builder
// (TorveRex.Bizlogic.<Area>.BiaoShuManage when an area part has one), made on first use.
namespace TorveRex.Bizlogic.@global
{
    public partial class TBContext
    {
        public BiaoShuManage BiaoShuManage
        {
            get
            {
                if (m_BiaoShuManage == null)
                {
                    m_BiaoShuManage = GetExtType<BiaoShuManage>(this);
                }
                return m_BiaoShuManage;
            }
            set { m_BiaoShuManage = value; }
        }
        BiaoShuManage m_BiaoShuManage;
    }
}
