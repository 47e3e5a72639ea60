/*
 * Renders one PDF section from the XML in GlobalCache.doc_temp through the PDFGenerate helper.
 * WriteReportBody opens the section and writes an 18-point paragraph and a line built from two
 * GlobalCache strings. It then walks the qualifying group nodes, and each group picks one of three
 * layouts; each layout pairs a Create*Table header builder with a recursive row writer and ends
 * with a footer row. The total layout also sums one attribute into the static runningTotal, which
 * WriteReportBody resets before each such group and prints after its rows. FormatAmount turns
 * amount text into two-decimal text or a blank.
 */
using System;
using System.Collections;
using System.Xml;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Drawing.Drawing2D;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
using System.Runtime.CompilerServices;
using Alvorio.PingBiao.QingBiao;

namespace IRfDVUkm8bJJyGOnMW
{
	internal class TVK380ninEW8smpiJ9
	{
		/// <summary>
		/// Shared by every call. WriteReportBody sets it to 0 before each total-layout group,
		/// WriteTotalRows adds to it, and the group footer prints it, so these three steps must run
		/// in that order, one group at a time.
		/// </summary>
		private static double runningTotal;

		/// <summary>
		/// Builds the eight-column table for groups whose attribute matches neither value list and
		/// puts in its header. The row writer and the footer cells that follow pass no table, so
		/// they depend on coming after this call.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateStandardTable(PDFGenerate o, GlobalCache s, string x)
		{
			o.SetFont(StringResources.Messages.dJr3KsUfYu(0), 10f, 1);
			float[] array = new float[8]
			{
			2f, 5f, 4f, 2f, 3f, 2f, 2f, 2f
			};
			// The widths 2,5,4,2,3,2,2,2 add to 22, so each is a share of the width; the second
			// column gets 5/22, about 23%. HeaderRows = 1 makes iTextSharp repeat the first row
			// when the table breaks across pages.
			PdfPTable pdfPTable = o.CreatePDFTable(8, array);
			pdfPTable.HeaderRows = 1;
			array = new float[8]
			{
			2f, 5f, 4f, 2f, 3f, 2f, 2f, 2f
			};
			// The header is built in a nested table with the same widths and placed as one cell
			// spanning all 8 columns. Its cell counts 1 + 2 + 1 + 1 + 1 + 2 add to 8.
			PdfPTable pdfPTable2 = o.CreatePDFTable(array);
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(97854)));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(97864), 1, 2));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(2944)));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(396)));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(24254)));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(17176), 1, 2));
			o.AddToCell2(pdfPTable2, 1, 8);
			return pdfPTable;
		}

		/// <summary>
		/// Header for the total layout: eight single cells, matching the eight values that
		/// WriteTotalRows writes per row.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateTotalTable(PDFGenerate o, GlobalCache s, string x)
		{
			o.SetFont(StringResources.Messages.dJr3KsUfYu(0), 10f, 1);
			float[] array = new float[8]
			{
			2f, 5f, 4f, 2f, 3f, 2f, 2f, 2f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(8, array);
			pdfPTable.HeaderRows = 1;
			array = new float[8]
			{
			2f, 5f, 4f, 2f, 3f, 2f, 2f, 2f
			};
			PdfPTable pdfPTable2 = o.CreatePDFTable(array);
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(97854)));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(97864)));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(100840)));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(2944)));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(396)));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(24254)));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(17176)));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(104634)));
			o.AddToCell2(pdfPTable2, 1, 8);
			return pdfPTable;
		}

		/// <summary>
		/// Same widths as the other tables, but with a 9-point header font and its own column set;
		/// WriteDetailRows fills it.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateDetailTable(PDFGenerate o, GlobalCache s, string x)
		{
			o.SetFont(StringResources.Messages.dJr3KsUfYu(0), 9f, 1);
			float[] array = new float[8]
			{
			2f, 5f, 4f, 2f, 3f, 2f, 2f, 2f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(8, array);
			pdfPTable.HeaderRows = 1;
			array = new float[8]
			{
			2f, 5f, 4f, 2f, 3f, 2f, 2f, 2f
			};
			PdfPTable pdfPTable2 = o.CreatePDFTable(array);
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(97854)));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(97864)));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(2944)));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(396)));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(104654)));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(24254)));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(17176)));
			pdfPTable2.AddCell(o.CreateCell2(StringResources.Messages.dJr3KsUfYu(46)));
			o.AddToCell2(pdfPTable2, 1, 8);
			return pdfPTable;
		}

		/// <summary>
		/// Public entry point. Groups are rendered in document order, and each group becomes its
		/// own table added to the section.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteReportBody(PDFGenerate o, GlobalCache s)
		{
			// Section at level 1 inside the chapter held in s.chap; everything below is added to
			// it.
			Section x = o.CreateSection(StringResources.Messages.dJr3KsUfYu(104668), 1, s.chap);
			o.SetFont(StringResources.Messages.dJr3KsUfYu(0), 18f, 1);
			o.AddInSection(o.CreateParagraph(1, StringResources.Messages.dJr3KsUfYu(104668)), x);
			o.SetFont(StringResources.Messages.dJr3KsUfYu(0), 9f);
			Phrase o2 = o.CreatePhrase(StringResources.Messages.dJr3KsUfYu(92));
			// Joins s.strDwgcMC and s.strDwgcBH, with two resource strings between them, into one
			// chunk.
			Chunk x2 = o.CreateChunk(s.strDwgcMC + StringResources.Messages.dJr3KsUfYu(6342) + s.strDwgcBH + StringResources.Messages.dJr3KsUfYu(6348));
			o.AddInSection(o.AddChunk(o2, x2), x);
			o.SetFont(StringResources.Messages.dJr3KsUfYu(0), 9f);
			ArrayList arrayList = new ArrayList();
			// Each selected node is cast to XmlElement, so a query result that is not an element
			// would throw InvalidCastException.
			XmlNodeList xmlNodeList = s.doc_temp.SelectNodes(StringResources.Messages.dJr3KsUfYu(97308));
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlElement xmlElement = (XmlElement)xmlNodeList[i];
				// Only elements whose attribute (key 3054) equals the string for key 176 are
				// processed.
				if (xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(3054)) != StringResources.Messages.dJr3KsUfYu(176))
				{
					continue;
				}
				foreach (XmlNode selectNode in xmlElement.SelectNodes(StringResources.Messages.dJr3KsUfYu(104684)))
				{
					XmlElement xmlElement2 = (XmlElement)selectNode;
					o.SetFont(StringResources.Messages.dJr3KsUfYu(0), 10f);
					// The attribute under key 97344 picks the layout: five values give the total
					// layout, six others give the detail layout, and anything else gives the
					// standard layout.
					if (xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(97344)) == StringResources.Messages.dJr3KsUfYu(104696) || xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(97344)) == StringResources.Messages.dJr3KsUfYu(104706) || xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(97344)) == StringResources.Messages.dJr3KsUfYu(104716) || xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(97344)) == StringResources.Messages.dJr3KsUfYu(104726) || xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(97344)) == StringResources.Messages.dJr3KsUfYu(104736))
					{
						// Resetting here keeps earlier groups' sums out of this footer, because
						// the field is static.
						runningTotal = 0.0;
						PdfPTable x3 = CreateTotalTable(o, s, xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(182)));
						// The group node is not written as a row itself; only its descendants are,
						// and its own attributes go into the footer below.
						WriteTotalRows(o, s, arrayList, selectNode);
						// The footer cell counts 3 + 1 + 1 + 2 + 1 add to 8. If the group has no
						// child rows, nothing resets the font, so these cells keep the header font
						// set by CreateTotalTable.
						o.AddToCell2(StringResources.Messages.dJr3KsUfYu(104746) + xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(97344)) + StringResources.Messages.dJr3KsUfYu(104758), 1, 3);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(2570))), 1, 1);
						o.AddToCell2(StringResources.Messages.dJr3KsUfYu(752));
						o.AddToCell2(StringResources.Messages.dJr3KsUfYu(104778), 1, 2);
						// The sum is rounded to whole units, with midpoints away from zero. Rows
						// of 10.4 and 20.1 sum to 30.5, and "31" is passed on.
						o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(runningTotal, 0, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						o.AddInSection(x3, x);
					}
					else if (xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(97344)) == StringResources.Messages.dJr3KsUfYu(104798) || xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(97344)) == StringResources.Messages.dJr3KsUfYu(104808) || xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(97344)) == StringResources.Messages.dJr3KsUfYu(104818) || xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(97344)) == StringResources.Messages.dJr3KsUfYu(104828) || xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(97344)) == StringResources.Messages.dJr3KsUfYu(104838) || xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(97344)) == StringResources.Messages.dJr3KsUfYu(104848))
					{
						PdfPTable x4 = CreateDetailTable(o, s, xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(182)));
						WriteDetailRows(o, s, arrayList, selectNode);
						// Footer for detail and standard groups, taking 5 + 2 + 1 = 8 columns.
						o.AddToCell2(StringResources.Messages.dJr3KsUfYu(104746) + xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(97344)) + StringResources.Messages.dJr3KsUfYu(104758), 1, 5);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(2570))), 1, 2);
						o.AddToCell2(StringResources.Messages.dJr3KsUfYu(752));
						o.AddInSection(x4, x);
					}
					else
					{
						PdfPTable x5 = CreateStandardTable(o, s, xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(182)));
						WriteStandardRows(o, s, arrayList, selectNode);
						o.AddToCell2(StringResources.Messages.dJr3KsUfYu(104746) + xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(97344)) + StringResources.Messages.dJr3KsUfYu(104758), 1, 5);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.Messages.dJr3KsUfYu(2570))), 1, 2);
						o.AddToCell2(StringResources.Messages.dJr3KsUfYu(752));
						o.AddInSection(x5, x);
					}
				}
			}
			// Runs once, after all groups.
			o.NewSectionPage(x);
		}

		/// <summary>
		/// For each child, writes one eight-cell row and then recurses into that child, flattening
		/// the tree depth-first. A parent's row always comes before its children's rows, and
		/// siblings keep document order; nothing else marks the depth.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteDetailRows(PDFGenerate o, GlobalCache s, ArrayList x, XmlNode y)
		{
			foreach (XmlNode selectNode in y.SelectNodes(StringResources.Messages.dJr3KsUfYu(104684)))
			{
				// Sets the 10-point body font again for each row, because the header builder left
				// its own font in place.
				o.SetFont(StringResources.Messages.dJr3KsUfYu(0), 10f);
				XmlElement xmlElement = (XmlElement)selectNode;
				o.AddToCell2(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(97344)));
				o.AddToCell2_Left(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(182)), 1, 1);
				o.AddToCell2(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(2858)));
				o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(2866))), 1, 1);
				o.AddToCell2_Left(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(3256)), 1, 1);
				// Amounts go through FormatAmount, so zero or unreadable values give blank cells,
				// while the value under key 2866 goes through ConvertJE.
				o.AddToCell2_Right(FormatAmount(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(1516))), 1, 1);
				o.AddToCell2_Right(FormatAmount(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(2570))), 1, 1);
				o.AddToCell2_Left(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(3062)), 1, 1);
				WriteDetailRows(o, s, x, selectNode);
			}
		}

		/// <summary>
		/// Same depth-first walk as WriteDetailRows, and it also adds each row's value under key
		/// 8920 to runningTotal, so nested descendants are counted too.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteTotalRows(PDFGenerate o, GlobalCache s, ArrayList x, XmlNode y)
		{
			foreach (XmlNode selectNode in y.SelectNodes(StringResources.Messages.dJr3KsUfYu(104684)))
			{
				o.SetFont(StringResources.Messages.dJr3KsUfYu(0), 10f);
				XmlElement xmlElement = (XmlElement)selectNode;
				o.AddToCell2(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(97344)));
				o.AddToCell2_Left(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(182)), 1, 1);
				o.AddToCell2_Left(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(3256)), 1, 1);
				o.AddToCell2(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(2858)));
				o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(2866))), 1, 1);
				o.AddToCell2_Right(FormatAmount(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(1516))), 1, 1);
				o.AddToCell2_Right(FormatAmount(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(2570))), 1, 1);
				o.AddToCell2_Right(FormatAmount(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(8920))), 1, 1);
				// GetAttribute returns "" for a missing attribute, so both missing and empty
				// values fall back to the string for key 198. Other non-numeric text makes
				// double.Parse throw FormatException, which nothing here catches. Parsing follows
				// the current culture, and the unrounded value is added, not the two-decimal text
				// shown in the cell.
				runningTotal += double.Parse((!(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(8920)) == "")) ? xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(8920)) : StringResources.Messages.dJr3KsUfYu(198));
				WriteTotalRows(o, s, x, selectNode);
			}
		}

		/// <summary>
		/// Six cells per row, with counts 1 + 2 + 1 + 1 + 1 + 2 = 8, recursing like the other
		/// writers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteStandardRows(PDFGenerate o, GlobalCache s, ArrayList x, XmlNode y)
		{
			foreach (XmlNode selectNode in y.SelectNodes(StringResources.Messages.dJr3KsUfYu(104684)))
			{
				o.SetFont(StringResources.Messages.dJr3KsUfYu(0), 10f);
				XmlElement xmlElement = (XmlElement)selectNode;
				o.AddToCell2(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(97344)));
				o.AddToCell2_Left(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(182)), 1, 2);
				o.AddToCell2(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(2858)));
				o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(2866))), 1, 1);
				o.AddToCell2_Right(FormatAmount(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(1516))), 1, 1);
				o.AddToCell2_Right(FormatAmount(xmlElement.GetAttribute(StringResources.Messages.dJr3KsUfYu(2570))), 1, 2);
				WriteStandardRows(o, s, x, selectNode);
			}
		}

		/// <summary>
		/// Returns "" for zero and for any text Convert.ToDecimal rejects (empty, non-numeric,
		/// overflowing), since every exception is caught. Otherwise it rounds to two decimals with
		/// midpoints away from zero, so "12.345" gives "12.35". Parsing follows the current
		/// culture.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static string FormatAmount(string o)
		{
			try
			{
				// Zero is tested before rounding, so "0.004" is not blank but prints as "0.00".
				// Decimal keeps the input's scale, so "3" stays "3" and "3.10" stays "3.10".
				if (Convert.ToDecimal(o) == 0m)
				{
					return "";
				}
				return Math.Round(Convert.ToDecimal(o), 2, MidpointRounding.AwayFromZero).ToString();
			}
			catch (Exception)
			{
				return "";
			}
		}
	}
}
