/*
 * Builds one section of a PDF report with iTextSharp: a 16-column table whose rows come from XML
 * elements held in globalCache. WriteFbfx1 opens a numbered section under globalCache.chap and
 * writes a title and a one-line caption. It then asks CreateFbfxTable for a table whose repeating
 * header has five plain headings plus a nested 11-column cost header. Rows come from two sources
 * in turn: the children of the node returned by ReadNode_Temp (with one level of grouping nodes
 * flattened), then the nodes selected from globalCache.doc_temp. Each element gives one numbered
 * 16-cell row, followed by an unnumbered row for each child that passes the filter, and the table
 * is added to the section only after every row is written.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;
using Alvorio.ZTB.Core;

namespace App.Reports
{
	/// <summary>
	/// Holds no state; both methods are static and share only the pdfGenerate and globalCache
	/// objects passed in.
	/// </summary>
	public class Fbfx1ReportWriter 
	{
		
		/// <summary>
		/// Builds the header of the table and returns it with no data rows yet. The header cells
		/// are sent through pdfGenerate after CreatePDFTable, so the caller must write its data
		/// rows the same way and in the same column order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateFbfxTable(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			// The header and every data row are written in this 9-point font, because WriteFbfx1
			// does not reset the font before filling the table.
			pdfGenerate.SetFont(ResourceStrings.Strings.A18bB7gd1Y(0), 9f);
			// Relative column widths. The total is 1 + 3 + 3 + 13 × 2 = 33, so the first column
			// gets 1/33 of the table width and the two wide columns get 3/33 each; there are 16
			// entries to match the 16 columns.
			float[] widths = new float[]
			{
				1f,
				3f,
				3f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(16, widths);
			// Marks the first row as the header row, so iTextSharp repeats it at the top of each
			// page the table runs onto. The header is built as a single row because the
			// multi-level cost headings sit inside one nested table cell.
			table.HeaderRows = 1;
			// The first five header cells head the four leading text columns and the first amount
			// column, in the order the data rows write them.
			pdfGenerate.AddToCell2(ResourceStrings.Strings.A18bB7gd1Y(8));
			pdfGenerate.AddToCell2(ResourceStrings.Strings.A18bB7gd1Y(16));
			pdfGenerate.AddToCell2(ResourceStrings.Strings.A18bB7gd1Y(318));
			pdfGenerate.AddToCell2(ResourceStrings.Strings.A18bB7gd1Y(4226));
			pdfGenerate.AddToCell2(ResourceStrings.Strings.A18bB7gd1Y(3624));
			// Eleven equal widths for the nested cost header; they line up with the remaining 11
			// columns of the outer table only because those outer columns are also all width 2.
			widths = new float[]
			{
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			// The nested table holds the three-level header over the last 11 columns. Read the
			// number pairs below as row span then column span: the first cell spans all 11
			// columns, and the next row has four 2-row cells, a 5-column cell and two more 2-row
			// cells (4 + 5 + 2 = 11). The five single cells that follow fill the third row under
			// the 5-column cell.
			PdfPTable costTable = pdfGenerate.CreatePDFTable(widths);
			costTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(191882), 1, 11));
			costTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(7366), 2, 1));
			costTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(7390), 2, 1));
			costTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(111202), 2, 1));
			costTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(188576), 2, 1));
			// This 5-column heading is the only cell in its row that needs the five cells added
			// after the two 2-row cells; if it is moved, those five cells land in the wrong
			// columns.
			costTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(191958), 1, 5));
			costTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(188584), 2, 1));
			costTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(4582), 2, 1));
			costTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(111212)));
			costTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(7620)));
			costTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(145204)));
			costTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(191988)));
			costTable.AddCell(pdfGenerate.CreateCell2(ResourceStrings.Strings.A18bB7gd1Y(18914)));
			// Places the nested header as one cell spanning 11 columns, so the header row totals 5
			// + 11 = 16 cells, the column count of the table.
			pdfGenerate.AddToCell2(costTable, 1, 11);
			return table;
		}
		
		/// <summary>
		/// Writes the whole section. Cells fill the table left to right, so every branch below must
		/// emit exactly 16 cells per row: index or code, three text cells and twelve right-aligned
		/// amounts. A branch that adds or drops a cell shifts every later row out of its columns.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteFbfx1(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			// Creates the section numbered 1 under the chapter held in globalCache.chap, titled
			// with the same resource string that the heading paragraph below uses.
			Section sectionFbfx1List = pdfGenerate.CreateSection(ResourceStrings.Strings.A18bB7gd1Y(154310), 1, globalCache.chap);
			// The title is set in 18-point type with style 1; the font is set back to 9 points
			// right after so the caption and the table use the smaller size.
			pdfGenerate.SetFont(ResourceStrings.Strings.A18bB7gd1Y(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.Strings.A18bB7gd1Y(154310)), sectionFbfx1List);
			pdfGenerate.SetFont(ResourceStrings.Strings.A18bB7gd1Y(0), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(ResourceStrings.Strings.A18bB7gd1Y(216));
			// The caption joins globalCache.strDwgcMC and globalCache.strDwgcBH with two resource
			// strings between and after them, and puts the result after the phrase's leading text.
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + ResourceStrings.Strings.A18bB7gd1Y(238) + globalCache.strDwgcBH + ResourceStrings.Strings.A18bB7gd1Y(244));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), sectionFbfx1List);
			// The table must exist before any row is written, because the rows below go through
			// pdfGenerate without naming the table.
			PdfPTable fbfxTable1 = CreateFbfxTable(pdfGenerate, globalCache);
			// First source of rows. Each child of this node is either a grouping node, whose own
			// children are the rows, or a row in itself.
			XmlNode node_fbfx = globalCache.ReadNode_Temp(ResourceStrings.Strings.A18bB7gd1Y(18436));
			decimal amount = 0m;
			// Sequence number shown in the first column. It starts at 1 and keeps counting across
			// both sources, so rows from the second source continue from the first, e.g. 1 to 7
			// and then 8 onward. Child rows do not take a number.
			int iCount = 1;
			foreach (XmlNode node1 in node_fbfx.ChildNodes)
			{
				// Each child is cast directly, so a child that is not an element, such as a
				// comment or a text node, throws InvalidCastException here.
				XmlElement ele1 = (XmlElement)node1;
				// Children with this local name are grouping nodes. They write no row of their
				// own, and their children are written as top-level numbered rows.
				if (node1.LocalName == ResourceStrings.Strings.A18bB7gd1Y(18468))
				{
					foreach (XmlNode node2 in node1.ChildNodes)
					{
						XmlElement ele2 = (XmlElement)node2;
						// Numbered row: index, two text attributes, a left-aligned text attribute,
						// then twelve amounts passed through PDFGenerate.ConvertJE and
						// right-aligned (4 + 12 = 16 cells). GetAttribute returns an empty string
						// when an attribute is absent, so a missing value gives an empty cell
						// rather than a missing one.
						pdfGenerate.AddToCell2((iCount++).ToString());
						pdfGenerate.AddToCell2(ele2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(16)));
						pdfGenerate.AddToCell2_Left(ele2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(318)), 1, 1);
						pdfGenerate.AddToCell2(ele2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(40)));
						// Convert.ToDecimal throws FormatException on text it cannot parse, so an
						// amount attribute that is not a number stops the whole section before its
						// cell is written.
						amount = Convert.ToDecimal(((ele2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(3624)) == ResourceStrings.Strings.A18bB7gd1Y(408)) ? ResourceStrings.Strings.A18bB7gd1Y(408) : ele2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(3624))));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(3624))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119470))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119484))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119498))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119592))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119512))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119526))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119564))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(308))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119580))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119604))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele2.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(18304))), 1, 1);
						// Child elements of a row become unnumbered rows directly below it, in
						// document order.
						foreach (XmlNode node3 in node2.ChildNodes)
						{
							XmlElement ele3 = (XmlElement)node3;
							// A child row is written only when this attribute differs from the
							// resource string at key 408; children that match are skipped and
							// leave no gap in the table.
							if (ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(111166)) != ResourceStrings.Strings.A18bB7gd1Y(408))
							{
								// Child rows put attribute 308 in the first column instead of a
								// sequence number. The same attribute is written again as an
								// amount in the ninth of the twelve right-aligned columns.
								pdfGenerate.AddToCell2(ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(308)));
								pdfGenerate.AddToCell2(ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(111166)));
								pdfGenerate.AddToCell2_Left(ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(111178)), 1, 1);
								pdfGenerate.AddToCell2(ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(111190)));
								// For child rows the parsed amount comes from attribute 1512
								// instead of 3624, matching the first amount column of these rows.
								amount = Convert.ToDecimal(((ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(1512)) == ResourceStrings.Strings.A18bB7gd1Y(408)) ? ResourceStrings.Strings.A18bB7gd1Y(408) : ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(1512))));
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(1512))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119470))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119484))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119498))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119592))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119512))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119526))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119564))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(308))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119580))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119604))), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele3.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(18304))), 1, 1);
							}
						}
					}
				}
				else
				{
					// A node that is not a grouping node is a numbered row in itself. It writes
					// the same 16 cells as a row inside a group, and its children follow as
					// unnumbered rows.
					pdfGenerate.AddToCell2((iCount++).ToString());
					pdfGenerate.AddToCell2(ele1.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(16)));
					pdfGenerate.AddToCell2_Left(ele1.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(318)), 1, 1);
					pdfGenerate.AddToCell2(ele1.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(40)));
					amount = Convert.ToDecimal(((ele1.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(3624)) == ResourceStrings.Strings.A18bB7gd1Y(408)) ? ResourceStrings.Strings.A18bB7gd1Y(408) : ele1.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(3624))));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(3624))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119470))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119484))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119498))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119592))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119512))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119526))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119564))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(308))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119580))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119604))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele1.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(18304))), 1, 1);
					// Children of this row are filtered on the same attribute and laid out the
					// same way as the child rows of a grouped row.
					foreach (XmlNode node4 in node1.ChildNodes)
					{
						XmlElement ele4 = (XmlElement)node4;
						if (ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(111166)) != ResourceStrings.Strings.A18bB7gd1Y(408))
						{
							pdfGenerate.AddToCell2(ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(308)));
							pdfGenerate.AddToCell2(ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(111166)));
							pdfGenerate.AddToCell2_Left(ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(111178)), 1, 1);
							pdfGenerate.AddToCell2(ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(111190)));
							amount = Convert.ToDecimal(((ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(1512)) == ResourceStrings.Strings.A18bB7gd1Y(408)) ? ResourceStrings.Strings.A18bB7gd1Y(408) : ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(1512))));
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(1512))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119470))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119484))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119498))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119592))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119512))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119526))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119564))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(308))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119580))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119604))), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele4.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(18304))), 1, 1);
						}
					}
				}
			}
			// Second source of rows, selected by an XPath expression on globalCache.doc_temp
			// instead of from the node read above. An expression that matches nothing gives an
			// empty list, and the loop adds no rows.
			XmlNodeList nodelist_fbfx2 = globalCache.doc_temp.SelectNodes(ResourceStrings.Strings.A18bB7gd1Y(18620));
			for (int i = 0; i < nodelist_fbfx2.Count; i++)
			{
				XmlNode node5 = nodelist_fbfx2[i];
				XmlElement ele5 = (XmlElement)node5;
				// Each selected node is a numbered row laid out like the first source, so its
				// columns line up under the same header.
				pdfGenerate.AddToCell2((iCount++).ToString());
				pdfGenerate.AddToCell2(ele5.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(16)));
				pdfGenerate.AddToCell2_Left(ele5.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(318)), 1, 1);
				pdfGenerate.AddToCell2(ele5.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(40)));
				amount = Convert.ToDecimal(((ele5.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(3624)) == ResourceStrings.Strings.A18bB7gd1Y(408)) ? ResourceStrings.Strings.A18bB7gd1Y(408) : ele5.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(3624))));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele5.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(3624))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele5.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119470))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele5.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119484))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele5.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119498))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele5.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119592))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele5.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119512))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele5.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119526))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele5.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119564))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele5.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(308))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele5.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119580))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele5.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119604))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele5.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(18304))), 1, 1);
				// Its child elements become filtered, unnumbered rows in the same way as the child
				// rows above.
				foreach (XmlNode node6 in node5.ChildNodes)
				{
					XmlElement ele6 = (XmlElement)node6;
					if (ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(111166)) != ResourceStrings.Strings.A18bB7gd1Y(408))
					{
						pdfGenerate.AddToCell2(ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(308)));
						pdfGenerate.AddToCell2(ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(111166)));
						pdfGenerate.AddToCell2_Left(ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(111178)), 1, 1);
						pdfGenerate.AddToCell2(ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(111190)));
						amount = Convert.ToDecimal(((ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(1512)) == ResourceStrings.Strings.A18bB7gd1Y(408)) ? ResourceStrings.Strings.A18bB7gd1Y(408) : ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(1512))));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(1512))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119470))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119484))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119498))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119592))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119512))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119526))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119564))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(308))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119580))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(119604))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele6.GetAttribute(ResourceStrings.Strings.A18bB7gd1Y(18304))), 1, 1);
					}
				}
			}
			// The table is added to the section only after every row is written.
			pdfGenerate.AddInSection(fbfxTable1, sectionFbfx1List);
		}
	}
}
