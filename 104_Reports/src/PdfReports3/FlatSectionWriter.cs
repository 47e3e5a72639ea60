/*
 * Builds the maximum bid limit chapter: a bold heading, a project name line, then a five-column
 * table with one row per item node from the cache, closed by a total row. Cells go in through
 * pdfGenerate in call order, so each row must supply exactly five cells.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Runtime.CompilerServices;
using PdfWriterDialog;

namespace PdfReports3
{
    public class FlatSectionWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {

            pdfGenerate.SetFont(iTextSharp.text.pdf.BaseFont.EMBEDDED, 9);

            // These are relative widths that sum to 12, so the content column takes 4/12, one
            // third, of the table width.
            float[] widths = { 1f, 4f, 2f, 2f, 3f };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(5, widths);
            // The first row, holding the five captions added next, is repeated at the top of each
            // page the table spans.
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("内容");
            pdfGenerate.AddToCell2("金额(万元)");
            pdfGenerate.AddToCell2("备注");
            pdfGenerate.AddToCell2("招标人承诺");

            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZlje(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //定义章节
            Section chapter = pdfGenerate.CreateSection("最高投标限价", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.EMBEDDED, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "最高投标限价"), chapter);

            pdfGenerate.SetFont(BaseFont.EMBEDDED, 9);
            Phrase ph = pdfGenerate.CreatePhrase("工程名称：");
            Chunk ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, ck), chapter);

            PdfPTable zlje = CreateHeaderTable(pdfGenerate);
            decimal v_te = 0;

            ////查找节点并添加
            XmlNodeList xnl = globalCache.ReadNodes("TB/zlje_baseinfo/item/item/");
            foreach (XmlNode node in xnl)
            {
                XmlElement xe = (XmlElement)node;
                pdfGenerate.AddToCell2(xe.GetAttribute("TAG2"));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("TAG3"),1,1);
                pdfGenerate.AddToCell2(xe.GetAttribute("TAG4"));
                // Blank amounts count as zero, but any other non-numeric text makes
                // Convert.ToDecimal throw and stops the chapter.
                v_te += Convert.ToDecimal((xe.GetAttribute("TAG5") == "") ? "0" : xe.GetAttribute("TAG5"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("TAG5")),1,1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("TAG6"),1,1);
            }
            // With span arguments 1 and 3, the label plus the amount and blank cells fill all five
            // columns.
            pdfGenerate.AddToCell2("合    计", 1, 3);
            // Rounding is away from zero to two places, so a sum of 12.345 shows as 12.35 rather
            // than the banker's 12.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v_te, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(zlje, chapter);

            pdfGenerate.NewSectionPage(chapter);
        }


    }
}
