/*
 * Builds one PDF section that shows the elements of an XML tree from the global cache as rows of
 * an 11-column table, under a title, project details and a two-level header. WriteGclQd1 opens the
 * section, gets the table from BuildHeaderTable, and lets WriteItems walk the tree and append
 * rows. Only after that does it add the table to the section and start a new page. Two element
 * names from the string table matter: group elements, which may nest, and item elements, which
 * carry the row values.
 */
using System.Collections;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using System.Runtime.CompilerServices;
namespace TB
{
    public class GclReportBuilder
    {
        /// <summary>
        /// Creates the 11-column table and fills its header row. The relative widths sum to 28, so
        /// the first column gets 1/28 of the width and each of the last six gets 2/28. Five single
        /// header cells come first, then a nested six-column table: a first cell given 1 and 6 as
        /// its last arguments, then six labels, one per amount column of the item rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable BuildHeaderTable(PDFGenerate pdf, GlobalCache cache)
        {
            pdf.SetFont(global::StringTable.StringTable.Get(320), 9f, 1);
            float[] widths = new float[] { 1, 3, 4, 4, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdf.CreatePDFTable(11, widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row on every page the table breaks
            // onto.
            table.HeaderRows = 1;
            // These calls name no table, so the code relies on PDFGenerate's own current table
            // being the one just created.
            pdf.AddToCell2(global::StringTable.StringTable.Get(328));
            pdf.AddToCell2(global::StringTable.StringTable.Get(336));
            pdf.AddToCell2(global::StringTable.StringTable.Get(614));
            pdf.AddToCell2(global::StringTable.StringTable.Get(5996));
            pdf.AddToCell2(global::StringTable.StringTable.Get(31488));
            widths = new float[] { 2, 2, 2, 2, 2, 2 };
            PdfPTable amountTable = pdf.CreatePDFTable(widths);
            amountTable.AddCell(pdf.CreateCell2(global::StringTable.StringTable.Get(31504), 1, 6));
            amountTable.AddCell(pdf.CreateCell2(global::StringTable.StringTable.Get(9394)));
            amountTable.AddCell(pdf.CreateCell2(global::StringTable.StringTable.Get(9404)));
            amountTable.AddCell(pdf.CreateCell2(global::StringTable.StringTable.Get(29772)));
            amountTable.AddCell(pdf.CreateCell2(global::StringTable.StringTable.Get(9546)));
            amountTable.AddCell(pdf.CreateCell2(global::StringTable.StringTable.Get(9556)));
            amountTable.AddCell(pdf.CreateCell2(global::StringTable.StringTable.Get(6040)));
            pdf.AddToCell2(amountTable, 1, 6);
            return table;
        }
        /// <summary>
        /// The header table must exist before WriteItems appends rows, and it is added to the
        /// section only after all rows are in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteGclQd1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection(global::StringTable.StringTable.Get(31530), 1, globalCache.chap);
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, global::StringTable.StringTable.Get(31530)), section);
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9f);
            ProjectInfoWriter.WriteProjectInfo(globalCache.strDwgcMC, globalCache.strDXGCMC, pdfGenerate, section);
            PdfPTable table = BuildHeaderTable(pdfGenerate, globalCache);
            // BuildHeaderTable left the font at style 1, so it is reset without a style argument
            // before any row is written.
            pdfGenerate.SetFont(global::StringTable.StringTable.Get(320), 9f);
            // WriteItems reads this node's ChildNodes directly, so a null node here would throw.
            XmlNode rootNode = globalCache.ReadNode_Temp(global::StringTable.StringTable.Get(6904));
            ArrayList list = new ArrayList();
            WriteItems(pdfGenerate, globalCache, list, rootNode, 1);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
        /// <summary>
        /// Writes rows into the current table, walking group elements by depth. Example: root, then
        /// group A with no direct item, then group B, then group C, then an item. At level 1, A has
        /// no direct item, so its children are visited at level 2. B contains an item below it, so
        /// B gets a group row and WriteChildItems writes the item row, while C gets no row. At
        /// level 3 and deeper nothing is written, because groups only recurse there and items are
        /// handled only at level 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteItems(PDFGenerate pdf, GlobalCache cache, ArrayList list, XmlNode parent, int level)
        {
            foreach (XmlNode node in parent.ChildNodes)
            {
                if (node.LocalName == global::StringTable.StringTable.Get(7066))
                {
                    XmlElement group = (XmlElement)node;
                    bool writeGroup = false;
                    // Level 2 accepts an item at any depth, level 1 only a direct child item, and
                    // at other levels both tests fail.
                    if (level == 2 && ContainsItemDeep(node))
                    {
                        writeGroup = true;
                    }
                    else if (level == 1 && HasDirectItem(node))
                    {
                        writeGroup = true;
                    }
                    if (writeGroup)
                    {
                        // A group row must still be exactly 11 cells. iTextSharp fills cells left
                        // to right and wraps after the last column, so a missing or extra cell
                        // shifts every later row.
                        pdf.AddToCell2("");
                        // GetAttribute returns an empty string for a missing attribute, so absent
                        // values give blank cells.
                        pdf.AddToCell2(group.GetAttribute(global::StringTable.StringTable.Get(5788)));
                        pdf.AddToCell2_Left(group.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                        pdf.AddToCell2("");
                        pdf.AddToCell2(group.GetAttribute(global::StringTable.StringTable.Get(444)));
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        pdf.AddToCell2("");
                        WriteChildItems(pdf, node);
                    }
                    else
                    {
                        WriteItems(pdf, cache, list, node, level + 1);
                    }
                }
                else if (node.LocalName == global::StringTable.StringTable.Get(8744) && level == 1)
                {
                    XmlElement item = (XmlElement)node;
                    pdf.AddToCell2(item.GetAttribute(global::StringTable.StringTable.Get(1476)));
                    pdf.AddToCell2(item.GetAttribute(global::StringTable.StringTable.Get(6280)));
                    pdf.AddToCell2_Left(item.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                    pdf.AddToCell2_Left(item.GetAttribute(global::StringTable.StringTable.Get(8722)), 1, 1);
                    pdf.AddToCell2(item.GetAttribute(global::StringTable.StringTable.Get(444)));
                    // The six amounts pass through PDFGenerate.ConvertJE and are right-aligned
                    // into the six width-2 columns under the nested header.
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(global::StringTable.StringTable.Get(9478))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(global::StringTable.StringTable.Get(9492))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(global::StringTable.StringTable.Get(9506))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(global::StringTable.StringTable.Get(9584))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(global::StringTable.StringTable.Get(9602))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(global::StringTable.StringTable.Get(9872))), 1, 1);
                }
            }
        }
        /// <summary>
        /// Looks only at immediate children, so a group whose items sit inside a nested group, or
        /// an empty group, gives false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool HasDirectItem(XmlNode node)
        {
            foreach (object child in node.ChildNodes)
            {
                if (((XmlNode)child).LocalName == global::StringTable.StringTable.Get(8744))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Depth-first search that stops at the first item found; it descends only through group
        /// elements, so items under other element names are not counted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool ContainsItemDeep(XmlNode node)
        {
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.LocalName == global::StringTable.StringTable.Get(8744))
                {
                    return true;
                }
                else if (child.LocalName == global::StringTable.StringTable.Get(7066) && ContainsItemDeep(child))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Writes an item row for every item under the parent in document order, flattening nested
        /// groups: their items appear, but the nested groups get no row of their own. The cell
        /// order must match the item row in WriteItems.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteChildItems(PDFGenerate pdf, XmlNode parent)
        {
            foreach (XmlNode child in parent.ChildNodes)
            {
                if (child.LocalName == global::StringTable.StringTable.Get(8744))
                {
                    XmlElement item = (XmlElement)child;
                    pdf.AddToCell2(item.GetAttribute(global::StringTable.StringTable.Get(1476)));
                    pdf.AddToCell2(item.GetAttribute(global::StringTable.StringTable.Get(6280)));
                    pdf.AddToCell2_Left(item.GetAttribute(global::StringTable.StringTable.Get(1484)), 1, 1);
                    pdf.AddToCell2_Left(item.GetAttribute(global::StringTable.StringTable.Get(8722)), 1, 1);
                    pdf.AddToCell2(item.GetAttribute(global::StringTable.StringTable.Get(444)));
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(global::StringTable.StringTable.Get(9478))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(global::StringTable.StringTable.Get(9492))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(global::StringTable.StringTable.Get(9506))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(global::StringTable.StringTable.Get(9584))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(global::StringTable.StringTable.Get(9602))), 1, 1);
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(item.GetAttribute(global::StringTable.StringTable.Get(9872))), 1, 1);
                }
                else if (child.LocalName == global::StringTable.StringTable.Get(7066))
                {
                    WriteChildItems(pdf, child);
                }
            }
        }
    }
}
