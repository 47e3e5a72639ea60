/*
 * Writes a section that lists the nested children elements under the first Step node as a
 * five-column table of work items, after a title and a project-name line. WriteQtxm sets up the
 * section and the header through CreateTable. DealData then recursively adds one five-cell row per
 * element, and a blank closing row is appended before the table is added and the section page is
 * started.
 */
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace PdfReports4
{
    /// <summary>
    /// 其他项目(服务业)
    /// </summary>
    public class FiveColumnReportWriter
    {
        /// <summary>
        /// 创建表格
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont(BaseFont.STSONG, 9f);
            // Relative widths sum to 12, so the work-content column takes 4/12 of the width and
            // the first column 1/12.
            float[] headerwidths = { 1, 4,2,2,3 };
            PdfPTable table = o.CreatePDFTable(5, headerwidths);
            table.HeaderRows = 1;
            o.AddToCell2("序 号");
            o.AddToCell2("工作内容");
            o.AddToCell2("金额(元)");
            o.AddToCell2("说 明");
            o.AddToCell2("备 注");
            return table;
        }

        public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section Section3 = pdfGenerate.CreateSection("其他项目工程费表", 1, globalCache.chap);

            pdfGenerate.SetFont(BaseFont.STSONG, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其他项目工程费表"), Section3);

            pdfGenerate.SetFont(BaseFont.STSONG, 9);
            Phrase ph4 = pdfGenerate.CreatePhrase("工程名称: ");
            Chunk ch3 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph4, ch3), Section3);


            PdfPTable table3 = CreateTable(pdfGenerate);
                XmlNode officeNode = globalCache.ReadNode("//Step");

            DealData(pdfGenerate, globalCache, officeNode);
            // Blank closing row: this call takes extra arguments, and the three plain cells after
            // it complete the row.
            pdfGenerate.AddToCell2("", 1, 2);

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table3, Section3);
            pdfGenerate.NewSectionPage(Section3);
        }

        private static void DealData(PDFGenerate o, GlobalCache globalCache, XmlNode officeNode)
        {  
            List<XmlNode> nodeList = officeNode.SelectNodes("children").Cast<XmlNode>().ToList();

            foreach (XmlNode node in nodeList)
            {
                XmlElement ele = (XmlElement)node;
                o.AddToCell2(ele.GetAttribute("ID"));//序号
                o.AddToCell2_Left(ele.GetAttribute("name"));//工作内容
                // GetAttribute returns an empty string for a missing attribute, so the amount is
                // printed unless hasZero is exactly the lowercase text true.
                if (ele.GetAttribute("hasZero").ToString() == "true")
                    o.AddToCell2("");//金额
                else
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("money")));//金额
                // The 说明 column is left empty, and the description attribute fills the 备注 column.
                o.AddToCell2("");
                o.AddToCell2_Left(ele.GetAttribute("description"));
                // Recursion puts each element's nested children directly below its own row.
                DealData(o,globalCache,node);
            }
        }
    }
}
