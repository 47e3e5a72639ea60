/*
 * Builds the row data for four report tables of a unit project (Dwgc). Each method fills a new
 * ReportData: DicData holds header and total values, and ListDicData holds one dictionary per
 * table row, keyed by column names such as Xh, Mc and Hj. The two summary methods walk the
 * project's item lists (ListDwhz, ListFbfx, ListCsxm, ListQtxmEx, ListGfsj). They add up the "Hj"
 * strings of selected entries with WriteCommon.ConvertToDecimal and write the sums back as text
 * with WriteCommon.ConvertToJe. The two list methods copy item names, features and quantities and
 * leave the price columns blank. The methods share no state, so they can run in any order.
 */
namespace Alvorio.CreatePdf
{
    using DataBaseInterFace.Model;
    using System.Collections.Generic;
    using System.Linq;

    [System.Reflection.Obfuscation]
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// 单位工程汇总表
        /// </summary>
        public ReportData WriteDwhz_ShBh(Dwgc gc, string args1, string args2)
        {
            // Every table row is appended to ListDicData in the order the rows must appear, so the
            // order of the Add calls below sets the printed row order.
            ReportData spData = new ReportData();
            spData.ListDicData = new List<Dictionary<string, string>>();
            spData.DicData = new Dictionary<string, string>();
            spData.DicData.Add("Mc", "工程名称:" + gc.Mc);
            // The header reads the "Bdh" entry from the parent project's Xmxx data, so that entry
            // must exist before any of these methods is called.
            spData.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);

            Dictionary<string, string> tempdic = new Dictionary<string, string>();
            spData.ListData = new List<string>();
            // Each accumulator feeds one printed row or the grand total. Rows 1 and 1.1 use fbhj
            // and zgjHj, row 2 uses csxmj, rows 2.1 and 2.1.1 use qdsshj, rows 2.1 and 2.1.2 use
            // flfsj, and row 2.2 uses csshj. Row 3 uses qtxmj, rows 3.1 to 3.4 use qtzjj,
            // anzwsgclj, jdgclj and gfqtfyj, row 4 uses ssshj and row 5 uses dwshj. spHj and the
            // final zgjHj go to DicData. cszgj only feeds zgjHj.
            decimal spHj = 0, zgjHj = 0, fbhj = 0, csshj = 0, dwshj = 0, ssshj = 0, qdsshj = 0, flfsj = 0, anzwsgclj = 0, qtzjj = 0, jdgclj = 0, gfqtfyj = 0, csxmj = 0, qtxmj = 0, cszgj = 0;
            // Both values are assigned rather than added. If ListDwhz has several entries with Bh
            // "FbfxHj", the last one wins. If there is none, the value stays 0.
            foreach (var qingbiaoData in gc.ListDwhz)
            {
                if (qingbiaoData.Bh == "FbfxHj")
                {
                    fbhj = qingbiaoData.Hj;
                }
                else if (qingbiaoData.Bh == "FbfxZgj")
                {
                    zgjHj = qingbiaoData.Hj;
                }
            }
            tempdic = new Dictionary<string, string>();
            tempdic.Add("Xh", "1");
            tempdic.Add("Mc", "分部分项工程费汇总");
            tempdic.Add("Hj", WriteCommon.ConvertToJe(fbhj.ToString()));
            tempdic.Add("Zgj", WriteCommon.ConvertToJe(zgjHj.ToString()));
            spData.ListDicData.Add(tempdic);
            // Each FenBu entry in ListFbfx adds its own row 1.1 carrying its name. The amounts are
            // the project-wide fbhj and zgjHj taken from ListDwhz, not a sum over that entry's
            // children.
            foreach (var qdsscc in gc.ListFbfx)
            {
                if (qdsscc.DataType == EnumDataType.FenBu)
                {
                    tempdic = new Dictionary<string, string>();
                    tempdic.Add("Xh", "1.1");
                    tempdic.Add("Mc", qdsscc.Mc);
                    tempdic.Add("Hj", WriteCommon.ConvertToJe(fbhj.ToString()));
                    tempdic.Add("Zgj", WriteCommon.ConvertToJe(zgjHj.ToString()));
                    spData.ListDicData.Add(tempdic);
                }
            }

