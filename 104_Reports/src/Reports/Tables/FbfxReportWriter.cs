/*
 * Builds a PDF section that lists contract entries from an XML subtree as numbered rows of a
 * seven-column table. WriteFbfx writes the section title and header paragraphs, creates the table
 * header, resets three static counters and then walks the "qbdzfb" node depth-first with
 * traverseArchive. Each qualifying "one" or "two" element emits exactly seven cells, one per
 * column. Row numbers are built from the shared counters plus a numRoot prefix passed by reference
 * through the recursion, so the numbering depends on document order.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;

namespace Reports.Tables
{
    public class FbfxReportWriter
    {
        /// <summary>
        /// Static counters for the first, second and third numbering levels, shared by every
        /// traverseArchive call and reset at the start of each WriteFbfx call.
        /// </summary>
        private static int topIndex;
        private static int subIndex;
        private static int leafIndex;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("\u0079\u005F\u007A\u0074\u0062\u002F\u002E\u0061\u0072\u0069\u006C\u0075\u006E\u002E\u0074\u0074\u0066", 10f, 1);
            // These are relative widths totalling 20, so the third column gets 5/20, a quarter of
            // the table width.
            float[] widths = new float[] { 3f, 4f, 5f, 2f, 2f, 2f, 2f };
            PdfPTable t = pdfGenerate.CreatePDFTable(7, widths);
            // The first row is marked as a header, so iTextSharp repeats it on each page the table
            // spans.
            t.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("合同段");
            pdfGenerate.AddToCell2("工程项目名称");
            pdfGenerate.AddToCell2("合同编号");
            pdfGenerate.AddToCell2("合同金额(万元)");
            pdfGenerate.AddToCell2("外省劳务企业");
            pdfGenerate.AddToCell2("备注");
            return t;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, XmlElement element)
        {
            Section section = pdfGenerate.CreateSection(StringResources.StringTable.tmIZkF6J2S(14776), 1, globalCache.chap);
            pdfGenerate.SetFont("\u0079\u005F\u007A\u0074\u0062\u002F\u002E\u0061\u0072\u0069\u006C\u0075\u006E\u002E\u0074\u0074\u0066", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.tmIZkF6J2S(14776)), section);
            pdfGenerate.SetFont("\u0079\u005F\u007A\u0074\u0062\u002F\u002E\u0061\u0072\u0069\u006C\u0075\u006E\u002E\u0074\u0074\u0066", 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.tmIZkF6J2S(1626)), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "施工单位：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringResources.StringTable.tmIZkF6J2S(1626)), section);
            PdfPTable t = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont("\u0079\u005F\u007A\u0074\u0062\u002F\u002E\u0061\u0072\u0069\u006C\u0075\u006E\u002E\u0074\u0074\u0066", 9f);
            XmlNode node = element.SelectSingleNode("qbdzfb");
            // Without this reset, a second report would continue numbering from where the previous
            // one stopped.
            topIndex = 0;
            subIndex = 0;
            leafIndex = 0;
            string numRoot = "";
            if (node != null)
            {
                // numRoot starts empty, so any "two" rows met before a numbered "one" get
                // top-level numbers.
                traverseArchive(pdfGenerate, globalCache, node, ref numRoot);
            }
            pdfGenerate.AddInSection(t, section);
            // The table is added only after the traversal has filled it, and then the section
            // moves to a new page.
            pdfGenerate.NewSectionPage(section);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void traverseArchive(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, XmlNode node, ref string numRoot)
        {
            XmlElement element = node as XmlElement;
            // Any class-1 "one" clears the prefix, even one whose sbhth does not start with "1.".
            // Its "two" descendants are then numbered at the top level.
            if (element != null && node.LocalName == "one" && element.GetAttribute("class") == "1")
            {
                numRoot = "";
            }

            if (element != null && node.LocalName == "one" && element.GetAttribute("sbhth").StartsWith("1.") && (element.GetAttribute("class") == "1" || element.GetAttribute("class") == "2"))
            {
                // This is a class-2 item directly under a numbered class-1 parent. For example,
                // with topIndex 1 and subIndex 0, it prints "1.1" and becomes the prefix for its
                // leaves. A class-1 item, or a class-2 item without such a parent, takes the else
                // branch and gets the next top-level number.
                if (element.GetAttribute("class") == "2" && node.ParentNode != null && node.ParentNode.Attributes["class"] != null && node.ParentNode.Attributes["class"].Value == "1" && node.ParentNode.Attributes["sbhth"].Value.StartsWith("1."))
                {
                    pdfGenerate.AddToCell2(topIndex + "." + ++subIndex);
                    numRoot = topIndex + "." + subIndex;
                    leafIndex = 0;
                }
                else
                {
                    pdfGenerate.AddToCell2((++topIndex).ToString());
                    numRoot = topIndex.ToString();
                    subIndex = 0;
                    leafIndex = 0;
                }

                pdfGenerate.AddToCell2(element.GetAttribute("sbhth"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("sbgc"), 1, 1);
                // The blank cells fill the remaining columns, so the next row starts in the first
                // column.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
            }
            else if (element != null && node.LocalName == "two" && (element.GetAttribute("sbhth").StartsWith("1.") || element.GetAttribute("sbhth").StartsWith("2.")))
            {
                // With prefix "1.1", leaves print "1.1.1", "1.1.2". With prefix "1", they use
                // subIndex, which is shared with class-2 siblings.
                if (numRoot == ""){
                    pdfGenerate.AddToCell2((++topIndex).ToString());
                }
                else if (numRoot.Contains("."))
                {
                    pdfGenerate.AddToCell2(numRoot + "." + ++leafIndex);
                }
                else
                {
                    pdfGenerate.AddToCell2(numRoot + "." + ++subIndex);
                }

                pdfGenerate.AddToCell2(element.GetAttribute("sbhth"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("sbgc") + "\n" + element.GetAttribute("zjghbh") + "\n" + element.GetAttribute("fblhth"), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("fblxr"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("fbje")), 1, 1);
                // An empty attribute counts as 0. A non-numeric value makes Convert.ToDecimal
                // throw.
                decimal fbje = Convert.ToDecimal(element.GetAttribute("fbje") == "" ? "0" : element.GetAttribute("fbje"));
                decimal fbtotaljine = Convert.ToDecimal(element.GetAttribute("fbtotaljine") == "" ? "0" : element.GetAttribute("fbtotaljine"));
                // The difference is rounded to two decimals. For example, a total of 150.5 minus
                // 100.25 gives 50.25.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((fbtotaljine - fbje), 2).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("fbtotaljine")), 1, 1);
            }
            // Every child is visited, including text nodes. Those fail the element checks and emit
            // nothing.
            if (node.ChildNodes != null)
            {
                foreach (XmlNode node2 in node.ChildNodes)
                {
                    traverseArchive(pdfGenerate, globalCache, node2, ref numRoot);
                }
            }
        }
    }
}
