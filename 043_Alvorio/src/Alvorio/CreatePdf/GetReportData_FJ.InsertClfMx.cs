/*
 * Writes the material-detail block for one bill item into an existing PDF table. A first pass over
 * the item's resource list counts the entries that match a summary record by dclxmc, leaving out
 * 人工 and 机械. That count sizes a leading cell, which is drawn before the header row. A second pass
 * with the same filter writes one row per match and adds each amount to tclf or ttdf. Those two
 * sums are then subtracted from the item's per-unit totals to fill the 小计 and 其中 rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf.DepartBaseFun;

namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {

        /// <summary>
        /// The table must already be laid out on twelve columns: each row added here fills eleven,
        /// and the leading cell fills the twelfth.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void InsertClfMx(DataBaseInterFace.Model.Dwgc gc, PdfWriting.PdfReportWriter pdfCommon, iTextSharp.text.pdf.PdfPTable table, DataBaseInterFace.Model.QingBiaoData fbfxQd, iTextSharp.text.Font tableFont)
        {
            List<QingBiaoData> allFbfxQd = fbfxQd.ListRcj.ToList<QingBiaoData>();
            DataBaseInterFace.Model.QingBiaoData data = null;

            #region  材料计算
            // The base of 3 covers the header, 小计 and 其中 rows; two matching materials give a
            // leading cell five rows tall.
            int mlcalCount = 3;
            foreach (var item in allFbfxQd)
            {
                // Only the first summary record with the same dclxmc is used; a resource with no
                // match adds no row and is not counted.
                data = gc.ListRcjhzMx.FirstOrDefault(a => a.DicData["dclxmc"] == item.DicData["dclxmc"]);
                //单材料用量计算
                if (data != null && data.DicData["dclxmc"] != "人工" && data.DicData["dclxmc"] != "机械")
                {
                    mlcalCount = mlcalCount + 1;
                }
            }
            // This must be written first so that every row below is placed beside its span; if the
            // filter here and in the second loop ever differ, the rows will shift.
            pdfCommon.AddTableCell(table, "", mlcalCount, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, "预算价", 1, 5, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, "合价", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, "其中机械", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, "手表4", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, "手表5", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, "手表6", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, "手表7", 1, 1, 1, 5, tableFont, null);
            #endregion
            #region 材料数据绑定
            string levelvalue = "";
            string danwei = "";
            decimal jsl = 0;
            decimal tclf, ttdf;
            tclf = 0;
            ttdf = 0;
            foreach (var item in allFbfxQd)
            {
                // The match and filter repeat the counting loop exactly, so the number of rows
                // written equals mlcalCount minus 3.
                data = gc.ListRcjhzMx.FirstOrDefault(a => a.DicData["dclxmc"] == item.DicData["dclxmc"]);
                //单材料计算
                if (data != null && data.DicData["dclxmc"] != "人工" && data.DicData["dclxmc"] != "机械")
                {
                    levelvalue = data.DicData["mlh"] + data.DicData["mc"];//名称数据
                    danwei = data.DicData["jldw"];
                    jsl = WriteCommon.ConvertToDecimal(data.DicData["zxrgjsl"]);
                    WriteCommon.ConvertToDecimal(item.DicData["gclsl"]);
                    pdfCommon.AddTableCell(table, levelvalue, 1, 5, 0, 5, tableFont, null);
                    pdfCommon.AddTableCell(table, danwei, 1, 1, 1, 5, tableFont, null);
                    // dcsl is rounded to three decimals for display only; the sums below use the
                    // unrounded value.
                    pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(item.DicData["dcsl"]), 3).ToString()), 1, 1, 2, 5, tableFont, null);
                    // zlb is compared without regard to case. A clf row puts its two values in the
                    // first pair of value columns, and any other kind puts them in the second
                    // pair. Blank cells keep the grid aligned.
                    if (data.DicData["zlb"].ToLower() == "clf")
                    {
                        // Each clf row adds zxrgjsl × dcsl; for example, 2.5 × 4 adds 10 to tclf.
                        tclf = tclf + jsl * WriteCommon.ConvertToDecimal(item.DicData["dcsl"]);
                        pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData["zxrgjsl"]), 1, 1, 2, 5, tableFont, null);
                        pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["gclsl"]), 1, 1, 2, 5, tableFont, null);
                        pdfCommon.AddTableCell(table, "", 1, 1, 0, 5, tableFont, null);
                        pdfCommon.AddTableCell(table, "", 1, 1, 0, 5, tableFont, null);
                    }
                    else
                    {
                        ttdf = ttdf + jsl * WriteCommon.ConvertToDecimal(item.DicData["dcsl"]);
                        pdfCommon.AddTableCell(table, "", 1, 1, 0, 5, tableFont, null);
                        pdfCommon.AddTableCell(table, "", 1, 1, 0, 5, tableFont, null);
                        pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(data.DicData["zxrgjsl"]), 1, 1, 2, 5, tableFont, null);
                        pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(item.DicData["gclsl"]), 1, 1, 2, 5, tableFont, null);
                    }
                }
            }
            #endregion
            #region 获取分部费用
            decimal dSl = 0;
            decimal ysjhj = 0;
            decimal rgfhj = 0;
            dSl = WriteCommon.ConvertToDecimal(fbfxQd.DicData["dcsl"]);
            rgfhj = WriteCommon.ConvertToDecimal(fbfxQd.DicData["rgfhj"]);
            WriteCommon.ConvertToDecimal(fbfxQd.DicData["jxfhj"]);
            ysjhj = WriteCommon.ConvertToDecimal(fbfxQd.DicData["ysjhj"]);
            decimal wsf = 0;
            decimal hcjzcl1 = 0;
            decimal rgf1 = 0;
            // A zero dcsl makes the per-unit rgfhj 0 instead of dividing by zero; for example, 100
            // / 3 rounds to 33.33.
            if (dSl != 0)
            {
                rgfhj = WriteCommon.MathRound(rgfhj / dSl, 2);
            }
            else
            {
                rgfhj = 0;
            }
            // With ysjhj 50, rgfhj 33.33, tclf 10 and ttdf 5: wsf is 16.67, hcjzcl1 is 6.67 and
            // rgf1 is 28.33.
            wsf = ysjhj - rgfhj;
            hcjzcl1 = wsf - tclf;
            rgf1 = rgfhj - ttdf;

            // The 小计 row shows the amounts left after the material sums are taken off, while the
            // 其中 row below it shows wsf and the per-unit rgfhj before those subtractions.
            pdfCommon.AddTableCell(table, "小计", 1, 7, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, "元", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(hcjzcl1, 2).ToString()), 1, 1, 2, 5, tableFont, null);
            pdfCommon.AddTableCell(table, "元", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgf1, 2).ToString()), 1, 1, 2, 5, tableFont, null);
            pdfCommon.AddTableCell(table, "其中：直接费", 1, 7, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, "元", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(wsf, 2).ToString()), 1, 1, 2, 5, tableFont, null);
            pdfCommon.AddTableCell(table, "元", 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgfhj, 2).ToString()), 1, 1, 2, 5, tableFont, null);
            //表格
            pdfCommon.AddLeftCell(table, "备注:", tableFont, 1, 12);
            pdfCommon.AddCenteredCell(table, @"机械台班仅是反映分部分项工程具体施工中的参考数量。", tableFont, 1, 12);//小项换行
            #endregion
        }


    }

}
