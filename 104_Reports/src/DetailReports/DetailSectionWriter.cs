/*
 * Builds a PDF section with the bid price details for the unit project chosen by cache.strDwgcBH
 * in the cached XML. WriteDetailSection writes a title, the project name and the project number.
 * It then fills a six-column table in which each group element gets a group row, one item row per
 * child and a subtotal row. Subtotals build up in the static totalBudget, which WriteDetailSection
 * zeroes first and prints in the closing row.
 */
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;
using ElvaLio;

namespace DetailReports
{
    class DetailSectionWriter
    {
        /// <summary>
        /// Running total that only WriteSubtotalRow adds to. Because it is static it keeps its
        /// value between calls until WriteDetailSection resets it.
        /// </summary>
        static decimal totalBudget = 0;
        static iTextSharp.text.pdf.PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont("宋体", 10, 1);
            float[] widths = { 1.0f, 6.0f, 2.0f, 2.0f,2.0f,2.0f};
            iTextSharp.text.pdf.PdfPTable table = pdf.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("工程名称");
            pdf.AddToCell2("工程编号");
            pdf.AddToCell2("单位工程");
            pdf.AddToCell2("工程类型");
            pdf.AddToCell2("预算价");
            return table;
        }
        static void WriteGroupRow(PDFGenerate pdf, XmlElement element, int rowIndex)
        {
            pdf.AddToCell2(element.GetAttribute(""));
            pdf.AddToCell2_Left(element.GetAttribute("合计"), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddToCell2("");
        }
        public static void WriteItemRow(PDFGenerate pdf, XmlElement element , int rowIndex)
        {
            pdf.AddToCell2(element.GetAttribute("序号"));
            pdf.AddToCell2_Left(element.GetAttribute("工程名称"), 1,1);
            pdf.SetFont("宋体", 10);
            pdf.AddToCell2(element.GetAttribute("单位工程编码"), 1, "", 1, 1);
            pdf.SetFont("宋体", 10);
            // An empty 预算价 is read as 0, and any other text must parse as a decimal or
            // Convert.ToDecimal throws. The value is then rounded to three places, so 1.23456 is
            // shown as 1.235.
            decimal budget = Convert.ToDecimal(element.GetAttribute("预算价") == "" ? "0" : element.GetAttribute("预算价"));
            pdf.AddToCell2_Right(Math.Round(budget, 3).ToString(), 1, 1);
            pdf.AddToCell2_Right(element.GetAttribute("单位"), 1, 1);
            pdf.AddToCell2_Right(element.GetAttribute("备注"), 1, 1);
        }
        static void WriteSubtotalRow(PDFGenerate pdf, XmlElement element, int rowIndex)
        {
            pdf.AddToCell2(element.GetAttribute("单位工程名称")+"小计", 1, 5);
            pdf.AddToCell2_Right(element.GetAttribute("预算价"), 1, 1);
            // This adds the group element's own 预算价 attribute rather than a sum of its item rows,
            // so the grand total follows the figures the XML gives for each group. Empty counts as
            // 0.
            totalBudget +=Convert.ToDecimal(element.GetAttribute("预算价") == "" ? "0" : element.GetAttribute("预算价"));
        }
        public static void WriteDetailSection(PDFGenerate pdf, GlobalCache cache)
        {
            // Zeroing here keeps subtotals from an earlier call out of this report's total.
            totalBudget = 0;
            XmlNode node = cache.ReadNode("/data/b/1/b");
            XmlElement projectElement = (XmlElement)node;
            int rowIndex = 1;
            iTextSharp.text.Section section = pdf.CreateSection("投标报价汇总", 1, cache.chap);
            pdf.SetFont("宋体", 16, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, "                         投标报价表"), section);
            pdf.SetFont("宋体", 12, 1);
            iTextSharp.text.Phrase phrase = pdf.CreatePhrase("工程名称：");
            pdf.SetFont("宋体", 12);
            iTextSharp.text.Chunk chunk = pdf.CreateChunk(cache.ReadNode("/data/b/1/dwgc[@ID='" + cache.strDwgcBH + "']/../@名称").Value + "(" + cache.strDwgcMC + ")");
            pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);
            pdf.SetFont("宋体", 12, 1);
            phrase = pdf.CreatePhrase("工程编号：");
            pdf.SetFont("宋体", 12);
            chunk = pdf.CreateChunk(projectElement.GetAttribute("XMBH"));
            pdf.AddInSection(pdf.AddChunk(phrase, chunk), section);
            iTextSharp.text.pdf.PdfPTable table = CreateHeaderTable(pdf);
            pdf.SetFont("宋体", 10);
            // Children of this b node are groups, and their children are items. A group with no
            // children still gets both its group row and its subtotal row.
            node = cache.ReadNode("/data/b/1/dwgc[@ID='" + cache.strDwgcBH + "']/b");
            foreach (XmlNode group in node.ChildNodes)
            {
                WriteGroupRow(pdf, (XmlElement)group, rowIndex);
                rowIndex++;
                foreach (XmlNode item in group.ChildNodes)
                {
                    WriteItemRow(pdf, (XmlElement)item, rowIndex);
                    rowIndex++;
                }
                WriteSubtotalRow(pdf, (XmlElement)group, rowIndex);
                rowIndex++;
            }
            // The closing row is written after the loop so it ends up as the table's last row.
            pdf.AddToCell2("≈",1, 5);
            // Math.Round uses round-half-to-even by default, so a total of 2.345 prints as 2.34.
            pdf.AddToCell2_Right(Math.Round(totalBudget,2).ToString(), 1, 1);
            // The table is added to the section only after every row is written, and then the
            // section's page is ended.
            pdf.AddInSection(table, section);
            pdf.NewSectionPage(section);
        }
    }
}
