/*
 * Turns the ListFbfx entries of gc into a single report table for the PDF. The list is walked in
 * order: each subtitle entry opens a group with a heading row, and every other entry becomes a
 * numbered detail row. When the next subtitle arrives, or the list ends, a subtotal row shows the
 * summed bz amounts of the group just closed. A running bz total over all entries goes into the
 * table's footer map together with gc.Mc. Only the bz column is subtotalled, and the other
 * subtotal cells stay empty.
 */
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
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteFbfxBD_CQ322(Dwgc gc, string args1, string args2)
        {
            List<TableContext> lsttd = new List<TableContext>();


            TableContext td = new TableContext();

            td.SetRowMaps(new List<Dictionary<string, string>>());

            Dictionary<string, string> dicData = new Dictionary<string, string>();

            td.SetNameList(new List<string>());
            // HjBZ holds the current group's bz sum and is reset after each subtotal row, while
            // HjBq keeps summing over the whole list for the footer.
            decimal HjAll = 0.00M, HjBq = 0.00M, HjSl = 0.00M, HjBZ = 0.00M;
            // The row number is never reset, so detail rows run 1, 2, 3… across all groups.
            int xh = 1;
            // Counts headings emitted so far, which keeps a subtotal from appearing before the
            // first heading. A list with no subtitles gets no subtotal rows at all.
            int i = 0;
            foreach (QingBiaoData item in gc.ListFbfx)
            {
                if (item.DataType == EnumDataType.子标题)
                {
                    // Example: bz values of 1.5 and 2.25, then a subtitle, then 3 give subtotals
                    // of 3.75 and 3.00 and a footer of 6.75. Detail rows before the first subtitle
                    // add into the first group's subtotal, because HjBZ is not cleared there.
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
                    dicData.Add("xh", xh++.ToString());
                    dicData.Add("bm", item.Bh);
                    dicData.Add("MbmAndmc", item.Mc);
                    // Each part gets its label only when its value is non-empty, so both empty
                    // gives "".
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
                    // An empty bz counts as zero, so it still converts to a number.
                    HjBZ += WriteCommon.ConvertToDecimal(item.DicData["bz"] == "" ? "0.00" : item.DicData["bz"]);
                    HjSl += item.Hj;
                    HjBq += WriteCommon.ConvertToDecimal(item.DicData["bz"] == "" ? "0.00" : item.DicData["bz"]);
                }
            }
            // Closes the last group, which no later subtitle will close.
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
            // This single map is the footer row, separate from the row list.
            td.SetRowMap(new Dictionary<string, string>());
            td.GetRowMap().Add("hj", "");
            td.GetRowMap().Add("bz", WriteCommon.ConvertToJe(WriteCommon.MathRound(HjBq, 2).ToString()));
            td.GetRowMap().Add("hjdx", "士  "+gc.Mc);

            lsttd.Add(td);

            return lsttd;
        }
    }
}
