/*
 * Renders a project's clause tree from XML as a numbered, five-column PDF table in its own
 * section. WriteFbfx writes the section heading and unit-project lines, then has CreateFbzz build
 * the header row. It then walks project/clauseType depth-first with ShowFbzz, which adds one
 * five-cell row for each matching node. Row numbers come from three static counters shared by
 * every call, plus a prefix string passed by reference, so WriteFbfx resets the counters before
 * each walk.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace Reports.Tables
{
    public class FbfxSection
    {
        /// <summary>
        /// Top-level row number, incremented each time a clause gets a plain number such as "3".
        /// </summary>
        private static int intFbZzNumber = 0;
        /// <summary>
        /// Second-level counter, reset whenever a new top-level number is issued and shared by
        /// second-level "i" nodes and by "child" nodes under a top-level prefix.
        /// </summary>
        private static int intFbZzNumber1 = 0;
        /// <summary>
        /// Third-level counter used only for "child" nodes under a dotted prefix, reset whenever a
        /// first- or second-level number is issued.
        /// </summary>
        private static int intFbZzNumber2 = 0;

        /// <summary>
        /// Sets the bold 10pt font before adding the five header cells, and WriteFbfx sets 9pt
        /// again afterwards for the data rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateFbzz(PDFGenerate o)
        {
            o.SetFont(Fonts.BASE_YAHEI_FONT, 10.0F, Font.BOLD);
            // Relative column widths, so the third column gets 5/18 of the table width.
            float[] widths = { 3f, 4f, 5f, 3f, 3f}; 
            PdfPTable tableLayout = o.CreatePDFTable(5, widths);
            // Marks the first row as the header, which iTextSharp repeats at the top of each page
            // the table spans.
            tableLayout.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("内容");
            o.AddToCell2("规定");
            o.AddToCell2("备注");
            o.AddToCell2("核对意见");
            return tableLayout;
        }

        /// <summary>
        /// Writes the whole section: the heading, the unit-project code and name, then the table,
        /// filled through pdfGenerate rather than through the perTable reference.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, XmlElement element)
        {
            //节点
            Section sectionFbfx = pdfGenerate.CreateSection("发包范围及工程量清单说明", 1, globalCache.chap);
            pdfGenerate.SetFont(Fonts.BASE_YAHEI_FONT, 18.0F, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "发包范围及工程量清单说明"), sectionFbfx);
            pdfGenerate.SetFont(Fonts.BASE_YAHEI_FONT, 9.0F);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同段："), sectionFbfx);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位工程编码：" + globalCache.strDwgcBH), sectionFbfx);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位工程名称：" + globalCache.strDwgcMC), sectionFbfx);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同段："),sectionFbfx);
            PdfPTable perTable = CreateFbzz(pdfGenerate);
            pdfGenerate.SetFont(Fonts.BASE_YAHEI_FONT, 9.0f);
            XmlNode node = element.SelectSingleNode("project/clauseType");
            // The counters are static and survive between calls, so without this reset a second
            // report would continue the previous report's numbering.
            intFbZzNumber = 0;
            intFbZzNumber1 = 0;
            intFbZzNumber2 = 0;
            string fbzzNumberType = "";
            ShowFbzz(pdfGenerate, globalCache, node, ref fbzzNumberType);
            // The table is added to the section only after ShowFbzz has supplied all its rows.
            pdfGenerate.AddInSection(perTable, sectionFbfx);
            pdfGenerate.NewSectionPage(sectionFbfx);
        }


        /// <summary>
        /// Visits a node and then all its descendants in document order, adding a row when the node
        /// qualifies, so rows appear in pre-order.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void ShowFbzz(PDFGenerate pdfGenerate,
                ElvaLio.GlobalCache globalCache, XmlNode xnFbzz, 
                ref string sfbzzNumberType)
        {
            // The cast is null for text and other non-element nodes, but their local names never
            // equal "i" or "child", so the short-circuit stops before xeFbzz is used.
            var xeFbzz = xnFbzz as XmlElement;
            // A "b" item clears the prefix even if it gets no row, so "child" nodes that follow it
            // take top-level numbers until another numbered item sets a prefix.
            if (xnFbzz.LocalName == "i" && xeFbzz.GetAttribute("type") == "b")
            {
                sfbzzNumberType = "";
            }
            if (xnFbzz.LocalName == "i" && xeFbzz.GetAttribute("value").StartsWith("(") && (xeFbzz.GetAttribute("type") == "b" || xeFbzz.GetAttribute("type") == "d"))
            {
                // A "d" item whose parent is a "b" item with a value starting with "(" becomes
                // second-level. Any other qualifying item becomes top-level.
                if (xeFbzz.GetAttribute("type") == "d"
                    && xnFbzz.ParentNode != null
                    && xnFbzz.ParentNode.Attributes["type"] != null
                    && xnFbzz.ParentNode.Attributes["type"].Value == "b"
                    && xnFbzz.ParentNode.Attributes["value"].Value.StartsWith("("))
                {
                    // Example: after item "1" and one child numbered "1.1", this gives "1.2",
                    // because children and second-level items share intFbZzNumber1. The prefix
                    // becomes "1.2".
                    pdfGenerate.AddToCell2(intFbZzNumber + "." + ++intFbZzNumber1);
                    sfbzzNumberType = intFbZzNumber + "." + intFbZzNumber1;
                    intFbZzNumber2 = 0;
                }
                else
                {
                    pdfGenerate.AddToCell2((++intFbZzNumber).ToString());
                    sfbzzNumberType = intFbZzNumber.ToString();
                    intFbZzNumber1 = 0;
                    intFbZzNumber2 = 0;
                }
                pdfGenerate.AddToCell2(xeFbzz.GetAttribute("value"));
                pdfGenerate.AddToCell2_Left(xeFbzz.GetAttribute("title"), 1, 1);
                pdfGenerate.AddToCell2(xeFbzz.GetAttribute("notes"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeFbzz.GetAttribute("xh2")), 1, 1);
            }
            else if (xnFbzz.LocalName == "child" && xeFbzz.GetAttribute("value").StartsWith("("))
            {
                // An empty prefix gives a child its own top-level number. A dotted prefix "1.2"
                // gives "1.2.1". A plain prefix "1" gives "1.1".
                if (sfbzzNumberType == "")
                {
                    pdfGenerate.AddToCell2((++intFbZzNumber).ToString());
                }
                else if (sfbzzNumberType.Contains("."))
                {
                    pdfGenerate.AddToCell2(sfbzzNumberType + "." + (++intFbZzNumber2));
                }
                else
                {
                    pdfGenerate.AddToCell2(sfbzzNumberType + "." + (++intFbZzNumber1));
                }
                pdfGenerate.AddToCell2(xeFbzz.GetAttribute("value"));
                // Title, ctrlpriority and description share one left-aligned cell on separate
                // lines.
                pdfGenerate.AddToCell2_Left(xeFbzz.GetAttribute("title") 
                    + "\r\n" + xeFbzz.GetAttribute("ctrlpriority")
                    + "\r\n" + xeFbzz.GetAttribute("description"), 1, 1);
                pdfGenerate.AddToCell2(xeFbzz.GetAttribute("notes"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeFbzz.GetAttribute("xh2")), 1, 1);
            }

            // The prefix is passed by reference, so a number set deep in one subtree carries on to
            // the next siblings and their children.
            foreach (XmlNode xn in xnFbzz.ChildNodes)
            {
                ShowFbzz(pdfGenerate, globalCache, xn, ref sfbzzNumberType);
            }
        }
    }
}