            // Cslb 2 measure items outside FenBu headers count toward three sums: the measure
            // total csxmj, the row 2.2 amount csshj, and cszgj, which is later added to the grand
            // Zgj.
            foreach (QingBiaoData qingbiaoData1 in gc.ListCsxm.Where(s => s.Cslb == 2 && s.DataType != EnumDataType.FenBu))
            {
                // An empty DicData is skipped before the indexer runs. A non-empty DicData without
                // "Hj" or "Zgj" would throw a key-not-found error.
                if (qingbiaoData1.DicData.Count != 0)
                {
                    csxmj += WriteCommon.ConvertToDecimal(qingbiaoData1.DicData["Hj"]);
                    csshj += WriteCommon.ConvertToDecimal(qingbiaoData1.DicData["Hj"]);
                    cszgj += WriteCommon.ConvertToDecimal(qingbiaoData1.DicData["Zgj"]);
                }
            }
            // Cslb 1 items add to csxmj only when "IsBT" is exactly the string "false". Any other
            // text, such as "False" or "true", leaves the item out.
            foreach (QingBiaoData qingbiaoData1 in gc.ListCsxm.Where(s => s.DataType != EnumDataType.FenBu && s.Cslb == 1))
            {
                if (qingbiaoData1.DicData.Count != 0 && qingbiaoData1.DicData["IsBT"] == "false")
                {
                    csxmj += WriteCommon.ConvertToDecimal(qingbiaoData1.DicData["Hj"]);
                }
            }
            // Sublb 1 items with "IsBT" equal to "false" add to both csxmj and qdsshj, which is
            // shown alone as row 2.1.1 and inside row 2.1.
            foreach (QingBiaoData qingBiaoData in gc.ListCsxm.Where(o => o.Sublb == 1))
            {
                if (qingBiaoData.DicData.Count != 0 && qingBiaoData.DicData["IsBT"] == "false")
                {
                    csxmj += WriteCommon.ConvertToDecimal(qingBiaoData.DicData["Hj"]);
                    qdsshj += WriteCommon.ConvertToDecimal(qingBiaoData.DicData["Hj"]);
                }
            }
            // The other-items total qtxmj takes the own "Hj" of each entry of the four listed
            // kinds. For Anzwsgcas entries it also adds every child with data, even when the
            // parent itself has an empty DicData.
            foreach (QingBiaoData qingBiaoData in gc.ListQtxmEx.Where(s => s.DataType == EnumDataType.Anzwsgcas || s.DataType == EnumDataType.QTZJ || s.DataType == EnumDataType.Ysbz || s.DataType == EnumDataType.JDGCF))
            {
                if (qingBiaoData.DicData.Count != 0)
                {
                    qtxmj += WriteCommon.ConvertToDecimal(qingBiaoData.DicData["Hj"]);
                }
                if (qingBiaoData.DataType == EnumDataType.Anzwsgcas)
                {
                    foreach (QingBiaoData qingBiaoDatachild in qingBiaoData.Children)
                    {
                        if (qingBiaoDatachild.DicData.Count != 0)
                        {
                            qtxmj += WriteCommon.ConvertToDecimal(qingBiaoDatachild.DicData["Hj"]);
                        }
                    }
                }
            }
            // flfsj, the row 2.1.2 amount, takes Cslb 1 items whose Sublb is not 1. Unlike the
            // loops above, it applies no "IsBT" test.
            foreach (QingBiaoData qingBiaoData in gc.ListCsxm.Where(o => o.Cslb == 1 && o.Sublb != 1))
            {
                if (qingBiaoData.DicData.Count != 0)
                {
                    flfsj += WriteCommon.ConvertToDecimal(qingBiaoData.DicData["Hj"]);
                }
            }

