/*
 * Renders a grouped bill of quantities into a PDF section using a 13-column layout that separates
 * equipment, uninstalled device material and installation amounts. WriteSLFZGCLQD writes a title
 * and a group number/name block, then builds the header through TableHeader. It then walks the
 * node list, writing one row per element and passing each QdBt node to GetMXNodeFormBTNode, which
 * recurses through that node's children. Detail rows add to three static running totals. The
 * writer zeroes those totals on every call and prints them, rounded, in the closing row. All cells
 * go through the shared pdfGenerate object, so the calls must stay in column order.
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
    /// 安装专业工程清单13列格式
    /// </summary>
    class SLFZGCLQD_11AZ
    {
        /// <summary>
        /// Builds the 13-column header from four single columns, one cell spanning eight columns
        /// and a remark column (4 + 8 + 1 = 13). The eight-column cell holds a nested table: two
        /// captions, each spanning four cells, sit over the equipment, uninstalled material,
        /// installation and subtotal subheadings. Cells go through pdfGenerate rather than directly
        /// onto t, and the caller keeps adding rows the same way before placing t in the section.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, 1);
            float[] widths = { 2F, 5F, 2F, 2F, 2F, 2F, 2F,2F, 2F, 2F, 2F, 2F, 2F };
            PdfPTable t = pdfGenerate.CreatePDFTable(13, widths);
            pdfGenerate.AddToCell2("编号");
            pdfGenerate.AddToCell2("工程或费用名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            // These eight widths match the span of 8 used when the nested table is placed below,
            // so changing one means changing the other.
            widths = new float[] { 2F, 2F, 2F, 2F, 2F, 2F, 2F,2F };
            PdfPTable t2 = pdfGenerate.CreatePDFTable(widths);
            t2.AddCell(pdfGenerate.CreateCell2("单价(元)", 1, 4));
            t2.AddCell(pdfGenerate.CreateCell2("合计(元)", 1, 4));
            t2.AddCell(pdfGenerate.CreateCell2("设备"));
            t2.AddCell(pdfGenerate.CreateCell2("未计价装置性材料"));
            t2.AddCell(pdfGenerate.CreateCell2("安装"));
            t2.AddCell(pdfGenerate.CreateCell2("小计"));
            t2.AddCell(pdfGenerate.CreateCell2("设备"));
            t2.AddCell(pdfGenerate.CreateCell2("未计价装置性材料"));
            t2.AddCell(pdfGenerate.CreateCell2("安装"));
            t2.AddCell(pdfGenerate.CreateCell2("小计"));
            pdfGenerate.AddToCell2((IElement)t2, 1, 8);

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


            // TableHeader changed the font for its header cells, so the font is reset here before
            // the body rows.
            table = TableHeader(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9);
            // The totals are static and are also written by GetMXNodeFormBTNode, so they must be
            // cleared before the loop. Without this, a second call would start from the previous
            // group's sums.
            sbfall = 0;
            azfall = 0;
            hjall = 0;
            foreach (XmlNode node in fzlist)
            {
                XmlElement ele = (XmlElement)node;
                // A QdBt node becomes a heading row: 1 blank unit cell and 5 blank quantity and
                // unit-price cells, then only the four total columns. Its own amounts are not
                // added to the running totals, so each amount is counted once, through the detail
                // rows beneath it.
                if (node.Name == "QdBt")
                {
                    pdfGenerate.AddToCell2(ele.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Sbfhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Wjjclfhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Azfhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Hj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    GetMXNodeFormBTNode(pdfGenerate, globalCache, node);
                }
                else
                {
                    // GetAttribute returns "" for a missing attribute, which is read as 0 here. A
                    // non-numeric value makes Convert.ToDecimal throw. Only Sbfhj, Azfhj and Zhhj
                    // are summed.
                    sbfall = sbfall + Convert.ToDecimal(ele.GetAttribute("Sbfhj") == "" ? "0" : ele.GetAttribute("Sbfhj"));
                    azfall = azfall + Convert.ToDecimal(ele.GetAttribute("Azfhj") == "" ? "0" : ele.GetAttribute("Azfhj"));
                    hjall = hjall + Convert.ToDecimal(ele.GetAttribute("Zhhj") == "" ? "0" : ele.GetAttribute("Zhhj"));
                    pdfGenerate.AddToCell2(ele.GetAttribute("Xh"));
                    // Mc, Xmtz and Gcnr are stacked on three lines; a missing attribute leaves an
                    // empty line.
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("Mc") + "\n" + ele.GetAttribute("Xmtz") + "\n" + (ele.GetAttribute("Gcnr")), 1, 1);
                    pdfGenerate.AddToCell2(ele.GetAttribute("Dw"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Sl")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Sbf")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Wjjclf")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Azf")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Zhdj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Sbfhj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Wjjclfhj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Azfhj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Zhhj")),1,1);
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("Bz"),1,1);
                }
            }
            // The label spans the first two columns and six blanks follow. Equipment then lands in
            // column 9, installation in 11 and the overall total in 12. Column 10 and the remark
            // stay blank: 2 + 6 + 4 + 1 = 13.
            pdfGenerate.AddToCell2("合计", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Halves round away from zero, so 1234.565 becomes 1234.57, where banker's rounding
            // would give 1234.56.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sbfall, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(azfall, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hjall, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(table, secZJB);
            pdfGenerate.NewSectionPage(secZJB);
        }

        /// <summary>
        /// These running totals are shared by WriteSLFZGCLQD and the recursive helper, and they
        /// cover only the current call.
        /// </summary>
        static decimal sbfall = 0;
        static decimal azfall = 0;
        static decimal hjall = 0;
        /// <summary>
        /// Writes a QdBt node's children depth-first. A nested QdBt writes its heading and then
        /// recurses, so a heading comes before its rows and deeper groups. Every child must be an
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
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Sbfhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Wjjclfhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Azfhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Hj")), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    GetMXNodeFormBTNode(pdfGenerate, globalCache, n);
                }
                else
                {
                    sbfall = sbfall + Convert.ToDecimal(ele.GetAttribute("Sbfhj") == "" ? "0" : ele.GetAttribute("Sbfhj"));
                    azfall = azfall + Convert.ToDecimal(ele.GetAttribute("Azfhj") == "" ? "0" : ele.GetAttribute("Azfhj"));
                    hjall = hjall + Convert.ToDecimal(ele.GetAttribute("Zhhj") == "" ? "0" : ele.GetAttribute("Zhhj"));
                    pdfGenerate.AddToCell2(ele.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("Mc") + "\n" + ele.GetAttribute("Xmtz") + "\n" + (ele.GetAttribute("Gcnr")), 1, 1);
                    pdfGenerate.AddToCell2(ele.GetAttribute("Dw"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Sl")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Sbf")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Wjjclf")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Azf")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Zhdj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Sbfhj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Wjjclfhj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Azfhj")),1,1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("Zhhj")),1,1);
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("Bz"),1,1);
                }
            }

        }

    }
}
