/*
 * Builds one PDF section that lists selected XML records as an eleven-column table with subtotals
 * and a grand total. WriteFbrCl opens a section under globalCache.chap, writes a title and a line
 * built from two globalCache strings, then calls CreateHeaderTable to start the table. It groups
 * the nodes selected from globalCache.doc_temp by one attribute and emits exactly two groups, in a
 * fixed order, each followed by a subtotal row. AddToCell2 never receives the table, so every cell
 * call must come between CreatePDFTable and the final AddInSection.
 */
using System;
using System.Xml;
using System.Data;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PdfWriterDialog;

namespace TB
{
	public class tFBR_New_12
	{
		/// <summary>
		/// Sets the header font and creates the table on pdfGenerate, then fills the first row with
		/// eleven label cells, one per column, in column order.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9, 1);
			// Relative widths, one per column; the array length must stay equal to the column
			// count passed to CreatePDFTable.
			float[] y = new float[] { 1, 4, 2, 1, 2, 2, 2, 2, 2, 2, 2 };
			PdfPTable table = pdfGenerate.CreatePDFTable(11, y);
			// Marks the first row as the header, so iTextSharp repeats it at the top of every page
			// the table spans.
			table.HeaderRows = 1;

			pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2178));
			pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69364));
			pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69376));
			pdfGenerate.AddToCell2(Resources.StringLookup.GetString(4204));
			pdfGenerate.AddToCell2(Resources.StringLookup.GetString(4212));
			pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69390));
			pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69406));
			pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69422));
			pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69436));
			pdfGenerate.AddToCell2(Resources.StringLookup.GetString(69450));
			pdfGenerate.AddToCell2(Resources.StringLookup.GetString(4440));
			return table;
		}

		/// <summary>
		/// Output order is title, info line, header row, first group, second group, grand total.
		/// The section then gets a page break.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static void WriteFbrCl(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section ffasec = pdfGenerate.CreateSection(Resources.StringLookup.GetString(19836), 1, globalCache.chap);
			pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 18, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringLookup.GetString(19836)), ffasec);

			pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9);
			Phrase phr2_0 = pdfGenerate.CreatePhrase(Resources.StringLookup.GetString(2300));
			Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + Resources.StringLookup.GetString(2314) + globalCache.strDwgcBH + Resources.StringLookup.GetString(2320));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phr2_0, chunk1), ffasec);

			PdfPTable bt = CreateHeaderTable(pdfGenerate, globalCache);

			// Switches back to the body font after the header row, before any data cells are
			// written.
			pdfGenerate.SetFont(Resources.StringLookup.GetString(2170), 9);

			XmlNodeList nl = globalCache.doc_temp.SelectNodes(Resources.StringLookup.GetString(69464));
			// Groups the selected nodes by one attribute value, keeping document order within each
			// group.
			Dictionary<string, List<XmlNode>> dic = new Dictionary<string, List<XmlNode>>();
			foreach (XmlNode n in nl)
			{
				XmlElement xe = (XmlElement)n;
				// GetAttribute returns an empty string when the attribute is absent, so such nodes
				// share the "" group. The cast above throws if the query selects non-element
				// nodes.
				if (!dic.ContainsKey(xe.GetAttribute(Resources.StringLookup.GetString(4484))))
					dic.Add(xe.GetAttribute(Resources.StringLookup.GetString(4484)), new List<XmlNode>());
				dic[xe.GetAttribute(Resources.StringLookup.GetString(4484))].Add(n);
			}

			decimal sum = 0;
			// Loops over the keys but acts only on one fixed key, so it works as a lookup. If that
			// key is absent, the group writes no rows and adds nothing to the grand total.
			foreach (string key in dic.Keys)
			{
				if (key == Resources.StringLookup.GetString(2730))
				{
					// Group heading row: key, label and nine blanks make eleven cells. Every row
					// must total eleven cells, or later cells shift into the wrong columns.
					pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2730));
					pdfGenerate.AddToCell2_Left(Resources.StringLookup.GetString(67276), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");

					decimal ckeyslsum = new decimal(0);
					foreach (XmlNode nodes in dic[key])
					{
						XmlElement xe = (XmlElement)nodes;
						pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringLookup.GetString(2736)));
						pdfGenerate.AddToCell2_Left(xe.GetAttribute(Resources.StringLookup.GetString(2744)), 1, 1);
						pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringLookup.GetString(8772)));
						pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringLookup.GetString(4246)));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(Resources.StringLookup.GetString(2372))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(Resources.StringLookup.GetString(4254))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(Resources.StringLookup.GetString(4262))), 1, 1);
						// An empty amount is replaced by a lookup string before parsing. Any other
						// non-numeric text makes Convert.ToDecimal throw, and parsing follows the
						// current culture.
						ckeyslsum += Convert.ToDecimal(xe.GetAttribute(Resources.StringLookup.GetString(4262)) == "" ? Resources.StringLookup.GetString(2380) : xe.GetAttribute(Resources.StringLookup.GetString(4262)));
						pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringLookup.GetString(14404)));
						pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringLookup.GetString(14428)));
						pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringLookup.GetString(14452)));
						pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringLookup.GetString(5122)));
					}

					// Subtotal row: eleven cells, with the amount in the seventh column under the
					// summed attribute.
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2(Resources.StringLookup.GetString(67284));
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					// Rounds only for display, away from zero. For example, 12.345 shows as 12.35
					// and -12.345 as -12.35.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ckeyslsum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					// Adds the unrounded subtotal, so the grand total can differ from the sum of
					// the shown subtotals.
					sum += ckeyslsum;
				}
			}
			// Second group, laid out the same way. It always follows the first group, whatever
			// order the XML keys come in.
			foreach (string key in dic.Keys)
			{
				if (key == Resources.StringLookup.GetString(2648))
				{
					pdfGenerate.AddToCell2(Resources.StringLookup.GetString(2648));
					pdfGenerate.AddToCell2_Left(Resources.StringLookup.GetString(67300), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");

					decimal ckeyslsum = new decimal(0);
					foreach (XmlNode nodes in dic[key])
					{
						XmlElement xe = (XmlElement)nodes;
						pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringLookup.GetString(2736)));
						pdfGenerate.AddToCell2_Left(xe.GetAttribute(Resources.StringLookup.GetString(2744)), 1, 1);
						pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringLookup.GetString(8772)));
						pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringLookup.GetString(4246)));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(Resources.StringLookup.GetString(2372))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(Resources.StringLookup.GetString(4254))), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(Resources.StringLookup.GetString(4262))), 1, 1);
						ckeyslsum += Convert.ToDecimal(xe.GetAttribute(Resources.StringLookup.GetString(4262)) == "" ? Resources.StringLookup.GetString(2380) : xe.GetAttribute(Resources.StringLookup.GetString(4262)));
						pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringLookup.GetString(14404)));
						pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringLookup.GetString(14428)));
						pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringLookup.GetString(14452)));
						pdfGenerate.AddToCell2(xe.GetAttribute(Resources.StringLookup.GetString(5122)));
					}

					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2(Resources.StringLookup.GetString(67284));
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ckeyslsum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					sum += ckeyslsum;
				}
			}

			// Grand total row. Subtotals of 1.005 and 2.005 show as 1.01 and 2.01, but the total
			// is 3.010, which shows as 3.01. If neither group exists, the total is 0.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(Resources.StringLookup.GetString(3116));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");

			// Adds the table only after its last row is filled. The page break then makes the next
			// content start on a new page.
			pdfGenerate.AddInSection(bt, ffasec);
			pdfGenerate.NewSectionPage(ffasec);
		}
	}
}
