// Written for TorveRex.Bizlogic: TBContext.HyZhiLiaoManage, the area's member-credential
// helper (TorveRex.Bizlogic.<Area>.HyZhiLiaoManage when an area part has one), made on first use.
namespace TorveRex.Bizlogic.@global
{
    public partial class TBContext
    {
        public HyZhiLiaoManage HyZhiLiaoManage
        {
            get
            {
                if (m_HyZhiLiaoManage == null)
                {
                    m_HyZhiLiaoManage = GetExtType<HyZhiLiaoManage>();
                    m_HyZhiLiaoManage.TBContext = this;
                }
                return m_HyZhiLiaoManage;
            }
            set { m_HyZhiLiaoManage = value; }
        }
        HyZhiLiaoManage m_HyZhiLiaoManage;
    }
}
