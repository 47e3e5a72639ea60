/*
 * Builds a project total price chapter with one row per top-level Qdbt element under
 * /JingJiBiao/Gczj and a closing total row. WriteSLGcxmzj writes a title and the project name,
 * then gets a four-column header table from TableHeader. It parses each group's Hj amount, adds it
 * to a running sum, and writes the row through AddCell. After the loop it writes the sum on the
 * next row.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using ElvaLio;

namespace Boq.Reports
{
    class ProjectTotalPriceReport
    {
        /// <summary>
        /// Four columns with weights 1:4:2:2; the header uses row 0, so data rows start at 1.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 10, Font.BOLD);

            float[] widths = { 1, 4, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(4, widths);
            pdfGenerate.AddToCell2("组号", 0, 0, 1, 1, ALIGN.CENTER);
            pdfGenerate.AddToCell2("项目名称", 0, 1, 1, 1, ALIGN.CENTER);
            pdfGenerate.AddToCell2("金额(元)", 0, 2, 1, 1, ALIGN.CENTER);
            pdfGenerate.AddToCell2("备注", 0, 3, 1, 1, ALIGN.CENTER);
            return table;

            
        }

        /// <summary>
        /// The amount is shown with Je.ToString() under the current culture, with no StrConvert
        /// formatting.
        /// </summary>
        private static void AddCell(PDFGenerate pdfGenerate, String Xh, int index, String strMC, double Je,string Bz)
        {
            pdfGenerate.SetFont("宋体", 11f);
            pdfGenerate.AddToCell2(Xh, index, 0, 1, 1, ALIGN.CENTER, 1);
            pdfGenerate.AddToCell2(strMC, index, 1, 1, 1, ALIGN.LEFT, 1);
            pdfGenerate.AddToCell2(Je.ToString(), index, 2, 1, 1, ALIGN.RIGHT, 1);
            pdfGenerate.AddToCell2(Bz, index, 3, 1, 1, ALIGN.RIGHT, 1);
        }

        public static void WriteSLGcxmzj(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
           //获取工程汇总
            String strXh = "";
            string strName;
            string strBz = "";
            int index = 1;
           
            double doubTzje = 0;
            double doubAllAze = 0;
            Chapter chapter = pdfGenerate.CreateChapter("工程项目总价表");
            pdfGenerate.SetFont("黑体", 16f, Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "工程项目总价表"), chapter);

            #region 读取工程信息
            pdfGenerate.SetFont("黑体", 12, Font.BOLD);
            Phrase pPhrase = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont("楷体", 12);
            Chunk cPhrase = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(pPhrase, cPhrase), chapter);
            #endregion
            PdfPTable table = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 11f);
            //获取汇总
            XmlNodeList xnHzList = globalCache.ReadNodes("/JingJiBiao/Gczj/Qdbt");
            XmlElement xe;
            foreach (XmlNode xn in xnHzList)
            {
                xe = (XmlElement)xn;
                strXh = xe.GetAttribute("Xmbh");
                strName = xe.GetAttribute("Xmmc");
                // An empty Hj counts as 0; a non-empty value that is not a number makes
                // double.Parse throw a FormatException.
                doubTzje = double.Parse(xe.GetAttribute("Hj") == "" ? "0" : xe.GetAttribute("Hj"));
                strBz = xe.GetAttribute("Bz");
                doubAllAze += doubTzje;
                AddCell(pdfGenerate, strXh, index, strName, doubTzje,strBz);
                index++;
            }
            // The total lands on the row after the last group; for example, Hj values "100.5", ""
            // and "20" give rows 1 to 3 and a total of 120.5 on row 4. With no groups it is row 1
            // with 0.
            AddCell(pdfGenerate, "", index, "总计", doubAllAze, "");

            pdfGenerate.AddInChapter(table, chapter);

            pdfGenerate.AddInChapter(chapter, true);
            
        }
    }
}
