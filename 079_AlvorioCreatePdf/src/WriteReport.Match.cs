using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// The match rules InsertFbfx2_CQ322 (WriteReport.CQ322_BillRows2.cs) calls; the piece that held them is not in the repo.
    /// Written from the same method's copy in 043 (WriteReport.33.cs), which has them inline: a fee template by
    /// its ID against the quota's Qfid; resources of the summary by code and category (1 labour, 2 material,
    /// 3 machine), the "other material/machine cost" lines apart.
    /// </summary>
    partial class WriteReport
    {
        private static bool MatchFeeTemplate(QingBiaoData ch, QingBiaoData x)
        {
            return x.DicData["ID"] == ch.DicData["Qfid"];
        }

        private static bool MatchLabour(QingBiaoData rj, QingBiaoData x)
        {
            return x.Bh == rj.Bh && x.Rcjlb == "1";
        }

        private static bool MatchPricedMaterial(QingBiaoData rj, QingBiaoData x)
        {
            return x.Bh == rj.Bh && x.Rcjlb == "2" && !IsOtherCost(x);
        }

        private static bool MatchOtherMaterial(QingBiaoData rj, QingBiaoData x)
        {
            return x.Bh == rj.Bh && x.Rcjlb == "2" && IsOtherCost(x);
        }

        private static bool MatchMachine(QingBiaoData rj, QingBiaoData x)
        {
            return x.Bh == rj.Bh && x.Rcjlb == "3";
        }

        private static bool IsOtherCost(QingBiaoData x)
        {
            return x.Mc == "其他机械费" || x.Mc == "其他材料费" || x.Mc == "其它材料费" || x.Mc == "其它机械费";
        }
    }
}
