/*
 * Builds a report section with a three-column table whose rows come from the same filtered walk of
 * globalCache.doc_temp as the six-column writer, but it stops one level higher. Each node matched
 * under a kept child becomes a row of its own. One numeric attribute is shown in each row and also
 * summed into a closing total row. The header table is built before the rows, because all cells go
 * through the same PDFGenerate calls in table order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace Reports.Pdf
{
	public class tJRG_New
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(ResourceStrings.StringLookup.GetString(834), 9f, 1);
			// Read as relative widths, these values total 8, so the first column takes half the
			// table width.
			float[] array = new float[]
			{
				4f,
				2f,
				2f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(3, array);
			pdfPTable.HeaderRows = 1;
			o.AddToCell2(ResourceStrings.StringLookup.GetString(1340));
			o.AddToCell2(ResourceStrings.StringLookup.GetString(9334));
			o.AddToCell2(ResourceStrings.StringLookup.GetString(862));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(ResourceStrings.StringLookup.GetString(88716), 1, globalCache.chap);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(886), 16f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.GetString(88716)), section);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(886), 12f, 1);
			Phrase phrase = pdfGenerate.CreatePhrase(ResourceStrings.StringLookup.GetString(914));
			pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(9166), 12f);
			Chunk ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC + ResourceStrings.StringLookup.GetString(7604) + globalCache.strDwgcBH + ResourceStrings.StringLookup.GetString(7610));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, ck), section);
			PdfPTable pdfPTable = tJRG_New.CreateHeaderTable(pdfGenerate);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(834), 10f);
			// The selected node must exist, since a null result from SelectSingleNode would throw
			// at ChildNodes.
			XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.GetString(88336));
			double num = 0.0;
			foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
			{
				XmlElement xmlElement = (XmlElement)xmlNode2;
				if (xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(6326)) == ResourceStrings.StringLookup.GetString(1278))
				{
					foreach (XmlElement xmlElement2 in xmlNode2.SelectNodes(ResourceStrings.StringLookup.GetString(88732)))
					{
						pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(ResourceStrings.StringLookup.GetString(990)), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(ResourceStrings.StringLookup.GetString(1616))), 1, 1);
						// Empty text is parsed as the looked-up default. The cell before this
						// shows the raw attribute, so an empty value leaves a blank cell yet still
						// adds the default to the sum.
						num += double.Parse((xmlElement2.GetAttribute(ResourceStrings.StringLookup.GetString(1616)) == "") ? ResourceStrings.StringLookup.GetString(1334) : xmlElement2.GetAttribute(ResourceStrings.StringLookup.GetString(1616)));
						pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(ResourceStrings.StringLookup.GetString(998)), 1, 1);
					}
				}
			}
			// Three cells close the table: the label, the total rounded half to even to two
			// places, and an empty cell for the last column.
			pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(3772));
			pdfGenerate.AddToCell2_Right(Math.Round(num, 2).ToString(), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
