/*
 * Writes a report section laid out like ItemListWriter's, but its rows and its total come from two
 * separate parts of the cached XML. WriteClzg prints one flat row per node from
 * globalCache.ReadNodes, using a local counter and no recursion. It then zeroes the static zj and
 * lets GetzzAmount_Recursion walk a second tree depth-first, adding an amount only from nodes
 * whose compared attribute matches a looked-up value. The total row therefore reflects that
 * filtered tree, not the printed rows.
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
	/// 措施暂估已定标项
	/// </summary>
	public class ItemTotalWriter
	{
		/// <summary>
		/// Running total filled by GetzzAmount_Recursion. Because it is static, the recursion adds
		/// to it without returning anything, which is why WriteClzg zeroes it before each walk.
		/// </summary>
		private static decimal zj = 0m;

		/// <summary>
		/// Builds the same header as ItemListWriter: 12 columns with widths 1, 3, 1, then nine of
		/// 2. The first row repeats on every page through HeaderRows.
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
			pdfptable.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(56));
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(4092));
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(4416));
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
			pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringLookup.FgcKMb7oDK(4200)), section);
			pdfGenerate.SetFont(StringResources.StringLookup.FgcKMb7oDK(48), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringLookup.FgcKMb7oDK(242));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfptable = Createydbx(pdfGenerate);
			//定标「内容项」
			int num = 1;
			XmlNodeList xmlNodeList = globalCache.ReadNodes(StringResources.StringLookup.FgcKMb7oDK(4594));
			// Rows are flat: each selected node gets exactly one row, and its descendants are not
			// printed here.
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode node = xmlNodeList[i];
				XmlElement xml_node2 = (XmlElement)node;
				pdfGenerate.AddToCell2((num++).ToString());
				pdfGenerate.AddToCell2(xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)) + StringResources.StringLookup.FgcKMb7oDK(2916) + xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4536)), 0, StringResources.StringLookup.FgcKMb7oDK(2922), 1, 1);
				pdfGenerate.AddToCell2(xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3808)));
				decimal num2 = Convert.ToDecimal((xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820)) == "") ? StringResources.StringLookup.FgcKMb7oDK(510) : xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820)));
				// Columns 4, 6 and 7 show raw attribute text through ConvertJE, right-aligned.
				// Columns 5 and 8 to 11 are blank, and column 12 is left-aligned.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820))), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4566))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580))), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left(xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3298)), 1, 1);
			}
			// The total is read from a different node than the rows, so changing which rows print
			// does not change the total.
			XmlNode node2 = globalCache.ReadNode(StringResources.StringLookup.FgcKMb7oDK(9388));
			// Without this reset, a second call would add onto the previous section's total.
			zj = default(decimal);
			GetzzAmount_Recursion(pdfGenerate, globalCache, node2);
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(344), 1, 3);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// zj is rounded half away from zero to two places, so 0.125 prints as 0.13. It sits in
			// column 7, which the first cell's (1, 3) and three blanks place it in.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");

			pdfGenerate.AddInSection(pdfptable, section);
			pdfGenerate.NewSectionPage(section);
		}

		/// <summary>
		/// 获取措施数据「递归」
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void GetzzAmount_Recursion(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode node)
		{
			//定标「内容项」
			foreach (XmlNode xml_node in node.SelectNodes(StringResources.StringLookup.FgcKMb7oDK(9528)))
			{
				// Every child is recursed into whether it matches or not. So a matching node under
				// a non-matching parent still counts, and a matching parent and a matching child
				// both add their amounts.
				XmlElement xml_node2 = (XmlElement)xml_node;
				//费用类型 - 是措施内容
				if (xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4316)) == StringResources.StringLookup.FgcKMb7oDK(4328))
				{
					// An empty amount is replaced by the looked-up fallback before
					// Convert.ToDecimal, which throws FormatException on non-numeric text.
					zj += Convert.ToDecimal((xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)) == "") ? StringResources.StringLookup.FgcKMb7oDK(510) : xml_node2.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(4580)));
				}

				//变更子集
				GetzzAmount_Recursion(pdfGenerate, globalCache, xml_node);
			}
		}
	}
}
