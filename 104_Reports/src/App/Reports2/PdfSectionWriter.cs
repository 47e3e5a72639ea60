/*
 * Lays out one section of a PDF report: a heading, a package line, and a seven-column table with
 * one row per bid element read from the cached XML and a final total row. The caller supplies the
 * PDF helper and the cache holding the chapter, the package name and the XML document.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
namespace App.Reports2
{
    public class PdfSectionWriter
    {
        private static PdfPTable CreateBFSummaryTable(PDFGenerate pdfGenerate)
        {
            // The bold 9pt font is set before the header cells, and the regular font is restored
            // later before the data rows.
            pdfGenerate.SetFont(PDFGenerate.KAITI_FONT, 9.0f, Font.BOLD);
            float[] widths = new float[] { 1, 4, 2, 4, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
            // In iTextSharp, HeaderRows = 1 repeats the first row, which holds the seven titles
            // added below, on each page the table spans.
            table.HeaderRows = 1;

            // The seven header cells are added right after the table is created, so they form its
            // first row and match the seven widths.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("竞标货物");
            pdfGenerate.AddToCell2("投标总价（万元）");
            pdfGenerate.AddToCell2("不响应招标文件竞标实质性要求的标项");
            pdfGenerate.AddToCell2("投标人逃标原因");
            pdfGenerate.AddToCell2("备注");
            pdfGenerate.AddToCell2("投标人情况");
            return table;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCaseSection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section part2 = pdfGenerate.CreateSection("正常标混状消息", 1, globalCache.chap);

            pdfGenerate.SetFont(PDFGenerate.KAITI_FONT, 18.0f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,
                    "正常标混状消息"), part2);

            pdfGenerate.SetFont(PDFGenerate.KAITI_FONT, 9.0f);
            Phrase phrase = pdfGenerate.CreatePhrase("包件：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), part2);

            PdfPTable bf_summaryTable = CreateBFSummaryTable(pdfGenerate);

            pdfGenerate.SetFont(PDFGenerate.KAITI_FONT, 9.0f);
            //获取此项目的投标
            XmlNodeList Bfs = globalCache.doc_temp.SelectNodes("/dataroot/BFRA/R0");
            // Accumulates the raw C_TENDERPRICE values. With zero bid nodes, it stays 0.0 and only
            // the total row is written.
            double Bfs_C_TENDER_PRICEZS = 0.0;
            for (int i = 0; i < Bfs.Count; i++)
            {
                XmlElement BfXE = (XmlElement)Bfs[i];

                //序号     
                pdfGenerate.AddToCell2(BfXE.GetAttribute("RA"));

                pdfGenerate.AddToCell2_Left(BfXE.GetAttribute("C_BID_NAME"), 1, 1);

                // The price goes in column 3 from C_TENDERPRICE, as does the total. Column 7 uses
                // C_TENDER_PRICE instead.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(BfXE.GetAttribute("C_TENDERPRICE")), 1, 1);

                pdfGenerate.AddToCell2_Left(BfXE.GetAttribute("C_NOTRESPOND"), 1, 1);

                pdfGenerate.AddToCell2_Left(BfXE.GetAttribute("C_DISPOSALDESC"), 1, 1);

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(BfXE.GetAttribute("C_REMARK")), 1, 1);

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(BfXE.GetAttribute("C_TENDER_PRICE")), 1, 1);

                Bfs_C_TENDER_PRICEZS += Convert.ToDouble(BfXE.GetAttribute("C_TENDERPRICE") == "" ? "0" : BfXE.GetAttribute("C_TENDERPRICE"));
            }
            // Spans two columns so that the rounded total lands in the third, which is the
            // C_TENDERPRICE column.
            pdfGenerate.AddToCell2("投标总价", 1, 2);


            // Rounds half away from zero to two decimals: a sum of 10.125 and 5 gives 15.125,
            // which becomes 15.13.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(Bfs_C_TENDER_PRICEZS, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The blank four-column span brings the total row to seven columns: 2 + 1 + 4.
            pdfGenerate.AddToCell2("", 1, 4);

            pdfGenerate.AddInSection(bf_summaryTable, part2);

            // Runs only after the table is in the section.
            pdfGenerate.NewSectionPage(part2);
        }
    }
}