            // Each of the next four loops fills one sub-row of row 3 from a single entry kind.
            // Ysbz feeds 3.1, QTZJ feeds 3.2, children of Anzwsgcas feed 3.3, and JDGCF feeds 3.4.
            foreach (QingBiaoData qtzz in gc.ListQtxmEx.Where(s => s.DataType == EnumDataType.Ysbz))
            {
                if (qtzz.DicData.Count != 0)
                {
                    qtzjj += WriteCommon.ConvertToDecimal(qtzz.DicData["Hj"]);
                }
            }
            foreach (QingBiaoData qtaqwmsg in gc.ListQtxmEx.Where(s => s.DataType == EnumDataType.QTZJ))
            {
                if (qtaqwmsg.DicData.Count != 0)
                {
                    anzwsgclj += WriteCommon.ConvertToDecimal(qtaqwmsg.DicData["Hj"]);
                }
            }
            // Only the children of Anzwsgcas entries are summed here, not the parents' own "Hj".
            // This differs from the qtxmj loop above, which counts both.
            foreach (QingBiaoData qtaqwmsg in gc.ListQtxmEx.Where(p => p.DataType == EnumDataType.Anzwsgcas))
            {
                foreach (QingBiaoData qtaqwmsgy in qtaqwmsg.Children)
                {
                    if (qtaqwmsgy.DicData.Count != 0)
                    {
                        jdgclj += WriteCommon.ConvertToDecimal(qtaqwmsgy.DicData["Hj"]);
                    }
                }
            }
            foreach (QingBiaoData qtzfwf in gc.ListQtxmEx.Where(s => s.DataType == EnumDataType.JDGCF))
            {
                if (qtzfwf.DicData.Count != 0)
                {
                    gfqtfyj += WriteCommon.ConvertToDecimal(qtzfwf.DicData["Hj"]);
                }
            }

            // ListGfsj entries split by the exact Fylb text. Entries labelled "税金" go to dwshj
            // (row 5) and all others to ssshj (row 4). Example: entries of 100 with another label
            // and 30 with "税金" give row 4 = 100 and row 5 = 30.
            foreach (QingBiaoData qtgf in gc.ListGfsj)
            {
                if (qtgf.DicData.Count != 0)
                {
                    if (qtgf.Fylb != "税金")
                    {
                        ssshj += WriteCommon.ConvertToDecimal(qtgf.DicData["Hj"]);
                    }
                    else
                    {
                        dwshj += WriteCommon.ConvertToDecimal(qtgf.DicData["Hj"]);
                    }
                }
            }

            // Worked example: with csxmj 500, qtxmj 200, ssshj 100, dwshj 30 and fbhj 1000, the
            // grand total is 1830. Row 1's Zgj is not reassigned, because zgjHj is only changed
            // after row 1 has been written.
            spHj = csxmj + qtxmj + ssshj + dwshj + fbhj;
            // The grand Zgj adds the Cslb 2 measure Zgj to the FbfxZgj value from ListDwhz. For
            // example, 40 plus 60 gives 60 + 40 = 100.
            zgjHj = cszgj + zgjHj;

