/*
 * Renders one PDF section made of a large title, a one-line caption and an eleven-column table
 * built from XML nodes in globalCache.doc_temp. The selected nodes are grouped by one attribute,
 * and only two specific group keys are printed, first one and then the other. Each printed group
 * gets a heading row, one row per node and a subtotal row, and a final row shows the grand total
 * of both groups. The cell calls take no table argument, so the order of the calls, eleven per
 * row, fixes where every value lands.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ZB
{
	public class FBR_New_20
	{
		/// <summary>
		/// Builds the table and its single header row. The widths sum to 22, so the second column
		/// gets four times the share of the first and fourth columns and twice that of the rest.
		/// </summary>
		private static PdfPTable GenTabelHeader(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			pdfGenerate.SetFont(Resources.StringLookup.l7wh8CtXAA(2170), 9f, 1);
			float[] widths = new float[11]
			{
				1f,
				4f,
				2f,
				1f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable result = pdfGenerate.CreatePDFTable(11, widths);
			// One header row lets iTextSharp repeat the column titles on every page the table
			// spans.
			result.HeaderRows = 1;
			// Eleven header cells, one per column in left-to-right order, complete exactly one
			// row.
			pdfGenerate.AddToCell2((Resources.StringLookup.l7wh8CtXAA(2178)));
			pdfGenerate.AddToCell2((Resources.StringLookup.l7wh8CtXAA(69364)));
			pdfGenerate.AddToCell2((Resources.StringLookup.l7wh8CtXAA(69376)));
			pdfGenerate.AddToCell2((Resources.StringLookup.l7wh8CtXAA(4204)));
			pdfGenerate.AddToCell2((Resources.StringLookup.l7wh8CtXAA(4212)));
			pdfGenerate.AddToCell2((Resources.StringLookup.l7wh8CtXAA(69390)));
			pdfGenerate.AddToCell2((Resources.StringLookup.l7wh8CtXAA(69406)));
			pdfGenerate.AddToCell2((Resources.StringLookup.l7wh8CtXAA(69422)));
			pdfGenerate.AddToCell2((Resources.StringLookup.l7wh8CtXAA(69436)));
			pdfGenerate.AddToCell2((Resources.StringLookup.l7wh8CtXAA(69450)));
			pdfGenerate.AddToCell2((Resources.StringLookup.l7wh8CtXAA(4440)));
			return result;
		}

		public static void WriteFbrCl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			// The section sits at level 1 inside the chapter held in globalCache.chap, and its
			// title is repeated as an 18-point paragraph.
			Section section = pdfGenerate.CreateSection((Resources.StringLookup.l7wh8CtXAA(19836)), 1, globalCache.chap);
			pdfGenerate.SetFont(Resources.StringLookup.l7wh8CtXAA(2170), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, (Resources.StringLookup.l7wh8CtXAA(19836))), section);
			pdfGenerate.SetFont(Resources.StringLookup.l7wh8CtXAA(2170), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase((Resources.StringLookup.l7wh8CtXAA(2300)));
			// The caption joins two strings from the cache with lookup separators, giving one line
			// of text under the title.
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + (Resources.StringLookup.l7wh8CtXAA(2314)) + globalCache.strDwgcBH + (Resources.StringLookup.l7wh8CtXAA(2320)));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = GenTabelHeader(pdfGenerate, globalCache);
			// The font is reset after the header is built, so every body cell uses this 9-point
			// font.
			pdfGenerate.SetFont(Resources.StringLookup.l7wh8CtXAA(2170), 9f);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes((Resources.StringLookup.l7wh8CtXAA(69464)));
			// Groups the nodes by one attribute value, keeping document order within each group; a
			// node without the attribute gets an empty string from GetAttribute and is grouped
			// under that key.
			Dictionary<string, List<XmlNode>> dictionary = new Dictionary<string, List<XmlNode>>();
			foreach (XmlNode item in xmlNodeList)
			{
				XmlElement xmlElement = (XmlElement)item;
				if (!dictionary.ContainsKey(xmlElement.GetAttribute((Resources.StringLookup.l7wh8CtXAA(4484)))))
				{
					dictionary.Add(xmlElement.GetAttribute((Resources.StringLookup.l7wh8CtXAA(4484))), new List<XmlNode>());
				}
				dictionary[xmlElement.GetAttribute((Resources.StringLookup.l7wh8CtXAA(4484)))].Add((XmlNode)(object)item);
			}
			// Grand total, summed from the unrounded group subtotals.
			decimal d = default(decimal);
			// Dictionary keys are unique, so this loop's body runs at most once, and not at all
			// when no node carries this key.
			foreach (string value2 in dictionary.Keys)
			{
				string text = value2;
				if (text != (Resources.StringLookup.l7wh8CtXAA(2730)))
				{
					continue;
				}
				// Heading row: a code cell, a left-aligned label, and nine empty cells to fill the
				// eleven columns.
				pdfGenerate.AddToCell2((Resources.StringLookup.l7wh8CtXAA(2730)));
				pdfGenerate.AddToCell2_Left((Resources.StringLookup.l7wh8CtXAA(67276)), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				// Subtotal of the third amount column for this group only.
				decimal d2 = default(decimal);
				foreach (XmlNode item2 in dictionary[text])
				{
					XmlElement xmlElement2 = (XmlElement)(object)item2;
					// Each node produces exactly eleven cells; the three amount columns go through
					// ConvertJE and are right-aligned.
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute((Resources.StringLookup.l7wh8CtXAA(2736))));
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute((Resources.StringLookup.l7wh8CtXAA(2744))), 1, 1);
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute((Resources.StringLookup.l7wh8CtXAA(8772))));
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute((Resources.StringLookup.l7wh8CtXAA(4246))));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute((Resources.StringLookup.l7wh8CtXAA(2372)))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute((Resources.StringLookup.l7wh8CtXAA(4254)))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute((Resources.StringLookup.l7wh8CtXAA(4262)))), 1, 1);
					// An empty amount is replaced by a lookup default before parsing, and any
					// other text must parse as a decimal or Convert.ToDecimal throws. The sum
					// stays exact: 12.345 plus 7.2 gives 19.545 here.
					d2 += Convert.ToDecimal((xmlElement2.GetAttribute((Resources.StringLookup.l7wh8CtXAA(4262))) == "") ? (Resources.StringLookup.l7wh8CtXAA(2380)) : xmlElement2.GetAttribute((Resources.StringLookup.l7wh8CtXAA(4262))));
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute((Resources.StringLookup.l7wh8CtXAA(14404))));
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute((Resources.StringLookup.l7wh8CtXAA(14428))));
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute((Resources.StringLookup.l7wh8CtXAA(14452))));
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute((Resources.StringLookup.l7wh8CtXAA(5122))));
				}
				// Subtotal row: a label in column two and the amount in column seven, under the
				// summed column, with empty cells elsewhere.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2((Resources.StringLookup.l7wh8CtXAA(67284)));
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				// AwayFromZero rounds the 19.545 example to 19.55, where banker's rounding would
				// give 19.54.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				// The grand total adds unrounded subtotals, so two subtotals of 0.005, each shown
				// as 0.01, give a grand total shown as 0.01.
				d += d2;
			}
			// Repeats the same row layout for the second key, which therefore always comes after
			// the first group, whatever order the nodes had in the document.
			foreach (string value3 in dictionary.Keys)
			{
				string text2 = value3;
				if (text2 != (Resources.StringLookup.l7wh8CtXAA(2648)))
				{
					continue;
				}
				pdfGenerate.AddToCell2((Resources.StringLookup.l7wh8CtXAA(2648)));
				pdfGenerate.AddToCell2_Left((Resources.StringLookup.l7wh8CtXAA(67300)), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				decimal d2 = default(decimal);
				foreach (XmlNode item3 in dictionary[text2])
				{
					XmlElement xmlElement3 = (XmlElement)(object)item3;
					pdfGenerate.AddToCell2(xmlElement3.GetAttribute((Resources.StringLookup.l7wh8CtXAA(2736))));
					pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute((Resources.StringLookup.l7wh8CtXAA(2744))), 1, 1);
					pdfGenerate.AddToCell2(xmlElement3.GetAttribute((Resources.StringLookup.l7wh8CtXAA(8772))));
					pdfGenerate.AddToCell2(xmlElement3.GetAttribute((Resources.StringLookup.l7wh8CtXAA(4246))));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute((Resources.StringLookup.l7wh8CtXAA(2372)))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute((Resources.StringLookup.l7wh8CtXAA(4254)))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute((Resources.StringLookup.l7wh8CtXAA(4262)))), 1, 1);
					d2 += Convert.ToDecimal((xmlElement3.GetAttribute((Resources.StringLookup.l7wh8CtXAA(4262))) == "") ? (Resources.StringLookup.l7wh8CtXAA(2380)) : xmlElement3.GetAttribute((Resources.StringLookup.l7wh8CtXAA(4262))));
					pdfGenerate.AddToCell2(xmlElement3.GetAttribute((Resources.StringLookup.l7wh8CtXAA(14404))));
					pdfGenerate.AddToCell2(xmlElement3.GetAttribute((Resources.StringLookup.l7wh8CtXAA(14428))));
					pdfGenerate.AddToCell2(xmlElement3.GetAttribute((Resources.StringLookup.l7wh8CtXAA(14452))));
					pdfGenerate.AddToCell2(xmlElement3.GetAttribute((Resources.StringLookup.l7wh8CtXAA(5122))));
				}
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2((Resources.StringLookup.l7wh8CtXAA(67284)));
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2("");
				d += d2;
			}
			// The grand-total row is written even when neither group exists; its amount then comes
			// from a sum that never left its zero default.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2((Resources.StringLookup.l7wh8CtXAA(3116)));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// The table joins the section only after all of its cells are added, and the new page
			// comes after it.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
