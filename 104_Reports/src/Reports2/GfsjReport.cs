/*
 * Writes one PDF section as a six-column table from nodes an XPath selects over
 * globalCache.doc_temp, sorting each node by one type attribute. Two type values make top-level
 * rows and three make sub-rows, with two local counters building the numbers. Nodes of any other
 * type produce no row. A closing row of one five-column cell plus one cell ends the table before
 * it is placed in the section.
 */
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Localization;
using ElvaLio;
using System.Xml;

namespace Reports2
{
	/// <summary>
	/// Builds the fee chapter with two-level numbering: top entries get 1, 2, 3 and sub-entries get
	/// the current top number, a separator and a sub-index that restarts at 1 under each top entry.
	/// </summary>
	public class GfsjReport
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringTable.sf2fZFPPWm(846), 9f);
			float[] widths = new float[6]
			{
				1f,
				4f,
				5f,
				2f,
				2f,
				2f
			};
			PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(854));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(862));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10296));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10462));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(11208));
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(11226));
			return table;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteGFSJ(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			iTextSharp.text.Section section = pdfGenerate.CreateSection(StringTable.sf2fZFPPWm(11240), 1, globalCache.chap);
			pdfGenerate.SetFont(StringTable.sf2fZFPPWm(846), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringTable.sf2fZFPPWm(11240)), section);
			pdfGenerate.SetFont(StringTable.sf2fZFPPWm(846), 9f);
			Phrase phrase = pdfGenerate.CreatePhrase(StringTable.sf2fZFPPWm(926));
			Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringTable.sf2fZFPPWm(7136) + globalCache.strDwgcBH + StringTable.sf2fZFPPWm(7142));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable table = CreateHeaderTable(pdfGenerate);
			// The top-level number starts at 1, and only the second top-level type advances it.
			int num = 1;
			// Sub-index counter; it restarts at 1 for each top-level entry.
			int num2 = 1;
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringTable.sf2fZFPPWm(11264));
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				XmlElement xmlElement = (XmlElement)xmlNode;
				// The first top-level type prints num as it stands without advancing it, and
				// resets the sub-index. Example: this node, two sub-nodes, then a node of the
				// other top-level type print 1, then 1 and 1, then 1 and 2, each pair joined by
				// the separator entry, then 2.
				if (xmlElement.GetAttribute(StringTable.sf2fZFPPWm(11298)) == StringTable.sf2fZFPPWm(11310))
				{
					num2 = 1;
					pdfGenerate.AddToCell2(num.ToString());
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(11318)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(11330)), 1, 1);
					// The fourth column holds the same fixed table entry in every row.
					pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(3726));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(10474))), 1, 1);
					pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
					continue;
				}
				// Any of three sub-row types. num2 is read before it is incremented, so the first
				// sub-row under a top entry shows sub-index 1.
				if (xmlElement.GetAttribute(StringTable.sf2fZFPPWm(11298)) == StringTable.sf2fZFPPWm(11346) || xmlElement.GetAttribute(StringTable.sf2fZFPPWm(11298)) == StringTable.sf2fZFPPWm(11360) || xmlElement.GetAttribute(StringTable.sf2fZFPPWm(11298)) == StringTable.sf2fZFPPWm(11374))
				{
					PDFGenerate pDFGenerate = pdfGenerate;
					object obj = num;
					PDFGenerate pDFGenerate2 = pDFGenerate;
					string str = StringTable.sf2fZFPPWm(1376);
					int num3 = num2;
					num2 = num3 + 1;
					pDFGenerate2.AddToCell2(obj + str + num3.ToString());
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(11318)), 1, 1);
					// Sub-rows take their third column from a different attribute than top rows
					// do.
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(11388)), 1, 1);
					pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(3726));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(10474))), 1, 1);
					pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
				}
				else if (xmlElement.GetAttribute(StringTable.sf2fZFPPWm(11298)) == StringTable.sf2fZFPPWm(3706))
				{
					PDFGenerate pDFGenerate3 = pdfGenerate;
					num = num + 1;
					num2 = 1;
					pDFGenerate3.AddToCell2(num.ToString());
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(11318)), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(11330)), 1, 1);
					pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(3726));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement.GetAttribute(StringTable.sf2fZFPPWm(10474))), 1, 1);
					pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
				}
			}
			// The closing row is one cell spanning five columns plus one cell, matching the
			// six-column header.
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(3726), 1, 5);
			pdfGenerate.AddToCell2(StringTable.sf2fZFPPWm(10768));
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
