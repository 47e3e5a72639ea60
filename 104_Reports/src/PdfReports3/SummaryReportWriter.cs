/*
 * Builds a PDF chapter holding a summary table with one row per item listed in the project XML and
 * a final totals row. WriteDwhz gathers the item nodes with CollectItemNodes and writes three
 * cells from each one. It then calls InitXML with a path built from the item and fills the last
 * three cells using the Find and Sum helpers. Those helpers return nothing; they write into the
 * four static amount fields, which WriteDwhz resets for each item before calling them and reads
 * right after.
 */
using Alvorio.ZTB.Core;
using StringResources;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports3
{
	public class SummaryReportWriter
	{
		/// <summary>
		/// Holds a working amount that is shared by every call; FindBaseAmount sets it and
		/// WriteDwhz reads it for the current item.
		/// </summary>
		private static decimal baseAmount;

		private static decimal measureAmount;

		private static decimal feeAmount;

		private static decimal deductionAmount;

		/// <summary>
		/// Builds a six-column table with fixed relative widths 1:5:3:2:2:2, then fills its header
		/// row through pdfGenerate. The header is three text cells followed by a nested
		/// three-column table.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateSummaryTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringLookup.FgcKMb7oDK(48), 9f);
			float[] widths1 = new float[6]
			{
				1f,
				5f,
				3f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable1 = pdfGenerate.CreatePDFTable(6, widths1);
			// One header row makes iTextSharp repeat that row at the top of each page the table
			// spans.
			pdfPTable1.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(56));
			pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(8830));
			pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(6796));
			float[] widths2 = new float[3]
			{
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(widths2);
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.FgcKMb7oDK(9176), 1, 3));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.FgcKMb7oDK(8862)));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.FgcKMb7oDK(8872)));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringLookup.FgcKMb7oDK(8348)));
			pdfGenerate.AddToCell2(pdfPTable2, 1, 3);
			return pdfPTable1;
		}

		/// <summary>
		/// Writes the chapter title and a labelled line with globalCache.strXMMC, then the table's
		/// rows. The chapter goes to pdfGenerate only after every row, totals included, has been
		/// added.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDwhz(PDFGenerate pdfGenerate, GlobalCache globalCache, string strFolderPath)
		{
			Chapter chapter1 = pdfGenerate.CreateChapter(StringLookup.FgcKMb7oDK(8890));
			pdfGenerate.SetFont(StringLookup.FgcKMb7oDK(48), 18f, 1);
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringLookup.FgcKMb7oDK(8890)), chapter1);
			pdfGenerate.SetFont(StringLookup.FgcKMb7oDK(48), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringLookup.FgcKMb7oDK(242));
			Chunk message = pdfGenerate.CreateChunk(globalCache.strXMMC);
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, message), chapter1);
			PdfPTable table = CreateSummaryTable(pdfGenerate);
			ArrayList arrayList = new ArrayList();
			XmlNode projectNode = globalCache.ReadNode(StringLookup.FgcKMb7oDK(9198));
			XmlElement projectElement = (XmlElement)projectNode;
			// projectNode and totalNode are fetched before the loop, which calls InitXML once per
			// item.
			XmlNode totalNode = globalCache.ReadNode(StringLookup.FgcKMb7oDK(9264));
			XmlElement totalElement = (XmlElement)totalNode;
			CollectItemNodes(arrayList, projectNode);
			decimal num = 0m;
			// Row numbers start at 1; the post-increment prints the current value, then advances
			// it.
			int num2 = 1;
			foreach (XmlNode item in arrayList)
			{
				XmlElement xmlElement1 = (XmlElement)item;
				PDFGenerate pDFGenerate = pdfGenerate;
				int num3 = num2++;
				pDFGenerate.AddToCell2(num3.ToString());
				pdfGenerate.AddToCell2_Left(xmlElement1.GetAttribute(StringLookup.FgcKMb7oDK(3204)), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement1.GetAttribute(StringLookup.FgcKMb7oDK(4580))), 1, 1);
				globalCache.InitXML(strFolderPath + StringLookup.FgcKMb7oDK(9356) + xmlElement1.GetAttribute(StringLookup.FgcKMb7oDK(9362)));
				// The helpers add to or overwrite these fields. Without this reset, one item's
				// amounts would carry into the next item's row.
				baseAmount = 0m;
				measureAmount = 0m;
				feeAmount = 0m;
				deductionAmount = 0m;
				decimal value = 0m;
				XmlNodeList xmlNodeList = globalCache.ReadNodes(StringLookup.FgcKMb7oDK(8724));
				foreach (XmlElement item2 in xmlNodeList)
				{
					if (item2.GetAttribute(StringLookup.FgcKMb7oDK(8790)).ToLower() == StringLookup.FgcKMb7oDK(2484))
					{
						// An empty attribute is replaced by a fallback string before conversion. A
						// non-numeric value makes Convert.ToDecimal throw FormatException, which
						// ends the whole report.
						value += Convert.ToDecimal((item2.GetAttribute(StringLookup.FgcKMb7oDK(4580)) == "") ? StringLookup.FgcKMb7oDK(510) : item2.GetAttribute(StringLookup.FgcKMb7oDK(4580)));
					}
				}
				XmlNode xmlNodeUp1 = globalCache.ReadNode(StringLookup.FgcKMb7oDK(9388));
				// FindBaseAmount and SumDeductions must run before the next line, because it reads
				// the fields they set.
				FindBaseAmount(xmlNodeUp1);
				XmlNode xmlNodeUp2 = globalCache.ReadNode(StringLookup.FgcKMb7oDK(8610));
				SumDeductions(xmlNodeUp2);
				// Rounds to two places with midpoint away from zero. For example, value 100.005,
				// base 20 and deduction 0 give 120.005, which prints as 120.01.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(value + baseAmount - deductionAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				XmlNode xmlNodeUp3 = globalCache.ReadNode(StringLookup.FgcKMb7oDK(6866));
				FindMeasureAmount(xmlNodeUp3);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(measureAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				XmlNode xmlNodeUp4 = globalCache.ReadNode(StringLookup.FgcKMb7oDK(8398));
				FindFeeAmount(xmlNodeUp4);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(feeAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				// The total adds up unrounded row values and is rounded only once. Two rows of
				// 0.005 each show 0.01, yet the total shows 0.01, not 0.02.
				num += value + baseAmount - deductionAmount;
			}
			pdfGenerate.AddToCell2(StringLookup.FgcKMb7oDK(344), 1, 2);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(projectElement.GetAttribute(StringLookup.FgcKMb7oDK(4580))), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(totalElement.GetAttribute(StringLookup.FgcKMb7oDK(9432))), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(totalElement.GetAttribute(StringLookup.FgcKMb7oDK(9444))), 1, 1);
			pdfGenerate.AddInChapter(table, chapter1);
			pdfGenerate.AddInChapter(chapter1, true);
		}

		/// <summary>
		/// Walks the tree depth-first and appends matching children in document order. Children
		/// with one local name are searched in turn; children with another local name are
		/// collected. Any non-element child, such as text or a comment, fails the cast with
		/// InvalidCastException.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void CollectItemNodes(ArrayList list, XmlNode node)
		{
			XmlElement xmlElement;
			foreach (XmlNode childNode in node.ChildNodes)
			{
				xmlElement = (XmlElement)childNode;
				if (xmlElement.LocalName == StringLookup.FgcKMb7oDK(9474))
				{
					CollectItemNodes(list, childNode);
				}
				else if (xmlElement.LocalName == StringLookup.FgcKMb7oDK(9506))
				{
					list.Add(childNode);
				}
			}
		}

		/// <summary>
		/// Recurses through group children and adds one attribute from each leaf's first XPath
		/// match into deductionAmount. A leaf with no match adds nothing. The method accumulates
		/// rather than assigns, so the caller must zero the field first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void SumDeductions(XmlNode node)
		{
			foreach (XmlNode childNode in node.ChildNodes)
			{
				if (childNode.LocalName == StringLookup.FgcKMb7oDK(6968))
				{
					SumDeductions(childNode);
					continue;
				}
				if (childNode.LocalName == StringLookup.FgcKMb7oDK(7014))
				{
					XmlNode xmlNode = childNode.SelectSingleNode(StringLookup.FgcKMb7oDK(8558));
					if (xmlNode != null)
					{
						XmlElement xmlElement = (XmlElement)xmlNode;
						deductionAmount += Convert.ToDecimal((xmlElement.GetAttribute(StringLookup.FgcKMb7oDK(8572)) == "") ? StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringLookup.FgcKMb7oDK(8572)));
					}
				}
			}
		}

		/// <summary>
		/// Searches the XPath matches depth-first for a name attribute that contains one substring,
		/// or contains two others together; the checks are ordinal and case-sensitive. Each break
		/// ends only the current level's loop. A match found deeper therefore doesn't stop the
		/// caller, and later siblings can set baseAmount again. With no match at all, the value
		/// stays 0 from the reset.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void FindBaseAmount(XmlNode node)
		{
			foreach (XmlNode item in node.SelectNodes(StringLookup.FgcKMb7oDK(9528)))
			{
				XmlElement element = (XmlElement)item;
				if (element.GetAttribute(StringLookup.FgcKMb7oDK(3204)).Contains(StringLookup.FgcKMb7oDK(9550)))
				{
					baseAmount = Convert.ToDecimal((element.GetAttribute(StringLookup.FgcKMb7oDK(4580)) == "") ? StringLookup.FgcKMb7oDK(510) : element.GetAttribute(StringLookup.FgcKMb7oDK(4580)));
					break;
				}
				if (element.GetAttribute(StringLookup.FgcKMb7oDK(3204)).Contains(StringLookup.FgcKMb7oDK(9568)) && element.GetAttribute(StringLookup.FgcKMb7oDK(3204)).Contains(StringLookup.FgcKMb7oDK(8862)))
				{
					baseAmount = Convert.ToDecimal((element.GetAttribute(StringLookup.FgcKMb7oDK(4580)) == "") ? StringLookup.FgcKMb7oDK(510) : element.GetAttribute(StringLookup.FgcKMb7oDK(4580)));
					break;
				}
				FindBaseAmount(item);
			}
		}

		/// <summary>
		/// Applies the same depth-first pattern with an exact equality test on one attribute. The
		/// break rules match FindBaseAmount, and an unmatched search leaves feeAmount at zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void FindFeeAmount(XmlNode node)
		{
			foreach (XmlNode item in node.SelectNodes(StringLookup.FgcKMb7oDK(8436)))
			{
				XmlElement element = (XmlElement)item;
				if (element.GetAttribute(StringLookup.FgcKMb7oDK(8462)) == StringLookup.FgcKMb7oDK(9576))
				{
					feeAmount = Convert.ToDecimal((element.GetAttribute(StringLookup.FgcKMb7oDK(4580)) == "") ? StringLookup.FgcKMb7oDK(510) : element.GetAttribute(StringLookup.FgcKMb7oDK(4580)));
					break;
				}
				FindFeeAmount(item);
			}
		}

		/// <summary>
		/// Walks child nodes only. A group child whose attribute matches supplies measureAmount and
		/// stops this level; a group child that doesn't match is searched. A leaf child supplies
		/// the value only when the same attribute matches.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void FindMeasureAmount(XmlNode node)
		{
			foreach (XmlNode childNode in node.ChildNodes)
			{
				XmlElement xmlElement = (XmlElement)childNode;
				if (xmlElement.LocalName == StringLookup.FgcKMb7oDK(6968))
				{
					if (xmlElement.GetAttribute(StringLookup.FgcKMb7oDK(9588)) == StringLookup.FgcKMb7oDK(9610))
					{
						measureAmount = Convert.ToDecimal((xmlElement.GetAttribute(StringLookup.FgcKMb7oDK(4580)) == "") ? StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringLookup.FgcKMb7oDK(4580)));
						break;
					}
					FindMeasureAmount(childNode);
				}
				else if (xmlElement.LocalName == StringLookup.FgcKMb7oDK(7014) && xmlElement.GetAttribute(StringLookup.FgcKMb7oDK(9588)) == StringLookup.FgcKMb7oDK(9610))
				{
					measureAmount = Convert.ToDecimal((xmlElement.GetAttribute(StringLookup.FgcKMb7oDK(4580)) == "") ? StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringLookup.FgcKMb7oDK(4580)));
					break;
				}
			}
		}

		/// <summary>
		/// Explicitly zeroes the four shared fields, the same values the runtime would give static
		/// decimals by default.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		static SummaryReportWriter()
		{
			baseAmount = 0m;
			measureAmount = 0m;
			feeAmount = 0m;
			deductionAmount = 0m;
		}
	}
}
