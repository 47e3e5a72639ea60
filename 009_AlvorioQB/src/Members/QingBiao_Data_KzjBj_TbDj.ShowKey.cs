// The text a bid-unit-price row is searched by (081's CtrKZJResult
// filters the rows on a keyword with ShowKey.Contains), made of the fields the grid shows, as the
// labour/material/machine rows are searched field by field.
namespace Alvorio.QB.QingBiaoModel
{
    public partial class QingBiao_Data_KzjBj_TbDj
    {
        public string ShowKey
        {
            get { return string.Join("|", DanWeiGCName, QingDanNO, QingDanName, XiangMuTZ, ZongHeUnitPrice, ZongHeTotalPrice, ShowUnitPercent); }
        }
    }
}
