/*
 * Builds a 12-column PDF bill of quantities for electromechanical equipment and installation works
 * from the XML under /JingJiBiao/Gcxx/Qdxm. WriteFbfx opens a titled section and has TableHeader
 * build the table. It then calls GetMXNodeFormBTNode, which walks the QdBt tree depth-first and
 * writes a row for each QdBt and Qdmx it reaches whose Lb is "1". Detail rows add their equipment
 * and installation totals to the static sbfall and azfall, which WriteFbfx zeroes before the walk
 * and prints in the closing total row. Cells are added one at a time with no column index, so
 * every row must supply exactly twelve cells in column order.
 */
using System;
using System.Collections;
using iTextSharp.text.pdf;
using iTextSharp.text;
using System.Xml;
using Alvorio.ZTB.Core;
using System.Data.OleDb;

namespace CYNONEX.TB
{
    public class tJDFbfx
    {
        private static int xh = 0;
        private static int xh1 = 0;
        private static int xh2 = 0;
        private static int subxh = 0;

        private static double hjall = 0.0;
        private static double sbfall = 0.0;
        private static double azfall = 0.0;

        /// <summary>
        /// HeaderRows = 1 makes iTextSharp repeat the header row on each page the table spans. The
        /// six labels, the nested price table spanning four columns and the last two labels add up
        /// to exactly the twelve columns declared here.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 10f, 1);

            float[] widths = { 3, 3, 5, 4, 2, 2, 2, 2, 2, 2, 4, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(12, widths);
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");

            pdfGenerate.AddToCell2("项目编码");

            pdfGenerate.AddToCell2("项目名称");

            pdfGenerate.AddToCell2("项目主要特征");

            pdfGenerate.AddToCell2("计量\r单位");

            pdfGenerate.AddToCell2("工程\r数量");

            //单价合价
            float[] widths1 = { 2, 2, 2, 2 };
            // Each group label spans two of the four inner columns. The first inner row therefore
            // holds unit price and total price, and the second holds equipment cost and
            // installation cost under each.
            PdfPTable table1 = pdfGenerate.CreatePDFTable(widths1);
            PdfPCell cell1 = pdfGenerate.CreateCell2("单价(元)", 1, 2);
            table1.AddCell(cell1);
            PdfPCell cell2 = pdfGenerate.CreateCell2("合价(元)", 1, 2);
            table1.AddCell(cell2);
            table1.AddCell(pdfGenerate.CreateCell2("设备费"));
            table1.AddCell(pdfGenerate.CreateCell2("安装费"));
            table1.AddCell(pdfGenerate.CreateCell2("设备费"));
            table1.AddCell(pdfGenerate.CreateCell2("安装费"));
            pdfGenerate.AddToCell2(table1, 1, 4);

            pdfGenerate.AddToCell2("主要技术条款编码");

            pdfGenerate.AddToCell2("备注");
            return table;
        }

        public static void WriteFbfx(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("机电设备及安装工程分类分项工程量清单", 1, globalCache.chap);
            pdfGenerate.SetFont("黑体", 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "机电设备及安装工程分类分项工程量清单"), section);
            pdfGenerate.SetFont("黑体", 12f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);

            iTextSharp.text.pdf.PdfPTable table = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 10f);
            // These totals are static and outlive a call, so they must be zeroed here or a second
            // report would start from the previous report's sums.
            hjall = 0.0;
            sbfall = 0.0;
            azfall = 0.0;
            xh = 0;
            xh1 = 0;
            xh2 = 0;
            subxh = 0;
            // SelectNodes is called on this node straight away, so if ReadNode yields null the
            // walk throws before any body row is written.
            XmlNode btnode = globalCache.ReadNode("/JingJiBiao/Gcxx/Qdxm");
            ArrayList qdmxlst = new ArrayList();
            GetMXNodeFormBTNode(pdfGenerate, globalCache, qdmxlst, btnode);

            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("");

            // The total row has twelve cells like the body rows. The summed equipment and
            // installation totals sit in columns 9 and 10 under the total-price heading, and
            // blanks fill the other columns.
            pdfGenerate.AddToCell2_Left("合    计", 1, 1);

            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("");

