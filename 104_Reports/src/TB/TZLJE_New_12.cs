/*
 * Lays out a titled PDF section with strDwgcMC and strDwgcBH under the heading, then a four-column
 * table with one row per matching element in doc_temp, closed by a total row. Font changes and
 * cells all pass through the same PDFGenerate instance, so the table must be created before rows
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
    public class tZLJE_New_12
    {
        /// <summary>
        /// The relative widths are 1:4:2:3. HeaderRows = 1 makes the first row repeat on each page
        /// that the table spans.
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
            // Leaves the header font set by CreateTable, so data rows use the plain size-9 font.
            pdfGenerate.SetFont("宋体", 9);
            // Each 各单位工程总价表数据 element under /tzbf_zlje/表数据 adds four cells. With no matches, only
            // the total row appears, showing a sum of 0.
            var xmlNodeLists = globalCache.doc_temp.SelectNodes("/tzbf_zlje/表数据/各单位工程总价表数据");
            decimal decHj1 = 0;
            for (int i = 0; i < xmlNodeLists.Count; i++)
            {
                XmlNode xmlNode = xmlNodeLists[i];
                var xmlElement = (XmlElement)xmlNode;
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("项目"), 1, 1);
                // An empty 金额(元) is read as 0, and non-numeric text throws in Convert.ToDecimal.
                decHj1 = decHj1 + System.Convert.ToDecimal(xmlElement.GetAttribute("金额(元)") == "" ? "0" : xmlElement.GetAttribute("金额(元)"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("金额(元)")), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("备注"), 1, 1);
            }
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            // Only the total is rounded, to two places away from zero, so 7.455 prints as 7.46.
            // The final empty cell completes the fourth column.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decHj1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pTable, psection);
            pdfGenerate.NewSectionPage(psection);
        }
    }
}
