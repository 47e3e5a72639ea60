/*
 * Writes one report section to a PDF: a large heading, a caption line ending with
 * globalCache.strDwgcMC, and a 12-column table of items read from the cached XML. WriteClzg builds
 * the section and gets the empty table with its header row from Createydbx. It then walks each
 * item under the root node, writing one row per item and recursing through bgziCALMERIX so each
 * item's nested items follow it directly. Row numbers come from the static muci, which both
 * walkers share. Only top-level amounts feed the closing total row, after which the table is
 * placed in the section.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports4
{
	/// <summary>
	/// 测量暂估已定标项
	/// </summary>
	public class ItemListWriter
	{
		/// <summary>
		/// Running row number shared by WriteClzg and the recursive bgziCALMERIX, so nested items
		/// continue one sequence. Because it is static, WriteClzg must reset it to 1 before writing
		/// rows, or a second section would carry on from the previous count.
		/// </summary>
		private static int muci = 1;

		/// <summary>
		/// Builds the 12-column table and writes its one header row. The relative widths give the
		/// second column three units, the first and third one unit each, and the other nine two
		/// units. Header cells go through pdfGenerate.AddToCell2, the same call WriteClzg uses for
		/// data rows, so this must run before any row is written.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable Createydbx(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9f);
			float[] array = new float[]
			{
				1f,
				3f,
				1f,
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
			PdfPTable pdfptable = pdfGenerate.CreatePDFTable(12, array);
			// HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
			// table runs onto.
			pdfptable.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(56));
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(4092));
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(4416));
			// Each two-column sub-table puts a caption over two sub-captions. Counting each
			// sub-table as two columns, the header covers 3 + 4 × 2 + 1 = 12 columns, the same 12
			// cells that every data row writes.
			array = new float[]
			{
				2f,
				2f
			};
			PdfPTable pdfptable2 = pdfGenerate.CreatePDFTable(array);
			pdfptable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(470), 1, 2));
			pdfptable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(4140)));
			pdfptable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(4148)));
			pdfGenerate.AddToCell2(pdfptable2, 1, 2);
			array = new float[]
			{
				2f,
				2f
			};
			pdfptable2 = pdfGenerate.CreatePDFTable(array);
			pdfptable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(4156), 1, 2));
			// The second, third and fourth sub-tables reuse the same pair of sub-captions under
			// different main captions.
			pdfptable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(2318)));
			pdfptable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(2326)));
			pdfGenerate.AddToCell2(pdfptable2, 1, 2);
			array = new float[]
			{
				2f,
				2f
			};
			pdfptable2 = pdfGenerate.CreatePDFTable(array);
			pdfptable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(4170), 1, 2));
			pdfptable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(2318)));
			pdfptable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(2326)));
			pdfGenerate.AddToCell2(pdfptable2, 1, 2);
			array = new float[]
			{
				2f,
				2f
			};
			pdfptable2 = pdfGenerate.CreatePDFTable(array);
			pdfptable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(4184), 1, 2));
			pdfptable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(2318)));
			pdfptable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringLookup.FgcKMb7oDK(2326)));
			pdfGenerate.AddToCell2(pdfptable2, 1, 2);
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(126));
			return pdfptable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(StringResources.StringLookup.FgcKMb7oDK(4200), 1, globalCache.chap);
			// The 18-point setting is made just before the heading paragraph, and 9 point is set
			// again before the caption and the table are created.
			pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.FgcKMb7oDK(4200)), section);
			pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringLookup.FgcKMb7oDK(242));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfptable = Createydbx(pdfGenerate);
			// Total for the closing row. Only top-level items are added here; nested rows from
			// bgziCALMERIX are printed but not summed.
			decimal num = 0m;
			muci = 1;
			
			//定标「项」
			XmlNode rootCALMERIX = globalCache.ReadNode(StringResources.StringLookup.FgcKMb7oDK(4430));
			//定标「内容项」
			foreach (XmlNode xml_node in rootCALMERIX.SelectNodes(StringResources.StringLookup.FgcKMb7oDK(4490)))
			{
				// The cast throws InvalidCastException if the selection yields a non-element node.
				// GetAttribute returns an empty string for a missing attribute, which the blank
				// checks below rely on.
				XmlElement xml_node2 = (XmlElement)xml_node;
				// Post-increment prints the current number, then advances it: the first row shows
				// 1, and muci is already 2 when the nested rows start.
				pdfGenerate.AddToCell2((muci++).ToString());
				pdfGenerate.AddToCell2(xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)) + StringResources.StringLookup.FgcKMb7oDK(2916) + xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4536)), 0, StringResources.StringLookup.FgcKMb7oDK(2922), 1, 1);
				pdfGenerate.AddToCell2(xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3808)));
				// Amount cells pass the raw attribute text through ConvertJE and are
				// right-aligned. Columns 5 and 8 to 11 stay blank in this report, and column 12 is
				// left-aligned.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820))), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4566))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left(xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3298)), 1, 1);

				//变更「子项」
				bgziCALMERIX(pdfGenerate, globalCache, xml_node);

				// An empty attribute is swapped for a looked-up fallback first, because
				// Convert.ToDecimal throws FormatException on empty or non-numeric text and parses
				// using the current culture.
				num += Convert.ToDecimal((xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) == "") ? StringResources.StringLookup.FgcKMb7oDK(510) : xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)));
			}
			// Counting the first cell as three columns, the total lands in column 7, under the
			// amounts it sums, and the row fills 3 + 3 + 1 + 5 = 12 columns.
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(344), 1, 3);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// AwayFromZero turns 12.345 into 12.35, where the default banker's rounding would give
			// 12.34. The result is passed through ConvertJE like the row amounts.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");

			// The table joins the section only after the total row, so it goes in complete.
			pdfGenerate.AddInSection(pdfptable, section);
			pdfGenerate.NewSectionPage(section);
		}

		/// <summary>
		/// 变更子集「递归」
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void bgziCALMERIX(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode node)
		{
			//定标「内容项」
			foreach (XmlNode xml_node in node.SelectNodes(StringResources.StringLookup.FgcKMb7oDK(4490)))
			{
				// Uses the same cell layout as the top-level rows. The walk ends at nodes whose
				// selection is empty, and the recursion depth equals the XML nesting depth.
				XmlElement xml_node2 = (XmlElement)xml_node;
				// Because muci is static, deeper levels continue the numbering without a counter
				// being passed down.
				pdfGenerate.AddToCell2((muci++).ToString());
				pdfGenerate.AddToCell2(xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)) + StringResources.StringLookup.FgcKMb7oDK(2916) + xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4536)), 0, StringResources.StringLookup.FgcKMb7oDK(2922), 1, 1);
				pdfGenerate.AddToCell2(xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3808)));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820))), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4566))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left(xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3298)), 1, 1);

				//变更「子项」
				bgziCALMERIX(pdfGenerate, globalCache, xml_node);
			}
		}
	}
}
