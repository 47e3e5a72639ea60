/*
 * Renders one report section into a PDF. The section holds a title under globalCache.chap, a
 * caption built from globalCache.strDwgcMC and globalCache.strDwgcBH, and a four-column table
 * filled from elements of globalCache.doc_temp. WriteDWZY drives everything: it gets the table and
 * its header row from CreateHeaderTable, then adds every body row through pdfGenerate's cell
 * calls. Those calls name no table, so the order of the calls alone decides which cell lands
 * where. Each element picked by the main query goes to one branch, chosen by an attribute value,
 * which writes a fixed row, a row plus summed totals, or a row plus numbered sub-rows from further
 * queries.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using System.Runtime.CompilerServices;
namespace TB
{
	/// <summary>
	/// Stateless holder of two static methods; all input arrives through the PDFGenerate and
	/// globalCache arguments.
	/// </summary>
	public class tDWZY_New
	{
		/// <summary>
		/// Builds the table and its single header row. The widths 1, 3, 3, 2 are relative, so the
		/// middle two columns each get three ninths of the width and the first gets one ninth.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			float[] widths = new float[]{1f, 3f, 3f, 2f};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(4, widths);
			// HeaderRows = 1 makes iTextSharp repeat the first row on every page the table spills
			// onto, so exactly one row of cells has to be added here before any body row.
			pdfPTable.HeaderRows = 1;
			// The cell calls take no font argument, so this SetFont has to come before them for it
			// to style the header text.
			pdfGenerate.SetFont(ReportStrings.StringLookup.jij5T50caT(0), 10f, 1);
			// Four cells, one per column, make up the one header row that HeaderRows repeats.
			pdfGenerate.AddToCell2(ReportStrings.StringLookup.jij5T50caT(8));
			pdfGenerate.AddToCell2(ReportStrings.StringLookup.jij5T50caT(3010));
			pdfGenerate.AddToCell2(ReportStrings.StringLookup.jij5T50caT(3022));
			pdfGenerate.AddToCell2(ReportStrings.StringLookup.jij5T50caT(3034));
			return pdfPTable;
		}

		/// <summary>
		/// Writes the whole section in one pass, and the order matters. The section must exist
		/// before anything is added to it, and each SetFont must come before the text it styles.
		/// The table is attached only after its last row. Every branch below adds cells in groups
		/// of four (first, left, left, right), which keeps each value under its own heading.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDWZY(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			// The same title lookup is used twice: as the section title passed to CreateSection
			// with level 1 under globalCache.chap, and as a visible paragraph at size 16.
			Section section = pdfGenerate.CreateSection(ReportStrings.StringLookup.jij5T50caT(49876), 1, globalCache.chap);
			pdfGenerate.SetFont(ReportStrings.StringLookup.jij5T50caT(96), 16f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ReportStrings.StringLookup.jij5T50caT(49876)), section);
			pdfGenerate.SetFont(ReportStrings.StringLookup.jij5T50caT(96), 12f, 1);
			// The phrase takes the label in the size-12 style-1 font. The chunk is created after a
			// second SetFont so the values get their own font, and AddChunk joins the two into one
			// line.
			Phrase phrase = pdfGenerate.CreatePhrase(ReportStrings.StringLookup.jij5T50caT(104));
			pdfGenerate.SetFont(ReportStrings.StringLookup.jij5T50caT(118), 12f);
			// Joins globalCache.strDwgcMC and globalCache.strDwgcBH with fixed text between and
			// after them. In C#, a null field concatenates as empty text, so a null here does not
			// throw.
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + ReportStrings.StringLookup.jij5T50caT(3084) + globalCache.strDwgcBH + ReportStrings.StringLookup.jij5T50caT(3090));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = tDWZY_New.CreateHeaderTable(pdfGenerate);
			// Body rows use the size-10 font without the style argument that the header used.
			pdfGenerate.SetFont(ReportStrings.StringLookup.jij5T50caT(0), 10f);
			// num is the running sequence number for the numbered sub-rows. It starts at 1 and is
			// never reset, so numbering continues across every branch and every matched element.
			// If the first branch numbers its two rows 1 and 2, the next numbered row anywhere
			// below gets 3.
			int num = 1;
			// SelectNodes returns nodes in document order, and the table has no sorting of its
			// own, so rows follow the XML. If the query matches nothing, the table holds only its
			// header row.
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(ReportStrings.StringLookup.jij5T50caT(3096));
			foreach (XmlNode xmlNode in xmlNodeList)
			{
				// The cast needs every selected node to be an element; an attribute or text node
				// would throw InvalidCastException and stop the report.
				XmlElement xmlElement = (XmlElement)xmlNode;
				// Each else-if compares the same attribute against a different lookup value, and
				// only the first match writes rows. An element that matches none of the values
				// adds nothing and leaves num unchanged.
				if (xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(3144)) == ReportStrings.StringLookup.jij5T50caT(3158))
				{
					// Top-level row for this case: fixed text in the first three columns, and the
					// element's own 2970 attribute, passed on unchanged as text, in the amount
					// column.
					pdfGenerate.AddToCell2(ReportStrings.StringLookup.jij5T50caT(69144));
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69150), 1, 1);
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(3180), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
					// d and d2 start at zero for each matching element. The query runs on
					// globalCache.doc_temp, not on xmlElement, so the totals depend only on the
					// document. A second element matching this branch would print the same figure
					// again.
					decimal d = 0m;
					decimal d2 = 0m;
					foreach (XmlNode xmlNode2 in globalCache.doc_temp.SelectNodes(ReportStrings.StringLookup.jij5T50caT(69178)))
					{
						XmlElement xmlElement2 = (XmlElement)xmlNode2;
						// Only an empty attribute is swapped for the lookup 2978 text before
						// conversion. Convert.ToDecimal parses with the current culture and throws
						// FormatException on a non-numeric value, which aborts the whole report.
						d += Convert.ToDecimal((xmlElement2.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2796)) == "") ? ReportStrings.StringLookup.jij5T50caT(2978) : xmlElement2.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2796)));
						d2 += Convert.ToDecimal((xmlElement2.GetAttribute(ReportStrings.StringLookup.jij5T50caT(5478)) == "") ? ReportStrings.StringLookup.jij5T50caT(2978) : xmlElement2.GetAttribute(ReportStrings.StringLookup.jij5T50caT(5478)));
					}
					// Two numbered rows follow. Each label is a prefix lookup, then num, then a
					// suffix lookup, and num is raised after each row so the pair gets consecutive
					// numbers.
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69224) + num + ReportStrings.StringLookup.jij5T50caT(69236), 1, 1);
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69264), 1, 1);
					// The first numbered row leaves its amount cell empty; only the second carries
					// the computed figure.
					pdfGenerate.AddToCell2_Right("", 1, 1);
					num++;
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69312) + num + ReportStrings.StringLookup.jij5T50caT(69330), 1, 1);
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69344), 1, 1);
					// Math.Round with two places rounds half to even by default. With d = 1300.125
					// and d2 = 300 the difference is 1000.125, which prints as 1000.12, not
					// 1000.13. ToString uses the current culture's decimal separator.
					pdfGenerate.AddToCell2_Right(Math.Round(d - d2, 2).ToString(), 1, 1);
					num++;
				}
				else if (xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(3144)) == ReportStrings.StringLookup.jij5T50caT(212))
				{
					// A single fixed row with no numbered rows, so num is left as it was.
					pdfGenerate.AddToCell2(ReportStrings.StringLookup.jij5T50caT(69370));
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69376), 1, 1);
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69390), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
				}
				else if (xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(3144)) == ReportStrings.StringLookup.jij5T50caT(3226))
				{
					// The first and third cells stay blank here, and the label comes from the
					// element's 184 attribute instead of fixed text.
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
					decimal d = 0m;
					decimal d2 = 0m;
					// Both queries add into the same d and d2, so the printed difference covers
					// both node sets together. A node returned by both queries is counted once per
					// query.
					foreach (XmlNode xmlNode3 in globalCache.doc_temp.SelectNodes(ReportStrings.StringLookup.jij5T50caT(69412)))
					{
						XmlElement xmlElement3 = (XmlElement)xmlNode3;
						d += Convert.ToDecimal((xmlElement3.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2796)) == "") ? ReportStrings.StringLookup.jij5T50caT(2978) : xmlElement3.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2796)));
						d2 += Convert.ToDecimal((xmlElement3.GetAttribute(ReportStrings.StringLookup.jij5T50caT(5478)) == "") ? ReportStrings.StringLookup.jij5T50caT(2978) : xmlElement3.GetAttribute(ReportStrings.StringLookup.jij5T50caT(5478)));
					}
					foreach (XmlNode xmlNode4 in globalCache.doc_temp.SelectNodes(ReportStrings.StringLookup.jij5T50caT(69482)))
					{
						XmlElement xmlElement4 = (XmlElement)xmlNode4;
						d += Convert.ToDecimal((xmlElement4.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2796)) == "") ? ReportStrings.StringLookup.jij5T50caT(2978) : xmlElement4.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2796)));
						d2 += Convert.ToDecimal((xmlElement4.GetAttribute(ReportStrings.StringLookup.jij5T50caT(5478)) == "") ? ReportStrings.StringLookup.jij5T50caT(2978) : xmlElement4.GetAttribute(ReportStrings.StringLookup.jij5T50caT(5478)));
					}
					pdfGenerate.AddToCell2("");
					// Same two numbered rows and label lookups as the first totals branch. The two
					// branches print alike and differ only in which nodes feed d and d2.
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69224) + num + ReportStrings.StringLookup.jij5T50caT(69236), 1, 1);
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69264), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					num++;
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69312) + num + ReportStrings.StringLookup.jij5T50caT(69330), 1, 1);
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69344), 1, 1);
					pdfGenerate.AddToCell2_Right(Math.Round(d - d2, 2).ToString(), 1, 1);
					num++;
				}
				else if (xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(3144)) == ReportStrings.StringLookup.jij5T50caT(3268))
				{
					// The parent row takes three attributes of the element itself; the numbered
					// sub-rows below come from two separate queries.
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(3256)), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
					// Each node from this query is tested against six values of its 184 attribute.
					// A node with any other value adds no row and leaves num unchanged.
					foreach (XmlNode xmlNode5 in globalCache.doc_temp.SelectNodes(ReportStrings.StringLookup.jij5T50caT(3298)))
					{
						XmlElement xmlElement5 = (XmlElement)xmlNode5;
						// Only this case uses the 69224 prefix, the same one as the first numbered
						// row of the totals branches; the other five use 69312.
						if (xmlElement5.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)) == ReportStrings.StringLookup.jij5T50caT(3376))
						{
							pdfGenerate.AddToCell2("");
							// Each label is a prefix, then num, then the separator lookup 3004,
							// then the node's own 184 attribute, so the row shows its number
							// followed by that value.
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69224) + num + ReportStrings.StringLookup.jij5T50caT(3004) + xmlElement5.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)), 1, 1);
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69536), 1, 1);
							// The amount is the node's 2970 attribute as text; nothing here is
							// summed or rounded.
							pdfGenerate.AddToCell2_Right(xmlElement5.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
							num++;
						}
						else if (xmlElement5.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)) == ReportStrings.StringLookup.jij5T50caT(69570))
						{
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69312) + num + ReportStrings.StringLookup.jij5T50caT(3004) + xmlElement5.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)), 1, 1);
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69584), 1, 1);
							pdfGenerate.AddToCell2_Right(xmlElement5.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
							num++;
						}
						else if (xmlElement5.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)) == ReportStrings.StringLookup.jij5T50caT(69618))
						{
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69312) + num + ReportStrings.StringLookup.jij5T50caT(3004) + xmlElement5.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)), 1, 1);
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69638), 1, 1);
							pdfGenerate.AddToCell2_Right(xmlElement5.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
							num++;
						}
						else if (xmlElement5.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)) == ReportStrings.StringLookup.jij5T50caT(69670))
						{
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69312) + num + ReportStrings.StringLookup.jij5T50caT(3004) + xmlElement5.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)), 1, 1);
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69688), 1, 1);
							pdfGenerate.AddToCell2_Right(xmlElement5.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
							num++;
						}
						else if (xmlElement5.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)) == ReportStrings.StringLookup.jij5T50caT(69722))
						{
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69312) + num + ReportStrings.StringLookup.jij5T50caT(3004) + xmlElement5.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)), 1, 1);
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69746), 1, 1);
							pdfGenerate.AddToCell2_Right(xmlElement5.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
							num++;
							// This case writes three numbered rows, so num rises by three. The two
							// extra rows pass an empty name to GetAttribute, which matches no XML
							// attribute, so their amount cells come out blank.
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69312) + num + ReportStrings.StringLookup.jij5T50caT(69780), 1, 1);
							pdfGenerate.AddToCell2_Left("", 1, 1);
							pdfGenerate.AddToCell2_Right(xmlElement5.GetAttribute(""), 1, 1);
							num++;
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69312) + num + ReportStrings.StringLookup.jij5T50caT(69796), 1, 1);
							pdfGenerate.AddToCell2_Left("", 1, 1);
							pdfGenerate.AddToCell2_Right(xmlElement5.GetAttribute(""), 1, 1);
							num++;
						}
						else if (xmlElement5.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)) == ReportStrings.StringLookup.jij5T50caT(69822))
						{
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69312) + num + ReportStrings.StringLookup.jij5T50caT(3004) + xmlElement5.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)), 1, 1);
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69840), 1, 1);
							pdfGenerate.AddToCell2_Right(xmlElement5.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
							num++;
							// Two numbered rows here, so num rises by two. The second row's amount
							// uses the empty attribute name and stays blank, while its middle cell
							// gets fixed text, unlike the three-row case above.
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69312) + num + ReportStrings.StringLookup.jij5T50caT(69874), 1, 1);
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69898), 1, 1);
							pdfGenerate.AddToCell2_Right(xmlElement5.GetAttribute(""), 1, 1);
							num++;
						}
					}
					// Second query, with the same six-way test and row layout as the loop above.
					// It runs only after that loop finishes, so its rows come after all rows from
					// the first query and carry on its numbering. If the first loop used 3 to 5,
					// the first match here gets 6.
					foreach (XmlNode xmlNode6 in globalCache.doc_temp.SelectNodes(ReportStrings.StringLookup.jij5T50caT(3416)))
					{
						XmlElement xmlElement6 = (XmlElement)xmlNode6;
						if (xmlElement6.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)) == ReportStrings.StringLookup.jij5T50caT(3376))
						{
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69224) + num + ReportStrings.StringLookup.jij5T50caT(3004) + xmlElement6.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)), 1, 1);
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69536), 1, 1);
							pdfGenerate.AddToCell2_Right(xmlElement6.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
							num++;
						}
						else if (xmlElement6.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)) == ReportStrings.StringLookup.jij5T50caT(69570))
						{
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69312) + num + ReportStrings.StringLookup.jij5T50caT(3004) + xmlElement6.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)), 1, 1);
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69584), 1, 1);
							pdfGenerate.AddToCell2_Right(xmlElement6.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
							num++;
						}
						else if (xmlElement6.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)) == ReportStrings.StringLookup.jij5T50caT(69618))
						{
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69312) + num + ReportStrings.StringLookup.jij5T50caT(3004) + xmlElement6.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)), 1, 1);
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69638), 1, 1);
							pdfGenerate.AddToCell2_Right(xmlElement6.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
							num++;
						}
						else if (xmlElement6.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)) == ReportStrings.StringLookup.jij5T50caT(69670))
						{
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69312) + num + ReportStrings.StringLookup.jij5T50caT(3004) + xmlElement6.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)), 1, 1);
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69688), 1, 1);
							pdfGenerate.AddToCell2_Right(xmlElement6.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
							num++;
						}
						else if (xmlElement6.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)) == ReportStrings.StringLookup.jij5T50caT(69722))
						{
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69312) + num + ReportStrings.StringLookup.jij5T50caT(3004) + xmlElement6.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)), 1, 1);
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69746), 1, 1);
							pdfGenerate.AddToCell2_Right(xmlElement6.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
							num++;
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69312) + num + ReportStrings.StringLookup.jij5T50caT(69780), 1, 1);
							pdfGenerate.AddToCell2_Left("", 1, 1);
							pdfGenerate.AddToCell2_Right(xmlElement6.GetAttribute(""), 1, 1);
							num++;
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69312) + num + ReportStrings.StringLookup.jij5T50caT(69796), 1, 1);
							pdfGenerate.AddToCell2_Left("", 1, 1);
							pdfGenerate.AddToCell2_Right(xmlElement6.GetAttribute(""), 1, 1);
							num++;
						}
						else if (xmlElement6.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)) == ReportStrings.StringLookup.jij5T50caT(69822))
						{
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69312) + num + ReportStrings.StringLookup.jij5T50caT(3004) + xmlElement6.GetAttribute(ReportStrings.StringLookup.jij5T50caT(184)), 1, 1);
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69840), 1, 1);
							pdfGenerate.AddToCell2_Right(xmlElement6.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
							num++;
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69312) + num + ReportStrings.StringLookup.jij5T50caT(69874), 1, 1);
							pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69898), 1, 1);
							pdfGenerate.AddToCell2_Right(xmlElement6.GetAttribute(""), 1, 1);
							num++;
						}
					}
				}
				else if (xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(3144)) == ReportStrings.StringLookup.jij5T50caT(3488))
				{
					// From here on, each branch writes one fixed row: lookup text or a blank in
					// the first three columns, and the element's 2970 attribute on the right. None
					// of these branches change num.
					pdfGenerate.AddToCell2(ReportStrings.StringLookup.jij5T50caT(69916));
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(3494), 1, 1);
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69922), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
				}
				else if (xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(3144)) == ReportStrings.StringLookup.jij5T50caT(234))
				{
					pdfGenerate.AddToCell2(ReportStrings.StringLookup.jij5T50caT(69940));
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(3636), 1, 1);
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69946), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
				}
				else if (xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(3144)) == ReportStrings.StringLookup.jij5T50caT(69966))
				{
					// This branch and the next two leave the first column blank. The 70042 and
					// 70098 branches also share the same middle-column lookup, 70076.
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(69976), 1, 1);
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(70008), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
				}
				else if (xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(3144)) == ReportStrings.StringLookup.jij5T50caT(70042))
				{
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(70052), 1, 1);
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(70076), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
				}
				else if (xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(3144)) == ReportStrings.StringLookup.jij5T50caT(70098))
				{
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(70108), 1, 1);
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(70076), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
				}
				else if (xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(3144)) == ReportStrings.StringLookup.jij5T50caT(258))
				{
					pdfGenerate.AddToCell2(ReportStrings.StringLookup.jij5T50caT(70138));
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(3644), 1, 1);
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(70144), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
				}
				else if (xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(3144)) == ReportStrings.StringLookup.jij5T50caT(3652))
				{
					// Last value in the chain; an attribute value not listed in any branch falls
					// through here and writes nothing.
					pdfGenerate.AddToCell2(ReportStrings.StringLookup.jij5T50caT(70184));
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(70190), 1, 1);
					pdfGenerate.AddToCell2_Left(ReportStrings.StringLookup.jij5T50caT(70206), 1, 1);
					pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(ReportStrings.StringLookup.jij5T50caT(2970)), 1, 1);
				}
			}
			// All rows are in place before the table goes into the section, and the header row
			// from CreateHeaderTable goes with it.
			pdfGenerate.AddInSection(pdfPTable, section);
			// Called last, once the section holds its title paragraph, the caption line and the
			// table.
			pdfGenerate.NewSectionPage(section);
		}
	}
}