            // From here on, rows carry an empty "Zgj" cell, so only rows 1 and 1.1 show a Zgj
            // amount.
            tempdic = new Dictionary<string, string>();
            tempdic.Add("Xh", "2");
            tempdic.Add("Mc", "措施项目费");
            tempdic.Add("Hj", WriteCommon.ConvertToJe(csxmj.ToString()));
            tempdic.Add("Zgj", "");
            spData.ListDicData.Add(tempdic);
            tempdic = new Dictionary<string, string>();
            tempdic.Add("Xh", "2.1");
            tempdic.Add("Mc", "整体措施费（总价措施费）");
            // Row 2.1 is the sum of the two sub-rows that follow it, 2.1.1 (qdsshj) and 2.1.2
            // (flfsj). For example, 80 + 120 prints 200.
            tempdic.Add("Hj", WriteCommon.ConvertToJe((qdsshj + flfsj).ToString()));
            tempdic.Add("Zgj", "");
            spData.ListDicData.Add(tempdic);
            tempdic = new Dictionary<string, string>();
            tempdic.Add("Xh", "2.1.1");
            tempdic.Add("Mc", "安全防护、文明施工费");
            tempdic.Add("Hj", WriteCommon.ConvertToJe(qdsshj.ToString()));
            tempdic.Add("Zgj", "");
            spData.ListDicData.Add(tempdic);
            tempdic = new Dictionary<string, string>();
            tempdic.Add("Xh", "2.1.2");
            tempdic.Add("Mc", "其他措施项目费");
            tempdic.Add("Hj", WriteCommon.ConvertToJe(flfsj.ToString()));
            tempdic.Add("Zgj", "");
            spData.ListDicData.Add(tempdic);
            tempdic = new Dictionary<string, string>();
            tempdic.Add("Xh", "2.2");
            tempdic.Add("Mc", "单项措施费（单价措施费）");
            tempdic.Add("Hj", WriteCommon.ConvertToJe(csshj.ToString()));
            tempdic.Add("Zgj", "");
            spData.ListDicData.Add(tempdic);
            tempdic = new Dictionary<string, string>();
            tempdic.Add("Xh", "3");
            tempdic.Add("Mc", "其他项目费");
            tempdic.Add("Hj", WriteCommon.ConvertToJe(qtxmj.ToString()));
            tempdic.Add("Zgj", "");
            spData.ListDicData.Add(tempdic);
            tempdic = new Dictionary<string, string>();
            tempdic.Add("Xh", "3.1");
            tempdic.Add("Mc", "暂列金额");
            tempdic.Add("Hj", WriteCommon.ConvertToJe((qtzjj).ToString()));
            tempdic.Add("Zgj", "");
            spData.ListDicData.Add(tempdic);
            tempdic = new Dictionary<string, string>();
            tempdic.Add("Xh", "3.2");
            tempdic.Add("Mc", "专业工程暂估价");
            tempdic.Add("Hj", WriteCommon.ConvertToJe((anzwsgclj).ToString()));
            tempdic.Add("Zgj", "");
            spData.ListDicData.Add(tempdic);
            tempdic = new Dictionary<string, string>();
            tempdic.Add("Xh", "3.3");
            tempdic.Add("Mc", "计日工");
            tempdic.Add("Hj", WriteCommon.ConvertToJe((jdgclj).ToString()));
            tempdic.Add("Zgj", "");
            spData.ListDicData.Add(tempdic);
            tempdic = new Dictionary<string, string>();
            tempdic.Add("Xh", "3.4");
            tempdic.Add("Mc", "总承包服务费");
            tempdic.Add("Hj", WriteCommon.ConvertToJe(gfqtfyj.ToString()));
            tempdic.Add("Zgj", "");
            spData.ListDicData.Add(tempdic);
            tempdic = new Dictionary<string, string>();
            tempdic.Add("Xh", "4");
            tempdic.Add("Mc", "规费");
            tempdic.Add("Hj", WriteCommon.ConvertToJe(ssshj.ToString()));
            tempdic.Add("Zgj", "");
            spData.ListDicData.Add(tempdic);
            tempdic = new Dictionary<string, string>();
            tempdic.Add("Xh", "5");
            tempdic.Add("Mc", "税金");
            tempdic.Add("Hj", WriteCommon.ConvertToJe(dwshj.ToString()));
            tempdic.Add("Zgj", "");
            spData.ListDicData.Add(tempdic);


