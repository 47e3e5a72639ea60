/*
 * Draws the bid-document cover page straight onto the PDF content layer at fixed coordinates. The
 * project name comes from the 投标项目 node, and the bidder name, legal representative and date come
 * from the 施工单位资质 node. The project name is split into rows of 20 characters, each drawn above an
 * underline. Every block below it is shifted down by ystep, so a longer project name pushes the
 * rest of the page down. All drawing happens inside one BeginText and EndText pair.
 */
using System;
using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.OracleClient;
using BaseObject;
using Utility;
using iTextSharp.text.pdf;
using iTextSharp.text;

using Alvorio.ZTB.Core;
using PdfWriterDialog;
namespace DocumentCovers
{
    public class BDCover_FM_BH 
    {
        /// <summary>
        /// 封面
        /// </summary>
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string strDate = string.Empty;
            // The cover chapter is added before drawing starts; everything below is placed by
            // absolute coordinates rather than through the chapter's layout flow.
            Chapter chapter = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chapter, true);




            //将投标项目名称绘制出来
            XmlNode node = globalCache.ReadNode("投标项目");
            XmlElement xe = (XmlElement)node;

            // Direct content ignores the document's flow layout: positions are absolute points
            // measured from the page's bottom-left corner.
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;

            // Every SetFontAndSize and ShowTextAligned call below must stay between this BeginText
            // and the EndText at the end.
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 23);
            string strXMMC = xe.GetAttribute("投标项目名称");

            // The project name has already been copied into strXMMC, so xe can be reused for the
            // company node. If that node is missing, casting null gives null and the later fields
            // fall back to empty strings.
            node = globalCache.ReadNode("施工单位资质");
            xe = (XmlElement)node;

            // Extra downward offset in points, added once for each project-name row beyond the
            // first; every later block subtracts it.
            int ystep = 0;

            int charCountPerRow = 20;
            // Ceiling division. A 45-character name gives 45 / 20 = 2 with remainder 5, so 3 rows;
            // an empty name gives 0 rows and nothing is drawn.
            int rowCount = strXMMC.Length % charCountPerRow == 0 ? strXMMC.Length / charCountPerRow : (strXMMC.Length / charCountPerRow) + 1;

            // Forty underscores, drawn under each row as the fill-in line.
            string strDX = "".PadLeft(charCountPerRow * 2, '_');
            for (int i = 0; i < rowCount; i++)
            {
                string strTemp = "";
                if (i == rowCount - 1)
                {
                    // The last row takes the leftover characters, or a full 20 when the length
                    // divides evenly; for 45 characters this is Substring(40, 5). Only the final
                    // underline is wrapped in 《 》.
                    strTemp = strXMMC.Substring(i * charCountPerRow, strXMMC.Length % charCountPerRow != 0 ? strXMMC.Length % charCountPerRow : charCountPerRow);
                    strDX = "《" + strDX + "》";
                }
                else
                {
                    strTemp = strXMMC.Substring(i * charCountPerRow, charCountPerRow);
                    // ystep grows only on non-final rows, so 3 rows give ystep = 60.
                    ystep = ystep + 30;
                }
                
                // Rows are 50 points apart starting at y = 762, and each underline sits 2 points
                // lower on the same centre line.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTemp, pdfGenerate.GetPageSize().Width / 2 + 18, 762 - (i * 50), 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strDX, pdfGenerate.GetPageSize().Width / 2 + 18, 760 - (i * 50), 0);
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投 标 文 件", pdfGenerate.GetPageSize().Width / 2 + 18, 580 - (ystep), 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投 标 人：", pdfGenerate.GetPageSize().Left + 50, 460 - (ystep), 0);
            strXMMC = xe == null ? "" : xe.GetAttribute("单位名称");

            //一行20字左右
            charCountPerRow = 20;
            // Same 20-character wrapping as the project name.
            rowCount = strXMMC.Length % charCountPerRow == 0 ? strXMMC.Length / charCountPerRow : (strXMMC.Length / charCountPerRow) + 1;

            strDX = "".PadLeft(charCountPerRow * 2, '_');
            for (int i = 0; i < rowCount; i++)
            {
                string strTemp = "";
                if (i == rowCount - 1)
                {
                    strTemp = strXMMC.Substring(i * charCountPerRow, strXMMC.Length % charCountPerRow != 0 ? strXMMC.Length % charCountPerRow : charCountPerRow);
                }
                else
                {
                    strTemp = strXMMC.Substring(i * charCountPerRow, charCountPerRow);
                }

                // The first row is raised by (rowCount - 1) * 20, so the last row always lands at
                // Height - 382 - ystep. With 2 rows they fall at Height - 362 and Height - 382.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp, pdfGenerate.GetPageSize().Left + 140, pdfGenerate.GetPageSize().Height - 382 + ((rowCount - 1) * 20) - i * (20) - ystep, 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人或授权委托人：", pdfGenerate.GetPageSize().Left + 50, 300 - (ystep), 0);
            strXMMC = xe == null ? "" : xe.GetAttribute("法定代表人");

            //一行20字左右
            charCountPerRow = 20;
            rowCount = strXMMC.Length % charCountPerRow == 0 ? strXMMC.Length / charCountPerRow : (strXMMC.Length / charCountPerRow) + 1;

            strDX = "".PadLeft(charCountPerRow * 2, '_');
            for (int i = 0; i < rowCount; i++)
            {
                string strTemp = "";
                if (i == rowCount - 1)
                {
                    strTemp = strXMMC.Substring(i * charCountPerRow, strXMMC.Length % charCountPerRow != 0 ? strXMMC.Length % charCountPerRow : charCountPerRow);
                }
                else
                {
                    strTemp = strXMMC.Substring(i * charCountPerRow, charCountPerRow);
                }

                // Same upward-growing layout as the bidder name, anchored 160 points lower at
                // Height - 542.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp, pdfGenerate.GetPageSize().Left + 140, pdfGenerate.GetPageSize().Height - 542 + ((rowCount - 1) * 20) - i * (20) - ystep, 0);
            }


            strDate = xe == null ? "" : xe.GetAttribute("投标日期");

            //时间
            if (strDate.Length == 0)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", pdfGenerate.GetPageSize().Width / 2 - 15, 220 - (ystep), 0);
            }
            else
            {
                DateTime dt = Convert.ToDateTime(strDate);
                // The stored value is re-rendered as a four-digit year, a two-digit month and a
                // two-digit day, joined by the 年月日 characters.
                string sdt = dt.ToString("yyyy年MM月dd日");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, sdt, pdfGenerate.GetPageSize().Width / 2 - 15, 220 - (ystep), 0);
            }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日      期：", pdfGenerate.GetPageSize().Left + 50, 220 - (ystep), 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            // Two small 签章处 markers sit at Left + 300 beside the bidder and representative blocks,
            // shifted by ystep like everything else.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "签章处", pdfGenerate.GetPageSize().Left + 300, 450 - (ystep), 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "签章处", pdfGenerate.GetPageSize().Left + 300, 290 - (ystep), 0);


            cb.EndText();
        }
    }
}
