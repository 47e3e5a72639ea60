/*
 * Renders a grouped bill of quantities into a PDF section using a 7-column layout with one unit
 * price and one total per row. WriteSLFZGCLQD writes a title and a group number/name block, then
 * builds the header through TableHeader. It walks the node list and sends each QdBt node to
 * GetMXNodeFormBTNode, which recurses through the node's children so that headings come before
 * their rows. Detail rows add Zhhj to a static total, which the writer resets per call and prints,
 * rounded, in the last row.
 */
using ElvaLio;
using System;
using System.Collections.Generic;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;

namespace ZB
{
    /// <summary>
    /// 土建专业工程清单7列格式
    /// </summary>
    class SLFZGCLQD_11TJ
    {
        /// <summary>
        /// The seven header cells go through pdfGenerate rather than directly onto t, and the
        /// caller keeps adding rows the same way before placing t in the section. The name column
        /// gets 3 width parts, and the unit-price and total columns 2 each.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, 1);
            float[] widths = { 1F, 3F, 1F, 1F, 2F, 2F, 2F };
            PdfPTable t = pdfGenerate.CreatePDFTable(7, widths);
            pdfGenerate.AddToCell2("编号");
            pdfGenerate.AddToCell2("工程或费用名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价(元)");
            pdfGenerate.AddToCell2("合价(元)");
            pdfGenerate.AddToCell2("备注");

            return t;
        }
        public static void WriteSLFZGCLQD(PDFGenerate pdfGenerate, GlobalCache globalCache, List<XmlNode> fzlist)
        {
            Section secZJB = pdfGenerate.CreateSection(globalCache.strDwgcMC, 1, globalCache.chap);
            /*序言页*/
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分组工程量清单"), secZJB);
            pdfGenerate.SetFont("宋体", 9);
            float[] widths = { 1F, 8F, 2F, 3F };
            PdfPTable table = pdfGenerate.CreatePDFTable(4, widths);
            pdfGenerate.AddToCell2_NoBoard("组号：");
            pdfGenerate.AddToCell2_NoBoard_Left("" + globalCache.strDwgcBH);
            pdfGenerate.AddToCell2_NoBoard("分组名称：");
            pdfGenerate.AddToCell2_NoBoard_Left(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(table, secZJB);


            table = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9);
            // The static total is also written by the recursive helper, so it is cleared here.
            // Otherwise a second call would carry over the previous group's sum.
            hjall = 0;
            foreach (XmlNode node in fzlist)
            {
                XmlElement ele = (XmlElement)node;
                // A heading row fills only the total column (Hj) and leaves unit, quantity and
                // unit price blank, 7 cells in all. It adds nothing to the total, so each amount
                // is counted once, through the detail rows beneath it.
                if (node.Name == "QdBt")
                {
                    pdfGenerate.AddToCell2(ele.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("Mc"),1,1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("",1,1);
                    pdfGenerate.AddToCell2_Right("",1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Hj")),1,1);
                    pdfGenerate.AddToCell2_Left("",1,1);
                    GetMXNodeFormBTNode(pdfGenerate, globalCache, node);
                }
                else
                {
                    // A missing or empty Zhhj counts as 0; a non-numeric value makes
                    // Convert.ToDecimal throw.
                    hjall = hjall + Convert.ToDecimal(ele.GetAttribute("Zhhj") == "" ? "0" : ele.GetAttribute("Zhhj"));
                    pdfGenerate.AddToCell2(ele.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("Mc") + "\n" + ele.GetAttribute("Xmtz") + "\n" + (ele.GetAttribute("Gcnr")), 1, 1);
                    pdfGenerate.AddToCell2(ele.GetAttribute("Dw"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Sl")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Zhdj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Zhhj")),1,1);
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("Bz"),1,1);
                }
            }
            // The label spans two columns and three blanks follow, so the sum falls in column 6
            // under the total heading (2 + 3 + 1 + 1 = 7). Halves round away from zero, so 99.125
            // becomes 99.13.
            pdfGenerate.AddToCell2("合计", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hjall, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(table, secZJB);
            pdfGenerate.NewSectionPage(secZJB);
        }

        static decimal hjall = 0;
        /// <summary>
        /// Walks a QdBt node's children depth-first in document order. Every child must be an
        /// element, because the cast fails on text or comment nodes. The row layout must stay in
        /// step with WriteSLFZGCLQD and the header.
        /// </summary>
        private static void GetMXNodeFormBTNode(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode node)
        {
            foreach (XmlNode n in node.ChildNodes)
            {
                XmlElement ele = (XmlElement)n;
                if (n.Name == "QdBt")
                {
                    pdfGenerate.AddToCell2(ele.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Hj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    GetMXNodeFormBTNode(pdfGenerate, globalCache, n);
                }
                else
                {
                    hjall = hjall + Convert.ToDecimal(ele.GetAttribute("Zhhj") == "" ? "0" : ele.GetAttribute("Zhhj"));
                    pdfGenerate.AddToCell2(ele.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("Mc") + "\n" + ele.GetAttribute("Xmtz") + "\n" + (ele.GetAttribute("Gcnr")), 1, 1);
                    pdfGenerate.AddToCell2(ele.GetAttribute("Dw"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Sl")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Zhdj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Zhhj")),1,1);
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("Bz"),1,1);
                }
            }

        }

    }
}
