/*
 * Builds the initial project table section of the PDF: a title, the project number and name, then
 * a three-column table of index, name and amount read from the D_Profect node of the global cache,
 * ending in a total row. The cell calls take no table argument, so they rely on state held in
 * pdfGenerate between CreatePDFTable and AddInSection.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace Reports.Pdf3
{
    public class BudgetSectionWriter
    {
        static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("楷体", 9);

            // Relative widths 1:5:2, so the name column gets five eighths of the table width.
            float[] widths = new float[] { 1f, 5f, 2f};
            PdfPTable table = pdfGenerate.CreatePDFTable(3, widths);
            // The header row repeats at the top of each page when the table spans pages.
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("金额(元)");


            return table;
        }

        /// <summary>
        /// 初始项目情况表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteCsxm(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section1 = pdfGenerate.CreateSection("初始项目情况表", 1, globalCache.chap);
            pdfGenerate.SetFont("楷体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "初始项目情况表"), section1);
            pdfGenerate.SetFont("楷体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "            "), section1);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目编号:" + globalCache.strDwgcBH), section1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目名称:" + globalCache.strDwgcMC), section1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "            "), section1);

            PdfPTable table = CreateHeaderTable(pdfGenerate);
            // Sums unrounded amounts and rounds only for display, so two rows of 1.005 each show
            // 1.01 but the total shows 2.01.
            decimal total = 0;
            XmlNode csxmNode = globalCache.ReadNode_Temp("D_Profect");
            foreach (XmlNode RootNode in csxmNode.ChildNodes)
            {
                // Every child of D_Profect must be an element; any other node kind makes this cast
                // throw.
                XmlElement el = (XmlElement)RootNode;
                if (el.LocalName == "L_Total")
                {
                    pdfGenerate.AddToCell2(el.GetAttribute("SortNum"));
                    pdfGenerate.AddToCell2_Left(el.GetAttribute("JE_Name"), 1, 1);
                    // An empty or missing attribute counts as 0, while non-numeric text makes
                    // Convert.ToDecimal throw.
                    decimal je = System.Convert.ToDecimal(el.GetAttribute("TotalStatistics") == "" ? "0" : el.GetAttribute("TotalStatistics"));
                    // Rounds half away from zero, so 2.345 is shown as 2.35.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(je, 2, MidpointRounding.AwayFromZero).ToString()),1,1);


                    // A subtotal row counts toward the total only when it has no children.
                    // Otherwise its children's amounts are added instead, so a subtotal of 300
                    // with children 100 and 200 adds 300 once.
                    if (RootNode.ChildNodes.Count == 0)
                    {
                        total += je;
                    }
                    foreach (XmlElement child in RootNode.ChildNodes)
                    {
                        pdfGenerate.AddToCell2(child.GetAttribute("SortNum"));
                        pdfGenerate.AddToCell2_Left(child.GetAttribute("JE_Name"), 1, 1);
                        je = System.Convert.ToDecimal(child.GetAttribute("Amount") == "" ? "0" : child.GetAttribute("Amount"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(je, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        total += je;
                    }
                }
                else
                {
                    pdfGenerate.AddToCell2(el.GetAttribute("SortNum"));
                    pdfGenerate.AddToCell2_Left(el.GetAttribute("JE_Name"), 1, 1);
                    decimal je = System.Convert.ToDecimal(el.GetAttribute("Amount") == "" ? "0" : el.GetAttribute("Amount"));
                    total += je;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(je, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


                }
            }

            pdfGenerate.AddToCell2("合计", 1, 2);
            //金额
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(table, section1);
            // Ends the section's page after the finished table has been attached.
            pdfGenerate.NewSectionPage(section1);
        }
    }
}
