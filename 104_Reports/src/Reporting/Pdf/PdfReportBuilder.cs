/*
 * Turns XML held in a shared cache into one PDF section of tables, using the PDFGenerate helper to
 * build iTextSharp tables, cells and paragraphs. WriteChapter is the entry point: it opens a
 * titled section, loads a lookup DataTable from one XML node, then walks two XML subtrees, the
 * first with WriteSingleProjectTables and the second with WriteBillProjectTables. Both walkers
 * recurse through grouping elements. For each qualifying leaf element they write a caption table,
 * a text line and a seven-column table whose headings come from CreateHeaderTable. Rows are chosen
 * by a type attribute on each entry, and some types add detail rows found in the DataTable. Most
 * cells are added through PDFGenerate calls that take no table argument, so the order of
 * CreatePDFTable, CreateHeaderTable and cell calls decides which table each cell lands in.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using StringResources;
 
namespace Reporting.Pdf
{
    /// <summary>
    /// Has only static members and no fields, so all state arrives through the PDFGenerate object,
    /// the GlobalCache and the arguments each method passes on.
    /// </summary>
    public class PdfReportBuilder : Object
    {
	/// <summary>
	/// Starts the table that will hold both the headings and the data rows of one leaf. It has
	/// seven columns with relative widths 2,3,2,2,2,2,2, so the second column gets 3/15 = 20% of
	/// the width and each other column 2/15, about 13.3%. It adds one title cell and then seven
	/// heading cells, one per column.
	/// </summary>
	[ MethodImpl ( MethodImplOptions.NoInlining ) ]
        private static PdfPTable CreateHeaderTable ( PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode ss )
        {
            // The third argument, 1, is passed only here and in WriteChapter. The walkers call
            // SetFont without it before their rows, so headings and data rows use different font
            // settings.
            pdfGenerate.SetFont(StringLookup.FgcKMb7oDK(48), 9f, 1);
            float[] widths = new float[7] {2f, 3f, 2f, 2f, 2f, 2f, 2f};
            // The AddToCell2 calls below pass no table. The code relies on them filling the table
            // just created here, so nothing else may call CreatePDFTable between this call and the
            // end of the method.
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(7, widths);
            // The title cell is passed 1 and 7, and 7 matches the column count. The seven
            // AddToCell2 calls that follow make exactly one complete row, so adding or removing a
            // heading shifts every data row that follows.
            pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(18774), 1, 7);
            pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(56));
            pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(446));
            pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(15536));
            pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(4128));
            pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(470));
            pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(13500));
            pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(12372));
            // The table is returned still open for cells. The walkers keep calling AddToCell2
            // after this returns, so their data rows go into this same table under the headings
            // before it is added to the section.
            return pdfPTable;
        }

	/// <summary>
	/// Builds the whole section. Precondition: globalCache.doc_temp must contain the three nodes
	/// selected below. SelectSingleNode returns null for a missing node, and the .OuterXml access,
	/// or a walker's foreach over ChildNodes, would then throw NullReferenceException.
	/// </summary>
	[ MethodImpl ( MethodImplOptions.NoInlining ) ]
	public static void WriteChapter(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache) {
	    // globalCache.chap supplies the section number. The same looked-up title text is used for
	    // the section and for the paragraph added right after it.
	    Section section = pdfGenerate.CreateSection(StringLookup.FgcKMb7oDK(18788), 1, globalCache.chap);
	    // Size 18 applies to the title paragraph created next. Each walker sets size 9 before it
	    // adds its own text.
	    pdfGenerate.SetFont(StringLookup.FgcKMb7oDK(48), 18f, 1);
	    pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringLookup.FgcKMb7oDK(18788)), section);
	    // The selected node's complete XML, including its own tag, is handed to
	    // ConvertXMLToDataSet. Only the first table of the resulting DataSet is kept, and it
	    // becomes dtGFBM, the table both walkers search for detail rows.
	    DataSet dataSet = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode(StringLookup.FgcKMb7oDK(11220)).OuterXml);
	    DataTable dataTable = null;
	    // When the DataSet has no tables, the DataTable stays null. The walkers then skip every
	    // detail lookup but still write each entry's own row.
	    if (dataSet.Tables.Count > 0) dataTable = dataSet.Tables[0];
	    XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(StringLookup.FgcKMb7oDK(10240));
	    // Each walker gets its own new ArrayList, which is handed down unchanged through all its
	    // recursive calls.
	    ArrayList arrayList = new ArrayList();
	    // The first subtree is written before the second, so all of its tables come first in the
	    // section.
	    WriteSingleProjectTables(pdfGenerate, globalCache, arrayList, xmlNode, dataTable, section);
	    // The variable is reused for the second subtree. The DataTable loaded above is shared by
	    // both walkers.
	    xmlNode = globalCache.doc_temp.SelectSingleNode(StringLookup.FgcKMb7oDK(15510));
	    arrayList = new ArrayList();
	    WriteBillProjectTables(pdfGenerate, globalCache, arrayList, xmlNode, dataTable, section);
	    // Called last, after every table from both walkers has been added to the section.
	    pdfGenerate.NewSectionPage(section);
	}
	
	/// <summary>
	/// Walks the direct children of xmlNode1 in document order, depth first. Grouping elements
	/// recurse with the same arguments, so nesting depth is limited only by the XML. Leaf elements
	/// produce output, and every other node, including text and comment nodes, is skipped. Output
	/// goes straight into the section, so the order of tables in the PDF follows the order of
	/// leaves in the XML.
	/// </summary>
	[ MethodImpl ( MethodImplOptions.NoInlining ) ]
        private static void WriteSingleProjectTables(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, ArrayList metaattri, XmlNode xmlNode1, DataTable dtGFBM, Section section)
        {
            foreach (XmlNode childNode in xmlNode1.ChildNodes)
            {
                // For a grouping element, the recursion finishes all of its descendants before the
                // loop moves on to the next sibling.
                if (childNode.LocalName == StringLookup.FgcKMb7oDK(10316))
                {
                    WriteSingleProjectTables(pdfGenerate, globalCache, metaattri, childNode, dtGFBM, section);
                }
                else
                {
                    // The names are compared through LocalName, so a namespace prefix on an
                    // element does not change the match. Any node that is neither a group nor a
                    // leaf is ignored.
                    if (childNode.LocalName != StringLookup.FgcKMb7oDK(434))
                        continue;
                    // Only nodes with the leaf's local name reach this cast.
                    // XmlElement.GetAttribute returns an empty string for a missing attribute, so
                    // absent values below give empty cells rather than errors.
                    XmlElement xmlElement = (XmlElement) childNode;
                    // A leaf with no entry nodes writes nothing at all, not even its caption. The
                    // same XPath is evaluated again below to iterate the entries.
                    if (childNode.SelectNodes(StringLookup.FgcKMb7oDK(18994)).Count > 0)
                    {
                        // The caption table has seven equal columns, each 1/7 of the width. It
                        // must be filled and added to the section before CreateHeaderTable runs,
                        // because later cell calls go to the newer table.
                        float[] widths = new float[7] {2f, 2f, 2f, 2f, 2f, 2f, 2f};
                        PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
                        // This call has no third argument, unlike the header font, so the caption
                        // row does not use the heading settings.
                        pdfGenerate.SetFont(StringLookup.FgcKMb7oDK(48), 9f);
                        // The cells are added in order to form one caption row: two borderless
                        // blanks, the leaf's name cell, a left-aligned label and two more blanks.
                        // The name cell is passed 1 and 2, and the row adds up to seven columns if
                        // that 2 is read as its span.
                        pdfGenerate.AddToCell2_NoBoard("");
                        pdfGenerate.AddToCell2_NoBoard("");
                        // The name cell is created without being added, so its border and
                        // alignment can be changed first. It is then added directly to the table,
                        // between the helper calls, so it keeps its place in the row.
                        PdfPCell pdfPCell = pdfGenerate.CreateCell2_NoBorder(xmlElement.GetAttribute(StringLookup.FgcKMb7oDK(494)), 1, 2);
                        // Only the bottom border is kept and the text is aligned to the cell
                        // bottom, so the leaf's name sits on a line while the cells around it stay
                        // borderless.
                        pdfPCell.Border = Rectangle.BOTTOM_BORDER;
                        pdfPCell.VerticalAlignment = Element.ALIGN_BOTTOM;
                        table.AddCell(pdfPCell);
                        pdfGenerate.AddToCell2_NoBoard_Left(StringLookup.FgcKMb7oDK(5418));
                        pdfGenerate.AddToCell2_NoBoard("");
                        pdfGenerate.AddToCell2_NoBoard("");
                        // The section receives, in order: a spacer paragraph, the caption table, a
                        // text line, another spacer, and finally the header-and-data table at the
                        // end of this block.
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringLookup.FgcKMb7oDK(18930)), section);
                        pdfGenerate.AddInSection(table, section);
                        // The text line joins two looked-up fragments with the leaf's 14926 and
                        // 394 attributes. A missing attribute only leaves its place in the text
                        // empty.
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringLookup.FgcKMb7oDK(18818) + xmlElement.GetAttribute(StringLookup.FgcKMb7oDK(14926)) + StringLookup.FgcKMb7oDK(19028) + xmlElement.GetAttribute(StringLookup.FgcKMb7oDK(394))), section);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringLookup.FgcKMb7oDK(18930)), section);
                        // The variable is reused here. From this point on, cells go into the new
                        // header table, so headings and data rows end up in a single table.
                        table = CreateHeaderTable(pdfGenerate, globalCache, childNode);
                        // The font is reset after CreateHeaderTable so the data rows do not keep
                        // the heading font settings.
                        pdfGenerate.SetFont(StringLookup.FgcKMb7oDK(48), 9f);
                        // Loops once per entry node. Each branch below must add a multiple of
                        // seven cells, one per column, or every later cell slides into the wrong
                        // column. Most branches add exactly seven and the last branch adds
                        // fourteen. An entry whose 12450 attribute matches no branch adds nothing.
                        foreach (XmlElement item in childNode.SelectNodes(StringLookup.FgcKMb7oDK(18994)))
                        {
                            // Branches are tested in order and only the first match runs. This
                            // kind of row writes a fixed label, a fixed left-aligned text in
                            // column two and the fixed 352 text in column four. Columns five and
                            // six stay blank, and the entry's 704 attribute goes right-aligned in
                            // column seven.
                            if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(3074))
                            {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(638));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(2070), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            }
                            else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(2524))
                            {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(17754));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(17764), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            }
                            else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(4328))
                            {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(3074));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(5736), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                                // Detail rows need the DataTable. When WriteChapter found no
                                // table, only this entry's own row is written.
                                if (dtGFBM != null)
                                {
                                    // Every detail node under the leaf is tried, not only those
                                    // that belong near this entry. If the leaf has two entries of
                                    // this type, the full list of matching details is written
                                    // twice.
                                    foreach (XmlElement item2 in childNode.SelectNodes(StringLookup.FgcKMb7oDK(11060)))
                                    {
                                        // The filter expression is built by placing the detail
                                        // node's 6128 attribute between two looked-up fragments.
                                        // DataTable.Select returns every matching row, possibly
                                        // none.
                                        DataRow[] array = dtGFBM.Select(StringLookup.FgcKMb7oDK(6156) + item2.GetAttribute(StringLookup.FgcKMb7oDK(6128)) + StringLookup.FgcKMb7oDK(6174));
                                        // Only the first matching row is used, and any further
                                        // matches are ignored. A row whose 2510 column differs
                                        // from the value this branch wants is skipped; this is how
                                        // one list of detail nodes is divided among the branch
                                        // types.
                                        if (array.Length != 0 && array[0][StringLookup.FgcKMb7oDK(2510)].ToString() == StringLookup.FgcKMb7oDK(3074))
                                        {
                                            // Each detail row has seven cells. They are: a blank,
                                            // the row's 494 column left-aligned, a blank, the
                                            // row's 394 column, then three right-aligned cells
                                            // holding the node's 6142 attribute, the row's 410
                                            // column and the node's 19170 attribute.
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2_Left(array[0][StringLookup.FgcKMb7oDK(494)].ToString(), 1, 1);
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2(array[0][StringLookup.FgcKMb7oDK(394)].ToString());
                                            pdfGenerate.AddToCell2_Right(item2.GetAttribute(StringLookup.FgcKMb7oDK(6142)), 1, 1);
                                            pdfGenerate.AddToCell2_Right(array[0][StringLookup.FgcKMb7oDK(410)].ToString(), 1, 1);
                                            pdfGenerate.AddToCell2_Right(item2.GetAttribute(StringLookup.FgcKMb7oDK(19170)), 1, 1);
                                        }
                                    }
                                }
                            }
                            else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(8246))
                            {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(2524));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(5746), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                                if (dtGFBM != null)
                                {
                                    foreach (XmlElement item3 in childNode.SelectNodes(StringLookup.FgcKMb7oDK(11060)))
                                    {
                                        DataRow[] array2 = dtGFBM.Select(StringLookup.FgcKMb7oDK(6156) + item3.GetAttribute(StringLookup.FgcKMb7oDK(6128)) + StringLookup.FgcKMb7oDK(6174));
                                        // Both conditions must hold: the 2510 column must match,
                                        // and the 19184 column must equal the 510 lookup. A row
                                        // with the same 2510 value but a different 19184 value
                                        // falls to one of the later branches instead.
                                        if (array2.Length != 0 && array2[0][StringLookup.FgcKMb7oDK(2510)].ToString() == StringLookup.FgcKMb7oDK(2524) && array2[0][StringLookup.FgcKMb7oDK(19184)].ToString() == StringLookup.FgcKMb7oDK(510))
                                        {
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2_Left(array2[0][StringLookup.FgcKMb7oDK(494)].ToString(), 1, 1);
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2(array2[0][StringLookup.FgcKMb7oDK(394)].ToString());
                                            pdfGenerate.AddToCell2_Right(item3.GetAttribute(StringLookup.FgcKMb7oDK(6142)), 1, 1);
                                            pdfGenerate.AddToCell2_Right(array2[0][StringLookup.FgcKMb7oDK(410)].ToString(), 1, 1);
                                            pdfGenerate.AddToCell2_Right(item3.GetAttribute(StringLookup.FgcKMb7oDK(19170)), 1, 1);
                                        }
                                    }
                                }
                            }
                            else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19196))
                            {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(8154));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(15620), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                                if (dtGFBM != null)
                                {
                                    foreach (XmlElement item4 in childNode.SelectNodes(StringLookup.FgcKMb7oDK(11060)))
                                    {
                                        DataRow[] array3 = dtGFBM.Select(StringLookup.FgcKMb7oDK(6156) + item4.GetAttribute(StringLookup.FgcKMb7oDK(6128)) + StringLookup.FgcKMb7oDK(6174));
                                        if (array3.Length != 0 && array3[0][StringLookup.FgcKMb7oDK(2510)].ToString() == StringLookup.FgcKMb7oDK(8154))
                                        {
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2_Left(array3[0][StringLookup.FgcKMb7oDK(494)].ToString(), 1, 1);
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2(array3[0][StringLookup.FgcKMb7oDK(394)].ToString());
                                            pdfGenerate.AddToCell2_Right(item4.GetAttribute(StringLookup.FgcKMb7oDK(6142)), 1, 1);
                                            pdfGenerate.AddToCell2_Right(array3[0][StringLookup.FgcKMb7oDK(410)].ToString(), 1, 1);
                                            pdfGenerate.AddToCell2_Right(item4.GetAttribute(StringLookup.FgcKMb7oDK(19170)), 1, 1);
                                        }
                                    }
                                }
                            }
                            else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(8154))
                            {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(19206));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(15634), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            }
                            else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(8312))
                            {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(658));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(2104), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(6774)) + StringLookup.FgcKMb7oDK(11140), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            }
                            else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(7884))
                            {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(678));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(2114), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(6774)) + StringLookup.FgcKMb7oDK(11140), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            }
                            else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19216))
                            {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(17870));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(15648), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(6774)) + StringLookup.FgcKMb7oDK(11140), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            }
                            else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19222))
                            {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(17876));
                                pdfGenerate.AddToCell2_Left(item.GetAttribute(StringLookup.FgcKMb7oDK(494)), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(6774)) + StringLookup.FgcKMb7oDK(11140), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                                if (dtGFBM != null)
                                {
                                    foreach (XmlElement item7 in childNode.SelectNodes(StringLookup.FgcKMb7oDK(11060)))
                                    {
                                        DataRow[] array6 = dtGFBM.Select(StringLookup.FgcKMb7oDK(6156) + item7.GetAttribute(StringLookup.FgcKMb7oDK(6128)) + StringLookup.FgcKMb7oDK(6174));
                                        // The test has the same two-column shape as the earlier
                                        // stricter branch, but here 19184 must equal the 2524
                                        // lookup. The two branches therefore take different rows
                                        // from the table.
                                        if (array6.Length != 0 && array6[0][StringLookup.FgcKMb7oDK(2510)].ToString() == StringLookup.FgcKMb7oDK(2524) && array6[0][StringLookup.FgcKMb7oDK(19184)].ToString() == StringLookup.FgcKMb7oDK(2524))
                                        {
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2_Left(array6[0][StringLookup.FgcKMb7oDK(494)].ToString(), 1, 1);
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2(array6[0][StringLookup.FgcKMb7oDK(394)].ToString());
                                            pdfGenerate.AddToCell2_Right(item7.GetAttribute(StringLookup.FgcKMb7oDK(6142)), 1, 1);
                                            // In this detail layout, column six shows the row's
                                            // 17142 column instead of 410, and column seven is
                                            // computed below instead of read.
                                            pdfGenerate.AddToCell2_Right(array6[0][StringLookup.FgcKMb7oDK(17142)].ToString(), 1, 1);
                                            // An empty attribute is replaced by the 510 lookup
                                            // before conversion, so empty text never reaches
                                            // Convert.ToDecimal. A non-numeric value still throws
                                            // FormatException, and parsing follows the current
                                            // culture's number format.
                                            decimal d = Convert.ToDecimal((item7.GetAttribute(StringLookup.FgcKMb7oDK(6142)) == "") ? StringLookup.FgcKMb7oDK(510) : item7.GetAttribute(StringLookup.FgcKMb7oDK(6142)));
                                            // The row's column gets the same empty-text handling.
                                            // A DBNull value also becomes empty text through
                                            // ToString, so it takes the same path.
                                            decimal d2 = Convert.ToDecimal((array6[0][StringLookup.FgcKMb7oDK(17142)].ToString() == "") ? StringLookup.FgcKMb7oDK(510) : array6[0][StringLookup.FgcKMb7oDK(17142)].ToString());
                                            // The product is rounded to two places with halves
                                            // rounded away from zero, then formatted by ConvertJE.
                                            // Example: 2.5 × 1.25 = 3.125 becomes 3.13, where
                                            // Math.Round's default to-even rule would give 3.12. A
                                            // product beyond decimal's range throws
                                            // OverflowException.
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d * d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        }
                                    }
                                }
                            }
                            else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19228))
                            {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(17882));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(2122), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(6774)) + StringLookup.FgcKMb7oDK(11140), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            }
                            else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19234))
                            {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(19242));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(15290), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2_Right(string.Empty, 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            }
                            else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19248))
                            {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(3074));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(17062), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2_Right(string.Empty, 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                                if (dtGFBM != null)
                                {
                                    foreach (XmlElement item8 in childNode.SelectNodes(StringLookup.FgcKMb7oDK(11060)))
                                    {
                                        DataRow[] array7 = dtGFBM.Select(StringLookup.FgcKMb7oDK(6156) + item8.GetAttribute(StringLookup.FgcKMb7oDK(6128)) + StringLookup.FgcKMb7oDK(6174));
                                        if (array7.Length != 0 && array7[0][StringLookup.FgcKMb7oDK(2510)].ToString() == StringLookup.FgcKMb7oDK(2524) && array7[0][StringLookup.FgcKMb7oDK(19184)].ToString() == StringLookup.FgcKMb7oDK(3074))
                                        {
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2_Left(array7[0][StringLookup.FgcKMb7oDK(494)].ToString(), 1, 1);
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2(array7[0][StringLookup.FgcKMb7oDK(394)].ToString());
                                            pdfGenerate.AddToCell2_Right(item8.GetAttribute(StringLookup.FgcKMb7oDK(6142)), 1, 1);
                                            pdfGenerate.AddToCell2_Right(array7[0][StringLookup.FgcKMb7oDK(17142)].ToString(), 1, 1);
                                            // Same empty-value handling and product as in the
                                            // earlier computed branch. Example: 4 × 0.5 gives 2.00
                                            // before formatting.
                                            decimal d3 = Convert.ToDecimal((item8.GetAttribute(StringLookup.FgcKMb7oDK(6142)) == "") ? StringLookup.FgcKMb7oDK(510) : item8.GetAttribute(StringLookup.FgcKMb7oDK(6142)));
                                            decimal d4 = Convert.ToDecimal((array7[0][StringLookup.FgcKMb7oDK(17142)].ToString() == "") ? StringLookup.FgcKMb7oDK(510) : array7[0][StringLookup.FgcKMb7oDK(17142)].ToString());
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d3 * d4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        }
                                    }
                                }
                            }
                            else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19260))
                            {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(2524));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(17074), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(6774)) + StringLookup.FgcKMb7oDK(11140), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            }
                            else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19272))
                            {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(8154));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(19284), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(6774)) + StringLookup.FgcKMb7oDK(11140), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            }
                            else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19298))
                            {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(8312));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(17084), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(6774)) + StringLookup.FgcKMb7oDK(11140), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            }
                            else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19310))
                            {
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(344), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                                // Start of the second row. It mirrors the first row exactly except
                                // for its left-aligned text.
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(2318), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            }
                        }
                        // The header table, now holding the headings and every entry and detail
                        // row, is added last, after the caption table and text line for this leaf.
                        pdfGenerate.AddInSection(table, section);
                    }
                }
            }
        }

	/// <summary>
	/// Runs the same walk and layout as WriteSingleProjectTables, branch for branch. It recurses on
	/// a different group element name, writes leaves with a different name, and reads detail nodes
	/// from the 6070 path instead of 11060. A change to a row layout or a detail test in one walker
	/// has to be made in the other as well, or the two parts of the section will disagree.
	/// </summary>
	[ MethodImpl ( MethodImplOptions.NoInlining ) ]
        private static void WriteBillProjectTables(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, ArrayList metaattri, XmlNode xmlNode1, DataTable dtGFBM, Section section)
        {
            foreach (XmlNode childNode in xmlNode1.ChildNodes) {
                // Grouping elements for this subtree recurse before the next sibling, exactly as
                // in the other walker.
                if (childNode.LocalName == StringLookup.FgcKMb7oDK(14786)) {
                    WriteBillProjectTables(pdfGenerate, globalCache, metaattri, childNode, dtGFBM, section);
                } else {
                    // Nodes that are neither this subtree's group nor its leaf are skipped,
                    // compared by LocalName.
                    if (childNode.LocalName != StringLookup.FgcKMb7oDK(19318))
                        continue;
                    XmlElement xmlElement = (XmlElement) childNode;
                    // The same entry path as the other walker decides whether the leaf writes
                    // anything at all.
                    if (childNode.SelectNodes(StringLookup.FgcKMb7oDK(18994)).Count > 0) {
                        float[] widths = new float[7] {2f, 2f, 2f, 2f, 2f, 2f, 2f};
                        // Builds the same seven-equal-column caption table. It must be completed
                        // before the header table replaces it as the target of the cell calls.
                        PdfPTable table = pdfGenerate.CreatePDFTable(7, widths);
                        pdfGenerate.SetFont(StringLookup.FgcKMb7oDK(48), 9f);
                        pdfGenerate.AddToCell2_NoBoard("");
                        pdfGenerate.AddToCell2_NoBoard("");
                        // The name cell is again built unattached, given a bottom border and
                        // bottom alignment, then added directly to keep its place in the caption
                        // row.
                        PdfPCell pdfPCell = pdfGenerate.CreateCell2_NoBorder(xmlElement.GetAttribute(StringLookup.FgcKMb7oDK(494)), 1, 2);
                        pdfPCell.Border = Rectangle.BOTTOM_BORDER;
                        pdfPCell.VerticalAlignment = Element.ALIGN_BOTTOM;
                        table.AddCell(pdfPCell);
                        pdfGenerate.AddToCell2_NoBoard_Left(StringLookup.FgcKMb7oDK(5418));
                        pdfGenerate.AddToCell2_NoBoard("");
                        pdfGenerate.AddToCell2_NoBoard("");
                        // The same sequence is added to the section: spacer, caption table, text
                        // line from the 14926 and 394 attributes, spacer.
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringLookup.FgcKMb7oDK(18930)), section);
                        pdfGenerate.AddInSection(table, section);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringLookup.FgcKMb7oDK(18818) + xmlElement.GetAttribute(StringLookup.FgcKMb7oDK(14926)) + StringLookup.FgcKMb7oDK(19028) + xmlElement.GetAttribute(StringLookup.FgcKMb7oDK(394))), section);
                        pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringLookup.FgcKMb7oDK(18930)), section);
                        // From here on the cells go into the header table, and the font is reset
                        // so rows do not use the heading settings.
                        table = CreateHeaderTable(pdfGenerate, globalCache, childNode);
                        pdfGenerate.SetFont(StringLookup.FgcKMb7oDK(48), 9f);
                        // Each entry must again add a multiple of seven cells, and entries of an
                        // unmatched type add none.
                        foreach (XmlElement item in childNode.SelectNodes(StringLookup.FgcKMb7oDK(18994))) {
                            if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(3074)) {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(638));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(2070), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            } else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(2524)) {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(17754));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(17764), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            } else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(4328)) {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(3074));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(5736), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                                // Without the DataTable, detail rows are skipped and only the
                                // entry's own row remains.
                                if (dtGFBM != null) {
                                    // Detail nodes come from the 6070 path here, and every one of
                                    // them is tried for each entry of this type.
                                    foreach (XmlElement item2 in childNode.SelectNodes(StringLookup.FgcKMb7oDK(6070))) {
                                        DataRow[] array = dtGFBM.Select(StringLookup.FgcKMb7oDK(6156) + item2.GetAttribute(StringLookup.FgcKMb7oDK(6128)) + StringLookup.FgcKMb7oDK(6174));
                                        // As in the other walker, only the first row matching the
                                        // filter is used, and the 2510 column decides which branch
                                        // takes it.
                                        if (array.Length != 0 && array[0][StringLookup.FgcKMb7oDK(2510)].ToString() == StringLookup.FgcKMb7oDK(3074)) {
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2_Left(array[0][StringLookup.FgcKMb7oDK(494)].ToString(), 1, 1);
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2(array[0][StringLookup.FgcKMb7oDK(394)].ToString());
                                            pdfGenerate.AddToCell2_Right(item2.GetAttribute(StringLookup.FgcKMb7oDK(6142)), 1, 1);
                                            pdfGenerate.AddToCell2_Right(array[0][StringLookup.FgcKMb7oDK(410)].ToString(), 1, 1);
                                            pdfGenerate.AddToCell2_Right(item2.GetAttribute(StringLookup.FgcKMb7oDK(19170)), 1, 1);
                                        }
                                    }
                                }
                            } else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(8246)) {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(2524));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(5746), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                                if (dtGFBM != null) {
                                    foreach (XmlElement item3 in childNode.SelectNodes(StringLookup.FgcKMb7oDK(6070))) {
                                        DataRow[] array2 = dtGFBM.Select(StringLookup.FgcKMb7oDK(6156) + item3.GetAttribute(StringLookup.FgcKMb7oDK(6128)) + StringLookup.FgcKMb7oDK(6174));
                                        // Requires both the 2510 match and a 19184 value equal to
                                        // the 510 lookup.
                                        if (array2.Length != 0 && array2[0][StringLookup.FgcKMb7oDK(2510)].ToString() == StringLookup.FgcKMb7oDK(2524) && array2[0][StringLookup.FgcKMb7oDK(19184)].ToString() == StringLookup.FgcKMb7oDK(510)) {
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2_Left(array2[0][StringLookup.FgcKMb7oDK(494)].ToString(), 1, 1);
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2(array2[0][StringLookup.FgcKMb7oDK(394)].ToString());
                                            pdfGenerate.AddToCell2_Right(item3.GetAttribute(StringLookup.FgcKMb7oDK(6142)), 1, 1);
                                            pdfGenerate.AddToCell2_Right(array2[0][StringLookup.FgcKMb7oDK(410)].ToString(), 1, 1);
                                            pdfGenerate.AddToCell2_Right(item3.GetAttribute(StringLookup.FgcKMb7oDK(19170)), 1, 1);
                                        }
                                    }
                                }
                            } else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19196)) {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(8154));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(15620), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                                if (dtGFBM != null) {
                                    foreach (XmlElement item4 in childNode.SelectNodes(StringLookup.FgcKMb7oDK(6070))) {
                                        DataRow[] array3 = dtGFBM.Select(StringLookup.FgcKMb7oDK(6156) + item4.GetAttribute(StringLookup.FgcKMb7oDK(6128)) + StringLookup.FgcKMb7oDK(6174));
                                        // Uses the single-column test on 2510 with this branch's
                                        // value.
                                        if (array3.Length != 0 && array3[0][StringLookup.FgcKMb7oDK(2510)].ToString() == StringLookup.FgcKMb7oDK(8154)) {
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2_Left(array3[0][StringLookup.FgcKMb7oDK(494)].ToString(), 1, 1);
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2(array3[0][StringLookup.FgcKMb7oDK(394)].ToString());
                                            pdfGenerate.AddToCell2_Right(item4.GetAttribute(StringLookup.FgcKMb7oDK(6142)), 1, 1);
                                            pdfGenerate.AddToCell2_Right(array3[0][StringLookup.FgcKMb7oDK(410)].ToString(), 1, 1);
                                            pdfGenerate.AddToCell2_Right(item4.GetAttribute(StringLookup.FgcKMb7oDK(19170)), 1, 1);
                                        }
                                    }
                                }
                            } else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(8154)) {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(19206));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(15634), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            } else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(8312)) {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(658));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(2104), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                // Column five shows the 6774 attribute plus its fixed suffix, as
                                // in the other walker.
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(6774)) + StringLookup.FgcKMb7oDK(11140), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            } else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(7884)) {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(678));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(2114), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(6774)) + StringLookup.FgcKMb7oDK(11140), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            } else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19216)) {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(17870));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(15648), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(6774)) + StringLookup.FgcKMb7oDK(11140), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            } else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19222)) {
                                // Column-two text comes from the entry's 494 attribute here too.
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(17876));
                                pdfGenerate.AddToCell2_Left(item.GetAttribute(StringLookup.FgcKMb7oDK(494)), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(6774)) + StringLookup.FgcKMb7oDK(11140), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                                if (dtGFBM != null) {
                                    foreach (XmlElement item7 in childNode.SelectNodes(StringLookup.FgcKMb7oDK(6070))) {
                                        DataRow[] array6 = dtGFBM.Select(StringLookup.FgcKMb7oDK(6156) + item7.GetAttribute(StringLookup.FgcKMb7oDK(6128)) + StringLookup.FgcKMb7oDK(6174));
                                        // 19184 must equal the 2524 lookup, so this branch takes
                                        // different rows than the earlier two-column test.
                                        if (array6.Length != 0 && array6[0][StringLookup.FgcKMb7oDK(2510)].ToString() == StringLookup.FgcKMb7oDK(2524) && array6[0][StringLookup.FgcKMb7oDK(19184)].ToString() == StringLookup.FgcKMb7oDK(2524)) {
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2_Left(array6[0][StringLookup.FgcKMb7oDK(494)].ToString(), 1, 1);
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2(array6[0][StringLookup.FgcKMb7oDK(394)].ToString());
                                            pdfGenerate.AddToCell2_Right(item7.GetAttribute(StringLookup.FgcKMb7oDK(6142)), 1, 1);
                                            pdfGenerate.AddToCell2_Right(array6[0][StringLookup.FgcKMb7oDK(17142)].ToString(), 1, 1);
                                            // Empty values become the 510 lookup before
                                            // conversion, and non-numeric text throws
                                            // FormatException.
                                            decimal d = Convert.ToDecimal((item7.GetAttribute(StringLookup.FgcKMb7oDK(6142)) == "") ? StringLookup.FgcKMb7oDK(510) : item7.GetAttribute(StringLookup.FgcKMb7oDK(6142)));
                                            decimal d2 = Convert.ToDecimal((array6[0][StringLookup.FgcKMb7oDK(17142)].ToString() == "") ? StringLookup.FgcKMb7oDK(510) : array6[0][StringLookup.FgcKMb7oDK(17142)].ToString());
                                            // Rounded to two places with halves away from zero, so
                                            // 3.125 becomes 3.13 before ConvertJE formats it.
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d * d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        }
                                    }
                                }
                            } else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19228)) {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(17882));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(2122), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(6774)) + StringLookup.FgcKMb7oDK(11140), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            } else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19234)) {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(19242));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(15290), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                // Column five is an empty right-aligned cell, which keeps the row
                                // at seven cells.
                                pdfGenerate.AddToCell2_Right(string.Empty, 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            } else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19248)) {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(3074));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(17062), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2_Right(string.Empty, 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                                if (dtGFBM != null) {
                                    foreach (XmlElement item8 in childNode.SelectNodes(StringLookup.FgcKMb7oDK(6070))) {
                                        DataRow[] array7 = dtGFBM.Select(StringLookup.FgcKMb7oDK(6156) + item8.GetAttribute(StringLookup.FgcKMb7oDK(6128)) + StringLookup.FgcKMb7oDK(6174));
                                        // Takes rows whose 19184 column equals the 3074 lookup,
                                        // and computes column seven as the same rounded product.
                                        if (array7.Length != 0 && array7[0][StringLookup.FgcKMb7oDK(2510)].ToString() == StringLookup.FgcKMb7oDK(2524) && array7[0][StringLookup.FgcKMb7oDK(19184)].ToString() == StringLookup.FgcKMb7oDK(3074)) {
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2_Left(array7[0][StringLookup.FgcKMb7oDK(494)].ToString(), 1, 1);
                                            pdfGenerate.AddToCell2(string.Empty);
                                            pdfGenerate.AddToCell2(array7[0][StringLookup.FgcKMb7oDK(394)].ToString());
                                            pdfGenerate.AddToCell2_Right(item8.GetAttribute(StringLookup.FgcKMb7oDK(6142)), 1, 1);
                                            pdfGenerate.AddToCell2_Right(array7[0][StringLookup.FgcKMb7oDK(17142)].ToString(), 1, 1);
                                            decimal d3 = Convert.ToDecimal((item8.GetAttribute(StringLookup.FgcKMb7oDK(6142)) == "") ? StringLookup.FgcKMb7oDK(510) : item8.GetAttribute(StringLookup.FgcKMb7oDK(6142)));
                                            decimal d4 = Convert.ToDecimal((array7[0][StringLookup.FgcKMb7oDK(17142)].ToString() == "") ? StringLookup.FgcKMb7oDK(510) : array7[0][StringLookup.FgcKMb7oDK(17142)].ToString());
                                            // Same product and rounding as above. A product beyond
                                            // decimal's range throws OverflowException.
                                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d3 * d4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                                        }
                                    }
                                }
                            } else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19260)) {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(2524));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(17074), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(6774)) + StringLookup.FgcKMb7oDK(11140), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            } else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19272)) {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(8154));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(19284), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(6774)) + StringLookup.FgcKMb7oDK(11140), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            } else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19298)) {
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(8312));
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(17084), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(6774)) + StringLookup.FgcKMb7oDK(11140), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            } else if (item.GetAttribute(StringLookup.FgcKMb7oDK(12450)) == StringLookup.FgcKMb7oDK(19310)) {
                                // The two-row branch adds fourteen cells, both rows ending with
                                // the same 704 attribute.
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(344), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Left(StringLookup.FgcKMb7oDK(2318), 1, 1);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(352));
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2(string.Empty);
                                pdfGenerate.AddToCell2_Right(item.GetAttribute(StringLookup.FgcKMb7oDK(704)), 1, 1);
                            }
                        }
                        // Adds the completed header-and-data table after this leaf's caption and
                        // text line.
                        pdfGenerate.AddInSection(table, section);
                    }
                }
            }
        }
    }
}
