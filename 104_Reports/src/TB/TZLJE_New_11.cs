/*
 * Builds a PDF section with a large title, a line with strDwgcMC and strDwgcBH, and a four-column
 * table. The table gets one row per matching element in doc_temp and ends with a total row. Fonts
 * and cells go through the shared PDFGenerate instance, so CreateTable must run before the rows
 * are added.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;
using PdfWriterDialog;
using System;

namespace TB
{
    public class tZLJE_New_11
    {
        /// <summary>
        /// Widths are relative (1:4:2:3), and HeaderRows = 1 repeats the first row on each page the
        /// table spans.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont("宋体", 9, 1);
            float[] x = new float[] { 1f, 4f, 2f, 3f };
            PdfPTable pTable = o.CreatePDFTable(4, x);
            pTable.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("费用名称");
            o.AddToCell2("费率(%)");
            o.AddToCell2("金额(元)");
            return pTable;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZlje(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section psection = pdfGenerate.CreateSection("单项工程总价", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单项工程总价"), psection);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("  ");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\n" + "    " + "(" + globalCache.strDwgcBH + ")");

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), psection);
            var pTable = CreateTable(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9);
            // Every 各单位工程总价表数据 element under /tzbf_zlje/表数据 becomes one four-cell row. If none
            // match, only the total row is written, with a sum of 0.
            var xmlNodeLists = globalCache.doc_temp.SelectNodes("/tzbf_zlje/表数据/各单位工程总价表数据");
            decimal decHj1 = 0;
            for (int i = 0; i < xmlNodeLists.Count; i++)
            {
                XmlNode xmlNode = xmlNodeLists[i];
                var xmlElement = (XmlElement)xmlNode;
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("项目"), 1, 1);
                // An empty 金额(元) counts as 0, and other text that is not a number makes
                // Convert.ToDecimal throw.
                decHj1 = decHj1 + System.Convert.ToDecimal(xmlElement.GetAttribute("金额(元)") == "" ? "0" : xmlElement.GetAttribute("金额(元)"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("金额(元)")), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("备注"), 1, 1);
            }
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            // Only the sum is rounded, to two places away from zero: 10.125 becomes 10.13. The
            // last cell is left empty so the row fills all four columns.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decHj1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pTable, psection);
            pdfGenerate.NewSectionPage(psection);
        }
    }
}
