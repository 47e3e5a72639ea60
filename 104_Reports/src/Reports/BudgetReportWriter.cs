/*
 * Builds a PDF section that lists fee entries from a unit-project XML document as a seven-column
 * table with a total row. WriteReport adds the title and project line, gets the header row from
 * formatTable, then passes each top-level fee node whose feilei matches to WriteFeeRows.
 * WriteFeeRows walks nested nodes, writing one row per "保存大费用" element and adding its bfl value to
 * the static decGardenExpense when leixing matches. WriteReport then prints that sum, clears it
 * and adds the table to the section.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
namespace Reports
{
    public class BudgetReportWriter
    {
        /// <summary>
        /// Static running total shared by both methods: WriteFeeRows adds to it and WriteReport
        /// prints it and then resets it to zero.
        /// </summary>
        static decimal decGardenExpense;
        /// <summary>
        /// Column widths are relative (1:4:2:2:2:2:2). HeaderRows = 1 marks the first row as the
        /// header row. Header cells go through pdfGenerate without naming the table, so the table
        /// is created before they are added.
        /// </summary>
        static PdfPTable formatTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(0, 9);
            var feiDateColumnWidth = new float[] { 1, 4, 2, 2, 2, 2, 2 };
            var table = pdfGenerate.CreatePDFTable(7, feiDateColumnWidth);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称及工程规模");
            pdfGenerate.AddToCell2("园林绿化工程赔补偿(元)");
            pdfGenerate.AddToCell2("其中:含(%):");
            pdfGenerate.AddToCell2("单位赔补偿(元)");
            pdfGenerate.AddToCell2("其中:含(%):");
            pdfGenerate.AddToCell2("备注");
            return table;
        }
        public static void WriteReport(PDFGenerate pdfGenerate,
            PdfWriterDialog.GlobalCache globalCache,
            XmlDocument xmlDanWeiGCDoc)
        {

            Section zcbfwfSection = pdfGenerate.CreateSection(
                "专项赔补偿费用计算表", 1, globalCache.chap);
            pdfGenerate.SetFont(0, 18, 1);
            pdfGenerate.AddInSection(
                pdfGenerate.CreateParagraph(1, "专项赔补偿费用计算表"),
                zcbfwfSection);

            // Drops back from the 18pt title font to 9pt for the project line and table.
            pdfGenerate.SetFont(0, 9);
            var mingCheng = pdfGenerate.CreatePhrase("项目名称：");
            iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcBH + " " +
                                                           globalCache.strDwgcMC + "(单位工程)");
            var paragraphMC = pdfGenerate.AddChunk(mingCheng, chunk);
            pdfGenerate.AddInSection(paragraphMC, zcbfwfSection);

            PdfPTable table = formatTable(pdfGenerate);

            XmlNodeList cngcNodeList = xmlDanWeiGCDoc.SelectSingleNode("/roots/data/tables/分部工程费用表").ChildNodes;
            // Row numbers start at 1 and are passed by ref, so numbering runs on across every
            // matching node and nested level.
            int idxGD = 1;
            foreach (XmlNode cngcNode in cngcNodeList)
            {
                XmlElement cngcElem = (XmlElement)(cngcNode);
                // GetAttribute returns "" for a missing attribute, so nodes without feilei are
                // skipped.
                if (cngcElem.GetAttribute("feilei") == "专项赔补偿费用")
                {
                    WriteFeeRows(pdfGenerate, globalCache, cngcNode, ref idxGD);
                }
            }
            pdfGenerate.AddToCell2("合计", 1, 6);
            // Rounds half away from zero, so 12.345 prints as 12.35, not the banker's 12.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decGardenExpense, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);                                                              //合计
            decGardenExpense = 0;
            pdfGenerate.AddInSection(table, zcbfwfSection);
            pdfGenerate.NewSectionPage(zcbfwfSection);
        }

        /// <summary>
        /// Child "保存小费用" nodes get no row of their own, only their descendants do. Each "保存大费用" row
        /// is written before its own children, so nested entries follow their parent.
        /// </summary>
        static void WriteFeeRows(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache,
            XmlNode jingFeiNode, ref int idxGD)
        {
            foreach (XmlNode jingFeiChildNode in jingFeiNode.SelectNodes("保存小费用"))
            {
                WriteFeeRows(pdfGenerate, globalCache, jingFeiChildNode, ref idxGD);
            }
            foreach (XmlNode jingElemNode in jingFeiNode.SelectNodes("保存大费用"))
            {
                XmlElement jingElem = (XmlElement)jingElemNode;
                pdfGenerate.AddToCell2((idxGD++).ToString());    //序号
                pdfGenerate.AddToCell2_Left(jingElem.GetAttribute("mingcheng"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jingElem.GetAttribute("jine")), 1, 1);
                pdfGenerate.AddToCell2_Left(jingElem.GetAttribute("danwei"), 1, 1);
                pdfGenerate.AddToCell2_Left(jingElem.GetAttribute("fujian"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(jingElem.GetAttribute("bls")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(jingElem.GetAttribute("bfl")), 1, 1);
                if (jingElem.GetAttribute("leixing") == "园林绿化")
                {
                    // An empty bfl counts as 0. The total sums bfl, the seventh column, not jine.
                    decGardenExpense += Convert.ToDecimal(jingElem.GetAttribute("bfl") == "" ? "0" : jingElem.GetAttribute("bfl"));
                }
                WriteFeeRows(pdfGenerate, globalCache, jingElemNode, ref idxGD);
            }


        }
    }
}
