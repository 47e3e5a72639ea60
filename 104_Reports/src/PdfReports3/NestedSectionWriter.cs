/*
 * Builds the same maximum bid limit chapter, but walks the item tree under TB/zlje_baseinfo
 * instead of a single level. Each top-level item row is followed at once by rows for all its
 * nested items, depth first, in the same five-column table. Only top-level amounts go into the
 * total row; nested rows show their amounts without adding to it.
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
    public class NestedSectionWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]

        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {

            pdfGenerate.SetFont(iTextSharp.text.pdf.BaseFont.EMBEDDED, 9);

            float[] widths = { 1f, 4f, 2f, 2f, 3f };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(5, widths);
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
            XmlNode xn = globalCache.ReadNode("TB/zlje_baseinfo");
            // This takes only the direct item children of the base node; deeper levels are reached
            // through WriteZlje2.
            XmlNodeList xnl = xn.SelectNodes("item");
            foreach (XmlNode node in xnl)
            {
                XmlElement xe = (XmlElement)node;
                pdfGenerate.AddToCell2(xe.GetAttribute("TAG2"));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("TAG3"),1,1);
                pdfGenerate.AddToCell2(xe.GetAttribute("TAG4"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("TAG5")),1,1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("TAG6"),1,1);
                // The call comes after the parent's five cells, so children appear directly
                // beneath their parent row.
                WriteZlje2(pdfGenerate, globalCache, node);
                // Blank amounts count as zero, and non-numeric text makes Convert.ToDecimal throw.
                // The sum is rounded away from zero at the end, so 7.005 becomes 7.01.
                v_te += Convert.ToDecimal((xe.GetAttribute("TAG5") == "") ? "0" : xe.GetAttribute("TAG5"));
            }
            // Spanning three columns, the label plus the amount and blank cells fill the
            // five-column row.
            pdfGenerate.AddToCell2("合    计", 1, 3);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v_te, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(zlje, chapter);

            pdfGenerate.NewSectionPage(chapter);
        }

        /// <summary>
        /// Writes a row for each item child of xnp, then recurses into that child before moving to
        /// the next sibling, giving a pre-order listing. Recursion stops at items with no item
        /// children.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteZlje2(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode xnp)
        {

            ////查找节点并添加
            XmlNodeList xnl = xnp.SelectNodes("item");
            foreach (XmlNode node in xnl)
            {
                XmlElement xe = (XmlElement)node;
                pdfGenerate.AddToCell2(xe.GetAttribute("TAG2"));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("TAG3"),1,1);
                pdfGenerate.AddToCell2(xe.GetAttribute("TAG4"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("TAG5")),1,1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("TAG6"),1,1);
                WriteZlje2(pdfGenerate, globalCache, node);
            }

        }
    }
}
