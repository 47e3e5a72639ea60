using System;
using System.Collections.Generic;
using System.Linq;
using ReportModels2;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 附件3.1分部分项工程和单价措施项目清单与计价表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext WriteGfSj_ShBh(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            // Builds the fee summary: two computed subtotal rows (一, 二), then one row per fee line
            // in ListGfsj, with the grand total written into the header map.
            var dic = new TableContext();
            dic.SetRowMaps(new List<Dictionary<string, string>>());
            dic.SetRowMap(new Dictionary<string, string>());
            dic.GetRowMap().Add(((int)FieldName.名称).ToString(), "工程名称：" + gc.Mc);
            dic.GetRowMap().Add(FieldName.A4.ToString(), "标段名称：" + gc.xmParent.Xmxx.DicData[FieldName.A4.ToString()]);
            var hbList = new List<string>();
            dic.SetNameList(hbList);
            Dictionary<string, string> dicHb = new Dictionary<string, string>();
            var jeSum = 0.00M;
            var jeSumQdf = 0.00M;
            var jeSumZcf = 0.00M;

            int i = 1;
            // Subtotal 一 sums every line whose Fylb is not 分部分项工程, so it is filled before its row
            // is added even though the per-line loop runs later.
            foreach (var d in gc.ListGfsj)
            {
                if (d.Fylb != FieldName.分部分项工程.ToString())
                {
                    jeSumQdf += d.Hj;
                }
            }

            foreach (var d in gc.ListGfsj)
            {
                // Subtotal 二 takes only 措施项目 lines flagged 可替代 or 只取费; a line missing the SfbhlCdt
                // key throws KeyNotFoundException here.
                if (d.Fylb == FieldName.措施项目.ToString())
                {
                    if (d.DicData[FieldName.SfbhlCdt.ToString()] == FieldName.可替代.ToString() || d.DicData[FieldName.SfbhlCdt.ToString()] == FieldName.只取费.ToString())
                    {
                        jeSumZcf += d.Hj;
                    }
                }
            }

            dicHb = new Dictionary<string, string>();
            dicHb.Add(((int)FieldName.序号).ToString(), ((int)FieldName.一).ToString());
            dicHb.Add(((int)FieldName.名称).ToString(), FieldName.分部分项工程与单价措施项目清单计价合计.ToString());
            dicHb.Add(FieldName.Jsjc.ToString(), "");
            dicHb.Add(((int)FieldName.费率).ToString(), "");
            dicHb.Add(((int)FieldName.金额).ToString(), WriteCommon.ConvertToJe(jeSumQdf.ToString()));
            dic.GetRowMaps().Add(dicHb);

            dicHb = new Dictionary<string, string>();
            dicHb.Add(((int)FieldName.序号).ToString(), ((int)FieldName.二).ToString());
            dicHb.Add(((int)FieldName.名称).ToString(), FieldName.安全文明施工费.ToString());
            dicHb.Add(FieldName.Jsjc.ToString(), "");
            dicHb.Add(((int)FieldName.费率).ToString(), "");
            dicHb.Add(((int)FieldName.金额).ToString(), WriteCommon.ConvertToJe(jeSumZcf.ToString()));
            dic.GetRowMaps().Add(dicHb);
            // Rows appear in ListGfsj order after the two subtotal rows; i numbers only the lines
            // that take part in rates, so excluded lines leave no gaps in the 序号1 sequence.
            foreach (var d in gc.ListGfsj)
            {
                dicHb = new Dictionary<string, string>();
                if (d.Fylb != FieldName.分部分项工程.ToString())
                {
                    if (d.DicData[FieldName.SfbhlCdt.ToString()] != FieldName.不参与费率.ToString())
                    {
                        // The post-increment gives 序号1 followed by 1, 2, 3 for successive
                        // qualifying lines.
                        dicHb.Add(((int)FieldName.序号).ToString(), FieldName.序号1.ToString() + (i++));
                        dicHb.Add(((int)FieldName.名称).ToString(), d.Mc);
                        dicHb.Add(FieldName.Jsjc.ToString(), d.DicData[FieldName.Jsjc.ToString()]);
                        dicHb.Add(((int)FieldName.费率).ToString(), WriteCommon.ConvertToFl(d.Fl.ToString()));
                        dicHb.Add(((int)FieldName.金额).ToString(), WriteCommon.ConvertToJe(d.Hj.ToString()));
                    }
                    else
                    {
                        // Lines flagged 不参与费率 share one fixed number, the integer value of 序号3,
                        // instead of consuming a counter value.
                        dicHb.Add(((int)FieldName.序号).ToString(), ((int)FieldName.序号3).ToString());
                        dicHb.Add(((int)FieldName.名称).ToString(), d.Mc);
                        dicHb.Add(FieldName.Jsjc.ToString(), d.DicData[FieldName.Jsjc.ToString()]);
                        dicHb.Add(((int)FieldName.费率).ToString(), WriteCommon.ConvertToFl(d.Fl.ToString()));
                        dicHb.Add(((int)FieldName.金额).ToString(), WriteCommon.ConvertToJe(d.Hj.ToString()));
                    }
                }
                else
                {
                    // 分部分项工程 lines are labelled with the enum name 序号2, not its integer value,
                    // unlike the 序号3 branch.
                    dicHb.Add(((int)FieldName.序号).ToString(), FieldName.序号2.ToString());
                    dicHb.Add(((int)FieldName.名称).ToString(), d.Mc);
                    dicHb.Add(FieldName.Jsjc.ToString(), d.DicData[FieldName.Jsjc.ToString()]);
                    dicHb.Add(((int)FieldName.费率).ToString(), WriteCommon.ConvertToFl(d.Fl.ToString()));
                    dicHb.Add(((int)FieldName.金额).ToString(), WriteCommon.ConvertToJe(d.Hj.ToString()));
                }

                // The grand total adds every line, 分部分项工程 included, so it can exceed subtotal 一;
                // for lines of 100 (分部分项工程) and 30 (other), 一 is 30 and the total 130.
                jeSum += d.Hj;
                dic.GetRowMaps().Add(dicHb);
            }
            // Rounded to two places before formatting; the subtotals and per-line amounts are
            // passed to ConvertToJe unrounded.
            dic.GetRowMap().Add(((int)FieldName.金额).ToString(), WriteCommon.ConvertToJe(WriteCommon.MathRound(jeSum, 2).ToString()));

            return dic;
        }
        /// <summary>
        /// 附件3.2总价措施项目清单与计价表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext WriteZycl_ShBh(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            // One row per ListRcjhzMx entry in list order; the header carries only project and
            // section names and no totals.
            var dic = new TableContext();
            dic.SetRowMaps(new List<Dictionary<string, string>>());
            dic.SetRowMap(new Dictionary<string, string>());
            dic.GetRowMap().Add(((int)FieldName.名称).ToString(), "工程名称：" + gc.Mc);
            dic.GetRowMap().Add(FieldName.A4.ToString(), "标段名称：" + gc.xmParent.Xmxx.DicData[FieldName.A4.ToString()]);

            Dictionary<string, string> dicHb = new Dictionary<string, string>();
            foreach (var d in gc.ListRcjhzMx)
            {
                dicHb = new Dictionary<string, string>();
                dicHb.Add(((int)FieldName.序号).ToString(), d.Bh);
                // RcjId is stored under the SfbhlCdt key name, so the layout reading these rows
                // has to use that key.
                dicHb.Add(FieldName.SfbhlCdt.ToString(), d.RcjId);
                dicHb.Add(((int)FieldName.名称).ToString(), d.Mc);
                // Each entry must carry a Dy key in DicData or the Add chain throws before the row
                // is added.
                dicHb.Add(((int)FieldName.计费基础).ToString(), d.DicData[FieldName.Dy.ToString()]);
                dicHb.Add(((int)FieldName.单位).ToString(), d.Dw);
                dicHb.Add(((int)FieldName.数量).ToString(), WriteCommon.ConvertToJe(d.Sl.ToString()));
                dicHb.Add(((int)FieldName.暂估单价).ToString(), WriteCommon.ConvertToFl(d.Dj.ToString()));
                dicHb.Add(((int)FieldName.金额).ToString(), WriteCommon.ConvertToJe(d.Hj.ToString()));
                dic.GetRowMaps().Add(dicHb);
            }

            return dic;
        }
        /// <summary>
        /// 附件4.1暂估价材料予以暂估表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext WriteZyzhdj_ShBh(DataBaseInterFace.Model.ReportData gc, string args1, string args2)
        {
            // Lists provisional-price items flagged 是 from ListCsxm entries marked SfZgMx.
            var dic = new TableContext();
            dic.SetRowMaps(new List<Dictionary<string, string>>());
            dic.SetRowMap(new Dictionary<string, string>());
            dic.GetRowMap().Add(((int)FieldName.名称).ToString(), "工程名称：" + gc.Mc);
            dic.GetRowMap().Add(FieldName.A4.ToString(), "标段名称：" + gc.xmParent.Xmxx.DicData[FieldName.A4.ToString()]);
            var hbList = new List<string>();
            dic.SetNameList(hbList);
            Dictionary<string, string> dicHb = new Dictionary<string, string>();

            //如果存在税金
            var sfsj = -1;
            // sfsj stays -1 when no entry is 税金; otherwise it takes the Level of the first 税金
            // entry, and only unit-project entries at that Level are listed.
            if (gc.ListCsxm.Any(c => c.DicData[FieldName.CSXMId.ToString()] == FieldName.税金.ToString()))
            {
                // Any already guarantees a match, so FirstOrDefault does not return null here.
                sfsj = gc.ListCsxm.FirstOrDefault(c => c.DicData[FieldName.CSXMId.ToString()] == FieldName.税金.ToString()).Level;
            }

            foreach (var g in gc.ListCsxm.Where(c => c.SfZgMx == true))
            {
                // A single-project entry adds its flagged children rather than itself; its
                // children are not filtered by sfsj.
                if (g.DataType == DataBaseInterFace.Model.EnumDataType.单项工程)
                {
                    foreach (var d_single in g.Children)
                    {
                        if (d_single.DicData[FieldName.SfZgMxCdt.ToString()] == FieldName.是.ToString())
                        {
                            dicHb = new Dictionary<string, string>();
                            dicHb.Add(((int)FieldName.序号).ToString(), d_single.Xh);
                            dicHb.Add(FieldName.SfbhlCdt.ToString(), d_single.Bh);
                            dicHb.Add(((int)FieldName.名称).ToString(), d_single.Mc);
                            dicHb.Add(((int)FieldName.单位).ToString(), d_single.Dw);
                            dicHb.Add(((int)FieldName.暂估单价).ToString(), WriteCommon.ConvertToJe(d_single.Dj.ToString()));
                            dic.GetRowMaps().Add(dicHb);
                        }
                    }
                }
                else if (g.DataType == DataBaseInterFace.Model.EnumDataType.单位工程)
                {
                    // With no 税金 entry every unit-project entry qualifies; otherwise entries at
                    // other levels are skipped.
                    if (sfsj == -1 || g.Level == sfsj)
                    {
                        if (g.DicData[FieldName.SfZgMxCdt.ToString()] == FieldName.是.ToString())
                        {
                            dicHb = new Dictionary<string, string>();
                            dicHb.Add(((int)FieldName.序号).ToString(), g.Xh);
                            dicHb.Add(FieldName.SfbhlCdt.ToString(), g.Bh);
                            dicHb.Add(((int)FieldName.名称).ToString(), g.Mc);
                            dicHb.Add(((int)FieldName.单位).ToString(), g.Dw);
                            dicHb.Add(((int)FieldName.暂估单价).ToString(), WriteCommon.ConvertToJe(g.Dj.ToString()));
                            dic.GetRowMaps().Add(dicHb);
                        }
                    }
                }
            }

            return dic;
        }
        /// <summary>
        /// 附件4.3总承包服务费计价表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableContext BuildProjectSummary(DataBaseInterFace.Model.XmData xm, string args1, string args2)
        {
            // Project-level summary: one row per ListDwhz entry except 总计, whose values go to the
            // header totals instead.
            var dic = new TableContext();
            dic.SetRowMaps(new List<Dictionary<string, string>>());
            dic.SetRowMap(new Dictionary<string, string>());
            dic.GetRowMap().Add(((int)FieldName.名称).ToString(), "工程名称：" + xm.Xmxx.Mc);
            Dictionary<string, string> dicHb = new Dictionary<string, string>();
            var hbList = new List<string>();
            dic.SetNameList(hbList);
            var zjhSum = 0.00M;
            var gcsSum = 0.00M;

            foreach (var qd in xm.xmdw.ListDwhz)
            {
                // If several 总计 entries exist, the last one wins; with none, both totals stay 0.
                if (qd.Fylb == FieldName.总计.ToString())
                {
                    zjhSum = qd.Hj;
                    // Convert.ToDecimal parses the stored string with the current culture, and
                    // throws on a non-numeric value; a null value gives 0.
                    gcsSum = Convert.ToDecimal(qd.DicData[FieldName.ZgcbCdt.ToString()]);
                }
                else
                {
                    dicHb = new Dictionary<string, string>();
                    dicHb.Add(((int)FieldName.序号).ToString(), qd.Xh);
                    dicHb.Add(((int)FieldName.名称).ToString(), qd.Mc);
                    dicHb.Add(((int)FieldName.绩效考核前金额).ToString(), WriteCommon.ConvertToJe(qd.Hj.ToString()));
                    // This value is passed to ConvertToJe as the raw stored string, without a
                    // decimal round trip.
                    dicHb.Add(FieldName.ZgcbCdt.ToString(), WriteCommon.ConvertToJe(qd.DicData[FieldName.ZgcbCdt.ToString()]));
                    dic.GetRowMaps().Add(dicHb);
                }
            }
            dic.GetRowMap().Add(((int)FieldName.金额).ToString(), WriteCommon.ConvertToJe(zjhSum.ToString()));
            dic.GetRowMap().Add(FieldName.ZgcbCdt.ToString(), WriteCommon.ConvertToJe(gcsSum.ToString()));
            return dic;
        }
    }
}
