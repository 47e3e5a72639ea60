/*
 * Writes a section that lists priced entries selected from the cached document by an XPath query,
 * one seven-column row each, and ends it with a total row. The amount in that row is the rounded
 * sum of one attribute across all rows. WriteSummarySection sets the title and caption, gets the
 * header from CreateTable, fills the rows while summing, appends the total, then adds the table
 * and starts a new page.
 */
using System;
using System.Text;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text;
using iTextSharp.text.html;
using System.Xml;
using PdfReports2;
using PdfWriterDialog;
using System.Runtime.CompilerServices;
namespace PdfReports2
{
    public class FbfxSummaryReport
    {
        /// <summary>
        /// 分部分项中间暂估价的表格
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            // Seven width entries for seven columns; the second, at 4 of 15, is the widest.
            float[] cellsWidth = new float[] { 1, 4, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, cellsWidth);
            // No font is set in this method, so the heading cells use the font the caller set
            // last, which is 9 points in WriteSummarySection. The seven headings below fill
            // exactly one row.
            table.HeaderRows = 1;
            //编号
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(8)));
            //名称
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(135436)));
            //规格型号
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(133856)));
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(142680)));
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(142698)));
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(137036)));
            //备注
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(1620)));
            return table;
        }

        /// <summary>
        /// 输出分部分项暂估价表格
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSummarySection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //绘制标题
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(142716), 1, globalCache.chap);
            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(142716)), section);

            pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9);

            Phrase phrase1 = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(134));
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section);
            //绘制文档中的表格
            PdfPTable table = CreateTable(pdfGenerate);

            //读取并绘制数据
            XmlNodeList nPseudoList = globalCache.doc_temp.SelectNodes((StringResources.StringTable.GetString(142758)));
            // Running total kept as decimal, so amounts add up without binary floating-point
            // error.
            decimal ZHJ = 0;
            for (int i = 0; i < nPseudoList.Count; i++)
            {
                XmlNode nPseudo = nPseudoList[i];
                XmlElement eFbgc = (XmlElement)nPseudo;

                pdfGenerate.AddToCell2(eFbgc.GetAttribute(StringResources.StringTable.GetString(8)));
                pdfGenerate.AddToCell2_Left(eFbgc.GetAttribute(StringResources.StringTable.GetString(135436)), 1, 1);
                pdfGenerate.AddToCell2_Left(eFbgc.GetAttribute(StringResources.StringTable.GetString(133856)), 1, 1);
                // The row shows the raw attribute through ConvertJE; rounding is applied only to
                // the total.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(eFbgc.GetAttribute(StringResources.StringTable.GetString(133130))), 1, 1);
                // Columns five and six are left blank in every data row.
                pdfGenerate.AddToCell2((""));
                pdfGenerate.AddToCell2((""));
                pdfGenerate.AddToCell2_Left(eFbgc.GetAttribute(StringResources.StringTable.GetString(1620)), 1, 1);

                // GetAttribute returns an empty string for a missing attribute, so a missing
                // amount and an empty one both fall back to a replacement string from the table.
                // Any other non-numeric text makes Convert.ToDecimal throw a FormatException, and
                // parsing follows the current culture.
                ZHJ += Convert.ToDecimal(eFbgc.GetAttribute(StringResources.StringTable.GetString(133130)) == "" ? StringResources.StringTable.GetString(2130) : eFbgc.GetAttribute(StringResources.StringTable.GetString(133130)));
            }
            //合计
            pdfGenerate.AddToCell2((StringResources.StringTable.GetString(5256)), 1, 3);
            // The sum is rounded once, to 2 places with midpoints away from zero: 12.345 becomes
            // 12.35, where the default banker's rounding would give 12.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ZHJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2((""));
            pdfGenerate.AddToCell2((""));
            pdfGenerate.AddToCell2((""));

            pdfGenerate.AddInSection(table, section);

            //分页
            pdfGenerate.NewSectionPage(section);
        }
    }
}
