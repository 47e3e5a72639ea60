/*
 * Writes one group's section into the PDF: heading paragraphs, then an eleven-column table that
 * splits each unit price and each total into equipment, installation and subtotal. WriteSLFZGCLQD
 * gets the header-only table from TableHeader and walks fzlist in order. QdBt elements become
 * subtotal rows whose children are printed next by the recursive GetMXNodeFormBTNode. All other
 * elements become detail rows that add to static sums shared by those two methods. After the walk,
 * the rounded Zhhj sum fills the closing row and the table is added to the section.
 */
using System;
using System.Collections.Generic;
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text.pdf;

namespace Quantities.Tender {
    class GroupInstallPricing {
        /// <summary>
        /// Static sums of detail-row amounts. They are written by WriteSLFZGCLQD and
        /// GetMXNodeFormBTNode and keep their values between calls until reset.
        /// </summary>
        private static decimal sbfall = 0;
        private static decimal azfall = 0;
        private static decimal hjall = 0;

        /// <summary>
        /// The widths total 25 parts: the name column takes 5 of them and each remaining column
        /// takes 2. The data rows are appended by the caller.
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
            // A six-column nested table forms the price header: a three-column label for unit
            // prices and one for totals, then equipment, installation and subtotal under each.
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
            // Spanning six columns here gives 4 + 6 + 1 = 11 header cells, one per table column.
            pdfGenerate.AddToCell2(timeHeader, 1, 6);
            pdfGenerate.AddToCell2("备注");

            return table;
        }
        public static void WriteSLFZGCLQD(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, List<XmlNode> fzlist, string zuhao, string mc) {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("分组工程量清单报价表（" + mc + "）", 1, globalCache.chap);
            // The font set here is used by the title paragraph created next, so it must come
            // before CreateParagraph. Size 9 is restored afterwards for the detail lines.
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
            // Clearing the sums first keeps a previous group's amounts out of this group's total.
            sbfall = hjall = azfall = 0;
            foreach (XmlNode node in fzlist) {
                // Every node must be an XmlElement, or the cast throws InvalidCastException.
                XmlElement xmle = (XmlElement)node;
                // Heading rows carry only their own stored Sbfhj, Azfhj and Hj figures, with
                // blanks elsewhere, for 2 + 2 + 3 + 3 + 1 = 11 cells.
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

                    // The heading's children are printed immediately after it. Its own Hj is not
                    // summed, so children with Zhhj 40 and 60 under a heading of Hj 100 raise
                    // hjall by 100, not 200.
                    GetMXNodeFormBTNode(pdfGenerate, globalCache, node);
                }
                else {
                    // A missing attribute reads as an empty string and is counted as 0;
                    // non-numeric text makes Convert.ToDecimal throw FormatException.
                    sbfall += Convert.ToDecimal(xmle.GetAttribute("Sbfhj") == "" ? "0" : xmle.GetAttribute("Sbfhj"));
                    azfall += Convert.ToDecimal(xmle.GetAttribute("Azfhj") == "" ? "0" : xmle.GetAttribute("Azfhj"));
                    hjall += Convert.ToDecimal(xmle.GetAttribute("Zhhj") == "" ? "0" : xmle.GetAttribute("Zhhj"));
                    pdfGenerate.AddToCell2(xmle.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(xmle.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2(xmle.GetAttribute("Dw"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Sl")), 1, 1);
                    // In these detail rows, the equipment and installation unit prices come from
                    // the Sbf and Azf attributes, while the combined unit price comes from Zhdj.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Sbf")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Azf")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Zhdj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Sbfhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Azfhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Zhhj")), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmle.GetAttribute("Bz"), 1, 1);
                }
            }
            // The closing row has a two-column label, five blanks, the total over two columns and
            // two blanks, giving 2 + 5 + 2 + 2 = 11 cells.
            pdfGenerate.AddToCell2("合计（汇入工程项目总价表）", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounding is to two decimals with midpoints away from zero: 88.125 becomes 88.13 and
            // 88.124 becomes 88.12.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Convert.ToDecimal(Math.Round(hjall, 2, MidpointRounding.AwayFromZero)).ToString()), 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            // The table is placed in the section only after the last row, so the total row is
            // included.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Walks the child nodes of one heading in document order. It recurses into any QdBt child
        /// and adds detail amounts to the shared sums, so nesting depth is unlimited and nothing is
        /// returned.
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
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Sbf")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("Azf")), 1, 1);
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
