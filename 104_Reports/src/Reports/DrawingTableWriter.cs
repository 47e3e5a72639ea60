/*
 * Renders the single-project cost summary as a PDF section containing a heading, a project name
 * and number line, and an 11-column table. GetDxgc walks the XML tree recursively to collect group
 * nodes. WriteDrawingTable writes one row per group, then one row per child of that group. It adds
 * up the group amounts into a closing 合计 row. All text and cells go through the shared
 * pdfGenerate, and the table is attached to the section only after every cell has been written.
 */
using Alvorio.ZTB.Core;
using System;
using System.Xml;
using iTextSharp.text.pdf;
using System.Collections;
using iTextSharp.text;

namespace Reports
{
    /// <summary>
    /// 初始清单汇总表 
    /// </summary>
    public class DrawingTableWriter
    {
        /// <summary>
        /// Writes the two header rows; it is called after the table is created and before any data
        /// cell, so the headings come first in the cell sequence.
        /// </summary>
        private static void SetTitleHead(PDFGenerate o)
        {
            o.SetFont("方正小标宋_GBK", 9, 1);
            o.AddToCell2("序号", 2, 1);
            o.AddToCell2("单项工程名称", 2, 1);
            o.AddToCell2("人工费（元）", 2, 1);
            o.AddToCell2("机械费（元）", 2, 1);
            // An empty cell with arguments 1 and 7 follows the four leading headings, and the
            // seven cost headings after it fill the remaining positions.
            o.AddToCell2("", 1, 7);
            o.AddToCell2("分部分项工程费（元）");
            o.AddToCell2("措施项目费（元）");
            o.AddToCell2("规费（元）");
            o.AddToCell2("税金（元）");
            o.AddToCell2("单项工程造价（元）");
            o.AddToCell2("单方造价（元/㎡）");
            o.AddToCell2("备注");
        }

