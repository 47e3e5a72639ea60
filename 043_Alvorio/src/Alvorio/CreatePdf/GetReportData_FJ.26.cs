/*
 * Builds report tables from the measure items in gc.ListCsxm of one ReportData. Each method keeps
 * items with IsUse == 1 and chosen DataType values, turns each into a string dictionary keyed by
 * column codes, and returns one TableContext. That table's RowMap holds the footer, including the
 * unit-name label built from gc.Mc. The first method adds group header and subtotal rows and keeps
 * running totals; the other two emit flat lists. Amounts are formatted through WriteCommon before
 * storing, and args1/args2 are not read.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using DataBaseInterFace.Helper;
using DataBaseInterFace.Dao;
using System.Runtime.CompilerServices;
using ReportModels2;
namespace Alvorio.CreatePdf
{
    /// <summary>
    /// 非招投标数据拼装
    /// </summary>
    class GetReportData_FJ
    {
        /// <summary>
        /// Walks the filtered items in list order: SUBTOTAL items become group header rows, POINT
        /// and SUM items become numbered detail rows. Example: [SUBTOTAL A, POINT x (BHSSL 1.5),
        /// SUBTOTAL B, POINT y (BHSSL 2.25)] yields header A, x, a 分部小计 row from 1.5, header B, y,
        /// a 分部小计 row from 2.25, and a footer BHSSL from 3.75.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteJscsBD_CQ322(ReportData gc, string args1, string args2)
        {
            List<TableContext> reportData = new List<TableContext>();
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            data.SetNameList(new List<string>());
            // hj4 is the per-group BHSSL total that is reset at each subtotal row, while hj3
            // accumulates across the whole table for the footer.
            decimal hj = 0, hj2 = 0, hj3 = 0, hj4 = 0;
            // RN numbering counts only detail rows and continues across groups rather than
            // restarting.
            int index = 1;
            // A nonzero count means a group is open and must be closed with a subtotal row.
            int xmCount = 0;
            // Materialised so the loop can index by position.
            List<QingBiaoData> xmList = gc.ListCsxm.Where(x => x.IsUse == 1 && (x.DataType == EnumDataType.POINT || x.DataType == EnumDataType.SUBTOTAL || x.DataType == EnumDataType.SUM)).ToList();
            for (int i = 0; i < xmList.Count(); i++)
            {
                QingBiaoData val = xmList[i];
                if (val.DataType == EnumDataType.SUBTOTAL)
                {
                    // The first header has no open group, so no subtotal is written and hj4 is not
                    // reset; BHSSL from detail rows before the first header therefore flows into
                    // the first group's subtotal.
                    if (xmCount > 0)
                    {
                        dic = new Dictionary<string, string>();
                        dic.Add("RN", "");
                        dic.Add("XH", "");
                        dic.Add("XMMC", "分部小计:");
                        dic.Add("WZMC", "分部小计:");
                        dic.Add("JLDW", "");
                        dic.Add("SL", "");
                        dic.Add("DJ", "");
                        dic.Add("HJ", "");
                        dic.Add("BHSDJ", "");
                        dic.Add("BHSSL", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj4, 2).ToString()));
                        data.GetRowMaps().Add(dic);
                        // Resetting here makes the next group's subtotal start from zero.
                        hj = 0; hj4 = 0;
                    }
                    dic = new Dictionary<string, string>();
                    dic.Add("RN", "");
                    dic.Add("XH", val.Bh);
                    dic.Add("XMMC", val.Mc);
                    dic.Add("WZMC", val.Mc);
                    dic.Add("JLDW", "");
                    dic.Add("SL", "");
                    dic.Add("DJ", "");
                    dic.Add("HJ", "");
                    dic.Add("BHSDJ", "");
                    dic.Add("BHSSL", ""); 
                    data.GetRowMaps().Add(dic);
                    // NameList collects the header names in the order they appear.
                    data.GetNameList().Add(val.Mc);
                    xmCount++;
                }
                else
                {
                    dic = new Dictionary<string, string>();
                    dic.Add("RN", (index++) + "");
                    dic.Add("XH", val.Bh);
                    dic.Add("XMMC", val.Mc);
                    // Joins two optional parenthesised notes from DicData. An empty value drops
                    // its note, so when both are empty WZMC is an empty string.
                    dic.Add("WZMC", (val.DicData["DMWZ"] == "" ? "" : "(清单定额编码: " + val.DicData["DMWZ"] + ")") + (val.DicData["PBGZ"] == "" ? "" : "(配比估证：" + val.DicData["PBGZ"] + ")"));
                    dic.Add("JLDW", val.Dw);
                    dic.Add("SL", WriteCommon.ConvertToJe((val.Sl).ToString()));
                    dic.Add("DJ", WriteCommon.ConvertToJe(val.DicData["DJ"]));
                    dic.Add("HJ", WriteCommon.ConvertToJe((val.Hj).ToString()));
                    dic.Add("BHSDJ", "");
                    dic.Add("BHSSL", WriteCommon.ConvertToJe(val.DicData["BHSSL"]));
                    data.GetRowMaps().Add(dic);
                    hj += val.Hj;
                    // An empty BHSSL string is treated as "0" before conversion, so blank cells
                    // add nothing to either total.
                    hj4 += WriteCommon.ConvertToDecimal(val.DicData["BHSSL"] == "" ? "0" : val.DicData["BHSSL"]);
                    //总合计
                    hj2 += val.Hj;
                    hj3 += WriteCommon.ConvertToDecimal(val.DicData["BHSSL"] == "" ? "0" : val.DicData["BHSSL"]);
                }

            }
            // Closes the last group, but only when at least one header was emitted. With no
            // SUBTOTAL items, no subtotal row appears at all.
            if (xmCount > 0)
            {
                dic = new Dictionary<string, string>();
                dic.Add("RN", "");
                dic.Add("XH", "");
                dic.Add("XMMC", "分部小计:");
                dic.Add("WZMC", "分部小计:");
                dic.Add("JLDW", "");
                dic.Add("SL", "");
                dic.Add("DJ", "");
                dic.Add("HJ", "");
                dic.Add("BHSDJ", "");
                dic.Add("BHSSL", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj4, 2).ToString()));
                data.GetRowMaps().Add(dic);
            }


            // The footer leaves HJ blank and carries the grand BHSSL total from hj3, which also
            // includes detail rows that appear before any header.
            data.SetRowMap(new Dictionary<string, string>());
            data.GetRowMap().Add("HJ", "");
            data.GetRowMap().Add("BHSSL", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj3, 2).ToString()));
            data.GetRowMap().Add("BH", "单位工程名称：" + gc.Mc);
            reportData.Add(data);
            return reportData;
        }


        /// <summary>
        /// Lists DATA items one row per item, with no headers or subtotals. The Fl value is
        /// formatted with ConvertToFl into the JLDW column, and RGF and DJX stay blank. The row Hj
        /// values are summed into a footer HJ rounded to 2 places.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteZzcs_CQ322(ReportData gc, string args1, string args2)
        {
            List<TableContext> reportData = new List<TableContext>();
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            decimal hj = 0;
            int index = 1;

            foreach (var val in gc.ListCsxm.Where(x => x.IsUse == 1 && (x.DataType == EnumDataType.DATA)))
            {
                dic = new Dictionary<string, string>();
                dic.Add("RN", (index++) + "");
                dic.Add("XH", val.Xh);
                dic.Add("XMMC", val.Mc);
                dic.Add("GZLB", val.DicData["GZLB"]);
                dic.Add("JLDW", WriteCommon.ConvertToFl(val.Fl.ToString()));
                dic.Add("HJ", WriteCommon.ConvertToJe(val.Hj.ToString()));
                dic.Add("RGF", "");
                dic.Add("DJX", "");
                dic.Add("JRF", val.DicData["JRF"]);
                data.GetRowMaps().Add(dic);
                hj += val.Hj;

            }
            data.SetRowMap(new Dictionary<string, string>());
            data.GetRowMap().Add("HJ", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
            data.GetRowMap().Add("BH", "单位工程名称：" + gc.Mc);
            reportData.Add(data);
            return reportData;

        }

        /// <summary>
        ///  增减机械表
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TableContext> WriteZBZzcs_CQ322(ReportData gc, string args1, string args2)
        {
            // Same row layout as WriteZzcs_CQ322 but for ADD items, with HJ left blank on every
            // row and in the footer, so no total is computed.
            List<TableContext> reportData = new List<TableContext>();
            TableContext data = new TableContext();
            data.SetRowMaps(new List<Dictionary<string, string>>());
            Dictionary<string, string> dic = new Dictionary<string, string>();
            int index = 1;

            // RN restarts at 1 for this table; GZLB and JRF are copied from DicData unchanged.
            foreach (var val in gc.ListCsxm.Where(x => x.IsUse == 1 && (x.DataType == EnumDataType.ADD)))
            {
                dic = new Dictionary<string, string>();
                dic.Add("RN", (index++) + "");
                dic.Add("XH", val.Xh);
                dic.Add("XMMC", val.Mc);
                dic.Add("GZLB", val.DicData["GZLB"]);
                dic.Add("JLDW", WriteCommon.ConvertToFl(val.Fl.ToString()));
                dic.Add("HJ","");
                dic.Add("RGF", "");
                dic.Add("DJX", "");
                dic.Add("JRF", val.DicData["JRF"]);
                data.GetRowMaps().Add(dic);
            }
            data.SetRowMap(new Dictionary<string, string>());
            data.GetRowMap().Add("HJ", "");
            data.GetRowMap().Add("BH", "单位工程名称：" + gc.Mc);
            reportData.Add(data);
            return reportData;

        }

    }
}
