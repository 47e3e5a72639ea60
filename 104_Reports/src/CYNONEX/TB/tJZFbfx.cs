/*
 * Builds a 10-column PDF bill of quantities for building works from the XML under
 * /JingJiBiao/Gcxx/Qdxm, keeping elements whose Lb is "0". WriteFbfx writes the section title,
 * builds the table through TableHeader and resets the static hjall. It then has
 * GetMXNodeFormBTNode walk the heading tree depth-first and write heading and detail rows. The
 * price block is one unit-price column and one total-price column, and the total comes from each
 * Qdmx row's Zhhj as read, not from a computed product. The closing row prints hjall.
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
    public class tJZFbfx
    {
        private static int xh = 0;
        private static int xh1 = 0;
        private static int xh2 = 0;
        private static int subxh = 0;

        private static double hjall = 0.0;

        /// <summary>
        /// Ten labels fill the ten declared columns, and HeaderRows = 1 repeats them on each page.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 10f, 1);

            float[] widths = { 3, 3, 5, 4, 2, 2, 2, 3, 4, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(10, widths);
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");

            pdfGenerate.AddToCell2("项目编码");

            pdfGenerate.AddToCell2("项目名称");

            pdfGenerate.AddToCell2("项目主要特征");

            pdfGenerate.AddToCell2("计量\r单位");

            pdfGenerate.AddToCell2("工程\r数量");

            //单价合价
            pdfGenerate.AddToCell2("单价\r（元）");


            pdfGenerate.AddToCell2("合价（元）");


            pdfGenerate.AddToCell2("主要技术条款编码");


            pdfGenerate.AddToCell2("备注");
            return table;
        }

        public static void WriteFbfx(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("建筑工程分类分项工程量清单", 1, globalCache.chap);
            pdfGenerate.SetFont("黑体", 16f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "建筑工程分类分项工程量清单"), section);
            pdfGenerate.SetFont("黑体", 12f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);

            iTextSharp.text.pdf.PdfPTable table = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 10f);
            // hjall is static and keeps its value across calls, so it is cleared before this
            // report adds to it.
            hjall = 0.0;
            xh = 0;
            xh1 = 0;
            xh2 = 0;
            subxh = 0;
            XmlNode btnode = globalCache.ReadNode("/JingJiBiao/Gcxx/Qdxm");
            ArrayList qdmxlst = new ArrayList();
            GetMXNodeFormBTNode(pdfGenerate, globalCache, qdmxlst, btnode);

            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2_Left("合    计", 1, 1);

            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("");

            // Math.Round with no rounding mode sends midpoints to the even digit.
            pdfGenerate.AddToCell2_Right(Math.Round(hjall, 2).ToString(), 1, 1);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Each heading row is written before recursion into its subtree. A node's own Qdmx rows
        /// come after all of its sub-headings' subtrees.
        /// </summary>
        private static void GetMXNodeFormBTNode(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, ArrayList qdmxlst, XmlNode node)
        {
            double hj = 0.0;
            foreach (XmlNode chnode in node.SelectNodes("QdBt"))
            {
                XmlElement el = (XmlElement)chnode;

                // Only Lb "0" passes. A heading with another value is skipped with everything
                // beneath it.
                if (el.GetAttribute("Lb") == "0")
                {

                    double sl = Convert.ToDouble(el.GetAttribute("Sl") == "" ? "0" : el.GetAttribute("Sl"));
                    hj = Convert.ToDouble(el.GetAttribute("Hj") == "" ? "0" : el.GetAttribute("Hj"));

                    pdfGenerate.AddToCell2(el.GetAttribute("Xh"));

                    pdfGenerate.AddToCell2(el.GetAttribute("Xmbm"));

                    pdfGenerate.AddToCell2_Left(el.GetAttribute("Mc"), 1, 1);

                    pdfGenerate.AddToCell2_Left("", 1, 1);

                    pdfGenerate.AddToCell2(el.GetAttribute("Dw"));

                    // Heading rows show their quantity and their Hj in the total-price column,
                    // leaving the unit-price column blank to keep ten cells.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sl, 3).ToString()), 1, 1);

                    pdfGenerate.AddToCell2_Right("", 1, 1);

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hj, 2).ToString()), 1, 1);

                    pdfGenerate.AddToCell2_Left(el.GetAttribute("Zyjstk"), 1, 1);

                    pdfGenerate.AddToCell2_Left(el.GetAttribute("Bz"), 1, 1);
                    GetMXNodeFormBTNode(pdfGenerate, globalCache, qdmxlst, chnode);
                }
            }

            double qdsl = 0.0, zhdj = 0.0, zhhj = 0.0;
            subxh = 0;
            foreach (XmlNode chnode in node.SelectNodes("Qdmx"))
            {
                XmlElement el = (XmlElement)chnode;

                if (el.GetAttribute("Lb") == "0")
                {
                    pdfGenerate.AddToCell2(el.GetAttribute("Xh"));

                    pdfGenerate.AddToCell2(el.GetAttribute("Xmbm"));

                    pdfGenerate.AddToCell2_Left(el.GetAttribute("Mc"), 1, 1);//导出中文

                    pdfGenerate.AddToCell2_Left(el.GetAttribute("Xmtz"), 1, 1);

                    pdfGenerate.AddToCell2(el.GetAttribute("Dw"));

                    // The quantity cell is built from the raw Sl text through TrimDouble, not from
                    // a parsed and rounded number.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(el.GetAttribute("Sl")), 1, 1);

                    qdsl = Convert.ToDouble(el.GetAttribute("Sl") == "" ? "0" : el.GetAttribute("Sl"));

                    // The unit price is passed to ConvertJE as the attribute text, unparsed and
                    // unrounded.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("Zhdj")), 1, 1);

                    zhdj = Convert.ToDouble(el.GetAttribute("Zhdj") == "" ? "0" : el.GetAttribute("Zhdj"));

                    zhhj = Convert.ToDouble(el.GetAttribute("Zhhj") == "" ? "0" : el.GetAttribute("Zhhj"));

                    // The total-price cell shows Zhhj from the XML. It is not computed as quantity
                    // times unit price, so the printed row may not equal their product.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zhhj, 2).ToString()), 1, 1);

                    // Only detail rows feed hjall. A heading's Hj is printed but never added, so
                    // the closing total sums Zhhj alone.
                    hjall = hjall + zhhj;

                    pdfGenerate.AddToCell2_Left(el.GetAttribute("Zyjstk"), 1, 1);

                    pdfGenerate.AddToCell2_Left(el.GetAttribute("Bz"), 1, 1);
                }
            }
        }
    }
}