        public static void WriteDrawingTable(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("单位工程　　　　　　　", 1, globalCache.chap);

            pdfGenerate.SetFont("方正小标宋_GBK", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位工程　　　　　　　"), section);

            pdfGenerate.SetFont("方正小标宋_GBK", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目名称：" + globalCache.strDwgcMC + "　　　　　　　　项目编号：" + globalCache.strDwgcBH + "　　　　　　　"), section);

            // One relative width per column, eleven in all, so the sequence-number column is one
            // third the width of the name column and the other nine are equal.
            float[] iWidths41 = { 1, 3, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable tablex = pdfGenerate.CreatePDFTable(11, iWidths41);
            // nodeB is the root passed to GetDxgc, which calls SelectNodes on it directly.
            XmlNode nodeB = globalCache.ReadNode_Temp("/flow/dataitem/D表_1_单项工程费用汇总表/D表_1_单项工程费用汇总表");

            SetTitleHead(pdfGenerate);

            ArrayList al = new ArrayList();

            // Fills al with group nodes in depth-first order, as described on GetDxgc.
            GetDxgc(al, nodeB);
            // These totals are summed only from group rows; child rows are printed but never
            // added, so each group contributes exactly once.
            double totalSJ = 0;
            double totalJXF = 0;
            double totalGLF = 0;
            double totalLR = 0;
            double totalFBFXGC = 0;
            double totalCSXM = 0;
            double totalGF = 0;
            int iXh = 1;
            foreach (XmlNode item3 in al)
            {
                XmlElement xmltt = (XmlElement)item3;
                // count starts at 1 for the group's own row and adds one per child node, e.g. two
                // children give 3, which is passed as the span argument of the sequence-number
                // cell so that it covers the group row and its child rows.
                int count = 1;
                foreach (XmlNode node in item3.SelectNodes("A4_1_费用组成"))
                {
                    count++;
                }


                pdfGenerate.SetFont("方正小标宋_GBK", 9);
                pdfGenerate.AddToCell2((iXh++).ToString(), count, 1);
                pdfGenerate.AddToCell2_Left(xmltt.GetAttribute("attr_DWGCMC"), 1, 1);
                pdfGenerate.AddToCell2(xmltt.GetAttribute("attr_DWGCZJ"));

                double v0, v1, v2, v3, v5, v6, v7, v8;
                v0 = Convert.ToDouble(xmltt.GetAttribute("attr_RGF") == "" ? "0" : xmltt.GetAttribute("attr_RGF"));
                v1 = Convert.ToDouble(xmltt.GetAttribute("attr_JXF") == "" ? "0" : xmltt.GetAttribute("attr_JXF"));
                v2 = Convert.ToDouble(xmltt.GetAttribute("attr_GLF") == "" ? "0" : xmltt.GetAttribute("attr_GLF"));
                v3 = Convert.ToDouble(xmltt.GetAttribute("attr_LR") == "" ? "0" : xmltt.GetAttribute("attr_LR"));
                v5 = Convert.ToDouble(xmltt.GetAttribute("attr_FBFXGC") == "" ? "0" : xmltt.GetAttribute("attr_FBFXGC"));
                v6 = Convert.ToDouble(xmltt.GetAttribute("attr_CSXM") == "" ? "0" : xmltt.GetAttribute("attr_CSXM"));
                v7 = Convert.ToDouble(xmltt.GetAttribute("attr_GF") == "" ? "0" : xmltt.GetAttribute("attr_GF"));
                v8 = Convert.ToDouble(xmltt.GetAttribute("attr_SJ") == "" ? "0" : xmltt.GetAttribute("attr_SJ"));

                totalJXF += v1;
                totalGLF += v2;
                totalLR += v3;
                totalFBFXGC += v5;
                totalCSXM += v6;
                totalGF += v7;
                totalSJ += v8;

                // The first amount is rounded to three decimals and the rest to two, always away
                // from zero: 1.0625 becomes 1.063 here and 1.125 becomes 1.13 below, before the
                // text is passed to ConvertJE.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v0, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v6, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v7, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v8, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);


                // Child rows omit the sequence-number column, which the group's spanning cell
                // already occupies, so each child row writes ten cells against the group row's
                // eleven.
                foreach (XmlNode item in item3.SelectNodes("A4_1_费用组成"))//单位工程
                {
                    XmlElement xmlItem = (XmlElement)item;
                    pdfGenerate.AddToCell2_Left(xmlItem.GetAttribute("attr_DWGCMC"), 1, 1);
                    pdfGenerate.AddToCell2(xmlItem.GetAttribute("attr_DWGCZJ"));

                    v0 = Convert.ToDouble(xmlItem.GetAttribute("attr_RGF") == "" ? "0" : xmlItem.GetAttribute("attr_RGF"));
                    v1 = Convert.ToDouble(xmlItem.GetAttribute("attr_JXF") == "" ? "0" : xmlItem.GetAttribute("attr_JXF"));
                    v2 = Convert.ToDouble(xmlItem.GetAttribute("attr_GLF") == "" ? "0" : xmlItem.GetAttribute("attr_GLF"));
                    v3 = Convert.ToDouble(xmlItem.GetAttribute("attr_LR") == "" ? "0" : xmlItem.GetAttribute("attr_LR"));
                    v5 = Convert.ToDouble(xmlItem.GetAttribute("attr_FBFXGC") == "" ? "0" : xmlItem.GetAttribute("attr_FBFXGC"));
                    v6 = Convert.ToDouble(xmlItem.GetAttribute("attr_CSXM") == "" ? "0" : xmlItem.GetAttribute("attr_CSXM"));
                    v7 = Convert.ToDouble(xmlItem.GetAttribute("attr_GF") == "" ? "0" : xmlItem.GetAttribute("attr_GF"));
                    v8 = Convert.ToDouble(xmlItem.GetAttribute("attr_SJ") == "" ? "0" : xmlItem.GetAttribute("attr_SJ"));

                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v0, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v5, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v6, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(v7, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    // The last column of a child row gets ConvertJE of an empty string rather than
                    // a value read from the child.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(""), 1, 1);
                }

            }
            // The totals row has four leading cells (blank, the 合计 label, two blanks) plus seven
            // totals, giving the table's 11 columns.
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);


            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalJXF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalGLF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalLR, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalFBFXGC, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalCSXM, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalGF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalSJ, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // The table is attached only after every row, including the totals, has been written.
            pdfGenerate.AddInSection(tablex, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Recurses into every nested A4_1_费用汇总表 node before adding the current node's own
        /// A4_1_费用组成 children, so deeper groups come first: a node with children X and Y plus a
        /// sub-summary holding Z yields Z, X, Y. Recursion depth follows the XML nesting.
        /// </summary>
        private static void GetDxgc(ArrayList al, XmlNode item)
        {
            foreach (XmlNode item2 in item.SelectNodes("A4_1_费用汇总表"))
            {
                GetDxgc(al, item2);
            }

            foreach (XmlNode item2 in item.SelectNodes("A4_1_费用组成"))
            {
                al.Add(item2);
            }
        }
    }
}
