/*
 * Builds the table data for several report sections of one project. Each method reads the
 * project's name and registration number, filters the extra-item list xm.xmdw.ListQtxmEx on the
 * exact Qs text, and returns a new TableContext. Header values go into the single row map: the
 * project name, the registration number and, in three of the methods, a total. Each detail line
 * becomes its own dictionary in the row-map list, with amounts formatted through
 * WriteCommon.ConvertToJe, so every cell holds a string. The methods share no state and can be
 * called in any order.
 */
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using System.Runtime.CompilerServices;
using Alvorio.CreatePdf;
using ReportModels2;
namespace Alvorio.CreatePdf
{
    internal partial class GetReportData_FJ
    {
        /// <summary>
        /// Sums the "je" amounts of five Qs categories and emits them as six fixed summary rows,
        /// with a header total built from four of those sums.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public TableContext WriteQtxm_Xm_SHST(XmData xm, string args1, string args2)
        {
            TableContext sVar = new TableContext();
            sVar.SetRowMaps(new List<Dictionary<string, string>>());
            // Both collections are created up front because the GetRowMap and GetRowMaps calls
            // below add directly into them.
            sVar.SetRowMap(new Dictionary<string, string>());
            //添加其他项目明细
            sVar.GetRowMap().Add("mc", "项目名称：" + xm.Xmxx.Mc);
            // Indexing DicData throws KeyNotFoundException when the project has no "djbh" entry,
            // so every project passed here needs that key.
            sVar.GetRowMap().Add("djbh", "国税登记（征收）编号：" + xm.Xmxx.DicData["djbh"]);
            Dictionary<string, string> addDic = new Dictionary<string, string>();
            sVar.SetNameList(new List<string>());
            // Each category total starts at zero, so a category with no matching entries still
            // yields a row, with a zero amount, instead of being dropped.
            decimal xm1 = 0;
            decimal xm2 = 0;
            decimal xm3 = 0;
            decimal xm4 = 0;
            decimal xm6 = 0;
            // Each loop walks the whole list again and keeps only entries whose Qs equals the text
            // exactly. An entry with an empty DicData is skipped, but a non-empty one without "je"
            // throws.
            foreach (QingBiaoData qt in xm.xmdw.ListQtxmEx.Where(m => m.Qs == "包工包料"))
            {
                if (qt.DicData.Count != 0) xm1 += WriteCommon.ConvertToDecimal(qt.DicData["je"]);
            }
            foreach (QingBiaoData qt in xm.xmdw.ListQtxmEx.Where(m => m.Qs == "包工不包料（建筑业）"))
            {
                if (qt.DicData.Count != 0) xm2 += WriteCommon.ConvertToDecimal(qt.DicData["je"]);
            }
            foreach (QingBiaoData qt in xm.xmdw.ListQtxmEx.Where(m => m.Qs == "包工不包料（人工费）"))
            {
                if (qt.DicData.Count != 0) xm3 += WriteCommon.ConvertToDecimal(qt.DicData["je"]);
            }
            foreach (QingBiaoData qt in xm.xmdw.ListQtxmEx.Where(m => m.Qs == "人工费"))
            {
                if (qt.DicData.Count != 0) xm4 += WriteCommon.ConvertToDecimal(qt.DicData["je"]);
            }
            foreach (QingBiaoData qt in xm.xmdw.ListQtxmEx.Where(m => m.Qs == "设备费（单独计价）"))
            {
                if (qt.DicData.Count != 0) xm6 += WriteCommon.ConvertToDecimal(qt.DicData["je"]);
            }
            //添加其他项目明细
            addDic = new Dictionary<string, string>();
            // Rows are appended in a fixed order with fixed ksdh codes and Chinese ordinal labels,
            // so the table layout does not depend on the data. Bz is always left empty.
            addDic.Add("ksdh", "161533481");
            addDic.Add("mc", "二");
            addDic.Add("je", WriteCommon.ConvertToJe(xm1.ToString()));
            addDic.Add("Bz", "");
            sVar.GetRowMaps().Add(addDic);
            addDic = new Dictionary<string, string>();
            addDic.Add("ksdh", "161533501");
            addDic.Add("mc", "三");
            addDic.Add("je", WriteCommon.ConvertToJe(xm2.ToString()));
            addDic.Add("Bz", "");
            sVar.GetRowMaps().Add(addDic);
            addDic = new Dictionary<string, string>();
            addDic.Add("ksdh", "161533516");
            addDic.Add("mc", "四");
            // This row has a blank amount and heads the (一), (二) and (四) rows that follow. Those
            // rows carry the 包工不包料（人工费）, 人工费 and 设备费（单独计价） sums.
            addDic.Add("je", "");
            addDic.Add("Bz", "");
            sVar.GetRowMaps().Add(addDic);
            addDic = new Dictionary<string, string>();
            addDic.Add("ksdh", "161533517");
            addDic.Add("mc", "（一）");
            addDic.Add("je", WriteCommon.ConvertToJe(xm3.ToString()));
            addDic.Add("Bz", "");
            sVar.GetRowMaps().Add(addDic);
            addDic = new Dictionary<string, string>();
            addDic.Add("ksdh", "161533534");
            addDic.Add("mc", "（二）");
            addDic.Add("je", WriteCommon.ConvertToJe(xm4.ToString()));
            addDic.Add("Bz", "");
            sVar.GetRowMaps().Add(addDic);
            addDic = new Dictionary<string, string>();
            addDic.Add("ksdh", "161533566");
            addDic.Add("mc", "（四）");
            addDic.Add("je", WriteCommon.ConvertToJe(xm6.ToString()));
            addDic.Add("Bz", "");
            sVar.GetRowMaps().Add(addDic);
            // The header total adds xm1, xm3, xm4 and xm6; for example, sums of 100, 20, 30 and 50
            // give 200. That value is passed with 2 to WriteCommon.MathRound and then formatted as
            // the "je" header value.
            decimal Money = xm1 + xm3 + xm4 + xm6;
            sVar.GetRowMap().Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(Money, 2).ToString()));
            return sVar;
        }
        /// <summary>
        /// Lists every entry tagged "2017新增【是】【增列】" as its own row and totals their Hj values for
        /// the header.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public TableContext WriteZlje_Xm_SHST(XmData xm, string args1, string args2)
        {
            TableContext sVar = new TableContext();
            sVar.SetRowMaps(new List<Dictionary<string, string>>());
            sVar.SetRowMap(new Dictionary<string, string>());
            //添加其他项目明细
            sVar.GetRowMap().Add("mc", "项目名称：" + xm.Xmxx.Mc);
            sVar.GetRowMap().Add("djbh", "国税登记（征收）编号：" + xm.Xmxx.DicData["djbh"]);
            Dictionary<string, string> addDic = new Dictionary<string, string>();
            sVar.SetNameList(new List<string>());
            decimal Money = 0;
            //增列明细
            foreach (QingBiaoData zl in xm.xmdw.ListQtxmEx.Where(m => m.Qs == "2017新增【是】【增列】"))
            {
                // A new dictionary is made per entry because the list stores references; reusing
                // one would make every row show the last entry.
                addDic = new Dictionary<string, string>();
                addDic.Add("ksdh", zl.Xh);
                addDic.Add("mc", zl.Mc);
                addDic.Add("dw", zl.Dw);
                addDic.Add("je", WriteCommon.ConvertToJe(zl.Hj.ToString()));
                // Bz is read from DicData by key, so a matching entry without it throws rather
                // than producing a blank remark.
                addDic.Add("Bz", zl.DicData["Bz"]);
                // The raw Hj values are summed, and rounding is applied once to the total rather
                // than per row.
                Money += zl.Hj;
                sVar.GetRowMaps().Add(addDic);
            }
            sVar.GetRowMap().Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(Money, 2).ToString()));
            return sVar;
        }
        /// <summary>
        /// Copies each entry tagged "2017新增【是】（含量系数）" into a detailed row with code, number, name,
        /// coefficient, unit, quantity, flags, unit price and amount. This method writes no header
        /// total.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public TableContext WriteClzg_Xm_SHST(XmData xm, string args1, string args2)
        {
            TableContext sVar = new TableContext();
            sVar.SetRowMaps(new List<Dictionary<string, string>>());
            sVar.SetRowMap(new Dictionary<string, string>());
            //添加其他项目明细
            sVar.GetRowMap().Add("mc", "项目名称：" + xm.Xmxx.Mc);
            sVar.GetRowMap().Add("djbh", "国税登记（征收）编号：" + xm.Xmxx.DicData["djbh"]);
            Dictionary<string, string> addDic = new Dictionary<string, string>();
            sVar.SetNameList(new List<string>());
            foreach (QingBiaoData clxz in xm.xmdw.ListQtxmEx.Where(m => m.Qs == "2017新增【是】（含量系数）"))
            {
                addDic = new Dictionary<string, string>();
                addDic.Add("ksdh", clxz.Xh);
                addDic.Add("BH", clxz.Bh);
                addDic.Add("mc", clxz.Mc);
                addDic.Add("xs", clxz.DicData["xs"]);
                addDic.Add("dw", clxz.Dw);
                // The "beizhu" column receives the quantity Sl formatted as an amount, not a
                // remark text.
                addDic.Add("beizhu", WriteCommon.ConvertToJe(clxz.Sl.ToString()));
                // isfail and isadjust are copied unchanged from DicData, so both keys must exist
                // on every matching entry.
                addDic.Add("isfail", clxz.DicData["isfail"]);
                addDic.Add("isadjust", clxz.DicData["isadjust"]);
                addDic.Add("dj", WriteCommon.ConvertToJe(clxz.Dj.ToString()));
                addDic.Add("je", WriteCommon.ConvertToJe(clxz.Hj.ToString()));
                sVar.GetRowMaps().Add(addDic);
            }
            return sVar;
        }
        /// <summary>
        /// Follows the same pattern as the 增列 method, but for entries whose Qs is exactly
        /// "2017新增【是】". Entries such as "2017新增【是】【增列】" are not picked up, because Where compares
        /// whole strings.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public TableContext WriteZygczg_Xm_SHST(XmData xm, string args1, string args2)
        {
            TableContext sVar = new TableContext();
            sVar.SetRowMaps(new List<Dictionary<string, string>>());
            sVar.SetRowMap(new Dictionary<string, string>());
            //添加其他项目明细
            sVar.GetRowMap().Add("mc", "项目名称：" + xm.Xmxx.Mc);
            sVar.GetRowMap().Add("djbh", "国税登记（征收）编号：" + xm.Xmxx.DicData["djbh"]);
            Dictionary<string, string> addDic = new Dictionary<string, string>();
            decimal Money = 0;
            //增列明细
            foreach (QingBiaoData zl in xm.xmdw.ListQtxmEx.Where(m => m.Qs == "2017新增【是】"))
            {
                addDic = new Dictionary<string, string>();
                addDic.Add("ksdh", zl.Xh);
                addDic.Add("mc", zl.Mc);
                addDic.Add("isfail", zl.DicData["isfail"]);
                addDic.Add("isadjust", zl.DicData["isadjust"]);
                addDic.Add("je", WriteCommon.ConvertToJe(zl.Hj.ToString()));
                Money += zl.Hj;
                sVar.GetRowMaps().Add(addDic);
            }
            // The total is the sum of Hj over the matched rows; with no match it is 0 and is still
            // written.
            sVar.GetRowMap().Add("je", WriteCommon.ConvertToJe(WriteCommon.MathRound(Money, 2).ToString()));
            return sVar;
        }
    }
}
