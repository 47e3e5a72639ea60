/*
 * Writes one PDF section that lists nodes of globalCache.doc_temp in a six-column table and totals
 * one numeric attribute per group. Each writer runs the same XPath query once, then walks the
 * resulting list three times. Each pass keeps only nodes whose attributes match that pass's values
 * and is followed by a subtotal row, and a grand total row closes the table. CreateFeeTable
 * supplies the header after the section's title and caption are placed, and the table joins the
 * section only after every cell is written. WriteRcjhzNew and WriteRcjhz differ only in their
 * second and third pass filters and in how the second column is built.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;
using System.Xml.XPath;

namespace PdfReports3
{
	/// <summary>
	/// Holds no fields; both writers take their output target and their data as arguments on each
	/// call.
	/// </summary>
	public class FeeSummarySection
	{
		/// <summary>
		/// Builds the header for the fee table with six relative column widths of 3:4:2:2:2:2, so
		/// the second column is twice as wide as each of the last four, and six header cells in
		/// that column order. HeaderRows = 1 makes iTextSharp repeat the first row at the top of
		/// every page the table spans.
		/// </summary>
		private static PdfPTable CreateFeeTable(PDFGenerate o)
		{
			// The header font is set before the header cells are written, and callers set their
			// own font afterwards for the data rows.
			o.SetFont(StringResources.StringTable.kq4RYwmW3S(0), 9f, 1);
			float[] array = new float[] {
				3f,
				4f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(4, array);
			pdfPTable.HeaderRows = 1;
			// Header cells are written through o rather than through the returned table, so every
			// later row must keep this six-cell order, one cell per width in the array above.
			o.AddToCell2(StringResources.StringTable.kq4RYwmW3S(15282));
			o.AddToCell2(StringResources.StringTable.kq4RYwmW3S(8744));
			o.AddToCell2(StringResources.StringTable.kq4RYwmW3S(3628));
			o.AddToCell2(StringResources.StringTable.kq4RYwmW3S(28568));
			o.AddToCell2(StringResources.StringTable.kq4RYwmW3S(28576));
			o.AddToCell2(StringResources.StringTable.kq4RYwmW3S(6132));
			return pdfPTable;
		}

		/// <summary>
		/// Writes the section title, a caption line, three filtered groups with subtotals, and a
		/// grand total. Here the second column joins two attributes with a fixed separator, and the
		/// second and third groups each need one more attribute match than in WriteRcjhz.
		/// </summary>
		public static void WriteRcjhzNew(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			// The same string table entry serves as the section title and the large title
			// paragraph, so changing one index without the other makes them differ.
			Section section = pdfGenerate.CreateSection(StringResources.StringTable.kq4RYwmW3S(28586), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.kq4RYwmW3S(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.kq4RYwmW3S(28586)), section);
			pdfGenerate.SetFont(StringResources.StringTable.kq4RYwmW3S(0), 9f);
			Phrase text = pdfGenerate.CreatePhrase(StringResources.StringTable.kq4RYwmW3S(108));
			// The caption is built from the two globalCache strings with fixed pieces around them,
			// and a null field concatenates as empty.
			Chunk text2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.kq4RYwmW3S(122) + globalCache.strDwgcBH + StringResources.StringTable.kq4RYwmW3S(128));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(text, text2), section);
			PdfPTable pdfPTable = FeeSummarySection.CreateFeeTable(pdfGenerate);
			// Resets the font after the header so the data rows use the two-argument form rather
			// than the header's style argument.
			pdfGenerate.SetFont(StringResources.StringTable.kq4RYwmW3S(0), 9f);
			// The query runs once and all three passes reuse the list, so each group appears in
			// document order.
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringResources.StringTable.kq4RYwmW3S(28602));
			// d, d2 and d3 accumulate the three group totals. d4 takes each one after its subtotal
			// row is written, so it holds the unrounded sum of all three.
			decimal d = default(decimal);
			decimal d2 = default(decimal);
			decimal d3 = default(decimal);
			decimal d4 = default(decimal);
			foreach (XmlNode xmlNode in xmlNodeList)
			{
				// The cast throws InvalidCastException if the query ever selects a node that is
				// not an element, such as an attribute or text node.
				XmlElement xmlElement = (XmlElement)xmlNode;
				// First group. Nodes that match none of the three pass filters are neither listed
				// nor counted in any total.
				if (xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(21528)) == StringResources.StringTable.kq4RYwmW3S(696))
				{
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28646)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(194)) + StringResources.StringTable.kq4RYwmW3S(630) + xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(636)), 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(900)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(908))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(7490))), 1, 1);
					// The amount is parsed for the total, but the cell shows the raw attribute
					// through ConvertJE. An empty or missing attribute is replaced by string table
					// entry 242 before parsing. Any other non-numeric text makes Convert.ToDecimal
					// throw FormatException, and parsing follows the current culture.
					decimal d5 = Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28660)) == "") ? StringResources.StringTable.kq4RYwmW3S(242) : xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28660)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28660))), 1, 1);
					d += d5;
				}
			}
			// The subtotal row has six cells like a data row, with blanks where a group has no
			// value, so the columns stay aligned.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(StringResources.StringTable.kq4RYwmW3S(8660), 1, 1);
			pdfGenerate.AddToCell2(StringResources.StringTable.kq4RYwmW3S(17464));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// Rounds half away from zero, so 12.345 shows 12.35 and -12.345 shows -12.35, where
			// Math.Round's default to-even rounding would give 12.34. Only the display is rounded,
			// and d stays exact.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			// Adding the unrounded subtotal means the grand total can differ from the sum of the
			// printed subtotals. Two groups of 1.005 print 1.01 each, yet the grand total prints
			// 2.01.
			d4 += d;
			foreach (XmlNode xmlNode2 in xmlNodeList)
			{
				XmlElement xmlElement2 = (XmlElement)xmlNode2;
				// Second group. The first attribute must equal any of three table entries, and in
				// this writer a further attribute must also equal entry 7832.
				if ((xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(21528)) == StringResources.StringTable.kq4RYwmW3S(4718) || xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(21528)) == StringResources.StringTable.kq4RYwmW3S(4826) || xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(21528)) == StringResources.StringTable.kq4RYwmW3S(4780)) && xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28670)) == StringResources.StringTable.kq4RYwmW3S(7832))
				{
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28646)));
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(194)) + StringResources.StringTable.kq4RYwmW3S(630) + xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(636)), 1, 1);
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(900)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(908))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(7490))), 1, 1);
					decimal d6 = Convert.ToDecimal((xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28660)) == "") ? StringResources.StringTable.kq4RYwmW3S(242) : xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28660)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28660))), 1, 1);
					d2 += d6;
				}
			}
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(StringResources.StringTable.kq4RYwmW3S(8680), 1, 1);
			pdfGenerate.AddToCell2(StringResources.StringTable.kq4RYwmW3S(17464));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			d4 += d2;
			foreach (XmlNode xmlNode3 in xmlNodeList)
			{
				XmlElement xmlElement3 = (XmlElement)xmlNode3;
				// Third group. Besides the first attribute matching entry 4958, this writer also
				// needs attribute 28692 to equal entry 4826, the same entry the second group
				// accepts for the first attribute.
				if (xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(21528)) == StringResources.StringTable.kq4RYwmW3S(4958) && xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28692)) == StringResources.StringTable.kq4RYwmW3S(4826))
				{
					pdfGenerate.AddToCell2(xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28646)));
					pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(194)) + StringResources.StringTable.kq4RYwmW3S(630) + xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(636)), 1, 1);
					pdfGenerate.AddToCell2(xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(900)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(908))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(7490))), 1, 1);
					decimal d7 = Convert.ToDecimal((xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28660)) == "") ? StringResources.StringTable.kq4RYwmW3S(242) : xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28660)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28660))), 1, 1);
					d3 += d7;
				}
			}
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(StringResources.StringTable.kq4RYwmW3S(28710), 1, 1);
			pdfGenerate.AddToCell2(StringResources.StringTable.kq4RYwmW3S(17464));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			d4 += d3;
			// The grand total row uses the same six-cell layout, with d4 rounded only once here.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(StringResources.StringTable.kq4RYwmW3S(28722), 1, 1);
			pdfGenerate.AddToCell2(StringResources.StringTable.kq4RYwmW3S(17464));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}

		/// <summary>
		/// Same layout and totals as WriteRcjhzNew, but the second column shows a single attribute.
		/// The second and third groups filter on the first attribute alone, so they can list nodes
		/// that WriteRcjhzNew leaves out.
		/// </summary>
		public static void WriteRcjhz(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringResources.StringTable.kq4RYwmW3S(28586), 1, globalCache.chap);
			pdfGenerate.SetFont(StringResources.StringTable.kq4RYwmW3S(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.kq4RYwmW3S(28586)), section);
			pdfGenerate.SetFont(StringResources.StringTable.kq4RYwmW3S(0), 9f);
			Phrase text = pdfGenerate.CreatePhrase(StringResources.StringTable.kq4RYwmW3S(108));
			Chunk text2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.kq4RYwmW3S(122) + globalCache.strDwgcBH + StringResources.StringTable.kq4RYwmW3S(128));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(text, text2), section);
			PdfPTable pdfPTable = FeeSummarySection.CreateFeeTable(pdfGenerate);
			pdfGenerate.SetFont(StringResources.StringTable.kq4RYwmW3S(0), 9f);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringResources.StringTable.kq4RYwmW3S(28602));
			decimal d = default(decimal);
			decimal d2 = default(decimal);
			decimal d3 = default(decimal);
			decimal d4 = default(decimal);
			foreach (XmlNode xmlNode in xmlNodeList)
			{
				XmlElement xmlElement = (XmlElement)xmlNode;
				if (xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(21528)) == StringResources.StringTable.kq4RYwmW3S(696))
				{
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28646)));
					// string.Concat over a one-element array returns that attribute's text
					// unchanged.
					pdfGenerate.AddToCell2_Left(string.Concat(new object[]
					{
						xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(194))
					}), 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(900)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(908))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(7490))), 1, 1);
					// Same parse as in the other writer: empty text becomes entry 242, other
					// non-numeric text throws, and the current culture applies.
					decimal d5 = Convert.ToDecimal((xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28660)) == "") ? StringResources.StringTable.kq4RYwmW3S(242) : xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28660)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28660))), 1, 1);
					d += d5;
				}
			}
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(StringResources.StringTable.kq4RYwmW3S(8660), 1, 1);
			pdfGenerate.AddToCell2(StringResources.StringTable.kq4RYwmW3S(17464));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// Same away-from-zero rounding as the other writer, and d itself stays exact for the
			// grand total.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			d4 += d;
			foreach (XmlNode xmlNode2 in xmlNodeList)
			{
				XmlElement xmlElement2 = (XmlElement)xmlNode2;
				// The second group matches on the first attribute only, without the extra
				// attribute check that WriteRcjhzNew makes.
				if (xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(21528)) == StringResources.StringTable.kq4RYwmW3S(4718) || xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(21528)) == StringResources.StringTable.kq4RYwmW3S(4826) || xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(21528)) == StringResources.StringTable.kq4RYwmW3S(4780))
				{
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28646)));
					pdfGenerate.AddToCell2_Left(string.Concat(new object[]
					{
						xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(194))
					}), 1, 1);
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(900)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(908))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(7490))), 1, 1);
					decimal d6 = Convert.ToDecimal((xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28660)) == "") ? StringResources.StringTable.kq4RYwmW3S(242) : xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28660)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28660))), 1, 1);
					d2 += d6;
				}
			}
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(StringResources.StringTable.kq4RYwmW3S(8680), 1, 1);
			pdfGenerate.AddToCell2(StringResources.StringTable.kq4RYwmW3S(17464));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			d4 += d2;
			foreach (XmlNode xmlNode3 in xmlNodeList)
			{
				XmlElement xmlElement3 = (XmlElement)xmlNode3;
				// The third group likewise checks only the first attribute, so every node whose
				// first attribute equals entry 4958 is listed and counted.
				if (xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(21528)) == StringResources.StringTable.kq4RYwmW3S(4958))
				{
					pdfGenerate.AddToCell2(xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28646)));
					pdfGenerate.AddToCell2_Left(string.Concat(new object[]
					{
						xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(194))
					}), 1, 1);
					pdfGenerate.AddToCell2(xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(900)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(908))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(7490))), 1, 1);
					decimal d7 = Convert.ToDecimal((xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28660)) == "") ? StringResources.StringTable.kq4RYwmW3S(242) : xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28660)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(StringResources.StringTable.kq4RYwmW3S(28660))), 1, 1);
					d3 += d7;
				}
			}
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(StringResources.StringTable.kq4RYwmW3S(28710), 1, 1);
			pdfGenerate.AddToCell2(StringResources.StringTable.kq4RYwmW3S(17464));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			d4 += d3;
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Left(StringResources.StringTable.kq4RYwmW3S(28722), 1, 1);
			pdfGenerate.AddToCell2(StringResources.StringTable.kq4RYwmW3S(17464));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// The grand total rounds the exact sum of the three groups once, so it can be off by a
			// cent from the printed subtotals added together.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d4, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
