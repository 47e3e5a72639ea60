/*
 * Builds a PDF section with a five-column summary table for the unit project chosen by
 * cache.strDwgcBH. The section holds a title, the project name and number, one row per child of
 * the unit project's b element, and a closing row with the rounded sum of their 预算价 values.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;
using ElvaLio;

namespace Slkdo1hmxQvdmiJWks
{
    class SummarySectionWriter
    {
        static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont("宋体", 10, 1);
            float[] widths = { 1.0f, 4.0f, 2.0f, 2.0f, 2.0f };
            iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("单位工程名称");
            pdf.AddToCell2("单方造价");
            pdf.AddToCell2("预算价");
            pdf.AddToCell2("备注");
            return table;
        }
        static void WriteUnitRow(PDFGenerate pdf, XmlElement element , int rowIndex)
        {
            pdf.AddToCell2(element.GetAttribute("序号"));
            pdf.AddToCell2_Left(element.GetAttribute("单位工程名称"), 1,1);
            pdf.SetFont("宋体", 10);
            pdf.AddToCell2_Right(element.GetAttribute("单方造价"), 1,1);
            pdf.AddToCell2_Right(element.GetAttribute("预算价"), 1,1);
            // The remark column is always left blank for unit rows.
            pdf.AddToCell2_Left("", 1, 1);
        }
        public static void WriteSummarySection(PDFGenerate pdf, GlobalCache cache)
        {
            XmlNode node = cache.ReadNode("/data/b/1/b");
            XmlElement projectElement = (XmlElement)node;
            int rowIndex = 1;
            iTextSharp.text.Section section = pdf.CreateSection("工程特征", 1, cache.chap);
            pdf.SetFont("宋体", 16, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, "                   投标总价表"), section);
            pdf.SetFont("宋体", 12, 1);
            iTextSharp.text.Phrase phrase = pdf.CreatePhrase("工程名称：");
            pdf.SetFont("宋体", 12);
            // The name is the 名称 attribute of the matching dwgc element's parent, followed by
            // strDwgcMC in parentheses.
            iTextSharp.text.Chunk chunk = pdf.CreateChunk(cache.ReadNode("/data/b/1/dwgc[@ID='" + cache.strDwgcBH + "']/../@名称").Value + "(" + cache.strDwgcMC + ")");
            pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);
            pdf.SetFont("宋体", 12, 1);
            phrase = pdf.CreatePhrase("工程编号：");
            pdf.SetFont("宋体", 12);
            chunk = pdf.CreateChunk(projectElement.GetAttribute("XMBH"));
            pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);
            iTextSharp.text.pdf.PdfPTable table = CreateHeaderTable(pdf);
            pdf.SetFont("宋体", 10);
            node = cache.ReadNode("/data/b/1/dwgc[@ID='" + cache.strDwgcBH + "']/b");
            // The total is a local variable recomputed on each call, so it needs no reset between
            // reports, unlike the static total in the detail writer.
            decimal total = 0;
            foreach (XmlNode child in node.ChildNodes)
            {
                XmlElement unit = (XmlElement)child;
                WriteUnitRow(pdf, (XmlElement)child, rowIndex);
                rowIndex++;
                // A blank 预算价 counts as 0, and other text must parse as a decimal or the call
                // throws. For example, rows of 100.5, blank and 20.255 sum to 120.755, which
                // prints as 120.76 after half-to-even rounding to two places.
                total += Convert.ToDecimal(unit.GetAttribute("预算价")=="" ? "0" : unit.GetAttribute("预算价"));
            }
            // Written after the loop so it forms the table's last row.
            pdf.AddToCell2("≈",1, 3);
            pdf.AddToCell2_Right(Math.Round(total,2).ToString(), 1, 1);
            pdf.AddToCell2_Right("", 1, 1);
            // Adding the table only after all rows are written means the section gets the complete
            // table, and then the section page is ended.
            pdf.AddInSection(table, section);
            pdf.NewSectionPage(section);
        }
    }
}
