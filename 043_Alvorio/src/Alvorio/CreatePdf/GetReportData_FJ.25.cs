using ReportModels2;
using DataBaseInterFace.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// Builds one table for the itemised works. Each section heading row is followed by its
        /// items. A 小计 row closes each section, and the table ends with an overall total in the row
        /// map.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteFbfxBD_CQ322(ReportData gc, string args1, string args2)
        {
            List<TableContext> lsttd = new List<TableContext>();


            TableContext td = new TableContext();

            td.SetRowMaps(new List<Dictionary<string, string>>());

            Dictionary<string, string> dicData = new Dictionary<string, string>();

            td.SetNameList(new List<string>());
            // HjBq and HjBZ both add up the bz column. HjBZ is reset for each section, while HjBq
            // runs across the whole table.
            decimal HjAll = 0.00M, HjBq = 0.00M, HjSl = 0.00M, HjBZ = 0.00M;
            int xh = 1;
            // Counts the section headings seen so far. A 小计 row is written only once at least one
            // heading exists.
            int i = 0;
            foreach (QingBiaoData item in gc.ListFbfx)
            {
                if (item.DataType == EnumDataType.子标题)
                {
                    // A new heading closes the previous section with its subtotal. The first
                    // heading writes no subtotal, so items listed before it are added into the
                    // first section's subtotal.
                    if (i > 0)
                    {
                        dicData = new Dictionary<string, string>();
                        dicData.Add("xh", "");
                        dicData.Add("bm", "");
                        dicData.Add("MbmAndmc", "小计");
                        dicData.Add("mc", "小计");
                        dicData.Add("wd", "");
                        dicData.Add("gcl", "");
                        dicData.Add("hjsl", "");
                        dicData.Add("hj", "");
                        dicData.Add("bq", "");
                        // Only the bz column carries a subtotal here. For items with bz "3.50", ""
                        // and "1.25", this row shows 4.75.
                        dicData.Add("bz", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjBZ, 2).ToString()));
                        td.GetRowMaps().Add(dicData);
                        HjSl = 0.00M;
                        HjBZ = 0.00M;
                    }
                    dicData = new Dictionary<string, string>();
                    dicData.Add("xh", "");
                    dicData.Add("bm", item.Bh);
                    dicData.Add("MbmAndmc", item.Mc);
                    dicData.Add("mc", item.Mc);
                    dicData.Add("wd", "");
                    dicData.Add("gcl", "");
                    dicData.Add("hjsl", "");
                    dicData.Add("hj", "");
                    dicData.Add("bq", "");
                    dicData.Add("bz", "");
                    td.GetRowMaps().Add(dicData);
                    td.GetNameList().Add(item.Mc);
                    i++;
                }
                else
                {
                    dicData = new Dictionary<string, string>();
                    // Only item rows are numbered. The sequence continues across sections, so it
                    // does not restart at 1 after each heading.
                    dicData.Add("xh", xh++.ToString());
                    dicData.Add("bm", item.Bh);
                    dicData.Add("MbmAndmc", item.Mc);
                    // The cell joins the spec and the maker, each with its label, and skips
                    // whichever value is empty. If both are empty, the cell is empty. DicData must
                    // hold the keys gggg, cz, bz and bhsdj, or the indexer throws.
                    dicData.Add("mc", (item.DicData["gggg"] == "" ? "" : "规格：" + item.DicData["gggg"]) +
                                      (item.DicData["cz"] == "" ? "" : "设备厂家：" + item.DicData["cz"]));
                    dicData.Add("wd", item.Dw);
                    dicData.Add("gcl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                    dicData.Add("hjsl", WriteCommon.ConvertToJe(item.DicData["bhsdj"]));
                    dicData.Add("hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    dicData.Add("bq", "");
                    dicData.Add("bz", WriteCommon.ConvertToJe(item.DicData["bz"]));
                    td.GetRowMaps().Add(dicData);
                    HjAll += item.Hj;
                    // An empty bz counts as zero, so it never reaches ConvertToDecimal as an empty
                    // string.
                    HjBZ += WriteCommon.ConvertToDecimal(item.DicData["bz"] == "" ? "0.00" : item.DicData["bz"]);
                    HjSl += item.Hj;
                    HjBq += WriteCommon.ConvertToDecimal(item.DicData["bz"] == "" ? "0.00" : item.DicData["bz"]);
                }
            }
            // Closes the last section, since no further heading follows to trigger its subtotal.
            // If the input has no headings, no 小计 row is written at all.
            if (i > 0)
            {
                dicData = new Dictionary<string, string>();
                dicData.Add("xh", "");
                dicData.Add("bm", "");
                dicData.Add("MbmAndmc", "小计");
                dicData.Add("mc", "小计");
                dicData.Add("wd", "");
                dicData.Add("gcl", "");
                dicData.Add("hjsl", "");
                dicData.Add("hj", "");
                dicData.Add("bq", "");
                dicData.Add("bz", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjBZ, 2).ToString()));
                td.GetRowMaps().Add(dicData);
            }
            // This is the totals row. hj is left blank in this table, and only the bz total is
            // shown.
            td.SetRowMap(new Dictionary<string, string>());
            td.GetRowMap().Add("hj", "");
            td.GetRowMap().Add("bz", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjBq, 2).ToString()));
            td.GetRowMap().Add("hjdx", "士  "+gc.Mc);

            lsttd.Add(td);

            return lsttd;
        }
        /// <summary>
        /// Builds the technical measures table. Its layout matches the works table, but it has no
        /// bq column. Its unit price comes from item.Dj, and both its subtotals and its grand total
        /// fill the hj column as well as bz.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteJscs_CQ322(ReportData gc, string args1, string args2)
        {
            List<TableContext> lsttd = new List<TableContext>();


            TableContext td = new TableContext();

            td.SetRowMaps(new List<Dictionary<string, string>>());

            Dictionary<string, string> dicData = new Dictionary<string, string>();

            td.SetNameList(new List<string>());
            decimal HjAll = 0.00M, HjBq = 0.00M, HjSl = 0.00M, HjBZ = 0.00M;
            int xh = 1;
            int i = 0;


            // Only entries typed 主享目 are kept from ListCsxm.
            List<QingBiaoData> lstqbd = gc.ListCsxm.Where(item=>item.DataType==EnumDataType.主享目).ToList();
            // Starts at index 1, so the first kept entry is never written. With zero or one kept
            // entries, the loop does not run.
            for (int j = 1; j < lstqbd.Count(); j++)
            {
                QingBiaoData item = lstqbd[j];
                if (item.DataType == EnumDataType.子标题)
                {
                    if (i > 0)
                    {
                        dicData = new Dictionary<string, string>();
                        dicData.Add("xh", "");
                        dicData.Add("bm", "");
                        dicData.Add("MbmAndmc", "小计");
                        dicData.Add("mc", "小计");
                        dicData.Add("wd", "");
                        dicData.Add("gcl", "");
                        dicData.Add("hjsl", "");
                        // The section amount is the sum of item.Hj since the last heading, rounded
                        // to two places. For example, 100.00 plus 25.50 gives 125.50.
                        dicData.Add("hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjSl, 2).ToString()));
                        dicData.Add("bz", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjBZ, 2).ToString()));
                        td.GetRowMaps().Add(dicData);
                        HjSl = 0.00M;
                        HjBZ = 0.00M;
                    }
                    dicData = new Dictionary<string, string>();
                    dicData.Add("xh", "");
                    dicData.Add("bm", item.Bh);
                    dicData.Add("MbmAndmc", item.Mc);
                    dicData.Add("mc", item.Mc);
                    dicData.Add("wd", "");
                    dicData.Add("gcl", "");
                    dicData.Add("hjsl", "");
                    dicData.Add("hj", "");
                    dicData.Add("bz", "");
                    td.GetRowMaps().Add(dicData);
                    td.GetNameList().Add(item.Mc);
                    i++;
                }
                else
                {
                    dicData = new Dictionary<string, string>();
                    dicData.Add("xh", xh++.ToString());
                    dicData.Add("bm", item.Bh);
                    dicData.Add("MbmAndmc", item.Mc);
                    dicData.Add("mc", (item.DicData["gggg"] == "" ? "" : "规格：" + item.DicData["gggg"]) +
                                      (item.DicData["cz"] == "" ? "" : "设备厂家：" + item.DicData["cz"]));
                    dicData.Add("wd", item.Dw);
                    dicData.Add("gcl", WriteCommon.ConvertToJe(item.Sl.ToString()));
                    // The unit price comes from item.Dj. The works table instead takes the bhsdj
                    // value from DicData.
                    dicData.Add("hjsl", WriteCommon.ConvertToJe(item.Dj.ToString()));
                    dicData.Add("hj", WriteCommon.ConvertToJe(item.Hj.ToString()));
                    dicData.Add("bz", WriteCommon.ConvertToJe(item.DicData["bz"]));
                    td.GetRowMaps().Add(dicData);
                    HjAll += item.Hj;
                    HjBZ += WriteCommon.ConvertToDecimal(item.DicData["bz"] == "" ? "0.00" : item.DicData["bz"]);
                    HjSl += item.Hj;
                    HjBq += WriteCommon.ConvertToDecimal(item.DicData["bz"] == "" ? "0.00" : item.DicData["bz"]);
                }
            }
            // Writes the subtotal for the final section. This row is written only if at least one
            // heading was seen.
            if (i > 0)
            {
                dicData = new Dictionary<string, string>();
                dicData.Add("xh", "");
                dicData.Add("bm", "");
                dicData.Add("MbmAndmc", "小计");
                dicData.Add("mc", "小计");
                dicData.Add("wd", "");
                dicData.Add("gcl", "");
                dicData.Add("hjsl", "");
                dicData.Add("hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjSl, 2).ToString()));
                dicData.Add("bz", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjBZ, 2).ToString()));
                td.GetRowMaps().Add(dicData);

            }
            td.SetRowMap(new Dictionary<string, string>());
            // The grand total is the unreset HjAll. It is the sum of every item's Hj across all
            // sections, rounded to two places.
            td.GetRowMap().Add("hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjAll, 2).ToString()));
            td.GetRowMap().Add("bz", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjBq, 2).ToString()));
            td.GetRowMap().Add("hjdx", "士  " + gc.Mc);

            lsttd.Add(td);

            return lsttd;
        }
    }
}
