/*
 * Builds one PDF section that lists entries from the cached temporary XML document in a six-column
 * table, followed by summary rows. WriteCbrJgzs creates the section, writes a title and a line
 * built from cached name and number fields, then calls CreateHeaderTable and fills one row per
 * selected node. The shared PDFGenerate object keeps the current font between calls, so each
 * SetFont call affects the content created after it.
 */
using DotZLib;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.Text;
using System.Xml;
using Alvorio.PingBiao.QingBiao;
using System.Runtime.CompilerServices;
using PdfWriterDialog2;
using StringResources;
namespace PdfReports2
{
	public class DrawingSummaryWriter
	{

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringTable.GetString(0), 9f, 1);
			// Relative weights: the second column gets 4 of the 13 parts of the width.
			float[] widths = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
			// The first row is the header, which iTextSharp repeats on every page the table spans.
			table.HeaderRows = 1;
			// Cells are added through pdfGenerate, not through table, in the order of the six
			// header columns.
			pdfGenerate.AddToCell2(StringTable.GetString(8));
			pdfGenerate.AddToCell2(StringTable.GetString(256));
			pdfGenerate.AddToCell2(StringTable.GetString(276));
			pdfGenerate.AddToCell2(StringTable.GetString(290));
			pdfGenerate.AddToCell2(StringTable.GetString(310));
			pdfGenerate.AddToCell2(StringTable.GetString(330));
			return table;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCbrJgzs(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			iTextSharp.text.Section section = pdfGenerate.CreateSection(StringTable.GetString(338), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.GetString(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.GetString(404)), section);
			pdfGenerate.SetFont(StringTable.GetString(0), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringTable.GetString(108));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.GetString(122) + globalCache.strDwgcBH + StringTable.GetString(128));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable table = DrawingSummaryWriter.CreateHeaderTable(pdfGenerate);
			pdfGenerate.SetFont(StringTable.GetString(0), 9f);
			decimal total = default(decimal);
			decimal summaryAmount = default(decimal);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.GetString(472));


			// With no matching nodes, only the header row is written, but the table is still added
			// and the section still closed.
			if (xmlNodeList.Count > 0)
			{
				for (int i = 0; i < xmlNodeList.Count; i++)
				{
					System.Xml.XmlNode xmlNode = xmlNodeList[i];
					System.Xml.XmlElement xmlElement = (System.Xml.XmlElement)xmlNode;
					// An empty attribute is swapped for a fallback string before
					// Convert.ToDecimal; a non-numeric value throws.
					summaryAmount = Convert.ToDecimal(globalCache.ReadNode(StringTable.GetString(536)).Attributes[StringTable.GetString(612)].Value == "" ? StringTable.GetString(242) : globalCache.ReadNode(StringTable.GetString(536)).Attributes[StringTable.GetString(612)].Value);
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringTable.GetString(622)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(194)) + StringTable.GetString(630) + xmlElement.GetAttribute(StringTable.GetString(636)), 1, 1);
					decimal amount = Convert.ToDecimal(xmlElement.GetAttribute(StringTable.GetString(648)) == "" ? StringTable.GetString(242) : xmlElement.GetAttribute(StringTable.GetString(648)));
					// Away-from-zero rounding turns 2.0005 into 2.001, where the default to-even
					// rounding would give 2.000.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amount, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					total += amount;
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(658))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringTable.GetString(666))), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.GetString(674)), 1, 1);
				}
				// Summary row: a blank, a label, the summary amount and three blanks fill the six
				// columns.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2(StringTable.GetString(682));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(summaryAmount, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2(StringTable.GetString(248), 1, 2);
				pdfGenerate.AddToCell2_Right(StringTable.GetString(696), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
			}
			// The table joins the section only after all rows are added.
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
