/*
 * Builds one PDF worksheet section that lists rows from the XML tree in globalCache.doc_temp in an
 * 18-column table. WriteGclqd1 is the entry point. It writes the title lines, gets the header
 * table from CreateHeaderTable, resets the static rowNumber and passes each selected top-level
 * node to WriteNodeRows. WriteNodeRows walks down to leaf nodes. For each leaf it writes one row,
 * followed by one row for each matching entry under resourceNode. Cells go out through pdfGenerate
 * calls in strict column order, and each SetFont call comes before the elements that should use
 * it, so the order of calls matters.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using System.Xml;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace Reports.Gclqd
{
	public class DrawingListReport
	{
		/// <summary>
		/// Returns the 18-column table whose single header row is built here. The widths give
		/// column 1 half and column 3 twice the width of the other sixteen columns.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			// Set before any header cell is made, so the header uses this 10-point font rather
			// than the 9-point body font.
			pdfGenerate.SetFont(ResourceStrings.StringTable.GetString(1694), 10f, 1);
			float[] widths = new float[]
			{
				1f,
				2f,
				4f,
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
				2f,
				2f,
				2f
			};
			PdfPTable result = pdfGenerate.CreatePDFTable(18, widths);
			// iTextSharp repeats the first row, which holds all the nested header blocks, on every
			// page the table spills onto.
			result.HeaderRows = 1;
			// The header cells cover 18 columns: three single cells, a nested block spanning 3, a
			// nested block spanning 6 and six more single cells (3 + 3 + 6 + 6 = 18). The returned
			// cells are not kept here.
			PdfPCell cc = pdfGenerate.AddToCell2(ResourceStrings.StringTable.GetString(1746));
			cc = pdfGenerate.AddToCell2(ResourceStrings.StringTable.GetString(74068));
			cc = pdfGenerate.AddToCell2(ResourceStrings.StringTable.GetString(71454));
			widths = new float[]
			{
				2f,
				2f,
				2f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(widths);
			table = pdfGenerate.CreatePDFTable(widths);
			table.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(73710), 1, 3));
			table.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(77746)));
			table.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(77762)));
			table.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(77778)));
			// The nested table goes in as one header cell spanning 3 of the outer columns.
			cc = pdfGenerate.AddToCell2((IElement)table, 1, 3);
			widths = new float[]
			{
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			table = pdfGenerate.CreatePDFTable(widths);
			table.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(76352), 1, 6));
			table.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(77622), 1, 4));
			table.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(77630), 2, 1));
			table.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(5132), 2, 1));
			table.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(77640)));
			table.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(2964)));
			table.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(1988)));
			table.AddCell(pdfGenerate.CreateCell2(ResourceStrings.StringTable.GetString(77652)));
			cc = pdfGenerate.AddToCell2((IElement)table, 1, 6);
			// These six single cells complete the 18 header columns.
			cc = pdfGenerate.AddToCell2(ResourceStrings.StringTable.GetString(77592));
			cc = pdfGenerate.AddToCell2(ResourceStrings.StringTable.GetString(77606));
			cc = pdfGenerate.AddToCell2(ResourceStrings.StringTable.GetString(76362));
			cc = pdfGenerate.AddToCell2(ResourceStrings.StringTable.GetString(77614));
			cc = pdfGenerate.AddToCell2(ResourceStrings.StringTable.GetString(5518));
			cc = pdfGenerate.AddToCell2(ResourceStrings.StringTable.GetString(76938));
			return result;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteGclqd1(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section worksheet = pdfGenerate.CreateSection(ResourceStrings.StringTable.GetString(78096), 1, globalCache.chap);
			// Each SetFont is followed by the element it should style: the 16-point title, the
			// 12-point label phrase, then the 12-point chunk in another face.
			pdfGenerate.SetFont(ResourceStrings.StringTable.GetString(3760), 16f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringTable.GetString(77686)), worksheet);
			pdfGenerate.SetFont(ResourceStrings.StringTable.GetString(3760), 12f, 1);
			Phrase s = pdfGenerate.CreatePhrase(ResourceStrings.StringTable.GetString(3788));
			pdfGenerate.SetFont(ResourceStrings.StringTable.GetString(71536), 12f);
			// The chunk text joins strDwgcMC and strDwgcBH with resource strings between and after
			// them, and the chunk is appended to the label phrase.
			Chunk c2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + ResourceStrings.StringTable.GetString(7798) + globalCache.strDwgcBH + ResourceStrings.StringTable.GetString(7878));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(s, c2), worksheet);
			// The header is built before the 9-point body font is set, so it keeps its own
			// 10-point font.
			PdfPTable objTable = CreateHeaderTable(pdfGenerate, globalCache);
			pdfGenerate.SetFont(ResourceStrings.StringTable.GetString(1694), 9f);
			// rowNumber is static and shared by every row write. It is reset here so each report
			// numbers from 1 instead of continuing from an earlier run.
			DrawingListReport.rowNumber = 1;

			// resourceNode is read once and passed down, and every leaf's child entries are
			// matched against its children.
			XmlNode resourceNode = globalCache.ReadNode_Temp(ResourceStrings.StringTable.GetString(77986));
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(ResourceStrings.StringTable.GetString(75690));
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				XmlElement xmlElement = (XmlElement)xmlNode;
				// Only top-level nodes whose attribute 25306 equals string 3802 are written. Other
				// nodes are skipped together with their whole subtree.
				if (xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(25306)) == ResourceStrings.StringTable.GetString(3802))
				{
					WriteNodeRows(pdfGenerate, globalCache, xmlNode, resourceNode);
				}
			}

			// The table is added to the section only after all rows are written, and the section
			// then ends with a new page.
			pdfGenerate.AddInSection(objTable, worksheet);
			pdfGenerate.NewSectionPage(worksheet);
		}

		/// <summary>
		/// Walks parentNode depth first with the same child path at every level. Nodes that have
		/// such children are recursed into, and only leaves produce rows, in document order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void WriteNodeRows(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode parentNode, XmlNode resourceNode)
		{
			XmlNodeList xmlNodeList = parentNode.SelectNodes(ResourceStrings.StringTable.GetString(75798));
			foreach (XmlNode xmlNode in xmlNodeList)
			{
				// A node is a leaf when it has no children on the same path. Non-leaves go to the
				// recursive call at the bottom instead.
				if (xmlNode.SelectNodes(ResourceStrings.StringTable.GetString(75798)).Count == 0)
				{
					XmlElement xmlElement = (XmlElement)xmlNode;
					// Leaves whose attribute 78014 does not equal string 74442 write nothing, not
					// even their resource rows.
					if (xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(78014)) == ResourceStrings.StringTable.GetString(74442))
					{
						// gc is the prefix shown before the leaf's own 77088 value in column 2.
						string gc = "";
						if (xmlNode.ParentNode != null)
						{
							var up = (XmlElement)xmlNode.ParentNode;
							if (xmlNode.ParentNode.ParentNode != null)
							{
								var dxgc = (XmlElement)xmlNode.ParentNode.ParentNode;
								// If both the leaf's and the parent's 77088 values start with
								// string 1670, the grandparent's value comes first, then the
								// parent's. For leaf L, parent P and grandparent G, that gives G +
								// P + L. If only the leaf starts with it, the label is P + L.
								// Otherwise the label is just L.
								if (xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(77088)).StartsWith(ResourceStrings.StringTable.GetString(1670)) && up.GetAttribute(ResourceStrings.StringTable.GetString(77088)).StartsWith(ResourceStrings.StringTable.GetString(1670)))
								{
									gc = dxgc.GetAttribute(ResourceStrings.StringTable.GetString(77088));
								}
							}
							if (xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(77088)).StartsWith(ResourceStrings.StringTable.GetString(1670)))
							{
								gc += up.GetAttribute(ResourceStrings.StringTable.GetString(77088));
							}
						}

						// Every row written anywhere in this method emits exactly 18 cells, so the
						// cells line up with the 18 header columns. Any added or removed cell
						// shifts all later rows.
						pdfGenerate.AddToCell2((DrawingListReport.rowNumber++).ToString());
						pdfGenerate.AddToCell2(gc + xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(77088)));
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(74232)), 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(76384))), 1, 1);
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(76492))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(77914))), 1, 1);
						// An empty attribute is replaced by string 1930 before conversion. The two
						// values are added as decimals and rounded away from zero, so 1.000 +
						// 0.005 gives 1.01, where banker's rounding would give 1.00.
						decimal d2 = Convert.ToDecimal((xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(76492)) == "") ? ResourceStrings.StringTable.GetString(1930) : xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(76492))) + Convert.ToDecimal((xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(77914)) == "") ? ResourceStrings.StringTable.GetString(1930) : xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(77914)));
						// The rounded sum goes in column 12.
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(76404))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(78026))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(76414))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(77934))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(76424))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(ResourceStrings.StringTable.GetString(76746))), 1, 1);
						// Each child of the leaf is compared with every child of resourceNode on
						// attribute 76618. Every match writes a row, so duplicate entries in the
						// resource list give duplicate rows. Matches whose 75770 value is none of
						// the three tested strings write nothing.
						foreach (XmlNode xmlNode2 in xmlNode.SelectNodes(ResourceStrings.StringTable.GetString(78040)))
						{
							XmlElement xmlElement2 = (XmlElement)xmlNode2;
							foreach (object obj in resourceNode.ChildNodes)
							{
								XmlElement xmlElement3 = (XmlElement)obj;
								if (xmlElement2.GetAttribute(ResourceStrings.StringTable.GetString(76618)) == xmlElement3.GetAttribute(ResourceStrings.StringTable.GetString(76618)))
								{
									// These rows use the same rowNumber counter as the leaf rows,
									// so numbering runs on across both kinds of row.
									if (xmlElement3.GetAttribute(ResourceStrings.StringTable.GetString(75770)) == ResourceStrings.StringTable.GetString(3802))
									{
										// Only columns 1-6 are filled: number, the 78082 value,
										// the name, and three values from the child entry and the
										// resource entry.
										pdfGenerate.AddToCell2((DrawingListReport.rowNumber++).ToString());
										pdfGenerate.AddToCell2(xmlElement3.GetAttribute(ResourceStrings.StringTable.GetString(78082)));
										pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute(ResourceStrings.StringTable.GetString(74232)), 1, 1);
										pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(ResourceStrings.StringTable.GetString(76666))), 1, 1);
										pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(ResourceStrings.StringTable.GetString(71492))), 1, 1);
										pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(ResourceStrings.StringTable.GetString(76694))), 1, 1);
										pdfGenerate.AddToCell2("");
										pdfGenerate.AddToCell2("");
										pdfGenerate.AddToCell2("");
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
									}
									else if (xmlElement3.GetAttribute(ResourceStrings.StringTable.GetString(75770)) == ResourceStrings.StringTable.GetString(3820))
									{
										// Columns 4-6 stay blank. The next six cells, columns
										// 7-12, depend on the flag below.
										pdfGenerate.AddToCell2((DrawingListReport.rowNumber++).ToString());
										pdfGenerate.AddToCell2(xmlElement3.GetAttribute(ResourceStrings.StringTable.GetString(78082)));
										pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute(ResourceStrings.StringTable.GetString(74232)), 1, 1);
										pdfGenerate.AddToCell2("");
										pdfGenerate.AddToCell2("");
										pdfGenerate.AddToCell2("");
										// When the child's 78138 value equals string 74442,
										// columns 7-10 are filled from both elements. In both
										// branches the 76694 value lands in column 12, the same
										// column as the leaf row's rounded sum.
										if (xmlElement2.GetAttribute(ResourceStrings.StringTable.GetString(78138)) == ResourceStrings.StringTable.GetString(74442))
										{
											pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(ResourceStrings.StringTable.GetString(76666))), 1, 1);
											pdfGenerate.AddToCell2(xmlElement3.GetAttribute(ResourceStrings.StringTable.GetString(71476)));
											pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(ResourceStrings.StringTable.GetString(71492))), 1, 1);
											pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(ResourceStrings.StringTable.GetString(76694))), 1, 1);
											pdfGenerate.AddToCell2_Right("", 1, 1);
											pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(ResourceStrings.StringTable.GetString(76694))), 1, 1);
										}
										else
										{
											pdfGenerate.AddToCell2_Right("", 1, 1);
											pdfGenerate.AddToCell2("");
											pdfGenerate.AddToCell2_Right("", 1, 1);
											pdfGenerate.AddToCell2_Right("", 1, 1);
											pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(ResourceStrings.StringTable.GetString(76694))), 1, 1);
											pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(ResourceStrings.StringTable.GetString(76694))), 1, 1);
										}
										// These six blanks are columns 13-18.
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
									}
									else if (xmlElement3.GetAttribute(ResourceStrings.StringTable.GetString(75770)) == ResourceStrings.StringTable.GetString(6926))
									{
										pdfGenerate.AddToCell2((DrawingListReport.rowNumber++).ToString());
										pdfGenerate.AddToCell2(xmlElement3.GetAttribute(ResourceStrings.StringTable.GetString(78082)));
										pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute(ResourceStrings.StringTable.GetString(74232)), 1, 1);
										pdfGenerate.AddToCell2("");
										pdfGenerate.AddToCell2("");
										pdfGenerate.AddToCell2("");
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2("");
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(ResourceStrings.StringTable.GetString(76694))), 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
										pdfGenerate.AddToCell2_Right("", 1, 1);
									}
								}
							}
						}
					}
				}
				else
				{
					// Recursion depth follows the nesting depth of the XML.
					WriteNodeRows(pdfGenerate, globalCache, xmlNode, resourceNode);
				}
			}
		}

		/// <summary>
		/// Sets rowNumber's starting value once per program run. WriteGclqd1 resets it again on
		/// every call.
		/// </summary>
		static DrawingListReport()
		{
			rowNumber = 1;
		}

		/// <summary>
		/// This is the next row number to print. It is incremented after each use, so the value
		/// after a report is one more than the number of rows written.
		/// </summary>
		private static int rowNumber;
	}
}
