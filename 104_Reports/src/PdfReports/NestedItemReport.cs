/*
 * Builds one PDF section from groups read out of globalCache.doc_temp. Each inner entry gets a
 * row, each group gets a subtotal row, and a grand-total row closes the table. WriteCbrJgzs drives
 * the work: it adds a heading and an info line to a new section under globalCache.chap, gets a
 * six-column table from CreateTable, fills it, and then puts it in the section. The cell calls
 * take no table argument, so they depend on pdfGenerate's state and must stay between CreateTable
 * and AddInSection.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;

namespace PdfReports
{
	public class NestedItemReport
	{
		/// <summary>
		/// Sets the 9-point body font and creates six columns with relative widths 1,4,2,2,2,2, so
		/// the second column gets 4/13 of the width. It then writes the header row; HeaderRows = 1
		/// makes iTextSharp repeat that row at the top of each page the table spans.
		/// </summary>
		private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(Localization.StringTable.GetString(846), 9f);
			float[] array = new float[]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, array);
			pdfPTable.HeaderRows = 1;
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(854));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(8798));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(8818));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(8832));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(8852));
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(874));
			return pdfPTable;
		}

		public static void WriteCbrJgzs(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection(Localization.StringTable.GetString(8872), 1, globalCache.chap);
			// The 18-point size is for the heading only. The font goes back to 9 points before the
			// info line, so the table text is not drawn large.
			pdfGenerate.SetFont(Localization.StringTable.GetString(846), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, Localization.StringTable.GetString(8872)), section);
			pdfGenerate.SetFont(Localization.StringTable.GetString(846), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(Localization.StringTable.GetString(926));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + Localization.StringTable.GetString(7136) + globalCache.strDwgcBH + Localization.StringTable.GetString(7142));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable pdfPTable = NestedItemReport.CreateTable(pdfGenerate);
			decimal num = 0m;
			// Each outer node forms one group. An empty selection still produces the header and a
			// total row showing zero.
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(Localization.StringTable.GetString(9138));
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				XmlElement xmlElement = (XmlElement)xmlNode;
				foreach (XmlNode xmlNode2 in xmlNode.SelectNodes(Localization.StringTable.GetString(12734)))
				{
					XmlElement xmlElement2 = (XmlElement)xmlNode2;
					pdfGenerate.AddToCell2(xmlElement2.GetAttribute(Localization.StringTable.GetString(854)));
					// Two attributes are joined with no separator to fill the wide second column.
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(Localization.StringTable.GetString(1476)) + xmlElement2.GetAttribute(Localization.StringTable.GetString(9524)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(Localization.StringTable.GetString(8818))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(Localization.StringTable.GetString(8832))), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(Localization.StringTable.GetString(8852))), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(Localization.StringTable.GetString(874)), 1, 1);
				}
				// The subtotal row has six cells: blank, label, the group's own attribute under
				// the third column, two blanks, blank. The inner rows' amounts are not summed; the
				// subtotal is shown as stored.
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2(Localization.StringTable.GetString(9124));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(Localization.StringTable.GetString(9124))), 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
				pdfGenerate.AddToCell2("");
				// The grand total adds up the group attribute. An empty value is replaced by a
				// string-table fallback before Convert.ToDecimal, which parses with the current
				// culture and throws on non-numeric text. For groups holding "100.5" and "20.25",
				// num becomes 120.75.
				num += Convert.ToDecimal((xmlElement.GetAttribute(Localization.StringTable.GetString(9124)) == "") ? Localization.StringTable.GetString(2786) : xmlElement.GetAttribute(Localization.StringTable.GetString(9124)));
			}
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(Localization.StringTable.GetString(3726));
			// The grand total is printed as accumulated, with no rounding step.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(num.ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(pdfPTable, section);
			// Called last, after the table is in the section.
			pdfGenerate.NewSectionPage(section);
		}
	}
}
