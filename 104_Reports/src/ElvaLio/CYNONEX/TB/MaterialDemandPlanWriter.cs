/*
 * Renders a main-material demand plan as one PDF section, using rows from the cached XML document.
 * WriteZycljh opens a section under globalCache.chap and writes a bold title plus contract and
 * project lines. It then gets a six-column table from TableHeader and adds filtered children of
 * Dwgcxx/Rcjhz as rows. The cell calls never pass the table, so each row has to write exactly six
 * cells in column order to stay aligned. The finished table goes into the section, and a new page
 * follows.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace ElvaLio.CYNONEX.TB
{
    internal class MaterialDemandPlanWriter
    {
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f);
            // Widths are relative: they sum to 15, so the name column gets 4/15 of the table
            // width.
            float[] widths = new float[]{2f,4f,3f,2f,2f,2f};
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, widths);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("规格");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("总量");
            pdfGenerate.AddToCell2("备注");
            return pdfPTable;
        }
        public static void WriteZycljh(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section tempSection = pdfGenerate.CreateSection("主要材料需用量计划表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要材料需用量计划表"), tempSection);
            pdfGenerate.SetFont("宋体", 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), tempSection);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), tempSection);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), tempSection);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), tempSection);
            PdfPTable pdfPTable = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9f);
            XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("Dwgcxx/Rcjhz");
            // Numbering counts only the rows actually written, so skipped entries leave no gaps.
            int count = 1;
            // With no Rcjhz node the section still gets a table, with only its header.
            if (xmlNode != null)
            {
                foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
                {
                    // The cast throws InvalidCastException for any child that is not an element,
                    // such as a comment.
                    XmlElement xmlElement = (XmlElement)xmlNode2;
                    XmlNodeList xmlNodeList = xmlNode2.SelectNodes("PbZc/PbZcMx");
                    // A row is written only when Rcjlb is "2", Dw is not "元", and there are no
                    // PbZc/PbZcMx detail nodes. A missing attribute reads as an empty string, so
                    // it fails the first test.
                    if (xmlElement.GetAttribute("Rcjlb").Equals("2"))
                    {
                        if (!xmlElement.GetAttribute("Dw").Equals("元"))
                        {
                            if (xmlNodeList.Count == 0)
                            {
                                PDFGenerate pdfGenerate2 = pdfGenerate;
                                // Post-increment: the first row prints 1 and leaves count at 2.
                                int num = count++;
                                pdfGenerate2.AddToCell2(num.ToString());
                                pdfGenerate.AddToCell2(xmlElement.GetAttribute("Mc"));
                                pdfGenerate.AddToCell2(xmlElement.GetAttribute("Ggxh"));
                                pdfGenerate.AddToCell2(xmlElement.GetAttribute("Dw"));
                                pdfGenerate.AddToCell2(xmlElement.GetAttribute("Sl"));
                                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("Bz"), 1, 1);
                            }
                        }
                    }
                }
            }
            pdfGenerate.AddInSection(pdfPTable, tempSection);
            pdfGenerate.NewSectionPage(tempSection);
        }
        
    }
}