            // The sums hold unrounded products and are rounded only here, so this figure can
            // differ by a cent from adding up the rounded values printed in the rows.
            pdfGenerate.AddToCell2_Right(Math.Round(sbfall, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);

            pdfGenerate.AddToCell2_Right(Math.Round(azfall, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);

            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Handles one level of the tree. QdBt children come first, and each heading row is
        /// followed at once by its whole subtree through recursion. A node's own Qdmx rows
        /// therefore print after all of its sub-headings. A QdBt whose Lb is not "1" is skipped
        /// together with all of its descendants.
        /// </summary>
        private static void GetMXNodeFormBTNode(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, ArrayList qdmxlst, XmlNode node)
        {
            double hj = 0.0;
            foreach (XmlNode chnode in node.SelectNodes("QdBt"))
            {
                XmlElement el = (XmlElement)chnode;

                if (el.GetAttribute("Lb") == "1")
                {
                    double sl = Convert.ToDouble(el.GetAttribute("Sl") == "" ? "0" : el.GetAttribute("Sl"));
                    hj = Convert.ToDouble(el.GetAttribute("Hj") == "" ? "0" : el.GetAttribute("Hj"));
                    pdfGenerate.AddToCell2(el.GetAttribute("Xh"));

                    pdfGenerate.AddToCell2(el.GetAttribute("Xmbm"));

                    pdfGenerate.AddToCell2_Left(el.GetAttribute("Mc"), 1, 1);//导出中文

                    pdfGenerate.AddToCell2_Left("", 1, 1);

                    pdfGenerate.AddToCell2(el.GetAttribute("Dw"));

                    // A heading carries only a quantity; its four price cells are left blank to
                    // keep the column count at 12.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right("",1,1);
                    pdfGenerate.AddToCell2_Right("",1,1);
                    pdfGenerate.AddToCell2_Right("",1,1);
                    pdfGenerate.AddToCell2_Right("",1,1);

                    pdfGenerate.AddToCell2_Left(el.GetAttribute("Zyjstk"), 1, 1);

                    pdfGenerate.AddToCell2_Left(el.GetAttribute("Bz"), 1, 1);
                    GetMXNodeFormBTNode(pdfGenerate, globalCache, qdmxlst, chnode);
                }
            }

            double qdsl = 0.0, sbf = 0.0, zhdj = 0.0, zhhj = 0.0;
            subxh = 0;
            foreach (XmlNode chnode in node.SelectNodes("Qdmx"))
            {
                XmlElement el = (XmlElement)chnode;

                if (el.GetAttribute("Lb") == "1")
                {
                    pdfGenerate.AddToCell2(el.GetAttribute("Xh"));

                    pdfGenerate.AddToCell2(el.GetAttribute("Xmbm"));
                    pdfGenerate.AddToCell2_Left(el.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2_Left(el.GetAttribute("Xmtz"), 1, 1);
                    pdfGenerate.AddToCell2(el.GetAttribute("Dw"));

                    qdsl = Convert.ToDouble(el.GetAttribute("Sl") == "" ? "0" : el.GetAttribute("Sl"));

                    sbf = Convert.ToDouble(el.GetAttribute("Sbf") == "" ? "0" : el.GetAttribute("Sbf"));

                    zhdj = Convert.ToDouble(el.GetAttribute("Zhdj") == "" ? "0" : el.GetAttribute("Zhdj"));

                    zhhj = Convert.ToDouble(el.GetAttribute("Zhhj") == "" ? "0" : el.GetAttribute("Zhhj"));

                    // Quantities are rounded to three decimals and money to two, with midpoints
                    // rounded away from zero rather than to the even digit.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qdsl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                    //单价
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sbf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // The installation unit price is not read from the XML. It is derived as Zhdj
                    // minus Sbf, so Zhdj acts as the combined unit price that includes equipment.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zhdj - sbf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                    //合价
                    double sbfj = sbf * qdsl;
                    double azfj = (zhdj - sbf) * qdsl;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sbfj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(azfj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


                    // Only detail rows add to the running totals. Heading rows print a quantity
                    // but contribute nothing here.
                    sbfall += sbfj;
                    azfall += azfj;
                    pdfGenerate.AddToCell2_Left(el.GetAttribute("Zyjstk"), 1, 1);
                    pdfGenerate.AddToCell2_Left(el.GetAttribute("Bz"), 1, 1);
                }
            }
        }
    }
}
