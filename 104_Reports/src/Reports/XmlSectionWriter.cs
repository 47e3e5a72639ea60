/*
 * Builds a priced item-list PDF section from an XML node read from the global cache.
 * CreateHeaderTable makes a six-column table whose last header cell is a nested two-column table.
 * WriteLxxm writes the title and identification line, then walks the node's children, emitting
 * group headings, item rows, group subtotals and a final grand total. Totals are accumulated while
 * rows are written, so each item adds to them once, in document order.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;

namespace Reports
{
    /// <summary>
    /// Holds no state; its static members work through the PDFGenerate and GlobalCache arguments
    /// they receive.
    /// </summary>
    public class XmlSectionWriter
    {
        /// <summary>
        /// 初始化
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(Alvorio.ZTB.Core.PDFGenerate o)
        {
            // The header font stays bold after this method returns; WriteLxxm resets it to regular
            // 9-point before writing rows.
            o.SetFont(StringTable.Get(0), 9, Font.BOLD);
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f };
            var table = o.CreatePDFTable(6, widths);
            table.HeaderRows = 1; // 表格的前n行为头部(即在跨页时，前n行的内容会被在下一页中重复输出)

            o.AddToCell2(StringTable.Get(8));
            o.AddToCell2(StringTable.Get(14154));
            o.AddToCell2(StringTable.Get(546));
            o.AddToCell2(StringTable.Get(558));
            // The remaining header labels sit in a nested table of two equal columns. Its cells
            // are added to table2 directly, and the nested table then enters the outer table as
            // one cell through AddToCell2 with arguments 1 and 2.
            widths = new float[] { 2f, 2f };
            var table2 = o.CreatePDFTable(widths);
            table2.AddCell(o.CreateCell2(StringTable.Get(6556), 1, 2));
            table2.AddCell(o.CreateCell2(StringTable.Get(6574)));
            table2.AddCell(o.CreateCell2(StringTable.Get(6586)));
            o.AddToCell2(table2, 1, 2);

            return table;
        }

        /// <summary>
        /// 内容 
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteLxxm(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section sectionTbjgbXj = pdfGenerate.CreateSection(StringTable.Get(8536), 1, globalCache.chap);
            pdfGenerate.SetFont(StringTable.Get(0), 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.Get(8536)), sectionTbjgbXj);            

            pdfGenerate.SetFont(StringTable.Get(0), 9);
            Phrase p = pdfGenerate.CreatePhrase(StringTable.Get(232));
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.Get(246) + globalCache.strDwgcBH + StringTable.Get(252));
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), sectionTbjgbXj);

            PdfPTable xjtable = CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont(StringTable.Get(0), 9);
            XmlNode node = globalCache.ReadNode_Temp(StringTable.Get(14162));
            // nextallprice is the grand total and nextcellprice the current group's subtotal.
            // nextprice only holds each row's last displayed value and is never summed.
            double nextprice = 0;
            double nextallprice = 0;
            double nextcellprice = 0;
            foreach (XmlNode child in node.ChildNodes)
            {
                // The cast throws InvalidCastException if a child is not an element, such as a
                // comment or text node.
                XmlElement element = (XmlElement)child;
                // A child named by string 14206 is a group. It gets a heading row with code, name
                // and four blanks, then one row per nested child, then a subtotal row labelled by
                // string 3798.
                if (child.LocalName == StringTable.Get(14206))
                {
                    pdfGenerate.AddToCell2(element.GetAttribute(StringTable.Get(4732)));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.Get(2564)), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    nextcellprice = 0;
                    foreach (XmlNode child2 in child.ChildNodes)
                    {
                        XmlElement element2 = (XmlElement)child2;
                        pdfGenerate.AddToCell2(element2.GetAttribute(StringTable.Get(4732)));
                        pdfGenerate.AddToCell2_Left(element2.GetAttribute(StringTable.Get(2564)), 1, 1);
                        pdfGenerate.AddToCell2(element2.GetAttribute(StringTable.Get(3948)));

                        // GetAttribute returns "" for an absent attribute, so missing and empty
                        // values both fall back to the string at 408 before parsing.
                        double J_YJGCL = Convert.ToDouble(element2.GetAttribute(StringTable.Get(3960)) == "" ? StringTable.Get(408) : element2.GetAttribute(StringTable.Get(3960)));
                        double J_SSJGF = Convert.ToDouble(element2.GetAttribute(StringTable.Get(4128)) == "" ? StringTable.Get(408) : element2.GetAttribute(StringTable.Get(4128)));
                        nextprice = Convert.ToDouble(element2.GetAttribute(StringTable.Get(6664)) == "" ? StringTable.Get(408) : element2.GetAttribute(StringTable.Get(6664)));

                        // Totals use the unrounded product of quantity and price, not the
                        // displayed figures. Items with quantity 2 at 10.5 and 1.5 at 4 add 21 and
                        // 6, so the subtotal is 27, and 27 also goes into the grand total.
                        nextcellprice = nextcellprice + J_SSJGF * J_YJGCL;
                        nextallprice = nextallprice + J_SSJGF * J_YJGCL;
                        // Quantity keeps three decimals, while price and the 6664 value keep two;
                        // all of them round halves away from zero.
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(J_YJGCL, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(J_SSJGF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(nextprice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2(StringTable.Get(3798));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(nextcellprice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                }
                else
                {
                    // A top-level child that is not a group becomes a single item row and counts
                    // only toward the grand total.
                    pdfGenerate.AddToCell2(element.GetAttribute(StringTable.Get(4732)));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute(StringTable.Get(2564)), 1, 1);
                    pdfGenerate.AddToCell2(element.GetAttribute(StringTable.Get(3948)));

                    double J_YJGCL = Convert.ToDouble(element.GetAttribute(StringTable.Get(3960)) == "" ? StringTable.Get(408) : element.GetAttribute(StringTable.Get(3960)));
                    double J_SSJGF = Convert.ToDouble(element.GetAttribute(StringTable.Get(4128)) == "" ? StringTable.Get(408) : element.GetAttribute(StringTable.Get(4128)));
                    nextprice = Convert.ToDouble(element.GetAttribute(StringTable.Get(6664)) == "" ? StringTable.Get(408) : element.GetAttribute(StringTable.Get(6664)));

                    nextallprice = nextallprice + J_SSJGF * J_YJGCL;
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(J_YJGCL, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(J_SSJGF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(nextprice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    
                }
            }
            // The grand-total row, labelled by string 496, follows every group and item, and the
            // table is added to the section only after this row.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2(StringTable.Get(496));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(nextallprice, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInSection(xjtable, sectionTbjgbXj);
            pdfGenerate.NewSectionPage(sectionTbjgbXj);
        }

    }

}
