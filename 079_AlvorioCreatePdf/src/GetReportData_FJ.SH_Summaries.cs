/*
 * Builds the data for three cost summary tables (project, single-item and unit), each returned as
 * a ReportData with header fields in DicData and one dictionary per table row in ListDicData.
 * Every row carries Xh (an outline number such as "2.1.1"), Mc (a label), Hj (an amount formatted
 * by WriteCommon.ConvertToJe) and a blank estimate column. The project and single-item tables walk
 * xm.gGcList filtered by Lb (2 and 3) and sum ListDwhz entries whose Bh is FbfxHj, CsxmHj, QtxmHj,
 * Gf or Sj; the unit table maps one Dwgc's ListDwhz codes to fixed rows. Each grand total goes
 * through WriteCommon.MathRound to two places; the methods work only on locals and arguments, so
 * they can be called in any order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataBaseInterFace.Model;

namespace Alvorio.CreatePdf
{
    [Obfuscation]
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// 项目工程费汇总表
        /// </summary>
        public ReportData WriteXmhz_SH(XmData xm, string args1, string args2)
        {
            // Builds the project summary: section 1 lists each Lb == 2 item and its children,
            // sections 2 to 5 break down the project's own xm.xmdw entries, and the footer total
            // adds both parts.
            ReportData r = new ReportData();
            r.ListDicData = new List<Dictionary<string, string>>();
            r.DicData = new Dictionary<string, string>();
            // xm.Xmxx.DicData must contain "Bdh", since the Dictionary indexer throws
            // KeyNotFoundException when the key is absent.
            r.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            r.DicData.Add("Bdh", "标段:" + xm.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> m;
            r.ListData = new List<string>();
            // i numbers the Lb == 2 items as 1.i and j numbers their children as 1.i.j; j is reset
            // for each item in the second pass.
            int i = 1;
            int j = 1;

            #region 获取汇总数据

            // jeto ends up as the section 1 total, while the Dw* values collect amounts from
            // xm.xmdw for sections 2 to 5.
            decimal jeto = 0;
            decimal jeDw = 0;
            decimal DwCsxm = 0;
            decimal DwQtxm = 0;
            decimal DwQtxm_Zlje = 0;
            decimal DwQtxm_Zygczgj = 0;
            decimal DwQtxm_Jrg = 0;
            decimal DwQtxm_Zcbfwf = 0;
            decimal DwGfjsf_Gf = 0;
            decimal DwGfjsf_Sj = 0;

            // These accumulators are not reset inside the first loop, so they keep running across
            // every Lb == 2 item.
            decimal gFbfx = 0;
            decimal gCsxm = 0;
            decimal gQtxm = 0;
            decimal gDjcs = 0;
            // First pass only computes the section 1 total: because the g* sums carry over, jeto
            // is reassigned each time to the running total, so two items worth 100 and 50 leave it
            // at 150.
            foreach (Dwgc d in xm.gGcList.Where(s => s.Lb == 2))
            {
                foreach (QingBiaoData q in d.ListCsxm.Where(s => s.DataType != EnumDataType.FenBu))
                {
                    // Items with an empty DicData are skipped; a non-empty one must hold "Hj" or
                    // the lookup throws.
                    if (q.DicData.Count != 0) { gFbfx += WriteCommon.ConvertToDecimal(q.DicData["Hj"]); }
                }

                foreach (QingBiaoData q in d.ListQtxmEx.Where(s => s.DataType != EnumDataType.备注项))
                {
                    if (q.DicData.Count != 0) { gCsxm += WriteCommon.ConvertToDecimal(q.DicData["Hj"]); }
                    // A Jrg entry contributes its own Hj and also the Hj of each of its children.
                    if (q.DataType == EnumDataType.Jrg)
                    {
                        foreach (QingBiaoData q2 in q.Children)
                        {
                            if (q2.DicData.Count != 0) { gCsxm += WriteCommon.ConvertToDecimal(q2.DicData["Hj"]); }
                        }
                    }
                }

                foreach (QingBiaoData q in d.ListGfsj)
                {
                    if (q.DicData.Count != 0) { gQtxm += WriteCommon.ConvertToDecimal(q.DicData["Hj"]); }
                }

                // Child units count only through the five ListDwhz codes FbfxHj, CsxmHj, QtxmHj,
                // Gf and Sj; other codes such as ZjcsHj or Zlje are not added.
                foreach (Dwgc d2 in d.Children)
                {
                    foreach (QingBiaoData q in d2.ListDwhz)
                    {
                        if (q.Bh == "FbfxHj" || q.Bh == "CsxmHj" || q.Bh == "QtxmHj" || q.Bh == "Gf" || q.Bh == "Sj")
                        {
                            gDjcs += q.Hj;
                        }
                    }
                }

                jeto = gFbfx + gCsxm + gQtxm + gDjcs;
            }

            // Project-level entries from xm.xmdw: jeDw feeds row 2, DwCsxm (from ListQtxmEx) feeds
            // row 3, and DwQtxm (from ListGfsj) equals rows 4 and 5 together.
            Dwgc g = xm.xmdw;
            foreach (QingBiaoData q in g.ListCsxm.Where(s => s.DataType != EnumDataType.FenBu))
            {
                if (q.DicData.Count != 0) { jeDw += WriteCommon.ConvertToDecimal(q.DicData["Hj"]); }
            }

            foreach (QingBiaoData q in g.ListQtxmEx.Where(s => s.DataType != EnumDataType.备注项))
            {
                if (q.DicData.Count != 0) { DwCsxm += WriteCommon.ConvertToDecimal(q.DicData["Hj"]); }
                if (q.DataType == EnumDataType.Jrg)
                {
                    foreach (QingBiaoData q2 in q.Children)
                    {
                        if (q2.DicData.Count != 0) { DwCsxm += WriteCommon.ConvertToDecimal(q2.DicData["Hj"]); }
                    }
                }
            }

            foreach (QingBiaoData q in g.ListGfsj)
            {
                if (q.DicData.Count != 0) { DwQtxm += WriteCommon.ConvertToDecimal(q.DicData["Hj"]); }
            }

            // Footer total is section 1 plus the three project-level sums, e.g. 150 + 20 + 10 + 5
            // = 185; it is rounded only when written at the end.
            decimal heji = jeto + jeDw + DwCsxm + DwQtxm;

            #region 分部分项
            // Row 1 shows the cumulative total from the first pass.
            m = new Dictionary<string, string>();
            m.Add("Xh", "1");
            m.Add("Mc", "单体工程分部分项报价汇总");
            m.Add("Hj", WriteCommon.ConvertToJe(jeto.ToString()));
            m.Add("Zgj", "");
            r.ListDicData.Add(m);

            // Second pass zeroes the sums and repeats them per item, so each 1.i row gets only
            // that item's amount; jeto, already written to row 1, is overwritten here.
            foreach (Dwgc d2 in xm.gGcList.Where(s => s.Lb == 2))
            {
                jeto = 0;
                gFbfx = 0;
                gCsxm = 0;
                gQtxm = 0;
                gDjcs = 0;
                j = 1;
                foreach (QingBiaoData q in d2.ListCsxm.Where(s => s.DataType != EnumDataType.FenBu))
                {
                    if (q.DicData.Count != 0) { gFbfx += WriteCommon.ConvertToDecimal(q.DicData["Hj"]); }
                }

                foreach (QingBiaoData q in d2.ListQtxmEx.Where(s => s.DataType != EnumDataType.备注项))
                {
                    if (q.DicData.Count != 0) { gCsxm += WriteCommon.ConvertToDecimal(q.DicData["Hj"]); }
                    if (q.DataType == EnumDataType.Jrg)
                    {
                        foreach (QingBiaoData q2 in q.Children)
                        {
                            if (q2.DicData.Count != 0) { gCsxm += WriteCommon.ConvertToDecimal(q2.DicData["Hj"]); }
                        }
                    }
                }

                foreach (QingBiaoData q in d2.ListGfsj)
                {
                    if (q.DicData.Count != 0) { gQtxm += WriteCommon.ConvertToDecimal(q.DicData["Hj"]); }
                }

                foreach (Dwgc d3 in d2.Children)
                {
                    foreach (QingBiaoData q in d3.ListDwhz)
                    {
                        if (q.Bh == "FbfxHj" || q.Bh == "CsxmHj" || q.Bh == "QtxmHj" || q.Bh == "Gf" || q.Bh == "Sj")
                        {
                            gDjcs += q.Hj;
                        }
                    }
                }

                jeto = gFbfx + gCsxm + gQtxm + gDjcs;
                m = new Dictionary<string, string>();
                m.Add("Xh", "1." + i);
                m.Add("Mc", d2.Mc);
                m.Add("Hj", WriteCommon.ConvertToJe(jeto.ToString()));
                m.Add("Zgj", "");
                r.ListDicData.Add(m);

                // Each 1.i.j row shows only that child's five-code ListDwhz sum; gDjcs is reused
                // and zeroed per child.
                foreach (Dwgc d3 in d2.Children)
                {
                    gDjcs = 0;
                    foreach (QingBiaoData q in d3.ListDwhz)
                    {
                        if (q.Bh == "FbfxHj" || q.Bh == "CsxmHj" || q.Bh == "QtxmHj" || q.Bh == "Gf" || q.Bh == "Sj")
                        {
                            gDjcs += q.Hj;
                        }
                    }
                    m = new Dictionary<string, string>();
                    m.Add("Xh", "1." + i + "." + j++);
                    m.Add("Mc", d3.Mc);
                    m.Add("Hj", WriteCommon.ConvertToJe(gDjcs.ToString()));
                    m.Add("Zgj", "");
                    r.ListDicData.Add(m);
                }
                // i advances once per Lb == 2 item, after all of its children have been listed.
                i++;
            }
            #endregion

            // Breakdown sums for rows 2.1 to 2.2, taken from xm.xmdw's ListCsxm and split by Sublb
            // and Cslb.
            decimal Zlje = 0;
            decimal Sgzj = 0;
            decimal QitaCSJesum=0;
            //整体措施费（总价措施费）
            //安全防护、文明施工费
            foreach (QingBiaoData q in g.ListCsxm.Where(o => o.Sublb == 1))
            {
                // Sublb == 1 items are taken here without the FenBu filter used by the other two
                // groups.
                if (q.DicData.Count != 0) { Zlje += WriteCommon.ConvertToDecimal(q.DicData["Hj"]); }
            }

            //其他措施项目费
            foreach (QingBiaoData q in g.ListCsxm.Where(o => o.Sublb != 1 && o.Cslb == 1 && o.DataType != EnumDataType.FenBu))
            {
                // Cslb == 1 items that are not Sublb == 1, so no item lands in both 2.1.1 and
                // 2.1.2.
                if (q.DicData.Count != 0) { QitaCSJesum += WriteCommon.ConvertToDecimal(q.DicData["Hj"]); }
            }

            //单项措施费（单价措施费）
            foreach (QingBiaoData q in g.ListCsxm.Where(o => o.Cslb == 2 && o.DataType != EnumDataType.FenBu))
            {
                // Cslb == 2 items go to 2.2; an item with another Cslb value appears in none of
                // the 2.x rows, so row 2 need not equal 2.1 plus 2.2.
                if (q.DicData.Count != 0) { Sgzj += WriteCommon.ConvertToDecimal(q.DicData["Hj"]); }
            }

            // Rows 3.1 to 3.4 each take ListQtxmEx entries of a single DataType: Zlje, Zygczg, Jrg
            // and 其他项.
            foreach (QingBiaoData q in g.ListQtxmEx.Where(s => s.DataType == EnumDataType.Zlje))
            {
                if (q.DicData.Count != 0) { DwQtxm_Zlje += WriteCommon.ConvertToDecimal(q.DicData["Hj"]); }
            }

            foreach (QingBiaoData q in g.ListQtxmEx.Where(s => s.DataType == EnumDataType.Zygczg))
            {
                if (q.DicData.Count != 0) { DwQtxm_Zygczgj += WriteCommon.ConvertToDecimal(q.DicData["Hj"]); }
            }

            // For Jrg only the children are summed here, whereas row 3's DwCsxm also added the Jrg
            // entry's own Hj.
            foreach (QingBiaoData q in g.ListQtxmEx.Where(s => s.DataType == EnumDataType.Jrg))
            {
                foreach (QingBiaoData q2 in q.Children)
                {
                    if (q2.DicData.Count != 0) { DwQtxm_Jrg += WriteCommon.ConvertToDecimal(q2.DicData["Hj"]); }
                }
            }

            foreach (QingBiaoData q in g.ListQtxmEx.Where(s => s.DataType == EnumDataType.其他项))
            {
                if (q.DicData.Count != 0) { DwQtxm_Zcbfwf += WriteCommon.ConvertToDecimal(q.DicData["Hj"]); }
            }

            // ListGfsj is split by Fylb: "税金" goes to row 5 and every other value to row 4.
            foreach (QingBiaoData q in g.ListGfsj)
            {
                if (q.DicData.Count != 0)
                {
                    if (q.Fylb != "税金")
                    {
                        DwGfjsf_Gf += WriteCommon.ConvertToDecimal(q.DicData["Hj"]);
                    }
                    else
                    {
                        DwGfjsf_Sj += WriteCommon.ConvertToDecimal(q.DicData["Hj"]);
                    }
                }
            }

            // Rows are appended in display order; Xh holds the outline number and Zgj stays blank.
            m = new Dictionary<string, string>();
            m.Add("Xh", "2");
            m.Add("Mc", "措施项目费");
            m.Add("Hj", WriteCommon.ConvertToJe(jeDw.ToString()));
            m.Add("Zgj", "");
            r.ListDicData.Add(m);

            m = new Dictionary<string, string>();
            m.Add("Xh", "2.1");
            m.Add("Mc", "整体措施费（总价措施费）");
            m.Add("Hj", WriteCommon.ConvertToJe((Zlje + QitaCSJesum).ToString()));
            m.Add("Zgj", "");
            r.ListDicData.Add(m);

            m = new Dictionary<string, string>();
            m.Add("Xh", "2.1.1");
            m.Add("Mc", "安全防护、文明施工费");
            m.Add("Hj", WriteCommon.ConvertToJe(Zlje.ToString()));
            m.Add("Zgj", "");
            r.ListDicData.Add(m);

            m = new Dictionary<string, string>();
            m.Add("Xh", "2.1.2");
            m.Add("Mc", "其他措施项目费");
            m.Add("Hj", WriteCommon.ConvertToJe(QitaCSJesum.ToString()));
            m.Add("Zgj", "");
            r.ListDicData.Add(m);

            m = new Dictionary<string, string>();
            m.Add("Xh", "2.2");
            m.Add("Mc", "单项措施费（单价措施费）");
            m.Add("Hj", WriteCommon.ConvertToJe(Sgzj.ToString()));
            m.Add("Zgj", "");
            r.ListDicData.Add(m);

            m = new Dictionary<string, string>();
            m.Add("Xh", "3");
            m.Add("Mc", "其他项目费");
            // Row 3 uses DwCsxm, the ListQtxmEx total computed earlier, including Jrg children.
            m.Add("Hj", WriteCommon.ConvertToJe(DwCsxm.ToString()));
            m.Add("Zgj", "");
            r.ListDicData.Add(m);

            m = new Dictionary<string, string>();
            m.Add("Xh", "3.1");
            m.Add("Mc", "暂列金额");
            m.Add("Hj", WriteCommon.ConvertToJe(DwQtxm_Zlje.ToString()));
            m.Add("Zgj", "");
            r.ListDicData.Add(m);

            m = new Dictionary<string, string>();
            m.Add("Xh", "3.2");
            m.Add("Mc", "专业工程暂估价");
            m.Add("Hj", WriteCommon.ConvertToJe(DwQtxm_Zygczgj.ToString()));
            m.Add("Zgj", "");
            r.ListDicData.Add(m);

            m = new Dictionary<string, string>();
            m.Add("Xh", "3.3");
            m.Add("Mc", "计日工");
            m.Add("Hj", WriteCommon.ConvertToJe(DwQtxm_Jrg.ToString()));
            m.Add("Zgj", "");
            r.ListDicData.Add(m);

            m = new Dictionary<string, string>();
            m.Add("Xh", "3.4");
            m.Add("Mc", "总承包服务费");
            m.Add("Hj", WriteCommon.ConvertToJe(DwQtxm_Zcbfwf.ToString()));
            m.Add("Zgj", "");
            r.ListDicData.Add(m);

            m = new Dictionary<string, string>();
            m.Add("Xh", "4");
            m.Add("Mc", "规费");
            m.Add("Hj", WriteCommon.ConvertToJe(DwGfjsf_Gf.ToString()));
            m.Add("Zgj", "");
            r.ListDicData.Add(m);

            m = new Dictionary<string, string>();
            m.Add("Xh", "5");
            m.Add("Mc", "税金");
            m.Add("Hj", WriteCommon.ConvertToJe(DwGfjsf_Sj.ToString()));
            m.Add("Zgj", "");
            r.ListDicData.Add(m);

            // Only the footer total passes through MathRound; row amounts are handed to
            // ConvertToJe unrounded.
            r.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(heji, 2).ToString()));
            r.DicData.Add("Zgj", "");
            #endregion
            return r;
        }

        /// <summary>
        /// 单项工程工程费汇总表
        /// </summary>
        public ReportData WriteDxhz_SH(XmData xm, string args1, string args2)
        {
            // Builds the single-item summary: one row per Lb == 3 entry of xm.gGcList, numbered 1,
            // 2, 3 in list order, plus a rounded footer total.
            ReportData r = new ReportData();
            r.ListDicData = new List<Dictionary<string, string>>();
            r.DicData = new Dictionary<string, string>();
            r.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            r.DicData.Add("Bdh", "标段:" + xm.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> m = new Dictionary<string, string>();
            r.ListData = new List<string>();
            int i = 1;

            decimal heji = 0;
            #region 获取汇总数据

            // Each entry's amount is the sum of its ListDwhz Hj values with Bh FbfxHj, CsxmHj,
            // QtxmHj, Gf or Sj; an entry with none of these still gets a row, built from 0.
            foreach (Dwgc d in xm.gGcList.Where(s => s.Lb == 3))
            {
                decimal hz = 0;
                foreach (QingBiaoData q in d.ListDwhz)
                {
                    if (q.Bh == "FbfxHj" || q.Bh == "CsxmHj" || q.Bh == "QtxmHj" || q.Bh == "Gf" || q.Bh == "Sj")
                    {
                        hz += q.Hj;
                    }
                }

                // heji sums the unrounded row amounts; only the footer goes through MathRound.
                heji += hz;
                m = new Dictionary<string, string>();
                m.Add("Xh", (i++).ToString());
                m.Add("Mc", d.Mc);
                m.Add("Hj", WriteCommon.ConvertToJe(hz.ToString()));
                m.Add("Zgj", "");
                r.ListDicData.Add(m);
            }

            // With no Lb == 3 entries there are no rows and the footer is built from zero.
            r.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(heji, 2).ToString()));
            r.DicData.Add("Zgj", "");
            #endregion
            return r;
        }


        /// <summary>
        /// 单位工程工程费汇总表
        /// </summary>
        public ReportData WriteDwhz_SH(Dwgc gc, string args1, string args2)
        {
            // Builds the unit summary for one Dwgc: each ListDwhz entry whose Bh matches a known
            // code becomes a fixed-numbered row, and entries with other codes are ignored.
            ReportData r = new ReportData();
            r.ListDicData = new List<Dictionary<string, string>>();
            r.DicData = new Dictionary<string, string>();
            r.DicData.Add("Mc", "工程名称:" + gc.Mc);
            // The bid-section number comes from the parent project through gc.xmParent, so gc must
            // belong to a project whose Xmxx.DicData holds "Bdh".
            r.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> m = new Dictionary<string, string>();
            r.ListData = new List<string>();
            // i numbers the FenBu heading rows under row 1 as 1.1, 1.2 and so on.
            int i = 1;

            #region 获取汇总数据
            // hz adds only FbfxHj, CsxmHj, QtxmHj, Gf and Sj; other codes produce rows without
            // adding. E.g. 1000, 200, 50, 30 and 100 give 1380 whatever ZjcsHj or Zlje hold.
            decimal hz = 0;

            // Rows follow the order of ListDwhz, not of Xh; a code that occurs twice yields two
            // rows and, for the summed codes, is added twice.
            foreach (QingBiaoData q in gc.ListDwhz)
            {
                if (q.Bh == "FbfxHj")
                {
                    m = new Dictionary<string, string>();
                    m.Add("Xh", "1");
                    m.Add("Mc", "分部分项工程费汇总");
                    m.Add("Hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                    m.Add("Clzgj", "");
                    r.ListDicData.Add(m);

                    // Each FenBu item of ListFbfx gets a heading row with its name and a blank
                    // amount, placed right after row 1.
                    foreach (QingBiaoData q2 in gc.ListFbfx.Where(o => o.DataType == EnumDataType.FenBu))
                    {
                        m = new Dictionary<string, string>();
                        m.Add("Xh", "1." + i++ ?? "");
                        m.Add("Mc", q2.Mc);
                        m.Add("Hj", "");
                        m.Add("Clzgj", "");
                        r.ListDicData.Add(m);
                    }

                    hz += q.Hj;
                }
                else if (q.Bh == "CsxmHj")
                {
                    m = new Dictionary<string, string>();
                    m.Add("Xh", "2");
                    m.Add("Mc", "措施项目费");
                    m.Add("Hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                    m.Add("Clzgj", "");
                    r.ListDicData.Add(m);
                    hz += q.Hj;
                }
                else if (q.Bh == "ZjcsHj")
                {
                    decimal Aqwmsgfhj = 0, Qtcsxmfhj = 0;

                    m = new Dictionary<string, string>();
                    m.Add("Xh", "2.1");
                    m.Add("Mc", "整体措施费（总价措施费）");
                    m.Add("Hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                    m.Add("Clzgj", "");
                    r.ListDicData.Add(m);
                    // Overall measure items (DataType Cs) are split by Sublb: 1 goes to 2.1.1 and
                    // any other value to 2.1.2, using each item's Hj property rather than DicData.
                    foreach (QingBiaoData p in gc.ListCsxm.Where(o => o.DataType == EnumDataType.Cs))
                    {
                        if (p.Sublb == 1)
                        {
                            Aqwmsgfhj += p.Hj;
                        }
                        else
                        {
                            Qtcsxmfhj += p.Hj;
                        }
                    }
                    m = new Dictionary<string, string>();
                    m.Add("Xh", "2.1.1");
                    m.Add("Mc", "安全防护、文明施工费");
                    m.Add("Hj", WriteCommon.ConvertToJe(Aqwmsgfhj.ToString()));
                    m.Add("Clzgj", "");
                    r.ListDicData.Add(m);

                    m = new Dictionary<string, string>();
                    m.Add("Xh", "2.1.2");
                    m.Add("Mc", "其他措施项目费");
                    m.Add("Hj", WriteCommon.ConvertToJe(Qtcsxmfhj.ToString()));
                    m.Add("Clzgj", "");
                    r.ListDicData.Add(m);
                }
                else if (q.Bh == "DjcsHj")
                {
                    m = new Dictionary<string, string>();
                    m.Add("Xh", "2.2");
                    m.Add("Mc", "单项措施费（单价措施费）");
                    m.Add("Hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                    m.Add("Clzgj", "");
                    r.ListDicData.Add(m);
                }
                else if (q.Bh == "QtxmHj")
                {
                    m = new Dictionary<string, string>();
                    m.Add("Xh", "3");
                    m.Add("Mc", "其他项目费");
                    m.Add("Hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                    m.Add("Clzgj", "");
                    r.ListDicData.Add(m);
                    hz += q.Hj;
                }
                else if (q.Bh == "Zlje")
                {
                    m = new Dictionary<string, string>();
                    m.Add("Xh", "3.1");
                    m.Add("Mc", "暂列金额");
                    m.Add("Hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                    m.Add("Clzgj", "");
                    r.ListDicData.Add(m);
                }
                else if (q.Bh == "Zygczgj")
                {
                    m = new Dictionary<string, string>();
                    m.Add("Xh", "3.2");
                    m.Add("Mc", "专业工程暂估价");
                    m.Add("Hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                    m.Add("Clzgj", "");
                    r.ListDicData.Add(m);
                }
                else if (q.Bh == "Jrg")
                {
                    m = new Dictionary<string, string>();
                    m.Add("Xh", "3.3");
                    m.Add("Mc", "计日工");
                    m.Add("Hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                    m.Add("Clzgj", "");
                    r.ListDicData.Add(m);
                }
                else if (q.Bh == "Zcbfwf")
                {
                    m = new Dictionary<string, string>();
                    m.Add("Xh", "3.4");
                    m.Add("Mc", "总承包服务费");
                    m.Add("Hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                    m.Add("Clzgj", "");
                    r.ListDicData.Add(m);
                }
                else if (q.Bh == "Gf")
                {
                    m = new Dictionary<string, string>();
                    m.Add("Xh", "4");
                    m.Add("Mc", "规费");
                    m.Add("Hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                    m.Add("Clzgj", "");
                    r.ListDicData.Add(m);
                    hz += q.Hj;
                }
                else if (q.Bh == "Sj")
                {
                    m = new Dictionary<string, string>();
                    m.Add("Xh", "5");
                    m.Add("Mc", "税金");
                    m.Add("Hj", WriteCommon.ConvertToJe(q.Hj.ToString()));
                    m.Add("Clzgj", "");
                    r.ListDicData.Add(m);
                    hz += q.Hj;
                }
            }

            // Footer keys are Hj and Clzgj, matching this table's Clzgj column instead of the Zgj
            // used by the other two tables.
            r.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hz, 2).ToString()));
            r.DicData.Add("Clzgj", "");
            #endregion
            return r;
        }
    }
}