            // The totals go into DicData, not into a row. They are rounded to two places with
            // WriteCommon.MathRound before formatting; the individual rows are formatted without
            // that rounding step.
            spData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(spHj, 2).ToString()));
            spData.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(zgjHj, 2).ToString()));

            return spData;



        }
        /// <summary>
        /// 措施项目清单与计价汇总表
        /// </summary>
        public ReportData WriteCsHj_ShBh(Dwgc gc, string args1, string args2)
        {
            ReportData spData = new ReportData();
            spData.ListDicData = new List<Dictionary<string, string>>();
            spData.DicData = new Dictionary<string, string>();
            spData.DicData.Add("Mc", "工程名称:" + gc.Mc);
            // As in the unit summary, the header needs the parent project's "Bdh" entry.
            spData.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);

            Dictionary<string, string> tempdic = new Dictionary<string, string>();
            spData.ListData = new List<string>();
            // In this method the names mean something else. fbhj holds the Cslb 2 (row 2) total,
            // ssshj holds the Sublb 1 part (row 1.1), dwshj holds the other Cslb 1 part (row 1.2),
            // and ztcsj is their combined row 1 amount.
            decimal spHj = 0, fbhj = 0, ztcsj = 0, dwshj = 0, ssshj = 0;
            // Only entries with a non-empty DicData count, and every such entry must have an "Hj"
            // key.
            foreach (QingBiaoData qingbiaoData1 in gc.ListCsxm.Where(s => s.Cslb == 2 && s.DataType != EnumDataType.FenBu))
            {
                if (qingbiaoData1.DicData.Count != 0)
                {
                    fbhj += WriteCommon.ConvertToDecimal(qingbiaoData1.DicData["Hj"]);
                }
            }

            // Items pass only when "IsBT" is exactly "false", and each passing amount goes into
            // both the row 1 total and its own sub-row.
            foreach (QingBiaoData qingBiaoData in gc.ListCsxm.Where(o => o.Sublb == 1))
            {
                if (qingBiaoData.DicData.Count != 0 && qingBiaoData.DicData["IsBT"] == "false")
                {
                    ztcsj += WriteCommon.ConvertToDecimal(qingBiaoData.DicData["Hj"]);
                    ssshj += WriteCommon.ConvertToDecimal(qingBiaoData.DicData["Hj"]);
                }
            }
            // The Sublb != 1 filter keeps these items apart from the previous loop, so a Cslb 1
            // item with Sublb 1 is counted once in ztcsj. Sublb 1 items fall to the first loop
            // whatever their Cslb.
            foreach (QingBiaoData qingBiaoData in gc.ListCsxm.Where(o => o.Sublb != 1 && o.Cslb == 1))
            {
                if (qingBiaoData.DicData.Count != 0 && qingBiaoData.DicData["IsBT"] == "false")
                {
                    ztcsj += WriteCommon.ConvertToDecimal(qingBiaoData.DicData["Hj"]);
                    dwshj += WriteCommon.ConvertToDecimal(qingBiaoData.DicData["Hj"]);
                }
            }




            // Worked example: row 1 of 300 (1.1 = 100, 1.2 = 200) plus row 2 of 700 gives a total
            // of 1000, stored in DicData["Hj"] after two-place rounding.
            spHj = ztcsj + fbhj;

            // These rows have only Xh, Mc and Hj keys. They have no "Zgj" column, unlike the unit
            // summary rows.
            tempdic = new Dictionary<string, string>();
            tempdic.Add("Xh", "1");
            tempdic.Add("Mc", "整体措施费（总价措施费）");
            tempdic.Add("Hj", WriteCommon.ConvertToJe(ztcsj.ToString()));
            spData.ListDicData.Add(tempdic);
            tempdic = new Dictionary<string, string>();
            tempdic.Add("Xh", "1.1");
            tempdic.Add("Mc", "安全防护、文明施工费");
            tempdic.Add("Hj", WriteCommon.ConvertToJe(ssshj.ToString()));
            spData.ListDicData.Add(tempdic);
            tempdic = new Dictionary<string, string>();
            tempdic.Add("Xh", "1.2");
            tempdic.Add("Mc", "其他措施项目费");
            tempdic.Add("Hj", WriteCommon.ConvertToJe(dwshj.ToString()));
            spData.ListDicData.Add(tempdic);

            tempdic = new Dictionary<string, string>();
            tempdic.Add("Xh", "2");
            tempdic.Add("Mc", "单项措施费（单价措施费）");
            tempdic.Add("Hj", WriteCommon.ConvertToJe(fbhj.ToString()));
            spData.ListDicData.Add(tempdic);

            spData.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(spHj, 2).ToString()));
            return spData;

        }

        /// <summary>
        /// 工程量清单基础数据
        /// </summary>
        public ReportData WriteFbfx_ZB_ShBh(Dwgc gc, string args1, string args2)
        {

            ReportData spData = new ReportData();
            spData.ListDicData = new List<Dictionary<string, string>>();
            spData.DicData = new Dictionary<string, string>();
            spData.DicData.Add("Mc", "工程名称:" + gc.Mc);
            spData.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> tempdic = new Dictionary<string, string>();
            spData.ListData = new List<string>();
            // index stays -1 when ListFbfx has no FenBu entry. In that case every QingDan entry in
            // the list is printed.
            int index = -1;
            if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.FenBu))
            {
                // Any() has just confirmed a match, so FirstOrDefault returns an entry here and
                // .Level is read without a null check.
                index = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.FenBu).Level;
            }
            foreach (QingBiaoData qingbiaoData in gc.ListFbfx)
            {
                // A FenBu entry prints a header row with its name in the Mc, Xmtz and Gznr cells
                // and every other cell blank. It also records the name in ListData, followed by
                // one row per child.
                if (qingbiaoData.DataType == EnumDataType.FenBu)
                {
                    tempdic = new Dictionary<string, string>();
                    tempdic.Add("Xh", "");
                    tempdic.Add("Bh", "");
                    tempdic.Add("Mc", qingbiaoData.Mc);
                    tempdic.Add("Xmtz", qingbiaoData.Mc);
                    tempdic.Add("Gznr", qingbiaoData.Mc);
                    tempdic.Add("Dw", "");
                    tempdic.Add("Sl", "");
                    tempdic.Add("Dj", "");
                    tempdic.Add("Hj", "");
                    tempdic.Add("Rgf", "");
                    tempdic.Add("Zgj", "");
                    tempdic.Add("Bz", "");

                    spData.ListDicData.Add(tempdic);
                    spData.ListData.Add(qingbiaoData.Mc);
                    // Every child, whatever its DataType, must have "Qdtz" and "Gznr" keys in
                    // DicData. Sl is formatted with the same ConvertToJe used for amounts.
                    foreach (QingBiaoData qingbiaoDatachild in qingbiaoData.Children)
                    {
                        tempdic = new Dictionary<string, string>();
                        tempdic.Add("Xh", qingbiaoDatachild.Xh);
                        tempdic.Add("Bh", qingbiaoDatachild.Bh);
                        tempdic.Add("Mc", qingbiaoDatachild.Mc);
                        tempdic.Add("Xmtz", qingbiaoDatachild.DicData["Qdtz"]);
                        tempdic.Add("Gznr", qingbiaoDatachild.DicData["Gznr"]);
                        tempdic.Add("Dw", qingbiaoDatachild.Dw);
                        tempdic.Add("Sl", WriteCommon.ConvertToJe(qingbiaoDatachild.Sl.ToString()));
                        // The price columns Dj, Hj, Rgf, Zgj and Bz are written as empty strings,
                        // so this table lists quantities only.
                        tempdic.Add("Dj", "");
                        tempdic.Add("Hj", "");
                        tempdic.Add("Rgf", "");
                        tempdic.Add("Zgj", "");
                        tempdic.Add("Bz", "");

                        spData.ListDicData.Add(tempdic);
                    }
                }
                else if (qingbiaoData.DataType == EnumDataType.QingDan)
                {
                    // A QingDan entry appears on its own only at the Level of the first FenBu.
                    // Example: with that FenBu at Level 1, a Level 1 QingDan gets a row, while a
                    // Level 2 QingDan gets none from this branch. Entries of any other DataType
                    // are ignored.
                    if (index == -1 || qingbiaoData.Level == index)
                    {
                        tempdic = new Dictionary<string, string>();
                        tempdic.Add("Xh", qingbiaoData.Xh);
                        tempdic.Add("Bh", qingbiaoData.Bh);
                        tempdic.Add("Mc", qingbiaoData.Mc);
                        tempdic.Add("Xmtz", qingbiaoData.DicData["Qdtz"]);
                        tempdic.Add("Gznr", qingbiaoData.DicData["Gznr"]);
                        tempdic.Add("Dw", qingbiaoData.Dw);
                        tempdic.Add("Sl", WriteCommon.ConvertToJe(qingbiaoData.Sl.ToString()));
                        tempdic.Add("Dj", "");
                        tempdic.Add("Hj", "");
                        tempdic.Add("Rgf", "");
                        tempdic.Add("Zgj", "");
                        tempdic.Add("Bz", "");

                        spData.ListDicData.Add(tempdic);
                    }
                }
            }
            return spData;

        }
        /// <summary>
        /// 单价措施工程量清单
        /// </summary>
        public ReportData WriteDjcs_ZB_ShBh(Dwgc gc, string args1, string args2)
        {

            ReportData spData = new ReportData();
            spData.ListDicData = new List<Dictionary<string, string>>();
            spData.DicData = new Dictionary<string, string>();
            spData.DicData.Add("Mc", "工程名称:" + gc.Mc);
            spData.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> tempdic = new Dictionary<string, string>();
            spData.ListData = new List<string>();
            int index = -1;
            // The level is taken from the first Fbfx entry with Cslb 2.
            if (gc.ListCsxm.Any(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2))
            {
                // index is the Level of the first FenBu entry in ListCsxm that also has Cslb 2.
                // FenBu entries of other Cslb values play no part in it.
                index = gc.ListCsxm.FirstOrDefault(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2).Level;
            }
            // Only Cslb 2 measure entries are listed. Rows follow the same scheme as the
            // bill-of-quantities method above but have no Zgj or Bz columns.
            foreach (QingBiaoData qingbiaoData in gc.ListCsxm.Where(o => o.Cslb == 2))
            {
                if (qingbiaoData.DataType == EnumDataType.FenBu)
                {
                    tempdic = new Dictionary<string, string>();
                    tempdic.Add("Xh", "");
                    tempdic.Add("Bh", "");
                    tempdic.Add("Mc", qingbiaoData.Mc);
                    tempdic.Add("Xmtz", qingbiaoData.Mc);
                    tempdic.Add("Gznr", qingbiaoData.Mc);
                    tempdic.Add("Dw", "");
                    tempdic.Add("Sl", "");
                    tempdic.Add("Dj", "");
                    tempdic.Add("Hj", "");
                    tempdic.Add("Rgf", "");
                    spData.ListDicData.Add(tempdic);
                    spData.ListData.Add(qingbiaoData.Mc);
                    // Children are listed without a Cslb test, and each child needs "Qdtz" and
                    // "Gznr" in DicData.
                    foreach (QingBiaoData qingbiaoDatachild in qingbiaoData.Children)
                    {
                        tempdic = new Dictionary<string, string>();
                        tempdic.Add("Xh", qingbiaoDatachild.Xh);
                        tempdic.Add("Bh", qingbiaoDatachild.Bh);
                        tempdic.Add("Mc", qingbiaoDatachild.Mc);
                        tempdic.Add("Xmtz", qingbiaoDatachild.DicData["Qdtz"]);
                        tempdic.Add("Gznr", qingbiaoDatachild.DicData["Gznr"]);
                        tempdic.Add("Dw", qingbiaoDatachild.Dw);
                        tempdic.Add("Sl", WriteCommon.ConvertToJe(qingbiaoDatachild.Sl.ToString()));
                        tempdic.Add("Dj", "");
                        tempdic.Add("Hj", "");
                        tempdic.Add("Rgf", "");

                        spData.ListDicData.Add(tempdic);
                    }
                }
                else if (qingbiaoData.DataType == EnumDataType.QingDan)
                {
                    // As above, an unnested QingDan prints only when no Cslb 2 FenBu exists or
                    // when its Level equals that FenBu's Level.
                    if (index == -1 || qingbiaoData.Level == index)
                    {
                        tempdic = new Dictionary<string, string>();
                        tempdic.Add("Xh", qingbiaoData.Xh);
                        tempdic.Add("Bh", qingbiaoData.Bh);
                        tempdic.Add("Mc", qingbiaoData.Mc);
                        tempdic.Add("Xmtz", qingbiaoData.DicData["Qdtz"]);
                        tempdic.Add("Gznr", qingbiaoData.DicData["Gznr"]);
                        tempdic.Add("Dw", qingbiaoData.Dw);
                        tempdic.Add("Sl", WriteCommon.ConvertToJe(qingbiaoData.Sl.ToString()));
                        tempdic.Add("Dj", "");
                        tempdic.Add("Hj", "");
                        tempdic.Add("Rgf", "");
                        spData.ListDicData.Add(tempdic);
                    }
                }
            }
            return spData;

        }


    }
}
