/*
 * Builds one PDF section for a single group: a title, contract number, project name and group
 * line, then an eleven-column table of quantities, unit prices and totals for equipment,
 * installation and their sum. WriteSLFZGCLQD takes the empty table from TableHeader and walks
 * fzlist. Each QdBt element prints a subtotal row and hands its children to GetMXNodeFormBTNode,
 * which applies the same rule recursively. Other elements print a detail row and add their amounts
 * to static totals shared by both methods. The total row is written only after the whole tree has
 * been walked.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text.pdf;

namespace Quantities.Bid {
    class BidGroupInstallPricing {
        /// <summary>
        /// Running sums of the detail rows' Sbfhj, Azfhj and Zhhj values. Being static, they
        /// outlive each call until WriteSLFZGCLQD resets them.
        /// </summary>
        private static decimal sbfall = 0;
        private static decimal azfall = 0;
        private static decimal hjall = 0;

        /// <summary>
        /// The widths add to 25 parts, so the name column gets 5/25, a fifth of the width, and each
        /// of the other ten columns gets 2/25. The caller appends the data rows after this returns.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate) {
            pdfGenerate.SetFont("宋体", 9);
            float[] widths = new float[] { 2, 5, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(11, widths);

            //表头
            pdfGenerate.AddToCell2("序号");//序号
            pdfGenerate.AddToCell2("项目名称");//项目名称
            pdfGenerate.AddToCell2("计量单位");//计量单位
            pdfGenerate.AddToCell2("工程数量");//工程量
            // The six price columns share a nested table: two labels spanning three columns each,
            // with the equipment, installation and subtotal labels under each of them.
            widths = new float[] { 2, 2, 2, 2, 2, 2 };
            PdfPTable timeHeader = pdfGenerate.CreatePDFTable(widths);
            timeHeader.AddCell(pdfGenerate.CreateCell2("单价(元)", 1, 3));
            timeHeader.AddCell(pdfGenerate.CreateCell2("合计(元)", 1, 3));
            timeHeader.AddCell(pdfGenerate.CreateCell2("设备费"));
            timeHeader.AddCell(pdfGenerate.CreateCell2("安装费"));
            timeHeader.AddCell(pdfGenerate.CreateCell2("小计"));
            timeHeader.AddCell(pdfGenerate.CreateCell2("设备费"));
            timeHeader.AddCell(pdfGenerate.CreateCell2("安装费"));
            timeHeader.AddCell(pdfGenerate.CreateCell2("小计"));
            // Spanning the nested table over six columns makes the header 4 + 6 + 1 = 11 cells,
            // matching the table's column count.
            pdfGenerate.AddToCell2(timeHeader, 1, 6);
            pdfGenerate.AddToCell2("备注");

            return table;
        }
        public static void WriteSLFZGCLQD(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, List<XmlNode> fzlist, string zuhao, string mc) {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("分组工程量清单报价表（" + mc + "）", 1, globalCache.chap);
            // SetFont applies to paragraphs created after it, so the title is made at size 18
            // before the font drops back to 9.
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
            // Reset here so amounts from a previously written group do not carry into this group's
            // total.
            sbfall = hjall = azfall = 0;
            foreach (XmlNode node in fzlist) {
                // Each node must be an element; a comment or text node in the list would make this
                // cast throw InvalidCastException.
                XmlElement xmle = (XmlElement)node;
                // A QdBt heading shows its stored Sbfhj, Azfhj and Hj totals, with blanks for
                // unit, quantity and unit prices: 2 + 2 + 3 + 3 + 1 = 11 cells.
                if ("QdBt" == node.Name) {
                    pdfGenerate.AddToCell2(xmle.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(xmle.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Sbfhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Azfhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Hj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);

                    // Only detail rows add to the totals, never a heading's own figures. A heading
                    // with Hj 300 over children with Zhhj 100 and 200 adds 300 to hjall, not 600.
                    GetMXNodeFormBTNode(pdfGenerate, globalCache, node);
                }
                else {
                    // GetAttribute returns an empty string for a missing attribute, and that is
                    // mapped here to 0. Any other non-numeric text makes Convert.ToDecimal throw
                    // FormatException.
                    sbfall += Convert.ToDecimal(xmle.GetAttribute("Sbfhj") == "" ? "0" : xmle.GetAttribute("Sbfhj"));
                    azfall += Convert.ToDecimal(xmle.GetAttribute("Azfhj") == "" ? "0" : xmle.GetAttribute("Azfhj"));
                    hjall += Convert.ToDecimal(xmle.GetAttribute("Zhhj") == "" ? "0" : xmle.GetAttribute("Zhhj"));
                    pdfGenerate.AddToCell2(xmle.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(xmle.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2(xmle.GetAttribute("Dw"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Sl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Sbfdj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Azfdj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Zhdj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Sbfhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Azfhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Zhhj")), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmle.GetAttribute("Bz"), 1, 1);
                }
            }
            // The label spans two columns, then come five blanks, the total spanning two columns,
            // and two blanks: 2 + 5 + 2 + 2 = 11.
            pdfGenerate.AddToCell2("合计（汇入工程项目总价表）", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounds to two places with halves going away from zero, so 1234.565 is printed from
            // 1234.57 and -0.005 from -0.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Convert.ToDecimal(Math.Round(hjall, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // The table joins the section only once the total row is in it, and the section is
            // then passed to NewSectionPage.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Prints one heading's children under the same rules as the top-level loop and calls
        /// itself for nested QdBt elements, so headings may nest to any depth. It adds to the
        /// shared static totals instead of returning a sum.
        /// </summary>
        private static void GetMXNodeFormBTNode(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, XmlNode node) {
            foreach (XmlNode xn in node.ChildNodes) {
                XmlElement xmle = (XmlElement)xn;
                if ("QdBt" == xn.Name) {
                    pdfGenerate.AddToCell2(xmle.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(xmle.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Sbfhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Azfhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Hj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);

                    GetMXNodeFormBTNode(pdfGenerate, globalCache, xn);
                }
                else {
                    sbfall += Convert.ToDecimal(xmle.GetAttribute("Sbfhj") == "" ? "0" : xmle.GetAttribute("Sbfhj"));
                    azfall += Convert.ToDecimal(xmle.GetAttribute("Azfhj") == "" ? "0" : xmle.GetAttribute("Azfhj"));
                    hjall += Convert.ToDecimal(xmle.GetAttribute("Zhhj") == "" ? "0" : xmle.GetAttribute("Zhhj"));
                    pdfGenerate.AddToCell2(xmle.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(xmle.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2(xmle.GetAttribute("Dw"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Sl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Sbfdj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Azfdj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Zhdj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Sbfhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Azfhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Zhhj")), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmle.GetAttribute("Bz"), 1, 1);
                }
            }
        }
    }
}
