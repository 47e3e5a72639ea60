/*
 * Builds the row data for several report tables from one project's XmData, or for the last table
 * from a Dwgc and its child units. Each method picks entries from one list on the project unit
 * (ListQtxmEx filtered by DataType, ListGfsj, ListRcjhzMx or ListCsxm). It copies their fields as
 * text into a new string dictionary per row, appended to ReportData.ListDicData, and puts header
 * text and any total into ReportData.DicData. The methods share no state and each returns a fresh
 * ReportData, so they can be called in any order. Keys such as "Bdh", "Gg" or "Cgfs" are read by
 * indexer, so an entry lacking one throws KeyNotFoundException.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf.Service;
using System.Linq;
using System.Collections.Generic;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Element报表数据类
    /// </summary>
    [System.Reflection.Obfuscation(ApplyToMembers= true, Exclude = true, Feature = "+rename(mode=unicode)")]
    internal partial class GetReportData_FJ
    {
        #region 清标报表
        /// <summary>
        /// Emits one row per ListQtxmEx entry of type Clzg, in list order; no total is placed in
        /// DicData for this table.
        /// </summary>
        public ReportData WriteClzg_Xm_ShBh(XmData xm, string args1, string args2)
        {
            ReportData rd = new ReportData();
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();
            // Header values carry their label prefix inside the value; reading Bdh throws if
            // Xmxx.DicData lacks that key.
            rd.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            rd.DicData.Add("Bdh", "标段:" + xm.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            rd.ListData = new List<string>();
            foreach (QingBiaoData item in xm.xmdw.ListQtxmEx.Where(p => p.DataType == EnumDataType.Clzg)) { 
                
                dic = new Dictionary<string, string>();
                dic.Add("Xh",item.Xh);
                dic.Add("Bh",item.Bh);
                dic.Add("Mc", item.Mc);
                // Gg, Cgfs and Cgr come from the entry's own DicData, so every Clzg entry must
                // carry all three keys.
                dic.Add("Gg",item.DicData["Gg"]);
                dic.Add("Dw", item.Dw);
                // Numbers become text with ToString before ConvertToJe; row values are not passed
                // through MathRound.
                dic.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                dic.Add("Cgfs", item.DicData["Cgfs"]);
                dic.Add("Cgr", item.DicData["Cgr"]);
                dic.Add("Dj", WriteCommon.ConvertToJe(item.Dj.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                rd.ListDicData.Add(dic);
            }
            return rd;
        }
        #endregion

        #region 自主工程材报
        /// <summary>
        /// Lists Zygczg entries and sums their Hj; for example, entries with Hj 1200.5 and 300.25
        /// give two rows and a total built from 1500.75.
        /// </summary>
        public ReportData WriteZygczg_Xm_ShBh(XmData xm, string args1, string args2)
        {
            ReportData rd = new ReportData();
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();
            rd.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            rd.DicData.Add("Bdh", "标段:" + xm.Xmxx.DicData["Bdh"]);

            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal xmjz = 0;
            foreach (var item in xm.xmdw.ListQtxmEx.Where(p => p.DataType == EnumDataType.Zygczg))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Mc", item.Mc);
                dic.Add("Cgfs", item.DicData["Cgfs"]);
                dic.Add("Cgr", item.DicData["Cgr"]);
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                // The raw Hj values are summed and only the final total goes through MathRound to
                // 2 places, so the total is not a sum of rounded rows.
                xmjz += item.Hj;
                rd.ListDicData.Add(dic);
            }
            // Added after the loop, so with no Zygczg entries the total is built from 0 and the
            // key is still present.
            rd.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(xmjz,2).ToString()));
            return rd;
        }
        #endregion

        #region 计日工表
        /// <summary>
        /// Builds the day-work table in three sections, 人工, 材料 and 机械, each laid out as a heading
        /// row showing its subtotal, the matching child rows, then a subtotal row. Children of
        /// every Jrg entry are scanned once to total each category and then once more per section
        /// to emit rows, so each category's rows stay grouped even when categories are mixed in the
        /// source.
        /// </summary>
        public ReportData WriteJrg_Xm_ShBh(XmData xm, string args1, string args2)
        {
            ReportData rd = new ReportData();
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();
            rd.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            rd.DicData.Add("Bdh", "标段:" + xm.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            rd.ListData = new List<string>();

            decimal rgTotal = 0;
            decimal clTotal = 0;
            decimal jxTotal = 0;
            decimal Hj = 0;

            // Example: children 人工 100, 材料 50, 机械 30 and one with another Lb at 20 give rgTotal
            // 100, clTotal 50, jxTotal 30 and Hj 180; a child whose Lb matches none of the three
            // strings is neither totalled nor listed.
            foreach (var dwqdkj in xm.xmdw.ListQtxmEx.Where(p => p.DataType == EnumDataType.Jrg))
            {
                foreach (var b in dwqdkj.Children)
                {
                    if (b.Lb == "人工")
                    {
                        rgTotal += b.Hj;
                        Hj += b.Hj;
                    }
                    else if (b.Lb == "材料")
                    {
                        clTotal += b.Hj;
                        Hj += b.Hj;
                    }
                    else if (b.Lb == "机械")
                    {
                        jxTotal += b.Hj;
                        Hj += b.Hj;
                    }
                }

            }

            // The totals must be finished before this row, because each section heading shows its
            // subtotal ahead of its detail rows.
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "一");
            dic.Add("Mc", "人工");
            dic.Add("Dw", "");
            dic.Add("Sl", "");
            dic.Add("Dj","");
            dic.Add("Hj", WriteCommon.ConvertToJe(rgTotal.ToString()));
            rd.ListDicData.Add(dic);

            foreach (var dw in xm.xmdw.ListQtxmEx.Where(p => p.DataType == EnumDataType.Jrg))
            {
                foreach (var b in dw.Children)
                {
                    if (b.Lb == "人工")
                    {
                        // Detail rows copy Xh from the child itself, so numbering inside a section
                        // follows the source data.
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", b.Xh);
                        dic.Add("Mc", b.Mc);
                        dic.Add("Dw", b.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(b.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(b.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(b.Hj.ToString()));
                        rd.ListDicData.Add(dic);
                    }
                }
            }
            // The subtotal row repeats its label in Xh, Mc and Dw and leaves Sl and Dj empty.
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "人工小计");
            dic.Add("Mc", "人工小计");
            dic.Add("Dw", "人工小计");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(rgTotal.ToString()));
            rd.ListDicData.Add(dic);
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "二");
            dic.Add("Mc", "材料");
            dic.Add("Dw", "");
            dic.Add("Sl", "");
            dic.Add("Dj","");
            dic.Add("Hj", WriteCommon.ConvertToJe( clTotal.ToString()));
            rd.ListDicData.Add(dic);


            // Same walk over Jrg children as the labour section, keeping only 材料 rows.
            foreach (QingBiaoData dw in xm.xmdw.ListQtxmEx.Where(p => p.DataType == EnumDataType.Jrg))
            {
                foreach (QingBiaoData b in dw.Children)
                {
                    if (b.Lb == "材料")
                    {

                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", b.Xh);
                        dic.Add("Mc", b.Mc);
                        dic.Add("Dw", b.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(b.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(b.Dj.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(b.Hj.ToString()));
                        rd.ListDicData.Add(dic);
                    }
                }
            }
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "材料小计");
            dic.Add("Mc", "材料小计");
            dic.Add("Dw", "材料小计");
            dic.Add("Sl", "");
            dic.Add("Dj","");
            dic.Add("Hj", WriteCommon.ConvertToJe(clTotal.ToString()));
            rd.ListDicData.Add(dic);

            dic = new Dictionary<string, string>();
            dic.Add("Xh", "三");
            dic.Add("Mc", "施工机械");
            dic.Add("Dw", "");
            dic.Add("Sl", "");
            dic.Add("Dj","");
            dic.Add("Hj", WriteCommon.ConvertToJe(jxTotal.ToString()));
            rd.ListDicData.Add(dic);


            // Same walk again, keeping only 机械 rows; the heading above labels this section 施工机械.
            foreach (QingBiaoData dw in xm.xmdw.ListQtxmEx.Where(p => p.DataType == EnumDataType.Jrg))
            {
                foreach (QingBiaoData b in dw.Children)
                {
                    if (b.Lb == "机械")
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("Xh", b.Xh);
                        dic.Add("Mc", b.Mc);
                        dic.Add("Dw", b.Dw);
                        dic.Add("Sl", WriteCommon.ConvertToJe(b.Sl.ToString()));
                        dic.Add("Dj", WriteCommon.ConvertToJe(b.Dj.ToString()));
                        dic.Add("Hj",WriteCommon.ConvertToJe(b.Hj.ToString()));
                        rd.ListDicData.Add(dic);
                    }
                }
            }
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "机械小计");
            dic.Add("Mc", "机械小计");
            dic.Add("Dw", "机械小计");
            dic.Add("Sl", "");
            dic.Add("Dj", "");
            dic.Add("Hj", WriteCommon.ConvertToJe( jxTotal.ToString()));
            rd.ListDicData.Add(dic);
            // The grand total is the rounded sum of the three categories as collected in the first
            // pass, not a re-sum of the emitted rows.
            rd.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(Hj, 2).ToString()));
            return rd;
        }
        #endregion

        #region 现场安全专项费用清单汇总表
        /// <summary>
        /// Lists Zcbfwf entries with Xmjz, Fwnr, rate and amount, summing Hj into the DicData
        /// total.
        /// </summary>
        public ReportData WriteZcbfwf_Xm_ShBh(XmData xm, string args1, string args2)
        {
            ReportData rd = new ReportData();
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();
            rd.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            rd.DicData.Add("Bdh", "标段:" + xm.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            rd.ListData = new List<string>();
            decimal rg = 0;
            foreach (var item in xm.xmdw.ListQtxmEx.Where(p => p.DataType == EnumDataType.Zcbfwf))
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Xh);
                dic.Add("Mc", item.Mc);
                // Xmjz is already a string in DicData, so ToString returns it as is; a null value
                // would throw here.
                dic.Add("Xmjz",WriteCommon.ConvertToJe(item.DicData["Xmjz"].ToString()));
                dic.Add("Fwnr",item.DicData["Fwnr"]);
                // The rate goes through ConvertToFl, while money values go through ConvertToJe.
                dic.Add("Fl",WriteCommon.ConvertToFl(item.Fl.ToString()));
                dic.Add("Hj",WriteCommon.ConvertToJe(item.Hj.ToString()));
                rg += item.Hj;
                rd.ListDicData.Add(dic);
            }
            rd.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(rg, 2).ToString()));
            return rd;
        }
        #endregion

        #region 规费税金项目清单与计价表
        /// <summary>
        /// Builds the fee and tax table from ListGfsj: two computed heading rows first, then one
        /// row per ListGfsj entry in list order.
        /// </summary>
        public ReportData WriteGfSj_Xm_ShBh(XmData xm, string args1, string args2)
        {
            ReportData rd = new ReportData();
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();
            rd.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            rd.DicData.Add("Bdh", "标段:" + xm.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            rd.ListData = new List<string>();
            decimal sumHj = 0;
            decimal gf = 0;
            decimal shgf = 0;
            int v = 1;
            // gf covers every entry whose Fylb is not 税金, whatever its Bh, so the gf200 entry
            // counts toward it too.
            foreach (var gfsj in xm.xmdw.ListGfsj)
            {
                if(gfsj.Fylb!="税金")
                {
                    gf += gfsj.Hj;
                }
                
            }
            // shgf adds only 规费子目 entries coded gf110 or gf120; Bh is looked up only for 规费子目
            // entries in this pass.
            foreach (var gfsj in xm.xmdw.ListGfsj)
            {
                if(gfsj.Fylb=="规费子目")
                {
                    if (gfsj.DicData["Bh"] =="gf110" || gfsj.DicData["Bh"]== "gf120")
                    {
                        shgf += gfsj.Hj;
                    }
                }
                
            }
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "1");
            dic.Add("Mc", "规费");
            dic.Add("Jsjc", "");
            dic.Add("Fl", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(gf.ToString()));
            rd.ListDicData.Add(dic);
           
            dic = new Dictionary<string, string>();
            dic.Add("Xh", "1.1");
            dic.Add("Mc", " 社会保险费");
            dic.Add("Jsjc", "");
            dic.Add("Fl", "");
            dic.Add("Hj", WriteCommon.ConvertToJe(shgf.ToString()));
            rd.ListDicData.Add(dic);

            // Example: entries A (规费子目, gf110, Hj 10), B (规费子目, gf130, 5), C (gf200, 3) and D (税金,
            // 8) give rows 1 规费 18, 1.1 社会保险费 10, A as 1.1.1, B as 1.1.2, C as 1.2 and D as 2,
            // with sumHj 26.
            foreach (var gfsj in xm.xmdw.ListGfsj)
            {
                 // Each branch below fills the same five keys, so every entry yields exactly one
                 // row.
                 dic = new Dictionary<string, string>();
                if (gfsj.Fylb != "税金")
                {
                    

                // Bh is read for every non-tax entry here, so each one needs that key; v advances
                // only on this branch, so gf200 does not use up a number.
                if (gfsj.DicData["Bh"] != "gf200")
                {
                        dic.Add("Xh", "1.1." + v++);
                        dic.Add("Mc", gfsj.Mc);
                        dic.Add("Jsjc", gfsj.DicData["Jsjc"]);
                        dic.Add("Fl", WriteCommon.ConvertToFl(gfsj.Fl.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(gfsj.Hj.ToString()));
                    
                }
                    else
                    {
                        dic.Add("Xh", "1.2");
                        dic.Add("Mc", gfsj.Mc);
                        dic.Add("Jsjc", gfsj.DicData["Jsjc"]);
                        dic.Add("Fl", WriteCommon.ConvertToFl(gfsj.Fl.ToString()));
                        dic.Add("Hj", WriteCommon.ConvertToJe(gfsj.Hj.ToString()));
                    }
                }
                else
                {
                    // Every 税金 entry gets Xh "2", so several tax entries would share the same
                    // number.
                    dic.Add("Xh", "2");
                    dic.Add("Mc", gfsj.Mc);
                    dic.Add("Jsjc", gfsj.DicData["Jsjc"]);
                    dic.Add("Fl", WriteCommon.ConvertToFl(gfsj.Fl.ToString()));
                    dic.Add("Hj", WriteCommon.ConvertToJe(gfsj.Hj.ToString()));
                }
                // sumHj adds every ListGfsj entry, taxes included, but not the two computed
                // heading rows.
                sumHj += gfsj.Hj;
                rd.ListDicData.Add(dic);
            }
            rd.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumHj, 2).ToString()));
            return rd;
        }
        #endregion

        #region 主要材料消耗计划表
        /// <summary>
        /// Lists every ListRcjhzMx entry without filtering, with Xh taken from Bh and Bh from
        /// RcjId; no total is stored.
        /// </summary>
        public ReportData WriteZycl_Xm_ShBh(XmData xm, string args1, string args2)
        {
            ReportData rd = new ReportData();
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();
            rd.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            rd.DicData.Add("Bdh", "标段:" + xm.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            foreach (var item in xm.xmdw.ListRcjhzMx)
            {
                dic = new Dictionary<string, string>();
                dic.Add("Xh", item.Bh);
                dic.Add("Bh", item.RcjId);
                dic.Add("Mc",item.Mc);
                dic.Add("Ggxh", item.DicData["Gg"]);
                dic.Add("Dw",item.Dw);
                dic.Add("Sl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                // Dj is formatted with ConvertToFl, while Sl and Hj use ConvertToJe.
                dic.Add("Dj", WriteCommon.ConvertToFl(item.Dj.ToString()));
                dic.Add("Hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                rd.ListDicData.Add(dic);
            }
            return rd;
        }
        #endregion

        #region 主要综合单价表
        /// <summary>
        /// Lists Cslb 2 entries flagged IsZhdjfxb "true": a FenBu entry has its children checked,
        /// and a QingDan entry is checked itself when zrLevel allows it.
        /// </summary>
        public ReportData WriteZyzhdj_Xm_ShBh(XmData xm, string args1, string args2)
        {
            ReportData rd = new ReportData();
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();
            rd.DicData.Add("Mc", "工程名称:" + xm.Xmxx.Mc);
            rd.DicData.Add("Bdh", "标段:" + xm.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            rd.ListData = new List<string>();
            int zrLevel = -1;
            // zrLevel is taken from the first 清标材料 entry with Cslb 2. With none, it stays -1.
            if (xm.xmdw.ListCsxm.Any(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2))
            {
                // Example: if the first such FenBu has Level 1, only Cslb 2 QingDan entries at
                // Level 1 are listed directly, while deeper ones appear only as FenBu children.
                zrLevel = xm.xmdw.ListCsxm.FirstOrDefault(o => o.DataType == EnumDataType.FenBu && o.Cslb == 2).Level;
            }
            foreach (var csxm in xm.xmdw.ListCsxm.Where(o => o.Cslb == 2))
            {
                if (csxm.DataType == EnumDataType.FenBu)
                {
                    // Children are taken without checking their Level or DataType; only their flag
                    // decides.
                    foreach (var cls in csxm.Children)
                    {
                        // The flag must equal the exact string "true": "True" is skipped, and a
                        // missing key throws.
                        if (cls.DicData["IsZhdjfxb"] == "true")
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("Xh", cls.Xh);
                            dic.Add("Bh", cls.Bh);
                            dic.Add("Mc", cls.Mc);
                            dic.Add("Dw", cls.Dw);
                            dic.Add("Dj", WriteCommon.ConvertToJe(cls.Dj.ToString()));
                            rd.ListDicData.Add(dic);
                        }
                    }
                }
                else if (csxm.DataType == EnumDataType.QingDan)
                {
                    if (zrLevel == -1 || csxm.Level == zrLevel)
                    {
                        if (csxm.DicData["IsZhdjfxb"] == "true")
                        {
                            dic = new Dictionary<string, string>();
                            dic.Add("Xh", csxm.Xh);
                            dic.Add("Bh", csxm.Bh);
                            dic.Add("Mc", csxm.Mc);
                            dic.Add("Dw", csxm.Dw);
                            dic.Add("Dj", WriteCommon.ConvertToJe(csxm.Dj.ToString()));
                            rd.ListDicData.Add(dic);
                        }
                    }
                }
            }
            return rd;
        }
        #endregion

        #region 单项工程汇总表
        /// <summary>
        /// Builds one row per child unit of gc, with Hj and Zgj each summed from that unit's
        /// ListDwhz, and puts the grand totals in DicData.
        /// </summary>
        public ReportData WriteDxhz_ShBh(Dwgc gc, string args1, string args2)
        {
            ReportData rd = new ReportData();
            rd.ListDicData = new List<Dictionary<string, string>>();
            rd.DicData = new Dictionary<string, string>();
            rd.DicData.Add("Mc","工程名称:" + gc.Mc );
            // Bdh is read through the parent project, so gc.xmParent must be set.
            rd.DicData.Add("Bdh", "标段：" + gc.xmParent.Xmxx.DicData["Bdh"]);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            rd.ListData = new List<string>();
            int index = 1;

            decimal sumHj = 0;
            decimal sumZgj = 0;
            foreach (var dw in gc.Children)
            {
                decimal Hj = 0;
                decimal Zgj = 0;
                foreach (var qb in dw.ListDwhz)
                {
                    // Example: FbfxHj 100, CsxmHj 20, QtxmHj 10, Gf 5 and Sj 15 give Hj 150;
                    // FbfxZgj 30 and DjcsZgj 4 give Zgj 34; any other Bh is ignored.
                    if (qb.Bh == "FbfxHj" || qb.Bh == "CsxmHj" || qb.Bh == "QtxmHj" || qb.Bh == "Gf" || qb.Bh == "Sj")
                    {
                        Hj += qb.Hj;
                    }
                    else if (qb.Bh == "FbfxZgj" || qb.Bh == "DjcsZgj")
                    {
                        Zgj += qb.Hj;
                    }
                }
                // The grand totals add the unrounded per-unit sums; only the final values go
                // through MathRound.
                sumHj += Hj;
                sumZgj += Zgj;
                dic = new Dictionary<string, string>();     
                // Xh is a running 1-based position over gc.Children, not a value taken from the
                // data.
                dic.Add("Xh", (index++).ToString());
                dic.Add("Mc", dw.Mc);
                dic.Add("Hj", WriteCommon.ConvertToJe(Hj.ToString()));
                dic.Add("Zgj", WriteCommon.ConvertToJe(Zgj.ToString()));
                rd.ListDicData.Add(dic);
            }
            rd.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumHj, 2).ToString()));
            rd.DicData.Add("Zgj", WriteCommon.ConvertToJe(WriteCommon.MathRound(sumZgj, 2).ToString()));
            return rd;
        }
        #endregion
    }
}
