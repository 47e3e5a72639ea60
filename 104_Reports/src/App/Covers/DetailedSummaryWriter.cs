/*
 * Builds the same investment estimate section as a four-column table. It adds a 载体 column and
 * shows items at any depth of nesting under 费用汇总. WriteCsxm writes the heading lines, resets the
 * static total and hands the node to writeItem, which recurses into item0 groups and writes every
 * other element as a leaf row. Only leaf values are summed into the shared field all, which the
 * total row reads after the walk ends, so the reset must come before writeItem.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

using System.Xml;

namespace App.Covers
{
    public class DetailedSummaryWriter
    {
        /// <summary>
        /// Widths 1:5:2:2 keep the name column widest, and the four titles form the header row.
        /// </summary>
        private static PdfPTable writeTable(PDFGenerate o)
        {
            o.SetFont("宋体", 9);

            float[] widths = { 1f, 5f, 2f , 2f};
            PdfPTable table = o.CreatePDFTable(4, widths);
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("费  用  名  称");
            o.AddToCell2("金额（元）");
            o.AddToCell2("载体");

            return table;
        }
        /// <summary>
        /// Shared between WriteCsxm and the recursive writeItem calls so that leaves at any depth
        /// add to one total. It keeps the last table's sum until the next call resets it.
        /// </summary>
        static double all = 0;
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
                // Reset here because the field outlives each call; without it a second report
                // would carry over the first report's total.
                all = 0;

                XmlNode csxmNodes = globalCache.ReadNode_Temp("费用汇总");

                writeItem(pdfGenerate, globalCache, csxmNodes);

                //合计部分
                pdfGenerate.AddToCell2("合计", 1, 2);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(all, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");

                pdfGenerate.AddInSection(htytable, htysection);

                pdfGenerate.NewSectionPage(htysection);
            }
        }

        /// <summary>
        /// Depth-first walk: each child's rows are written before the next sibling, so a group's
        /// entries follow its item0 row directly.
        /// </summary>
        private static void writeItem(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode node)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                XmlElement childele = (XmlElement)child;

                switch (childele.LocalName)
                {
                    // Group row: its value is shown as given, unrounded, with a blank 载体 cell, and
                    // never enters the total. The recursion then writes its children beneath it.
                    case "item0"://分项费用部分
                        pdfGenerate.AddToCell2(childele.GetAttribute("xh"));
                        pdfGenerate.AddToCell2_Left(childele.GetAttribute("je"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childele.GetAttribute("value")), 1, 1);
                        pdfGenerate.AddToCell2_Left("", 1, 1);
                        writeItem(pdfGenerate, globalCache, child);
                        break;

                    default://具体费用部分
                        pdfGenerate.AddToCell2(childele.GetAttribute("xh"));
                        // The name cell appends an explanation line and a basis line only when
                        // those attributes are non-empty; for example, je="A", sm="", gldh="G1"
                        // gives "A\r\n依据：G1".
                        pdfGenerate.AddToCell2_Left(childele.GetAttribute("je") + ((childele.GetAttribute("sm") == "") ? "" : "\r\n说明：" + childele.GetAttribute("sm")) + ((childele.GetAttribute("gldh") == "") ? "" : "\r\n依据：" + childele.GetAttribute("gldh")), 1, 1);
                        
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childele.GetAttribute("value")), 1, 1);
                        pdfGenerate.AddToCell2_Left(childele.GetAttribute("zt") , 1, 1);
                        // An empty value counts as 0. Leaf values are summed unrounded, and only
                        // the final total is rounded.
                        all += System.Convert.ToDouble((childele.GetAttribute("value") == "") ? "0" : childele.GetAttribute("value"));
                        break;
                }
            }
        }
    }
}
