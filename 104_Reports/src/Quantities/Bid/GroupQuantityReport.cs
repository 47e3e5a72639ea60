/*
 * Builds one PDF section holding a grouped bill-of-quantities price table for a single group: a
 * title, contract and project lines, then a seven-column table filled from a list of XML nodes.
 * WriteGroupQuantityReport walks the top-level nodes. A QdBt node becomes a heading row showing
 * its own Hj, and GetMXNodeFormBTNode then recurses into its children, so nested headings of any
 * depth come out depth-first in document order. Every other node is a priced line whose Zhhj is
 * added to the static hjall, which both methods share; it is reset at the start of each report and
 * feeds the closing total row.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Alvorio.ZTB.Core;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;

namespace Quantities.Bid
{
    class GroupQuantityReport
    {
        /// <summary>
        /// Sets the 9-point font and creates the seven-column table with relative widths
        /// 1:3:1:1:2:2:2. The header cells pass no table, so they rely on pdfGenerate's current
        /// table and must be written before any data row.
        /// </summary>
        static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9f);
            float[] ws = new float[] { 1f, 3f, 1f, 1f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, ws);

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程数量");
            pdfGenerate.AddToCell2("单价(元)");
            pdfGenerate.AddToCell2("合价(元)");
            pdfGenerate.AddToCell2("备注");
            return table;
        }
        /// <summary>
        /// Running sum of leaf Zhhj values for the report in progress. It is private static so the
        /// recursive helper can add to it without a parameter, and it only holds a meaningful value
        /// between the reset in WriteGroupQuantityReport and the total row.
        /// </summary>
        private static decimal hjall = 0;
        public static void WriteGroupQuantityReport(PDFGenerate pdfGenerate, GlobalCache globalCache, List<XmlNode> fzlist, string zuhao, string mc)
        {
            Section s = pdfGenerate.CreateSection("分组工程量清单报价表（" + mc + "）", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分组工程量清单报价表"), s);
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), s);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), s);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), s);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "组号：" + zuhao + "      分组名称：" + mc), s);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), s);
            PdfPTable tableMX = TableHeader(pdfGenerate);
            //填入表格数据
            pdfGenerate.SetFont("宋体", 9);
            //获取表格数据     
            hjall = 0;
            // Each node is cast to XmlElement, so every entry in fzlist must be an element. Every
            // row written below fills seven cells to match the table.
            foreach (XmlNode nodebt in fzlist)
            {
                XmlElement elebt = (XmlElement)nodebt;
                // Heading row: only its number, name and its own Hj are shown. That Hj is not
                // added to hjall, so the total is the sum of leaf lines alone and a heading never
                // counts twice alongside its children.
                if (nodebt.Name == "QdBt")
                {
                    //序号
                    pdfGenerate.AddToCell2(elebt.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(elebt.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elebt.GetAttribute("Hj")), 1, 1);
                    //备注
                    pdfGenerate.AddToCell2_Left("", 1, 1);

                    GetMXNodeFormBTNode(pdfGenerate, globalCache, nodebt);
                }
                else
                {
                    // An absent or empty Zhhj counts as 0. Any other non-numeric text makes
                    // Convert.ToDecimal throw, and parsing follows the current culture.
                    hjall += Convert.ToDecimal(elebt.GetAttribute("Zhhj") == "" ? "0" : elebt.GetAttribute("Zhhj"));
                    //序号
                    pdfGenerate.AddToCell2(elebt.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(elebt.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2(elebt.GetAttribute("Dw"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elebt.GetAttribute("Sl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elebt.GetAttribute("Zhdj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elebt.GetAttribute("Zhhj")), 1, 1);
                    //备注
                    pdfGenerate.AddToCell2_Left(elebt.GetAttribute("Bz"), 1, 1);
                }
            }
            pdfGenerate.AddToCell2("合计（汇入工程项目总价表）", 1, 2);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounds to two places with MidpointRounding.AwayFromZero. For example, leaves of
            // 1.005 and 2.000 sum to 3.005 and show as 3.01, where the default banker's rounding
            // would give 3.00.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hjall, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            
            pdfGenerate.AddToCell2("");

            // The table joins the section only after every row, including those written by
            // recursion, is in place.
            pdfGenerate.AddInSection(tableMX, s);
            pdfGenerate.NewSectionPage(s);
        }

        /// <summary>
        /// Writes the rows under one QdBt heading, recursing into nested QdBt children, and adds
        /// each leaf's Zhhj to hjall. Because it shares that field with the caller, its sum is only
        /// meaningful when reached from WriteGroupQuantityReport after the reset. Every child node
        /// must be an element to pass the cast.
        /// </summary>
        private static void GetMXNodeFormBTNode(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode node)
        {
            foreach (XmlNode nodemx in node.ChildNodes)
            {
                XmlElement elemx = (XmlElement)nodemx;
                if (nodemx.Name == "QdBt")
                {
                    //序号
                    pdfGenerate.AddToCell2(elemx.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(elemx.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elemx.GetAttribute("Hj")), 1, 1);
                    //备注
                    pdfGenerate.AddToCell2_Left("", 1, 1);

                    // A sub-heading's whole subtree is written before its next sibling, which
                    // keeps rows in document order.
                    GetMXNodeFormBTNode(pdfGenerate,globalCache, nodemx);                  
                }
                else
                {
                    hjall+=Convert.ToDecimal(elemx.GetAttribute("Zhhj")==""?"0":elemx.GetAttribute("Zhhj"));
                    //序号
                    pdfGenerate.AddToCell2(elemx.GetAttribute("Xh"));
                    pdfGenerate.AddToCell2_Left(elemx.GetAttribute("Mc"), 1, 1);
                    pdfGenerate.AddToCell2(elemx.GetAttribute("Dw"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elemx.GetAttribute("Sl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elemx.GetAttribute("Zhdj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elemx.GetAttribute("Zhhj")), 1, 1);
                    //备注
                    pdfGenerate.AddToCell2_Left(elemx.GetAttribute("Bz"), 1, 1);                   
                }
            }
        }
    }
}
