/*
 * Writes one group's section as a seven-column PDF table showing quantity, one combined unit price
 * and one total per row. WriteSLFZGCLQD prints the heading paragraphs, takes the header-only table
 * from TableHeader and walks fzlist. QdBt elements print a subtotal row and pass their children to
 * the recursive GetMXNodeFormBTNode. Other elements print a detail row and add Zhhj to the static
 * hjall. Once the walk ends, the rounded hjall fills the closing row.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text.pdf;

namespace Quantities.Tender {
    class GroupTotalPricing {
        /// <summary>
        /// Sum of Zhhj over all detail rows of the current group. It is shared by WriteSLFZGCLQD
        /// and GetMXNodeFormBTNode and reset at the start of each group.
        /// </summary>
        private static decimal hjall = 0;

        private static PdfPTable TableHeader(PDFGenerate pdfGenerate) {
            pdfGenerate.SetFont("宋体", 9);
            // The widths total 12 parts, so the name column gets 3/12, a quarter of the width, and
            // the three price-related columns get 2 each.
            float[] widths = new float[] { 1, 3, 1, 1, 2, 2, 2};
            PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);

            //表头
            pdfGenerate.AddToCell2("序号");//序号
            pdfGenerate.AddToCell2("项目名称");//项目名称
            pdfGenerate.AddToCell2("计量单位");//计量单位
            pdfGenerate.AddToCell2("工程数量");//工程量
            pdfGenerate.AddToCell2("单价(元)");
            pdfGenerate.AddToCell2("合价(元)");
            pdfGenerate.AddToCell2("备注");

            return table;
        }
        public static void WriteSLFZGCLQD(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, List<XmlNode> fzlist, string zuhao, string mc) {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("分组工程量清单报价表（" + mc + "）", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分组工程量清单报价表"), section);
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "组号：" + zuhao + "      分组名称：" + mc), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);

            PdfPTable table = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9);
            // Reset so a previously written group's total does not carry over.
            hjall = 0;
            foreach (XmlNode node in fzlist) {
                // A non-element node here would make the cast throw InvalidCastException.
                XmlElement xmle = (XmlElement)node;
                // Heading rows fill 2 + 1 + 2 + 1 + 1 = 7 cells, with the stored Hj placed in the
                // total-price column.
                if ("QdBt" == node.Name) {
                    pdfGenerate.AddToCell2(xmle.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(xmle.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Hj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);

                    // Children follow their heading directly. The heading's Hj is never added, so
                    // hjall counts each detail amount once.
                    GetMXNodeFormBTNode(pdfGenerate, globalCache, node);
                }
                else {
                    // An absent Zhhj reads as an empty string and counts as 0; non-numeric text
                    // throws FormatException.
                    hjall += Convert.ToDecimal(xmle.GetAttribute("Zhhj") == "" ? "0" : xmle.GetAttribute("Zhhj"));
                    pdfGenerate.AddToCell2(xmle.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(xmle.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2(xmle.GetAttribute("Dw"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Sl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Zhdj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Zhhj")), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmle.GetAttribute("Bz"), 1, 1);
                }
            }
            // The closing row has a two-column label, three blanks, the total and one blank: 2 + 3
            // + 1 + 1 = 7, which puts the total under the total-price header.
            pdfGenerate.AddToCell2("合计（汇入工程项目总价表）", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounded to two places with halves away from zero, so 10.005 becomes 10.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Convert.ToDecimal(Math.Round(hjall, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

            // The table joins the section only after the closing row has been added.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Applies the same heading and detail rules to one heading's children and recurses for
        /// nested QdBt elements. Its amounts reach hjall directly instead of being returned.
        /// </summary>
        private static void GetMXNodeFormBTNode(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, XmlNode node) {
            foreach (XmlNode xn in node.ChildNodes) {
                XmlElement xmle = (XmlElement)xn;
                if ("QdBt" == xn.Name) {
                    pdfGenerate.AddToCell2(xmle.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(xmle.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Hj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);

                    GetMXNodeFormBTNode(pdfGenerate, globalCache, xn);
                }
                else {
                    hjall += Convert.ToDecimal(xmle.GetAttribute("Zhhj") == "" ? "0" : xmle.GetAttribute("Zhhj"));
                    pdfGenerate.AddToCell2(xmle.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(xmle.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2(xmle.GetAttribute("Dw"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Sl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Zhdj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Zhhj")), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmle.GetAttribute("Bz"), 1, 1);
                }
            }
        }
    }
}
