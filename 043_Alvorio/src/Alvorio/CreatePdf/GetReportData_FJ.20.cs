/*
 * Turns cost-item data from QingBiaoData trees under ReportData into PDF table cells or into row
 * dictionaries. InsertDeBt_SH writes header cells, including two nested four-column tables, into
 * an iTextSharp PdfPTable through PdfReportWriter. InsertDeData_SH writes one row per matching
 * child of a node, then summary rows that carry running totals. The three public Write*_SH methods
 * each return a TableContext: a header map holding name and project entries, a list of row maps,
 * and, for the two measure-item methods, a total stored in the header map. Every label and
 * dictionary key comes from DecryptPayloadText with a numeric id.
 */
using System.Collections.Generic;
using ReportModels2;
using PdfWriting;
using Resources;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data;
using DataBaseInterFace.Model;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Alvorio.CreatePdf
{
    partial class GetReportData_FJ
    {
        /// <summary>
        /// 施工合同进度申请附件表头处理
        /// </summary>
        /// <param name="pdfCommon"></param>
        /// <param name="table"></param>
        /// <param name="tableFont"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void InsertDeBt_SH(PdfReportWriter pdfCommon, PdfPTable table, Font tableFont)
        {
            // These four cells go straight into the outer table, ahead of the two nested tables
            // built below.
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20654), 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(24884), 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20682), 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, tableFont, null);

            // Both nested tables are built from this one four-entry width array, so each has four
            // equal columns; changing its length changes how many cells fill a nested row.
            float[] widths1 = { 1.0f, 1.0f, 1.0f, 1.0f };
            PdfPTable dbtable1 = pdfCommon.CreateTable(widths1);
            // The first cell is passed 4 where the four cells after it pass 1; dbtable2 reuses the
            // same ids 20710, 20720, 20730 and 20740, so the two nested blocks differ only in
            // their first cell.
            pdfCommon.AddTableCell(dbtable1, NativeCryptoHelper.DecryptPayloadText(20702), 1, 4, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(dbtable1, NativeCryptoHelper.DecryptPayloadText(20710), 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(dbtable1, NativeCryptoHelper.DecryptPayloadText(20720), 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(dbtable1, NativeCryptoHelper.DecryptPayloadText(20730), 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(dbtable1, NativeCryptoHelper.DecryptPayloadText(20740), 1, 1, 1, 5, tableFont, null);
            // The whole nested table is added as a single cell of the outer table, after the four
            // plain cells written above.
            pdfCommon.AddElementCell(table, dbtable1, 1, 4);

            PdfPTable dbtable2 = pdfCommon.CreateTable(widths1);
            pdfCommon.AddTableCell(dbtable2, NativeCryptoHelper.DecryptPayloadText(20756), 1, 4, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(dbtable2, NativeCryptoHelper.DecryptPayloadText(20710), 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(dbtable2, NativeCryptoHelper.DecryptPayloadText(20720), 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(dbtable2, NativeCryptoHelper.DecryptPayloadText(20730), 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(dbtable2, NativeCryptoHelper.DecryptPayloadText(20740), 1, 1, 1, 5, tableFont, null);
            pdfCommon.AddElementCell(table, dbtable2, 1, 4);
        }

        /// <summary>
        ///施工合同进度申请附件表体处理
        /// </summary>
        /// <param name="pdfCommon"></param>
        /// <param name="table"></param>
        /// <param name="tableFont"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void InsertDeData_SH(PdfReportWriter pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont, string DQInfo)
        {
            decimal contractMoney1;
            
            // These hold running totals of the last four amount columns over all detail rows. They
            // start at zero, so with no matching children the totals row still prints zero values.
            decimal ys_Sj = 0, ys_lj = 0, sj_Sj = 0, sj_lj = 0;

            // Only direct children at the Cbs部门工程 level get a row; deeper descendants are not
            // visited. Each row is twelve cells: three text cells, then nine amounts.
            foreach (QingBiaoData d in fbfxQd.Children.Where(p => p.Level == (int)EnumCbsLx.Cbs部门工程))
            {
                pdfCommon.AddTableCell(table, d.DicData[NativeCryptoHelper.DecryptPayloadText(12214)], 1, 1, 1, 5, tableFont, null);
                // This name cell passes 0 where its neighbours pass 1 in the same position, and
                // the amount cells below pass 2; that argument is the only setting that differs
                // between the kinds of cell.
                pdfCommon.AddTableCell(table, d.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, tableFont, null);
                pdfCommon.AddTableCell(table, d.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, tableFont, null);
                // Each amount is parsed with ConvertToDecimal and turned back into a string before
                // it reaches ConvertToJe, so stored text takes the same decimal path as the totals
                // below.
                contractMoney1 = WriteCommon.ConvertToDecimal(d.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(contractMoney1.ToString()), 1, 1, 2, 5, tableFont, null);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(d.DicData[NativeCryptoHelper.DecryptPayloadText(20778)]).ToString()), 1, 1, 2, 5, tableFont, null);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(d.DicData[NativeCryptoHelper.DecryptPayloadText(20788)]).ToString()), 1, 1, 2, 5, tableFont, null);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(d.DicData[NativeCryptoHelper.DecryptPayloadText(20798)]).ToString()), 1, 1, 2, 5, tableFont, null);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(d.DicData[NativeCryptoHelper.DecryptPayloadText(24896)]).ToString()), 1, 1, 2, 5, tableFont, null);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(d.DicData[NativeCryptoHelper.DecryptPayloadText(18262)]).ToString()), 1, 1, 2, 5, tableFont, null);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(d.DicData[NativeCryptoHelper.DecryptPayloadText(18276)]).ToString()), 1, 1, 2, 5, tableFont, null);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(d.DicData[NativeCryptoHelper.DecryptPayloadText(18290)]).ToString()), 1, 1, 2, 5, tableFont, null);
                pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.ConvertToDecimal(d.DicData[NativeCryptoHelper.DecryptPayloadText(24910)]).ToString()), 1, 1, 2, 5, tableFont, null);
                // The summed keys are the same as the last four amount cells of the row, so each
                // total matches its column. Example: values 100.5 and 20 under key 18262 in two
                // rows give ys_Sj = 120.5.
                ys_Sj += WriteCommon.ConvertToDecimal(d.DicData[NativeCryptoHelper.DecryptPayloadText(18262)].ToString());
                ys_lj += WriteCommon.ConvertToDecimal(d.DicData[NativeCryptoHelper.DecryptPayloadText(18276)].ToString());
                sj_Sj += WriteCommon.ConvertToDecimal(d.DicData[NativeCryptoHelper.DecryptPayloadText(18290)].ToString());
                sj_lj += WriteCommon.ConvertToDecimal(d.DicData[NativeCryptoHelper.DecryptPayloadText(24910)].ToString());
            }
            // The numeric arguments 2 and 6 on this totals row add up to 8, the number of cells
            // before the four summed cells in each detail row, so the four totals follow them. The
            // two summary rows after this one also add up to 12 (2+6+4 and 8+4).
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20846), 1, 2, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20858), 1, 6, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(ys_Sj.ToString()), 1, 1, 2, 5, tableFont, null);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(ys_lj.ToString()), 1, 1, 2, 5, tableFont, null);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(sj_Sj.ToString()), 1, 1, 2, 5, tableFont, null);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(sj_lj.ToString()), 1, 1, 2, 5, tableFont, null);
            // Values read from fbfxQd itself go to ConvertToJe as stored, without the
            // ConvertToDecimal step used for the child rows.
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(24808)]) + NativeCryptoHelper.DecryptPayloadText(20882), 1, 2, 2, 5, tableFont, null);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20894), 1, 6, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(24928)]), 1, 4, 2, 5, tableFont, null);
            pdfCommon.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20910), 1, 8, 1, 5, tableFont, null);
            pdfCommon.AddTableCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData[NativeCryptoHelper.DecryptPayloadText(12366)]), 1, 4, 2, 5, tableFont, null);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteZycl_SH(ReportData gc, string args1, string args2)
        {
            // The result holds a header map and a list of row maps. Both are set before any Add,
            // because the Adds below go through GetRowMap and GetRowMaps.
            TableContext jxgByPatientIdResult = new TableContext();
            jxgByPatientIdResult.SetRowMaps(new List<Dictionary<string, string>>());
            jxgByPatientIdResult.SetRowMap(new Dictionary<string, string>());
            jxgByPatientIdResult.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc);
            // The same key, 24376, is used both to read the project value from Xmxx.DicData and to
            // store it in the header map.
            jxgByPatientIdResult.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(24376), NativeCryptoHelper.DecryptPayloadText(24386) + gc.xmParent.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(24376)]);
            Dictionary<string, string> tem = new Dictionary<string, string>();
            // The counter is not reset for each parent item, so numbering runs on across all of
            // them: parents with three and two ListRcj items give rows 1 to 5.
            int titcount = 1;
            foreach (QingBiaoData l in gc.ListFbfx.Where(p => p.Level == (int)EnumCbsLx.Cbs部门工程))
            {
                foreach (QingBiaoData c in l.ListRcj)
                {
                    // Each row needs a new dictionary because RowMaps stores the reference.
                    // Reusing one instance would leave every entry pointing at the last row's
                    // values.
                    tem = new Dictionary<string, string>();
                    tem.Add(NativeCryptoHelper.DecryptPayloadText(11678), (titcount++).ToString());
                    tem.Add(NativeCryptoHelper.DecryptPayloadText(12214), c.DicData[NativeCryptoHelper.DecryptPayloadText(24942)]);
                    tem.Add(NativeCryptoHelper.DecryptPayloadText(12252), c.Mc);
                    tem.Add(NativeCryptoHelper.DecryptPayloadText(24956), c.DicData[NativeCryptoHelper.DecryptPayloadText(24956)]);
                    tem.Add(NativeCryptoHelper.DecryptPayloadText(12328), c.Dw);
                    tem.Add(NativeCryptoHelper.DecryptPayloadText(20646), WriteCommon.ConvertToJe(c.Sl.ToString()));
                    // Unit price goes through ConvertToFl, while quantity and total go through
                    // ConvertToJe.
                    tem.Add(NativeCryptoHelper.DecryptPayloadText(12366), WriteCommon.ConvertToFl(c.Dj.ToString()));
                    tem.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(c.Hj.ToString()));
                    jxgByPatientIdResult.GetRowMaps().Add(tem);
                }
            }
            return jxgByPatientIdResult;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteAqwm_SH(ReportData gc,string args1,string args2)
        {
            // Builds the same header map as WriteZycl_SH; an empty name list is also set before
            // the rows are filled.
            TableContext jxgByPatientIdResult = new TableContext();
            jxgByPatientIdResult.SetRowMaps(new List<Dictionary<string, string>>());
            jxgByPatientIdResult.SetRowMap(new Dictionary<string, string>());
            jxgByPatientIdResult.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc);
            jxgByPatientIdResult.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(24376), NativeCryptoHelper.DecryptPayloadText(24386) + gc.xmParent.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(24376)]);
            Dictionary<string, string> tem = new Dictionary<string, string>();
            jxgByPatientIdResult.SetNameList(new List<string>());
            decimal totalHj = 0m;
            // Takes the Cbs措施项目 items whose csFee is true, while WriteQtcs_SH takes those whose
            // csFee is false. Each item at that level in gc.ListCsxm therefore lands in exactly
            // one of the two tables.
            foreach (QingBiaoData l in gc.ListCsxm.Where(p=>p.Level==(int)EnumCbsLx.Cbs措施项目 &&p.csFee))
            {
                tem = new Dictionary<string, string>();
                // The sequence text is the item's own Xh, not a counter as in WriteQtcs_SH.
                tem.Add(NativeCryptoHelper.DecryptPayloadText(11678), l.Xh);
                tem.Add(NativeCryptoHelper.DecryptPayloadText(12214), l.Bh);
                tem.Add(NativeCryptoHelper.DecryptPayloadText(12252), l.Mc);
                tem.Add(NativeCryptoHelper.DecryptPayloadText(21964), l.DicData[NativeCryptoHelper.DecryptPayloadText(21964)]);
                tem.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(l.Hj.ToString()));
                // The total adds the raw Hj values, not the converted row text: rows of 10.25 and
                // 4.75 give 15.00, which is then passed to MathRound with 2 and then to
                // ConvertToJe.
                totalHj += l.Hj;
                jxgByPatientIdResult.GetRowMaps().Add(tem);
            }
            // The total goes into the header map under the same key each row uses for its Hj. With
            // no matching items it is built from 0.
            jxgByPatientIdResult.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(totalHj,2).ToString()));

            return jxgByPatientIdResult;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TableContext WriteQtcs_SH(ReportData gc, string args1, string args2)
        {
            TableContext jxgByPatientIdResult = new TableContext();
            jxgByPatientIdResult.SetRowMaps(new List<Dictionary<string,string>>());
            jxgByPatientIdResult.SetRowMap(new Dictionary<string, string>());
            jxgByPatientIdResult.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(12252), NativeCryptoHelper.DecryptPayloadText(24362) + gc.Mc);
            jxgByPatientIdResult.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(24376), NativeCryptoHelper.DecryptPayloadText(24386) + gc.xmParent.Xmxx.DicData[NativeCryptoHelper.DecryptPayloadText(24376)]);
            Dictionary<string, string> tem = new Dictionary<string, string>();
            jxgByPatientIdResult.SetNameList(new List<string>());
            // Numbering here is a counter starting at 1, so rows are numbered 1, 2, 3 in the order
            // ListCsxm yields them, whatever their Xh.
            int titcount = 1;
            decimal totalHj = 0m;
            // The csFee == false test is the exact complement of the filter in WriteAqwm_SH.
            foreach( QingBiaoData l in gc.ListCsxm.Where(p=>p.Level==(int)EnumCbsLx.Cbs措施项目 &&p.csFee==false))
            {
                tem = new Dictionary<string, string>();
                tem.Add(NativeCryptoHelper.DecryptPayloadText(11678), (titcount++).ToString());
                tem.Add(NativeCryptoHelper.DecryptPayloadText(12214), l.Bh);
                tem.Add(NativeCryptoHelper.DecryptPayloadText(12252), l.Mc);
                tem.Add(NativeCryptoHelper.DecryptPayloadText(21964), l.DicData[NativeCryptoHelper.DecryptPayloadText(21964)]);
                tem.Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(l.Hj.ToString()));
                totalHj += l.Hj;
                jxgByPatientIdResult.GetRowMaps().Add(tem);
            }
            // As in WriteAqwm_SH, the sum is rounded, converted and stored in the header map under
            // the key used for each row's amount.
            jxgByPatientIdResult.GetRowMap().Add(NativeCryptoHelper.DecryptPayloadText(18930), WriteCommon.ConvertToJe(WriteCommon.MathRound(totalHj, 2).ToString()));

            return jxgByPatientIdResult;
        }
    }
}
