/*
 * Writes a PDF section that renders a tree of obj and leaf nodes from the cached XML as a
 * nine-column table and closes it with a grand-total row. WriteSglsysb opens a level-1 section
 * with a title and a project-name line, builds the header and resets the static totalMoney.
 * AddCell_SGFASM then walks orgL_SGFASM recursively, adding nine cells per node and summing each
 * leaf's zhf. The total row is appended after the walk, and the table goes into the section last.
 */
using System;
using System.Collections;

using Alvorio.ZTB.Core;

using iTextSharp.text;
using iTextSharp.text.pdf;

using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Xml;
namespace Reports.Pdf
{
    /// <summary>
    /// This is a PDF Generated Program	
    /// </summary>
    public class TotaledSectionWriter
    {
        /// <summary>
        /// A running sum that AddCell_SGFASM fills and WriteSglsysb reads once. Because it is
        /// static it persists between calls, which is why WriteSglsysb zeroes it before each walk.
        /// </summary>
        private static decimal totalMoney = 0;
        private static PdfPTable CreateRecordTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("Arial", 9, Font.BOLD);

            //定义表格宽度
            float[] widths = new[] { 1f, 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            // The relative widths sum to 18, giving the name column 4/18 of the width. HeaderRows
            // = 1 repeats the nine labels on each page.
            var table = pdfGenerate.CreatePDFTable(9, widths);
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("工程编号");
            pdfGenerate.AddToCell2("项目编号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("综合单价");
            pdfGenerate.AddToCell2("合价");
            pdfGenerate.AddToCell2("评分组");
            pdfGenerate.AddToCell2("备注");

            return table;
        }

        public static void WriteSglsysb(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("施工方案说明", 1, globalCache.chap);

            pdfGenerate.SetFont("Arial", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "施 工 方 案 说 明"), section);


            pdfGenerate.SetFont("Arial", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable xxmx = CreateRecordTable(pdfGenerate);


            pdfGenerate.SetFont("Arial", 9);

            XmlNode orgLNode = globalCache.ReadNode_Temp("orgL_SGFASM");

            // Without this reset, a second call would add its leaves on top of the previous
            // section's total.
            totalMoney = 0;
            ArrayList dataRowlist = new ArrayList();
            AddCell_SGFASM(pdfGenerate, globalCache, dataRowlist, orgLNode);

            // The label cell gets 1, 7 where every other cell gets 1, 1. Followed by the total and
            // the empty remark cell, it completes the row and puts the total in the eighth column,
            // under the leaf zhf values it sums.
            pdfGenerate.AddToCell2("总 计", 1, 7);
            // The sum is kept unrounded and rounded only here: two leaves with zhf 0.004 each show
            // 0.00 apiece, yet they total 0.008, which shows as 0.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalMoney, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);//金额
            pdfGenerate.AddToCell2("");//备注
            pdfGenerate.AddInSection(xxmx, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Obj rows appear with their own subtree first, then the node's leaves follow. Only leaves
        /// feed totalMoney, so an obj node's hj amount never counts toward the grand total.
        /// </summary>
        private static void AddCell_SGFASM(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, ArrayList dataRowlist, XmlNode orgLNode)
        {
            foreach (XmlNode childNode in orgLNode.SelectNodes("obj"))
            {
                pdfGenerate.AddToCell2(childNode.Attributes["G_WZYM_XM"].Value);
                pdfGenerate.AddToCell2(childNode.Attributes["xh"].Value);
                pdfGenerate.AddToCell2_Left(childNode.Attributes["xmmc"].Value, 1, 1);

                pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2("");

                // Obj nodes read attributes through the indexer, which yields null when an
                // attribute is absent, so a missing hj or name attribute throws.
                decimal intestMoney = Convert.ToDecimal(childNode.Attributes["hj"].Value == "" ? "0.00" : childNode.Attributes["hj"].Value);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(intestMoney, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                pdfGenerate.AddToCell2("");
                AddCell_SGFASM(pdfGenerate, globalCache, dataRowlist, childNode);
            }

            foreach (XmlNode childNode in orgLNode.SelectNodes("leaf"))
            {
                XmlElement node = (XmlElement)childNode;
                pdfGenerate.AddToCell2(node.GetAttribute("G_WZYM_XM"));
                pdfGenerate.AddToCell2(node.GetAttribute("xh"));
                pdfGenerate.AddToCell2_Left(node.GetAttribute("xmmc"), 1, 1);
                pdfGenerate.AddToCell2_Left(node.GetAttribute("jldw"), 1, 1);

                decimal G_01 = Convert.ToDecimal(node.GetAttribute("gcl") == "" ? "0.00" : node.GetAttribute("gcl"));
                decimal G_02 = Convert.ToDecimal(node.GetAttribute("zhdj") == "" ? "0.00" : node.GetAttribute("zhdj"));
                decimal G_03 = Convert.ToDecimal(node.GetAttribute("hj") == "" ? "0.00" : node.GetAttribute("hj"));
                decimal G_04 = Convert.ToDecimal(node.GetAttribute("zhf") == "" ? "0.00" : node.GetAttribute("zhf"));

                // The unrounded zhf value is added, so the grand total can differ from the sum of
                // the rounded figures shown in the column.
                totalMoney += G_04;

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(G_01, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // The unit price keeps three decimals, e.g. 1.0005 becomes 1.001.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(G_02, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(G_03, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(G_04, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                pdfGenerate.AddToCell2_Right(node.GetAttribute("bz"), 1, 1);
            }
        }
    }
}
