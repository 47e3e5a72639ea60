/*
 * Builds the bill-of-quantities price sheet as one PDF section: a title, the project name, then a
 * seven-column table of every item row found below qdbProject/qd_cbsj. WriteGcsb builds the header
 * row through GetSheetPDFTable, resets the shared counter and passes the root node to
 * WriteGcsbDfs, which writes the body rows. Cells go through pdfGenerate and not through the
 * returned table, so every row must be written between GetSheetPDFTable and adding that table to
 * the section.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using ElvaLio;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Xml;
using iTextSharp.text;
namespace GALVEVAN.TB
{
    public class tGCSB_buban
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable GetSheetPDFTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(GlobalCache.yht, 10f, 1);
            // Relative widths sum to 17, so the content column gets 6/17 of the table width, the
            // serial column 1/17 and each other column 2/17.
            float[] relativeWidths = new float[]
            {
                1f,
                6f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(7, relativeWidths);
            // One header row means the column titles added below repeat at the top of each page
            // the table spans.
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("内容");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("综合单价(元)");
            pdfGenerate.AddToCell2("合价(元)");
            pdfGenerate.AddToCell2("备注");
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteGcsb(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("工程量清单报价表", 1, globalCache.chap);
            pdfGenerate.SetFont(GlobalCache.yht, 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单报价表"), section);
            pdfGenerate.SetFont(GlobalCache.yht, 12f, 1);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont(GlobalCache.yht, 12f);
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable sheetPDFTable = GetSheetPDFTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont(GlobalCache.yht, 10f);
            // The counter is static, so without this reset a second report in the same process
            // would continue the previous numbering.
            tGCSB_buban.counter_gcsb = 1;
            ArrayList arrayList = new ArrayList();
            // If this node is missing, xmlNode is null and the first SelectNodes call in
            // WriteGcsbDfs throws NullReferenceException.
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("qdbProject/qd_cbsj");
            tGCSB_buban.WriteGcsbDfs(pdfGenerate, globalCache, arrayList, xmlNode);
            pdfGenerate.AddInSection(sheetPDFTable, section);
            pdfGenerate.NewSectionPage(section);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteGcsbDfs(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList alWBS, XmlNode xmlDoc)
        {
            // Depth-first walk: each unit's own "item" rows are written before the recursive call
            // handles the units nested inside it. The walk ends at units with no qd_unit children,
            // and other row_type values get no row and no number.
            foreach (XmlNode xmlNode in xmlDoc.SelectNodes("qd_unit"))
            {
                foreach (XmlNode xmlNode2 in xmlNode.SelectNodes("qd_item"))
                {
                    XmlElement xmlElement = (XmlElement)xmlNode2;
                    if (xmlElement.GetAttribute("row_type") == "item")
                    {
                        pdfGenerate.AddToCell2((tGCSB_buban.counter_gcsb++).ToString());
                        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("gcsb_length"), 1, 1);
                        pdfGenerate.AddToCell2(xmlElement.GetAttribute("gcsb_unit"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("gcsb_quarity")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("gcsb_price")), 1, 1);
                        // An empty or missing attribute counts as 0, and non-numeric text throws
                        // FormatException. The amount is rounded to 2 places away from zero: 2.5 ×
                        // 3.333 = 8.3325 gives 8.33, and 1.005 × 1 gives 1.01, not 1.00.
                        decimal d = Convert.ToDecimal((xmlElement.GetAttribute("gcsb_quarity") == "") ? "0" : xmlElement.GetAttribute("gcsb_quarity"));
                        decimal d2 = Convert.ToDecimal((xmlElement.GetAttribute("gcsb_price") == "") ? "0" : xmlElement.GetAttribute("gcsb_price"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d * d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                    }
                }
                tGCSB_buban.WriteGcsbDfs(pdfGenerate, globalCache, alWBS, xmlNode);
            }
        }

        private static int counter_gcsb = 1;
    }
}
