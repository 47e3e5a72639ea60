/*
 * Builds the investment estimate section of the PDF. It writes a heading, the project number and
 * name lines, then a three-column fee table filled from the 费用汇总 node of the cache, and ends with
 * a total row. writeTable sets the font and header row, and WriteCsxm walks the XML. Every cell
 * goes through the generator rather than the table object, so the calls must follow row order:
 * number, name, amount. The total counts only the nested sub-items, never the top-level item0
 * amounts.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Xml;

namespace App.Covers
{
    public class BasicSummaryWriter
    {
        /// <summary>
        /// Column widths 1:5:2 give the fee name most of the row, and HeaderRows = 1 marks the
        /// three titles added here as the header row, which iText repeats on each page the table
        /// spans.
        /// </summary>
        private static PdfPTable writeTable(PDFGenerate o)
        {
            o.SetFont("宋体", 9);
            float[] widths = { 1f, 5f, 2f };
            PdfPTable table = o.CreatePDFTable(3, widths);
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("费  用  名  称");
            o.AddToCell2("金额（元）");
            return table;
        }
        public static void WriteCsxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section htysection = pdfGenerate.CreateSection("(一)投资估算表", 1, globalCache.chap);
            {
                pdfGenerate.SetFont("宋体", 18, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "(一)投资估算表"), htysection);
                pdfGenerate.SetFont("宋体", 9);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "                                                  "), htysection);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程编号：" + globalCache.strDwgcBH), htysection);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), htysection);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "                                                  "), htysection);

                PdfPTable htytable = writeTable(pdfGenerate);
                // Running total of sub-item amounts only; it starts at zero on each call.
                double all = 0;

                XmlNode csxmNodes = globalCache.ReadNode_Temp("费用汇总");

                // Only children named item0 produce rows; the switch passes over any other element
                // name.
                foreach (XmlNode node in csxmNodes.ChildNodes)
                {
                    XmlElement element = (XmlElement)node;

                    switch (element.LocalName)
                    {
                        case "item0"://总表部分
                            pdfGenerate.AddToCell2(element.GetAttribute("xh"));
                            pdfGenerate.AddToCell2_Left(element.GetAttribute("je"), 1, 1);
                            double dvalue = System.Convert.ToDouble((element.GetAttribute("value") == "") ? "0" : element.GetAttribute("value"));
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dvalue, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                            //分表部分
                            foreach (XmlElement fbelement in node.ChildNodes)
                            {
                                pdfGenerate.AddToCell2(fbelement.GetAttribute("xh"));
                                pdfGenerate.AddToCell2_Left(fbelement.GetAttribute("je"), 1, 1);
                                dvalue = System.Convert.ToDouble((fbelement.GetAttribute("value") == "") ? "0" : fbelement.GetAttribute("value"));
                                // Only these nested amounts are summed, so the item0 row's own
                                // value is displayed but never enters the total.
                                all += dvalue;
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dvalue, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                            }
                            break;
                    }
                }

                // Total row: the label, then the rounded sum, then an empty cell.
                pdfGenerate.AddToCell2("合计", 1, 2);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(all, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");

                pdfGenerate.AddInSection(htytable, htysection);
                
                // Runs only after the table has been placed in the section.
                pdfGenerate.NewSectionPage(htysection);
            }
        }
    }
}
