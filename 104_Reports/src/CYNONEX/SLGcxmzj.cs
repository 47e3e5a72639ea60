/*
 * Renders a project total price table as its own PDF chapter. It writes a title and project-name
 * line, then a four-column table with one row per top-level Qdbt group under /JingJiBiao/Gczj,
 * showing that group's Hj amount. It accumulates those amounts, appends a row numbered 99 for the
 * provisional sum taken from the root's Zlj attribute, and a row numbered 100 for the grand total.
 * Cells carry no row or column positions, so each successive block of four cell calls forms one
 * row.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace CYNONEX
{
    class SLGcxmzj
    {
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 10, 1);
            float[] rct1 = new float[] { 1, 4, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(4, rct1);
            // These four calls fill the header row because the table has four columns.
            pdfGenerate.AddToCell2("组号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("金额(元)");
            pdfGenerate.AddToCell2("备注");
            return table;
        }        

        public static void WriteSLGcxmzj(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            string strXmmc, strXmbh;
            string strBz = "";
            double mJe = 0;
            double mHj = 0;
            Chapter chapter = pdfGenerate.CreateChapter("工程项目总价表");
            pdfGenerate.SetFont("黑体", 16, 1);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "工程项目总价表"), chapter);
            pdfGenerate.SetFont("黑体", 12, 1);
            Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
            pdfGenerate.SetFont("楷体", 12);
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase1, chunk1), chapter);

            //创建表头
            PdfPTable table = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 11);
            // Only Qdbt elements that are direct children of Gczj are listed here; nested groups
            // are not added separately.
            XmlNodeList xmlNodeList = globalCache.ReadNodes("/JingJiBiao/Gczj/Qdbt");
            foreach (XmlElement node in xmlNodeList)
            {
                strXmbh = node.GetAttribute("Xmbh");
                strXmmc = node.GetAttribute("Xmmc");
                // An empty Hj counts as 0. Non-numeric text makes double.Parse throw, which ends
                // the report.
                mJe = double.Parse(node.GetAttribute("Hj") == "" ? "0" : node.GetAttribute("Hj"));
                strBz = node.GetAttribute("Bz");
                mHj += mJe;
                pdfGenerate.AddToCell2(strXmbh);
                pdfGenerate.AddToCell2_Left(strXmmc, 1, 1);
                // The per-group amount is printed with plain ToString(), while the 99 and 100 rows
                // are rounded to 2 places and formatted with ConvertJE.
                pdfGenerate.AddToCell2_Right(mJe.ToString(), 1, 1);
                pdfGenerate.AddToCell2_Left(strBz, 1, 1);
            }
            XmlNode jingJiBiao = globalCache.ReadNode("/JingJiBiao");
            // The Zlj attribute is read from the root JingJiBiao element.
            XmlElement el = (XmlElement)jingJiBiao;
            //暂列金
            string strZLJ = el.GetAttribute("Zlj");
            double dZLJ = Convert.ToDouble(strZLJ == "" ? "0" : strZLJ);
            pdfGenerate.AddToCell2("99");
            pdfGenerate.AddToCell2_Left("暂列金", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dZLJ, 2).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Left("金额", 1, 1);
            //总计
            pdfGenerate.AddToCell2("100");
            pdfGenerate.AddToCell2_Left("总计：", 1, 1);
            // For example, groups with Hj 100.5 and 200 plus a Zlj of 50 give a total of 350.5.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((mHj + dZLJ), 2).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Left("100=1+2+3+…+99", 1, 1);

            pdfGenerate.AddInChapter(table, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
