/*
 * Writes the bidder price and score summary chapter from cached XML nodes. WriteDxhz adds a title
 * and the cached project name, and gets the header-ready table from CreateTable. It writes one row
 * per quote-information node and a closing totals row, then places the table in the chapter and
 * the chapter in the document. Each bidder's group score is the sum of the node's two mark
 * attributes.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using StringResources;
using System;
using System.Xml;

namespace App.Reports2
{
    public partial class XmlSummaryWriter
    {
        /// <summary>
        /// Same header as the database writers, but widths 1:5:3:2:2:2 give the name and price
        /// columns more room.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 9.0f, 1);
            iTextSharp.text.pdf.PdfPTable tb = pdfGenerate.CreatePDFTable(6, new float[] { 1f, 5f, 3f, 2f, 2f, 2f });
            tb.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("投标人名称");
            pdfGenerate.AddToCell2("投标报价(元)");
            iTextSharp.text.pdf.PdfPTable tb2 = pdfGenerate.CreatePDFTable(new float[] { 2f, 2f, 2f });
            tb2.AddCell(pdfGenerate.CreateCell2("评审组成员", 1, 3));
            tb2.AddCell(pdfGenerate.CreateCell2("暗标得分"));
            tb2.AddCell(pdfGenerate.CreateCell2("明标得分"));
            tb2.AddCell(pdfGenerate.CreateCell2("总分"));
            pdfGenerate.AddToCell2(tb2, 1, 3);
            return tb;
        }

        public static void WriteDxhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Chapter chapter = pdfGenerate.CreateChapter("投标人报价及评审成员评分汇总表");
            pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 18.0f, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "投标人报价及评审成员评分汇总表"), chapter);
            pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 9.0f);
            Phrase ph = pdfGenerate.CreatePhrase("项目名称：");
            Chunk ck = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(ph, ck), chapter);
            PdfPTable tb = CreateTable(pdfGenerate);
            // Body font is reset because CreateTable left the header font set.
            pdfGenerate.SetFont(StringTable.SHhuG63R74(0), 9.0f);
            // totalMark3 sums the per-row group scores, while totalMark4 sums F_MARK3 and
            // totalMark5 sums F_MARK4.
            decimal totalPrice = 0;
            decimal totalMark3 = 0;
            decimal totalMark4 = 0;
            decimal totalMark5 = 0;
            int index = 1;
            XmlNodeList elements = globalCache.ReadNodes("Z_EVL_EXBQUOTEINFO");
            foreach (XmlNode node in elements)
            {
                // A node that is not an element makes this cast throw. GetAttribute gives an empty
                // string for a missing attribute, which is read as 0, so F_MARK3 "30.5" with no
                // F_MARK4 gives 30.5.
                XmlElement element = (XmlElement)node;
                decimal mark3_ = System.Convert.ToDecimal(element.GetAttribute("F_MARK3") == "" ? "0" : element.GetAttribute("F_MARK3")) + System.Convert.ToDecimal(element.GetAttribute("F_MARK4") == "" ? "0" : element.GetAttribute("F_MARK4"));
                // Post-increment prints the current index, starting at 1, then advances it. Price
                // and both marks go out as raw attribute text, unrounded.
                pdfGenerate.AddToCell2((index++).ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute("F_ENTERPRISENAME"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("F_QUOTEPRICE")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(mark3_.ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("F_MARK3")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("F_MARK4")), 1, 1);
                totalPrice += System.Convert.ToDecimal(element.GetAttribute("F_QUOTEPRICE") == "" ? "0" : element.GetAttribute("F_QUOTEPRICE"));
                totalMark3 += mark3_;
                totalMark4 += System.Convert.ToDecimal(element.GetAttribute("F_MARK3") == "" ? "0" : element.GetAttribute("F_MARK3"));
                totalMark5 += System.Convert.ToDecimal(element.GetAttribute("F_MARK4") == "" ? "0" : element.GetAttribute("F_MARK4"));
            }
            // Only the three score totals are rounded half away from zero to two places, so 12.345
            // becomes 12.35.
            pdfGenerate.AddToCell2("合计", 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(totalPrice.ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalMark3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalMark4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalMark5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table goes in through AddInSection, and the chapter is then added with
            // AddInChapter.
            pdfGenerate.AddInSection(tb, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
