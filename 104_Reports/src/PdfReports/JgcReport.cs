/*
 * Writes a section that lists the GclRow records of the cached XML in an 8-column table, followed
 * by a row holding the rounded sum of one amount. CreateHeaderTable fixes the columns and the
 * header row. WriteJGC then adds the title and a phrase naming the unit project, one row of eight
 * cells for each record, and the totals row, all in call order through PDFGenerate. The table is
 * attached to the section at the end.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports
{
	public class JgcReport
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont("Arial Unicode MS", 9f);
			float[] array = new float[]
			{
				1f,
				4f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			// Eight widths for eight header cells; HeaderRows = 1 repeats the heading on every
			// page the table spans.
			PdfPTable pdfPTable = o.CreatePDFTable(8, array);
			pdfPTable.HeaderRows = 1;
			o.AddToCell2(new string(new char[]
			{
				'序',
				'号'
			}));
			o.AddToCell2(new string(new char[]
			{
				'估',
				'价',
				'工',
				'程',
				'名',
				'称'
			}));
			o.AddToCell2(new string(new char[]
			{
				'单',
				'位'
			}));
			o.AddToCell2(new string(new char[]
			{
				'合',
				'同',
				'暂',
				'估',
				'价',
				'（',
				'元',
				'）'
			}));
			o.AddToCell2(new string(new char[]
			{
				'风',
				'险',
				'费',
				'用',
				'（',
				'元',
				'）'
			}));
			o.AddToCell2(new string(new char[]
			{
				'投',
				'标',
				'暂',
				'估',
				'价',
				'（',
				'元',
				'）'
			}));
			o.AddToCell2(new string(new char[]
			{
				'暂',
				'定',
				'价',
				'（',
				'元',
				'）'
			}));
			o.AddToCell2(new string(new char[]
			{
				'暂',
				'估',
				'合',
				'价',
				'（',
				'元',
				'）'
			}));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteJGC(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			// checked makes integer overflow such as i++ throw; the decimal sum throws
			// OverflowException past the decimal range either way.
			checked
			{
				Section element = pdfGenerate.CreateSection("暂估价", 1, globalCache.chap);
				pdfGenerate.SetFont("Arial Unicode MS", 18f, 1);
				pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂估价"), element);
				pdfGenerate.SetFont("Arial Unicode MS", 9f);
				Phrase o = pdfGenerate.CreatePhrase(new string(new char[]
				{
					'单',
					'位',
					'工',
					'程',
					'名',
					'称',
					'：'
				}));
				Chunk obj = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
				pdfGenerate.AddInSection(pdfGenerate.AddChunk(o, obj), element);
				PdfPTable pdfTable = JgcReport.CreateHeaderTable(pdfGenerate);
				// The path is absolute, so rows are found only when GclHz is the document element.
				// If nothing matches, the list is empty and the table gets only the totals row.
				XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(new string(new char[]
				{
					'/',
					'G',
					'c',
					'l',
					'H',
					'z',
					'/',
					'G',
					'c',
					'l',
					'R',
					'o',
					'w'
				}));
				// de, de2 and de3 are overwritten on every row. Only d carries over, accumulating
				// de3 from zero.
				decimal de = default(decimal);
				decimal de2 = default(decimal);
				decimal de3 = default(decimal);
				decimal d = default(decimal);
				for (int i = 0; i < xmlNodeList.Count; i++)
				{
					XmlNode xmlNode = xmlNodeList[i];
					XmlElement xmlElement = (XmlElement)xmlNode;
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(new string(new char[]
					{
						'序',
						'号'
					})));
					// Name and specification are joined with no separator between them.
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(new string(new char[]
					{
						'工',
						'程',
						'名',
						'称'
					})) + xmlElement.GetAttribute(new string(new char[]
					{
						'规',
						'格',
						'型',
						'号'
					})), 1, 1);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(new string(new char[]
					{
						'单',
						'位'
					})));
					// GetAttribute returns an empty string for both a missing and an empty
					// attribute, and both become 0. Any other text that is not a number makes
					// Convert.ToDecimal throw FormatException; parsing uses the current culture.
					de = Convert.ToDecimal((xmlElement.GetAttribute(new string(new char[]
					{
						'合',
						'同',
						'单',
						'价',
						'（',
						'元',
						'）'
					})) == "") ? "0" : xmlElement.GetAttribute(new string(new char[]
					{
						'合',
						'同',
						'单',
						'价',
						'（',
						'元',
						'）'
					})));
					de2 = Convert.ToDecimal((xmlElement.GetAttribute(new string(new char[]
					{
						'风',
						'险',
						'费',
						'用',
						'（',
						'元',
						'）'
					})) == "") ? "0" : xmlElement.GetAttribute(new string(new char[]
					{
						'风',
						'险',
						'费',
						'用',
						'（',
						'元',
						'）'
					})));
					de3 = Convert.ToDecimal((xmlElement.GetAttribute(new string(new char[]
					{
						'暂',
						'估',
						'合',
						'价',
						'（',
						'元',
						'）'
					})) == "") ? "0" : xmlElement.GetAttribute(new string(new char[]
					{
						'暂',
						'估',
						'合',
						'价',
						'（',
						'元',
						'）'
					})));
					d += de3;
					// Five amount cells per row, giving 3 + 5 = 8 cells, in the order de2, de,
					// de3, de, de3. Per-row values reach ConvertJE unrounded.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(de2.ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(de.ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(de3.ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(de.ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(de3.ToString()), 1, 1);
				}
				// Totals row: a blank, the label in column 2, five blanks, and then the sum in
				// column 8.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2(new string(new char[]
				{
					'合',
					'计'
				}));
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				// AwayFromZero rounds halves away from zero. Rows of 1.100 and 1.025 sum to 2.125,
				// which is shown as 2.13; the default to-even rounding would give 2.12.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddInSection(pdfTable, element);
				pdfGenerate.NewSectionPage(element);
			}
		}
	}
}
