/*
 * Writes one report section: a bold heading, a line joining two cached identifying strings with
 * separators, and a five-column table built from the children of a cached XML node.
 * CreateContactTable sets the column widths and the header row. WriteLxxm_WH then issues
 * AddToCell2 calls in strict groups of five, so rows are formed only by call order. Children with
 * one particular local name are groups that emit a header row, one row per member and a closing
 * row; every other child gives one row. The finished table goes into the section, followed by a
 * new page.
 */
using System;
using System.Text;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports
{
	public partial class PdfSectionWriter
	{
		/// <summary>
		/// Widths 1:4:2:2:2 split the table width in those proportions, so the second column gets
		/// four elevenths of it. HeaderRows = 1 marks the first row as a header that iTextSharp
		/// repeats when the table breaks across pages, and the five AddToCell2 calls supply exactly
		/// that row.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateContactTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(Resources.StringTable.kuuppCnvBT(320), 9f);
			float[] widths = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				2f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(328));
			pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(598));
			pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(360));
			pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(1184));
			pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(412));
			
			return table;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteLxxm_WH(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(Resources.StringTable.kuuppCnvBT(7200), 1, globalCache.chap);
			pdfGenerate.SetFont(Resources.StringTable.kuuppCnvBT(320), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Resources.StringTable.kuuppCnvBT(7200)), section);
			pdfGenerate.SetFont(Resources.StringTable.kuuppCnvBT(320), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(Resources.StringTable.kuuppCnvBT(516));
			// The chunk text is the first cached string, a separator, the second cached string and
			// another separator, joined to the phrase through AddChunk.
			Chunk chunk = pdfGenerate.CreateChunk(new StringBuilder(globalCache.strDwgcMC).Append(Resources.StringTable.kuuppCnvBT(84)).Append(globalCache.strDwgcBH).Append(Resources.StringTable.kuuppCnvBT(90)).ToString());
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable table = CreateContactTable(pdfGenerate);
			XmlNode partiesNode = globalCache.ReadNode_Temp(Resources.StringTable.kuuppCnvBT(5708));
			// dealNum counts only group nodes, starting at 1; other children do not advance it.
			int dealNum = 1;
			foreach (XmlNode partyNode in partiesNode.ChildNodes)
			{
				XmlElement partyElement = (XmlElement)partyNode;
				if (partyNode.LocalName == Resources.StringTable.kuuppCnvBT(5752))
				{
					// Group header row: three attributes in columns one, two and five, with two
					// empty middle cells keeping the count at five.
					pdfGenerate.AddToCell2(partyElement.GetAttribute(Resources.StringTable.kuuppCnvBT(4930)));
					pdfGenerate.AddToCell2_Left(partyElement.GetAttribute(Resources.StringTable.kuuppCnvBT(1884)), 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(partyElement.GetAttribute(Resources.StringTable.kuuppCnvBT(3478)), 1, 1);
					foreach (XmlNode memberNode in partyNode.ChildNodes)
					{
						XmlElement memberElement = (XmlElement)memberNode;
						pdfGenerate.AddToCell2(memberElement.GetAttribute(Resources.StringTable.kuuppCnvBT(4930)));
						pdfGenerate.AddToCell2_Left(memberElement.GetAttribute(Resources.StringTable.kuuppCnvBT(1884)), 1, 1);
						pdfGenerate.AddToCell2(memberElement.GetAttribute(Resources.StringTable.kuuppCnvBT(3762)));
						double ratio = Convert.ToDouble((memberElement.GetAttribute(Resources.StringTable.kuuppCnvBT(3774)) == "") ? Resources.StringTable.kuuppCnvBT(688) : memberElement.GetAttribute(Resources.StringTable.kuuppCnvBT(3774)));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ratio, 3).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Left(memberElement.GetAttribute(Resources.StringTable.kuuppCnvBT(3478)), 1, 1);
					}
					// Only the first three groups get a label in this cell; later groups get an
					// empty one, so the row keeps its five cells.
					if (dealNum == 1)
					{
						pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(5028));
					}
					else if (dealNum == 2)
					{
						pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(5224));
					}
					else if (dealNum == 3)
					{
						pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(5806));
					}
					else
					{
						pdfGenerate.AddToCell2("");
					}
					// After the label cell, these four cells complete the group's closing row of
					// five.
					pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(4814));
					pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(5812));
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
					dealNum++;
				}
				else
				{
					pdfGenerate.AddToCell2(partyElement.GetAttribute(Resources.StringTable.kuuppCnvBT(4930)));
					pdfGenerate.AddToCell2_Left(partyElement.GetAttribute(Resources.StringTable.kuuppCnvBT(1884)), 1, 1);
					pdfGenerate.AddToCell2(partyElement.GetAttribute(Resources.StringTable.kuuppCnvBT(3762)));
					// Same five cells in the same order as a member row, so ungrouped entries line
					// up with group members.
					double ratio = Convert.ToDouble((partyElement.GetAttribute(Resources.StringTable.kuuppCnvBT(3774)) == "") ? Resources.StringTable.kuuppCnvBT(688) : partyElement.GetAttribute(Resources.StringTable.kuuppCnvBT(3774)));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ratio, 3).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Left(partyElement.GetAttribute(Resources.StringTable.kuuppCnvBT(3478)), 1, 1);
				}
			}
			// A final five-cell row closes the table before it is placed in the section, and
			// NewSectionPage then starts a new page.
			pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(5818));
			pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(1134));
			pdfGenerate.AddToCell2(Resources.StringTable.kuuppCnvBT(5812));
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PdfSectionWriter()
		{
		}
	}
}
