/*
 * Builds one PDF section with a seven-column table of the nested children elements under the
 * scopeWorkBill node, placed after a large title and a project-name line.
 * WriteCompactSevenColumnSection creates the section and builds the header through CreateTable.
 * The recursive DealData then adds one row per element, and a blank row is appended before the
 * table goes into the section. Cells are added through the PDFGenerate object, not the table, so
 * these calls must stay in this order.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace PdfReports4
{
    /// <summary>
    /// 总承包服务费，余额表数据格式
    /// </summary>
    public class CompactSevenColumnReportWriter
    {
        /// <summary>
        /// 创建表格
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont(BaseFont.STSONG, 9f);
            // Relative widths sum to 15, so the name column gets 4/15 of the table width, the
            // first column 1/15 and each of the others 2/15.
            float[] headerwidths = { 1, 4, 2, 2,2,2 , 2 };
            PdfPTable table = o.CreatePDFTable(7, headerwidths);
            // Repeats the first row, the header, on every page the table spans.
            table.HeaderRows = 1;
            o.AddToCell2("子目号");
            o.AddToCell2("子目名称");
            o.AddToCell2("中标价");
            o.AddToCell2("单位");
            o.AddToCell2("基础工程量");
            o.AddToCell2("基础综合单价");
            o.AddToCell2("备注");
            return table;
        }

        public static void WriteCompactSevenColumnSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section Section3 = pdfGenerate.CreateSection("总承包服务费（余额表）", 1, globalCache.chap);

            pdfGenerate.SetFont(BaseFont.STSONG, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "总承包服务费（余额表）"), Section3);

            pdfGenerate.SetFont(BaseFont.STSONG, 9);
            Phrase ph4 = pdfGenerate.CreatePhrase("工程名称: ");
            Chunk ch3 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph4, ch3), Section3);


            PdfPTable table3 = CreateTable(pdfGenerate);
            // This starts from the scopeWorkBill node; DealData lists every "children" node beneath
            // it, not the node itself.
            XmlNode officeList = globalCache.ReadNode("//scopeWorkBill");
            DealData(pdfGenerate, globalCache, officeList);
            // Seven empty cells form one blank closing row, one cell per column.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table3, Section3);

            pdfGenerate.NewSectionPage(Section3);
        }

        private static void DealData(PDFGenerate o, GlobalCache globalCache, XmlNode officeList)
        {
            // Depth-first: each element's row is written before its children's rows, so nested
            // items follow their parent directly.
            foreach (XmlNode node in officeList.SelectNodes("children"))
            {
                XmlElement ele = (XmlElement)node;
                o.AddToCell2(ele.GetAttribute("ID"));
                o.AddToCell2_Left(ele.GetAttribute("name"));
                o.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("ZBPrice")));//中标价（元）
                o.AddToCell2_Left(ele.GetAttribute("unit"));//单位
                o.AddToCell2_Left(ele.GetAttribute("amount"));//基础工程量
                o.AddToCell2("");//基础综合单价
                o.AddToCell2("");//备注
                DealData(o, globalCache, node);
            }
        }
    }
 }
