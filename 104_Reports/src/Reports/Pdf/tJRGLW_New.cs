/*
 * Builds a report section whose six-column table is filled from a three-level walk of
 * globalCache.doc_temp. Children of one selected node are kept only when an attribute matches a
 * looked-up value. Nodes found under those children are filtered again on the same attribute.
 * Every child element of a surviving node becomes a six-cell row. One attribute is summed across
 * all rows and written in a closing row, after the same heading and name line the other section
 * writers produce.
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
	public class tJRGLW_New
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(ResourceStrings.StringLookup.GetString(834), 10f, 1);
			// Read as relative widths, these values total 15, so the wide second column takes
			// 5/15, a third of the table.
			float[] array = new float[]
			{
				2f,
				5f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(6, array);
			// With one header row, the first row repeats at the top of each page the table spans.
			pdfPTable.HeaderRows = 1;
			o.AddToCell2(ResourceStrings.StringLookup.GetString(12032));
			o.AddToCell2(ResourceStrings.StringLookup.GetString(88220));
			o.AddToCell2(ResourceStrings.StringLookup.GetString(1348));
			o.AddToCell2(ResourceStrings.StringLookup.GetString(12040));
			o.AddToCell2(ResourceStrings.StringLookup.GetString(13208));
			o.AddToCell2(ResourceStrings.StringLookup.GetString(11472));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteJrglw(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(ResourceStrings.StringLookup.GetString(88846), 1, globalCache.chap);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(886), 16f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, ResourceStrings.StringLookup.GetString(88846)), section);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(886), 12f, 1);
			Phrase phrase = pdfGenerate.CreatePhrase(ResourceStrings.StringLookup.GetString(914));
			pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(9166), 12f);
			Chunk ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC + ResourceStrings.StringLookup.GetString(7604) + globalCache.strDwgcBH + ResourceStrings.StringLookup.GetString(7610));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, ck), section);
			PdfPTable pdfPTable = tJRGLW_New.CreateHeaderTable(pdfGenerate);
			pdfGenerate.SetFont(ResourceStrings.StringLookup.GetString(834), 10f);
			// SelectSingleNode returns null when nothing matches, and ChildNodes is read without a
			// check, so this node must exist.
			XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode(ResourceStrings.StringLookup.GetString(88336));
			double num = 0.0;
			// Every child is cast to XmlElement, so a non-element child such as a comment makes
			// the cast throw.
			foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
			{
				XmlElement xmlElement = (XmlElement)xmlNode2;
				if (xmlElement.GetAttribute(ResourceStrings.StringLookup.GetString(6326)) == ResourceStrings.StringLookup.GetString(1278))
				{
					foreach (XmlElement xmlElement2 in xmlNode2.SelectNodes(ResourceStrings.StringLookup.GetString(88732)))
					{
						if (xmlElement2.GetAttribute(ResourceStrings.StringLookup.GetString(6326)) == ResourceStrings.StringLookup.GetString(1180))
						{
							foreach (XmlElement xmlElement3 in xmlElement2.ChildNodes)
							{
								pdfGenerate.AddToCell2(xmlElement3.GetAttribute(ResourceStrings.StringLookup.GetString(88774)));
								pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute(ResourceStrings.StringLookup.GetString(990)), 1, 1);
								pdfGenerate.AddToCell2(xmlElement3.GetAttribute(ResourceStrings.StringLookup.GetString(1186)));
								// This value is rounded to three places only for display: 2.34567
								// becomes 2.346 before it goes through ConvertJE.
								double num2 = double.Parse((xmlElement3.GetAttribute(ResourceStrings.StringLookup.GetString(1194)) == "") ? ResourceStrings.StringLookup.GetString(1334) : xmlElement3.GetAttribute(ResourceStrings.StringLookup.GetString(1194)));
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 3).ToString()), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(ResourceStrings.StringLookup.GetString(3096))), 1, 1);
								// The total sums a different attribute, unrounded, and empty text
								// is replaced by the looked-up default before parsing.
								num += double.Parse((xmlElement3.GetAttribute(ResourceStrings.StringLookup.GetString(2752)) == "") ? ResourceStrings.StringLookup.GetString(1334) : xmlElement3.GetAttribute(ResourceStrings.StringLookup.GetString(2752)));
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(ResourceStrings.StringLookup.GetString(2752))), 1, 1);
							}
						}
					}
				}
			}
			// The spanned label and the total cell fill the six columns, 5 + 1.
			pdfGenerate.AddToCell2(ResourceStrings.StringLookup.GetString(3772), 1, 5);
			pdfGenerate.AddToCell2_Right(Math.Round(num, 2).ToString(), 1, 1);
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
