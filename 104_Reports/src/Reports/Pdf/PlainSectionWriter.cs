/*
 * Writes a PDF section that renders a tree of obj and leaf nodes from the cached XML as a
 * nine-column table. Write opens a level-1 section with a centered title and a project-name line,
 * and builds the header row through CreateRecordTable. It then reads the orgL_ZTGCYSB node and
 * hands it to AddCell_ZTGCYSB, which walks the tree recursively and adds nine cells per node. Only
 * after the walk finishes is the table added to the section.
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
    public class PlainSectionWriter
    {
        private static PdfPTable CreateRecordTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("Arial", 9, Font.BOLD);

            //定义表格宽度
            float[] widths = new[] { 1f, 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            // The relative widths sum to 18, giving the name column 4/18 of the width. HeaderRows
            // = 1 repeats the nine labels at the top of each page.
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

        public static void Write(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("暂估工程清单说明", 1, globalCache.chap);

            pdfGenerate.SetFont("Arial", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "暂 估 工 程 清 单 说 明"), section);


            pdfGenerate.SetFont("Arial", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable xxmx = CreateRecordTable(pdfGenerate);


            pdfGenerate.SetFont("Arial", 9);
            XmlNode orgLNode = globalCache.ReadNode_Temp("orgL_ZTGCYSB");

            ArrayList dataRowlist = new ArrayList();
            AddCell_ZTGCYSB(pdfGenerate, globalCache, dataRowlist, orgLNode);


            pdfGenerate.AddInSection(xxmx, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Rows come out depth-first: each obj row is followed straight away by its own subtree,
        /// and all obj children of a node come before any of its leaf children, whatever their
        /// document order. For example, a node holding leaf A and then obj B, where B contains leaf
        /// C, yields rows B, C, A.
        /// </summary>
        private static void AddCell_ZTGCYSB(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, ArrayList dataRowlist, XmlNode orgLNode)
        {
            foreach (XmlNode childNode in orgLNode.SelectNodes("obj"))
            {
                // Attributes[...] returns null for a missing attribute, so an obj node lacking
                // G_WZYM_XM, xh, xmmc or hj throws NullReferenceException. Leaf nodes do not,
                // because they are read through GetAttribute.
                pdfGenerate.AddToCell2(childNode.Attributes["G_WZYM_XM"].Value);
                pdfGenerate.AddToCell2(childNode.Attributes["xh"].Value);
                pdfGenerate.AddToCell2_Left(childNode.Attributes["xmmc"].Value, 1, 1);

                // Four blanks fill columns four to seven, so the obj node's hj amount lands in the
                // eighth column and a blank fills the ninth.
                pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2(""); pdfGenerate.AddToCell2("");

                decimal intestMoney = Convert.ToDecimal(childNode.Attributes["hj"].Value == "" ? "0.00" : childNode.Attributes["hj"].Value);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(intestMoney, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                pdfGenerate.AddToCell2("");
                // Recursing only after the obj row's nine cells keeps the child rows directly
                // below their parent row.
                AddCell_ZTGCYSB(pdfGenerate, globalCache, dataRowlist, childNode);
            }

            foreach (XmlNode childNode in orgLNode.SelectNodes("leaf"))
            {
                // Leaf rows fill all nine columns: three text cells, the left-aligned unit, four
                // numbers and the right-aligned bz note.
                XmlElement node = (XmlElement)childNode;
                pdfGenerate.AddToCell2(node.GetAttribute("G_WZYM_XM"));
                pdfGenerate.AddToCell2(node.GetAttribute("xh"));
                pdfGenerate.AddToCell2_Left(node.GetAttribute("xmmc"), 1, 1);
                pdfGenerate.AddToCell2_Left(node.GetAttribute("jldw"), 1, 1);

                // Missing or empty numeric attributes read as 0.00, while other non-numeric text
                // makes Convert.ToDecimal throw.
                decimal G_01 = Convert.ToDecimal(node.GetAttribute("gcl") == "" ? "0.00" : node.GetAttribute("gcl"));
                decimal G_02 = Convert.ToDecimal(node.GetAttribute("zhdj") == "" ? "0.00" : node.GetAttribute("zhdj"));
                decimal G_03 = Convert.ToDecimal(node.GetAttribute("hj") == "" ? "0.00" : node.GetAttribute("hj"));
                decimal G_04 = Convert.ToDecimal(node.GetAttribute("zhf") == "" ? "0.00" : node.GetAttribute("zhf"));

                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(G_01, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                // The unit price keeps three decimals, e.g. 2.3455 becomes 2.346, while the other
                // amounts are rounded to two.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(G_02, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(G_03, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(G_04, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                pdfGenerate.AddToCell2_Right(node.GetAttribute("bz"), 1, 1);
            }
        }
    }
}
