/*
 * Builds one summary table from a ReportData object. Each entry in ListDwhz becomes a row of 序号,
 * 名称, 金额 and 指标费 values. A fixed set of extra rows follows, with amounts summed from ListQtxm,
 * ListQtxmEx, ListFbfx, ListCsxm, ListQtxx and string entries in gc.DicData. The value of
 * DicData["SfDuChu"] decides which extra rows appear. A separate header map on the same
 * TableContext carries the title and two totals that are known only after the ListDwhz loop.
 * Resource-level products are rounded away from zero to 6 places and group totals to 2 places
 * before being formatted as strings.
 */
using DataBaseInterFace.Model;
using ReportModels2;
using Resources;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Returns a one-element list holding a TableContext; args1 and args2 are not read. Rows
        /// are appended in the order they are built, so moving a block changes the row order of the
        /// output table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteDwhz_YC13(ReportData gc, string args1, string args2)
        {
            List<TableContext> list = new List<TableContext>();
            TableContext table = new TableContext();
            // SetRowMaps holds the per-row dictionaries, while SetRowMap holds the header
            // dictionary, which gets 名称 now and 金额 and 指标费 at the very end.
            table.SetRowMaps(new List<Dictionary<string, string>>());
            table.SetRowMap(new Dictionary<string, string>());
            table.GetRowMap().Add("名称", "福建公路" + gc.Mc + "工程汇总表(" + gc.Bh + ")");
            // FagItem is reassigned to a fresh dictionary before every row, because each added row
            // keeps its own reference and Dictionary.Add throws on a repeated key.
            Dictionary<string, string> FagItem = new Dictionary<string, string>();

            // yiLa totals Hj of every ListQtxm entry whose Xmlb is "其他项目". It is reused as the 指标费
            // of two kinds of rows and in the header's 指标费 total.
            decimal yiLa = 0;
            foreach (QingBiaoData qtxm in gc.ListQtxm)
            {
                if (qtxm.Xmlb == "其他项目")
                {
                    yiLa += qtxm.Hj;
                }
            }

            // erLa and erLa1 keep the Hj and parsed 指标费 of the "恶劣施工环境困难增加值" entry. If several
            // entries have that Fylb, the last one wins; if none do, both stay 0 in the header.
            decimal erLa = 0;
            decimal erLa1 = 0;
            foreach (QingBiaoData dwhz in gc.ListDwhz)
            {
                // Entries with Fylb "三类地区" produce no row and add to no total.
                if (dwhz.Fylb == "三类地区")
                {
                    continue;
                }
                if (dwhz.Fylb == "不可生产管理费用")
                {
                    FagItem = new Dictionary<string, string>();
                    FagItem.Add("序号", dwhz.Xh);
                    FagItem.Add("名称", dwhz.Mc);
                    FagItem.Add("金额", WriteCommon.ConvertToJe(dwhz.Hj.ToString()));
                    // For this row, the 指标费 column shows yiLa rounded to 2 places instead of the
                    // entry's own DicData value.
                    FagItem.Add("指标费", WriteCommon.ConvertToJe(WriteCommon.MathRound(yiLa, 2).ToString()));

                    table.GetRowMaps().Add(FagItem);
                }
                else if (dwhz.Fylb == "恶劣施工环境困难增加值")
                {
                    FagItem = new Dictionary<string, string>();
                    FagItem.Add("序号", dwhz.Xh);
                    FagItem.Add("名称", dwhz.Mc);
                    FagItem.Add("金额", WriteCommon.ConvertToJe(dwhz.Hj.ToString()));
                    // Here 指标费 is yiLa plus the entry's own 指标费, with an empty string read as 0.
                    // For example, yiLa 1200.5 and "300" give 1500.5, which is rounded to 2 places
                    // and then formatted.
                    FagItem.Add("指标费", WriteCommon.ConvertToJe(WriteCommon.MathRound(yiLa + Convert.ToDecimal(dwhz.DicData["指标费"] == "" ? "0" : dwhz.DicData["指标费"]), 2).ToString()));

                    table.GetRowMaps().Add(FagItem);

                    erLa = dwhz.Hj;
                    erLa1 = Convert.ToDecimal(dwhz.DicData["指标费"] == "" ? "0" : dwhz.DicData["指标费"]);
                }
                else
                {
                    FagItem = new Dictionary<string, string>();
                    FagItem.Add("序号", dwhz.Xh);
                    FagItem.Add("名称", dwhz.Mc);
                    FagItem.Add("金额", WriteCommon.ConvertToJe(dwhz.Hj.ToString()));
                    // Other rows pass their stored 指标费 string to ConvertToJe as it is.
                    FagItem.Add("指标费", WriteCommon.ConvertToJe(dwhz.DicData["指标费"]));

                    table.GetRowMaps().Add(FagItem);
                }
            }

            // ChaoGuiChangJingFeiYongErLa accumulates over the filtered ListFbfx and ListCsxm
            // entries and is shown in the "建设项目总估算合计" rows. It stays 0 when ListRcjhzMx is null.
            decimal ChaoGuiChangJingFeiYongErLa = 0;
            List<QingBiaoData> rcjhzMx = gc.ListRcjhzMx;
            if (rcjhzMx != null)
            {
                // For each filtered ListFbfx parent, each child's share is child.Sl / parent.Sl
                // rounded to 6 places; the share stays 0 when parent.Sl is 0, which avoids
                // dividing by zero. Example: parent Sl 4 and child Sl 1 give a share of 0.25. A
                // child resource sum of 100.004 rounds to 100.00, and times 0.25 gives 25.00. The
                // children's results are added, and that total is multiplied by 4.
                foreach (QingBiaoData fbfx in gc.ListFbfx.Where(PredicateCache.Instance.IsDataType2M))
                {
                    decimal feiYongErLaZhuangShiRenGongHeTongZhuangShiHeJiErLa = fbfx.Sl;
                    decimal zhuangShiRenGongHeTongZhuangShiHeJi = 0;

                    foreach (QingBiaoData fenbu in fbfx.Children)
                    {
                        decimal zhuangSiFeiYongErLaRenGongHeTongZhuangShiHeJiErLa = fenbu.Sl;

                        decimal zhuangShiFenBuRenGongQunGongBili = 0;
                        if (feiYongErLaZhuangShiRenGongHeTongZhuangShiHeJiErLa != 0)
                        {
                            zhuangShiFenBuRenGongQunGongBili
                               = Math.Round(zhuangSiFeiYongErLaRenGongHeTongZhuangShiHeJiErLa / feiYongErLaZhuangShiRenGongHeTongZhuangShiHeJiErLa, 6, MidpointRounding.AwayFromZero);
                        }

                        decimal zhuangShiFenBuRenGongHeTongZhuangShiHeJi = 0;

                        foreach (QingBiaoData rcj in fenbu.ListRcj)
                        {
                            // A new matcher anchored on the current resource filters ListRcjhzMx.
                            // Only the first match is used, and its Dj is multiplied by the
                            // anchored resource's Sl. Resources with no match add nothing, and
                            // each lookup scans the list from its start.
                            IdKindMatcherQ matcher = new IdKindMatcherQ();
                            matcher.AnchorR = rcj;
                            QingBiaoData rcjhz = rcjhzMx.Where(matcher.Matches).FirstOrDefault();
                            if (rcjhz != null)
                            {
                                zhuangShiFenBuRenGongHeTongZhuangShiHeJi
                                    += Math.Round(rcjhz.Dj * matcher.AnchorR.Sl, 6, MidpointRounding.AwayFromZero);
                            }
                        }

                        // The child's sum is rounded to 2 places before it is scaled by its share.
                        // The 6-place rounding per resource therefore affects only this sum.
                        zhuangShiFenBuRenGongHeTongZhuangShiHeJi = Math.Round(zhuangShiFenBuRenGongHeTongZhuangShiHeJi, 2, MidpointRounding.AwayFromZero);

                        zhuangShiRenGongHeTongZhuangShiHeJi
                            += Math.Round(zhuangShiFenBuRenGongHeTongZhuangShiHeJi * zhuangShiFenBuRenGongQunGongBili, 2, MidpointRounding.AwayFromZero);
                    }

                    // The parent's Sl multiplies back the shares computed against it, and each
                    // product is rounded to 2 places before it is added to the running total.
                    ChaoGuiChangJingFeiYongErLa
                            += Math.Round(zhuangShiRenGongHeTongZhuangShiHeJi * feiYongErLaZhuangShiRenGongHeTongZhuangShiHeJiErLa, 2, MidpointRounding.AwayFromZero);

                }

                // Same calculation as above, for ListCsxm entries that pass IsDataType2N and using
                // IdKindMatcherR. The results add into the same total as the ListFbfx loop.
                foreach (QingBiaoData csxm in gc.ListCsxm.Where(PredicateCache.Instance.IsDataType2N))
                {
                    decimal chuFeiYongErLaJiTongChunFeiYongErLa = csxm.Sl;

                    decimal feiYongFenBuRenGongHeTongRenGongQunGongBiLi = 0;

                    foreach (QingBiaoData fenbu in csxm.Children)
                    {
                        decimal feiYongFenBuFeiYongErLaJiTongChunFeiYongErLa = fenbu.Sl;

                        decimal bili = 0;
                        if (chuFeiYongErLaJiTongChunFeiYongErLa != 0)
                        {
                            bili = Math.Round(feiYongFenBuFeiYongErLaJiTongChunFeiYongErLa / chuFeiYongErLaJiTongChunFeiYongErLa, 6, MidpointRounding.AwayFromZero);
                        }

                        decimal feiYongFenBuRenGongHeTongRenGongQunGongHeJi = 0;

                        foreach (QingBiaoData rcj in fenbu.ListRcj)
                        {
                            IdKindMatcherR matcher = new IdKindMatcherR();
                            matcher.AnchorS = rcj;
                            QingBiaoData rcjhz = rcjhzMx.Where(matcher.Matches).FirstOrDefault();
                            if (rcjhz != null)
                            {
                                feiYongFenBuRenGongHeTongRenGongQunGongHeJi
                                    += Math.Round(rcjhz.Dj * matcher.AnchorS.Sl, 6, MidpointRounding.AwayFromZero);
                            }
                        }

                        feiYongFenBuRenGongHeTongRenGongQunGongHeJi
                            = Math.Round(feiYongFenBuRenGongHeTongRenGongQunGongHeJi, 2, MidpointRounding.AwayFromZero);

                        feiYongFenBuRenGongHeTongRenGongQunGongBiLi
                            += Math.Round(feiYongFenBuRenGongHeTongRenGongQunGongHeJi * bili, 2, MidpointRounding.AwayFromZero);
                    }

                    ChaoGuiChangJingFeiYongErLa
                            += Math.Round(feiYongFenBuRenGongHeTongRenGongQunGongBiLi * chuFeiYongErLaJiTongChunFeiYongErLa, 2, MidpointRounding.AwayFromZero);
                }
            }

            // GuiFeiSanLa, GuiFeiSanLa1 and GuiFeiSanLa2 sum Hj of the filtered ListQtxmEx
            // entries, grouped by Lb. Entries with any other Lb value are ignored.
            decimal GuiFeiSanLa = 0;
            decimal GuiFeiSanLa1 = 0;
            decimal GuiFeiSanLa2 = 0;
            foreach (QingBiaoData guifei in gc.ListQtxmEx.Where(PredicateCache.Instance.IsDataType13D))
            {
                if (guifei.Lb == "社会保障费")
                {
                    GuiFeiSanLa += guifei.Hj;
                }
                else if (guifei.Lb == "住房公积金")
                {
                    GuiFeiSanLa1 += guifei.Hj;
                }
                else if (guifei.Lb == "不可生产管理费用")
                {
                    GuiFeiSanLa2 += guifei.Hj;
                }
            }

            // A label row whose amount and 指标费 cells are empty.
            FagItem = new Dictionary<string, string>();
            FagItem.Add("序号", "");
            FagItem.Add("名称", "不含装饰土建及机电工程安装工程造价");
            FagItem.Add("金额", "");
            FagItem.Add("指标费", "");
            table.GetRowMaps().Add(FagItem);
            // DicData["LaSumFbfx"] is added before the next row reads GuiFeiSanLa. An empty string
            // counts as 0, and any other text goes through Convert.ToDecimal, which throws on
            // non-numeric text.
            GuiFeiSanLa += (gc.DicData["LaSumFbfx"] == "" ? 0 : Convert.ToDecimal(gc.DicData["LaSumFbfx"]));

            FagItem = new Dictionary<string, string>();
            FagItem.Add("序号", "");
            FagItem.Add("名称", "其中：安全生产、文明施工费");
            FagItem.Add("金额", WriteCommon.ConvertToJe(WriteCommon.MathRound(GuiFeiSanLa, 2).ToString()));
            FagItem.Add("指标费", "");
            table.GetRowMaps().Add(FagItem);
            // DicData["LaSumQtsxx"] is added to GuiFeiSanLa1 the same way, with an empty string
            // counting as 0.
            GuiFeiSanLa1 += (gc.DicData["LaSumQtsxx"] == "" ? 0 : Convert.ToDecimal(gc.DicData["LaSumQtsxx"]));

            FagItem = new Dictionary<string, string>();
            FagItem.Add("序号", "");
            FagItem.Add("名称", "不含装饰智能化设施工程造价");
            FagItem.Add("金额", WriteCommon.ConvertToJe(WriteCommon.MathRound(GuiFeiSanLa1, 2).ToString()));
            FagItem.Add("指标费", "");
            table.GetRowMaps().Add(FagItem);

            // Only the SfDuChu values "住房公积金" and "社会保障费" add further rows. Any other value leaves
            // the table with the rows above plus the header totals.
            if (gc.DicData["SfDuChu"] == "住房公积金")
            {
                // In both branches, zsf is added to GuiFeiSanLa2 with the same empty-as-zero rule
                // before GuiFeiSanLa2 is shown.
                GuiFeiSanLa2 += (gc.DicData["zsf"] == "" ? 0 : Convert.ToDecimal(gc.DicData["zsf"]));

                FagItem = new Dictionary<string, string>();
                FagItem.Add("序号", "");
                FagItem.Add("名称", "其中：装饰建设项目造价");
                FagItem.Add("金额", WriteCommon.ConvertToJe(WriteCommon.MathRound(GuiFeiSanLa2, 2).ToString()));
                FagItem.Add("指标费", "");
                table.GetRowMaps().Add(FagItem);

                FagItem = new Dictionary<string, string>();
                FagItem.Add("序号", "");
                FagItem.Add("名称", "其中：装饰智能化设施工程工程造价");
                FagItem.Add("金额", WriteCommon.ConvertToJe(gc.DicData["zjf"].ToString()));
                FagItem.Add("指标费", "");
                table.GetRowMaps().Add(FagItem);

                FagItem = new Dictionary<string, string>();
                FagItem.Add("序号", "");
                FagItem.Add("名称", NativeCryptoHelper.DecryptPayloadText(27050));
                FagItem.Add("金额", WriteCommon.ConvertToJe(gc.DicData[NativeCryptoHelper.DecryptPayloadText(21452)].ToString()));
                FagItem.Add("指标费", "");
                table.GetRowMaps().Add(FagItem);

                // jcsf and zmsf take the Value of the last ListQtxx entry named "交通费" or "住宿费",
                // respectively. An empty Value reads as 0, and a name that is absent leaves its
                // variable at 0.
                decimal jcsf = 0;
                decimal zmsf = 0;
                foreach (QingBiaoData dcf in gc.ListQtxx)
                {
                    if (dcf.DicData["Name"] == "交通费")
                    {
                        jcsf = Convert.ToDecimal(dcf.DicData["Value"] == "" ? "0" : dcf.DicData["Value"]);
                    }
                    if (dcf.DicData["Name"] == "住宿费")
                    {
                        zmsf = Convert.ToDecimal(dcf.DicData["Value"] == "" ? "0" : dcf.DicData["Value"]);
                    }
                }

                FagItem = new Dictionary<string, string>();
                FagItem.Add("序号", "");
                FagItem.Add("名称", "安全生产、文明施工费");
                // jcsf is shown as parsed, without the MathRound step that the summed amounts go
                // through.
                FagItem.Add("金额", WriteCommon.ConvertToJe(jcsf.ToString()));
                FagItem.Add("指标费", "");
                table.GetRowMaps().Add(FagItem);

                FagItem = new Dictionary<string, string>();
                FagItem.Add("序号", "");
                FagItem.Add("名称", NativeCryptoHelper.DecryptPayloadText(22140));
                FagItem.Add("金额", WriteCommon.ConvertToJe(gc.DicData[NativeCryptoHelper.DecryptPayloadText(21466)].ToString()));
                FagItem.Add("指标费", "");
                table.GetRowMaps().Add(FagItem);

                FagItem = new Dictionary<string, string>();
                FagItem.Add("序号", "");
                FagItem.Add("名称", "建设项目总估算合计");
                // This row reuses the total built from the ListFbfx and ListCsxm loops, rounded to
                // 2 places.
                FagItem.Add("金额", WriteCommon.ConvertToJe(WriteCommon.MathRound(ChaoGuiChangJingFeiYongErLa, 2).ToString()));
                FagItem.Add("指标费", "");
                table.GetRowMaps().Add(FagItem);

                FagItem = new Dictionary<string, string>();
                FagItem.Add("序号", "");
                FagItem.Add("名称", "造价引起的其他相关费用");
                FagItem.Add("金额", WriteCommon.ConvertToJe(gc.DicData["LaZjysddf"].ToString()));
                FagItem.Add("指标费", "");
                table.GetRowMaps().Add(FagItem);

                FagItem = new Dictionary<string, string>();
                FagItem.Add("序号", "");
                FagItem.Add("名称", NativeCryptoHelper.DecryptPayloadText(26130));
                FagItem.Add("金额", WriteCommon.ConvertToJe(gc.DicData[NativeCryptoHelper.DecryptPayloadText(24556)].ToString()));
                FagItem.Add("指标费", "");
                table.GetRowMaps().Add(FagItem);

                FagItem = new Dictionary<string, string>();
                FagItem.Add("序号", "");
                FagItem.Add("名称", NativeCryptoHelper.DecryptPayloadText(27160));
                FagItem.Add("金额", WriteCommon.ConvertToJe(gc.DicData[NativeCryptoHelper.DecryptPayloadText(27178)] == "社会保障费" ? zmsf.ToString() : "不可生产管理费用"));
                FagItem.Add("指标费", "");
                table.GetRowMaps().Add(FagItem);
            }
            else if (gc.DicData["SfDuChu"] == "社会保障费")
            {
                // In this branch, GuiFeiSanLa2 also receives zsf but is shown under "年份调幅值". Its
                // rows come in a different order from the other branch.
                GuiFeiSanLa2 += (gc.DicData["zsf"] == "" ? 0 : Convert.ToDecimal(gc.DicData["zsf"]));

                FagItem = new Dictionary<string, string>();
                FagItem.Add("序号", "");
                FagItem.Add("名称", "年份调幅值");
                FagItem.Add("金额", WriteCommon.ConvertToJe(WriteCommon.MathRound(GuiFeiSanLa2, 2).ToString()));
                FagItem.Add("指标费", "");
                table.GetRowMaps().Add(FagItem);

                FagItem = new Dictionary<string, string>();
                FagItem.Add("序号", "");
                FagItem.Add("名称", "造价引起的其他相关费用");
                FagItem.Add("金额", WriteCommon.ConvertToJe(gc.DicData["LaZjysddf"].ToString()));
                FagItem.Add("指标费", "");
                table.GetRowMaps().Add(FagItem);

                FagItem = new Dictionary<string, string>();
                FagItem.Add("序号", "");
                FagItem.Add("名称", "建设项目总估算合计");
                FagItem.Add("金额", WriteCommon.ConvertToJe(WriteCommon.MathRound(ChaoGuiChangJingFeiYongErLa, 2).ToString()));
                FagItem.Add("指标费", "");
                table.GetRowMaps().Add(FagItem);

                // csxmHj sums Hj of the ListCsxm entries that pass IsDataType3A and whose Xmlb
                // equals the text returned for 14274.
                decimal csxmHj = 0;
                foreach (QingBiaoData csxm in gc.ListCsxm.Where(PredicateCache.Instance.IsDataType3A))
                {
                    if (csxm.Xmlb == NativeCryptoHelper.DecryptPayloadText(14274))
                    {
                        csxmHj += csxm.Hj;
                    }
                }

                FagItem = new Dictionary<string, string>();
                FagItem.Add("序号", "");
                FagItem.Add("名称", "安全生产、文明施工费");
                FagItem.Add("金额", WriteCommon.ConvertToJe(WriteCommon.MathRound(csxmHj, 2).ToString()));
                FagItem.Add("指标费", "");
                table.GetRowMaps().Add(FagItem);
            }
            // The header totals are added last because erLa, erLa1 and yiLa are final only after
            // the ListDwhz loop. At this point the header map holds only 名称, so Add meets no
            // duplicate key. Its 指标费 is yiLa + erLa1; for example, 1200.5 + 300 gives 1500.50.
            table.GetRowMap().Add("金额", WriteCommon.ConvertToJe(WriteCommon.MathRound(erLa, 2).ToString()));
            table.GetRowMap().Add("指标费", WriteCommon.ConvertToJe(WriteCommon.MathRound(yiLa + erLa1, 2).ToString()));
            // The returned list always holds exactly this one table.
            list.Add(table);
            return list;
        }
    }
}
