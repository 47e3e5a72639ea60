/*
 * Renders the specialist-works provisional price table as its own PDF section: a bold title, a
 * project name line, then a seven-column table with one row per ZygczgMx element in the cached
 * XML. The header row is built first, then the data rows, then a total row. Cells are added
 * through pdfGenerate rather than to the table object, so the order of the cell calls decides
 * which column each value lands in. Only provisional amounts are filled and summed; the settlement
 * and difference columns stay empty.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace TenderReports
{
    public class tZYGC_Stream
    {
        #region private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);

            // Seven weights, one per header cell below; the count must match the 7 passed to
            // CreatePDFTable.
            float[] width = new float[7] { 1, 3, 3, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, width);
            // Marks the first row as the header, so iTextSharp repeats it on each page the table
            // spans.
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程名称");
            pdfGenerate.AddToCell2("工程内容");
            pdfGenerate.AddToCell2("暂估金额（元）");
            pdfGenerate.AddToCell2("结算金额（元）");
            pdfGenerate.AddToCell2("差额±（元）");
            pdfGenerate.AddToCell2("备注");

            return table;
        }
        #endregion


        #region 专业工程暂估价及结算价表
        public static void WriteProvisionalPriceTable(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            //创建章节
            iTextSharp.text.Section section = pdfGenerate.CreateSection("专业工程暂估价及结算价表", 1, globalCache.chap);

            //创建表头（大标题）
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "专业工程暂估价及结算价表"), section);

            //创建报表部分
            pdfGenerate.SetFont("宋体", 9);
            Phrase p1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk blank01 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, blank01), section);

            PdfPTable table = TableHeader(pdfGenerate);

            //循环生成报表内容
            System.Xml.XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("Dwgcxx/Zygczg/ZygczgMx");

            decimal dcmZgje = 0;
            for (int i = 0; i < nodeList.Count; i++)
            {
                XmlNode node = nodeList[i];
                XmlElement ele = (XmlElement)node;

                pdfGenerate.AddToCell2(ele.GetAttribute("Xh"));
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("Mc"));
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("Gcnr"));
                //合计暂估金额
                dcmZgje = dcmZgje + System.Convert.ToDecimal(ele.GetAttribute("Je") == "" ? "0" : ele.GetAttribute("Je"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Je")));
                // The settlement and difference columns are left blank for each row.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(ele.GetAttribute("Bz"));
            }
            //添加“合计”行
            pdfGenerate.AddToCell2("合计", 1, 3);
            // Rounds the total to cents, with halves going away from zero, for example 1.005
            // becomes 1.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dcmZgje, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // The table is added to the section only after the total row is complete.
            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }
        #endregion
    }
}
