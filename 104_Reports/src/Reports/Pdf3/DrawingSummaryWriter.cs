/*
 * Builds one PDF section holding a fourteen-column table, filled from two XML subtrees read
 * through GlobalCache. WriteFbfx is the entry point: it opens a section, writes a title and a line
 * built from two GlobalCache strings, builds the header row, then walks the first subtree with
 * WriteItemRows and the second with WriteMeasureRows. Last, it adds the table to the section and
 * starts a new section page. Both walkers emit cells through the shared PDFGenerate instance, not
 * through the table variable, so the order of calls decides where each cell lands. Each row they
 * emit has exactly fourteen cells, matching the header.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog2;
using StringResources;
using System.Runtime.CompilerServices;
using System.Xml;

namespace Reports.Pdf3
{
	/// <summary>
	/// Holds no state; the static methods pass PDFGenerate and GlobalCache along.
	/// </summary>
	public class DrawingSummaryWriter
	{
		/// <summary>
		/// Sets the header font, creates the fourteen-column table and fills its first row with
		/// fourteen labels. Adding or removing a label needs matching changes to the widths array,
		/// the column count and every row branch in both walkers.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringTable.kq4RYwmW3S(0), 9f, 1);
			// The widths total 31 units; the third column, at 4, is the widest and the second, at
			// 3, comes next.
			float[] array = new float[]
			{
				2f,
				3f,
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
				2f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(14, array);
			// iTextSharp repeats this first row at the top of each page when the table breaks
			// across pages.
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(8));
			pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(4206));
			pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(16));
			pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(738));
			pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(3636));
			pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(3646));
			pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(17494));
			pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(17508));
			pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(17522));
			pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(3676));
			pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(17532));
			pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(17544));
			pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(17566));
			pdfGenerate.AddToCell2(StringTable.kq4RYwmW3S(6132));
			return table;
		}

		/// <summary>
		/// Order matters here: fonts are set before the text they style, and the table joins the
		/// section only after both walkers have emitted their rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteFbfx(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringTable.kq4RYwmW3S(17574), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.kq4RYwmW3S(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.kq4RYwmW3S(17574)), section);
			pdfGenerate.SetFont(StringTable.kq4RYwmW3S(0), 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.kq4RYwmW3S(630)), section);
			// The line is built from literal pieces around the strDwgcMC and strDwgcBH values.
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.kq4RYwmW3S(108) + globalCache.strDwgcMC + StringTable.kq4RYwmW3S(15800) + globalCache.strDwgcBH + StringTable.kq4RYwmW3S(15816)), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, StringTable.kq4RYwmW3S(630)), section);
			PdfPTable table = DrawingSummaryWriter.CreateHeaderTable(pdfGenerate);
			// Resets the font before the data rows so they are not written with the header's
			// settings.
			pdfGenerate.SetFont(StringTable.kq4RYwmW3S(0), 9f);
			XmlNode xmlNode = globalCache.ReadNode_Temp(StringTable.kq4RYwmW3S(15832));
			DrawingSummaryWriter.WriteItemRows(pdfGenerate, globalCache, xmlNode);
			xmlNode = globalCache.ReadNode_Temp(StringTable.kq4RYwmW3S(17002));
			DrawingSummaryWriter.WriteMeasureRows(pdfGenerate, globalCache, xmlNode);
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}

		/// <summary>
		/// Writes one row per child element, depth-first: a group element (the local name tested
		/// below) gives a row and then recurses into its own children. Nested rows therefore appear
		/// under their group before the next sibling. Every child node must be an element, since
		/// the cast throws on a text or comment node.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteItemRows(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode parentNode)
		{
			foreach (XmlNode xmlNode in parentNode.ChildNodes)
			{
				XmlElement xmlElement = (XmlElement)xmlNode;
				if (xmlElement.LocalName == StringTable.kq4RYwmW3S(6234))
				{
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(622)));
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(4306)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(1138)), 1, 1);
					// A group row leaves the fourth column and the nine amount columns blank, so
					// only the last column carries a value and the row still totals 14 cells.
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
					// This attribute test picks which value fills the last column; leaf rows
					// repeat the same test with other attribute names.
					if (xmlElement.GetAttribute(StringTable.kq4RYwmW3S(15866)) == StringTable.kq4RYwmW3S(696))
					{
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(17592))), 1, 1);
					}
					else
					{
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(15920))), 1, 1);
					}
					// Recursing right after the group row places its children directly beneath it.
					WriteItemRows(pdfGenerate, globalCache, xmlElement);
				}
				else
				{
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(622)));
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(4306)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(1138)), 1, 1);
					// Leaf rows fill the fourth column, then nine amounts, each passed through
					// ConvertQDJE and right-aligned, giving 13 cells before the final one.
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(900)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(6648))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(6658))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(6668))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(17604))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(17618))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(6688))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(17628))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(17640))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(17656))), 1, 1);
					if (xmlElement.GetAttribute(StringTable.kq4RYwmW3S(15866)) == StringTable.kq4RYwmW3S(696))
					{
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(928))), 1, 1);
					}
					else
					{
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(15892))), 1, 1);
					}
				}
			}
		}

		/// <summary>
		/// Walks the second subtree the same way as WriteItemRows and has the same element-only
		/// precondition. Group rows leave the second column blank and take their text from a
		/// different attribute than leaf rows. Every row here leaves the nine amount columns blank
		/// and fills only the last column.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteMeasureRows(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode parentNode)
		{
			foreach (XmlNode xmlNode in parentNode.ChildNodes)
			{
				XmlElement xmlElement = (XmlElement)xmlNode;
				if (xmlElement.LocalName == StringTable.kq4RYwmW3S(16902))
				{
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(622)));
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(16050)), 1, 1);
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
					// A group row's total sits in the last column, the same column as the leaf
					// values.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(234))), 1, 1);
					// Recursion writes nested rows beneath their group, depth-first.
					DrawingSummaryWriter.WriteMeasureRows(pdfGenerate, globalCache, xmlElement);
				}
				else
				{
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(622)));
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(4306)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(16050)), 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(900)));
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					// The leaf's single value goes in the last column after nine blank amount
					// cells, keeping the row at 14 cells.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertQDJE(xmlElement.GetAttribute(StringTable.kq4RYwmW3S(6314))), 1, 1);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public DrawingSummaryWriter()
		{
		}
	}
}
