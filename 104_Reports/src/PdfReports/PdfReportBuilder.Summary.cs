/*
 * Builds one section of a PDF report: a title, a line naming two values held in the GlobalCache,
 * and a four-column table filled from XML nodes selected in s.doc_temp. WriteReport creates the
 * section and calls CreateSummaryTable for the header row. It then walks the first node list and
 * picks a row layout from each element's kind attribute, pulling child rows from the other two
 * lists. Cells are written only through calls on the PDFGenerate object, in call order, so each
 * branch must make calls in groups of four to keep the columns aligned.
 */
using ElvaLio;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using StringTable;
using System.Runtime.CompilerServices;

namespace PdfReports
{
	public partial class PdfReportBuilder
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateSummaryTable(PDFGenerate o)
		{
			// Relative widths 1:5:2:2 give the second (name) column half of the table width, for
			// example 5 of 10 units.
			float[] widths = new float[4]
			{
				1f,
				5f,
				2f,
				2f
			};
			PdfPTable pdfPTable = o.CreatePDFTable(4, widths);
			// Marks the first row as a header so iTextSharp repeats it when the table breaks
			// across pages.
			pdfPTable.HeaderRows = 1;
			o.SetFont(ResourceStrings.atOQjGOh7K(320), 9f);
			o.AddToCell2(ResourceStrings.atOQjGOh7K(328));
			o.AddToCell2(ResourceStrings.atOQjGOh7K(98298));
			o.AddToCell2(ResourceStrings.atOQjGOh7K(626));
			o.AddToCell2(ResourceStrings.atOQjGOh7K(98310));
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteReport(PDFGenerate o, GlobalCache s)
		{
			Section section = o.CreateSection(ResourceStrings.atOQjGOh7K(156984), 1, s.chap);
			o.SetFont(ResourceStrings.atOQjGOh7K(320), 18f, 1);
			o.AddInSection(o.CreateParagraph(1, ResourceStrings.atOQjGOh7K(115616)), section);
			o.SetFont(ResourceStrings.atOQjGOh7K(320), 9f);
			Phrase phrase = o.CreatePhrase(ResourceStrings.atOQjGOh7K(524));
			Chunk c = o.CreateChunk(s.strXMMC + ResourceStrings.atOQjGOh7K(2036) + s.strDwgcMC);
			o.AddInSection(o.AddChunk(phrase, c), section);
			PdfPTable pdfPTable = CreateSummaryTable(o);
			// Top-level rows come from the first list; the second and third lists supply child
			// rows for two specific parent kinds.
			XmlNodeList xmlNodeList = s.doc_temp.SelectNodes(ResourceStrings.atOQjGOh7K(154608));
			XmlNodeList xmlNodeList2 = s.doc_temp.SelectNodes(ResourceStrings.atOQjGOh7K(6324));
			XmlNodeList xmlNodeList3 = s.doc_temp.SelectNodes(ResourceStrings.atOQjGOh7K(11582));
			// Accumulator for the combined-code row: a fixed prefix followed by each qualifying
			// element's code and a delimiter.
			string text = ResourceStrings.atOQjGOh7K(157154);
			string kindKey = ResourceStrings.atOQjGOh7K(6364);
			string codeKey = ResourceStrings.atOQjGOh7K(1882);
			string nameKey = ResourceStrings.atOQjGOh7K(1902);
			string quantityKey = ResourceStrings.atOQjGOh7K(7070);
			string amountKey = ResourceStrings.atOQjGOh7K(5686);
			foreach (XmlNode item2 in xmlNodeList)
			{
				// The cast throws InvalidCastException if the query ever returns a node that is
				// not an element.
				XmlElement xmlElement = (XmlElement)item2;
				// Accumulation runs before the branch below, so the combined row only sees codes
				// of elements earlier in document order. Kinds containing the separator string and
				// the two listed kinds are left out.
				if (!xmlElement.GetAttribute(kindKey).Contains(ResourceStrings.atOQjGOh7K(5328)) && xmlElement.GetAttribute(kindKey) != ResourceStrings.atOQjGOh7K(1040) && xmlElement.GetAttribute(kindKey) != ResourceStrings.atOQjGOh7K(1160))
				{
					text = text + xmlElement.GetAttribute(codeKey) + ResourceStrings.atOQjGOh7K(157190);
				}
				// Elements of the four listed kinds get no table row, though they may still have
				// added their code to the accumulator above.
				if (xmlElement.GetAttribute(kindKey) != ResourceStrings.atOQjGOh7K(5258) && xmlElement.GetAttribute(kindKey) != ResourceStrings.atOQjGOh7K(154666) && xmlElement.GetAttribute(kindKey) != ResourceStrings.atOQjGOh7K(154680) && xmlElement.GetAttribute(kindKey) != ResourceStrings.atOQjGOh7K(154698))
				{
					if (xmlElement.GetAttribute(kindKey) == ResourceStrings.atOQjGOh7K(802))
					{
						o.AddToCell2(xmlElement.GetAttribute(codeKey));
						o.AddToCell2_Left(xmlElement.GetAttribute(nameKey), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(quantityKey)), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(amountKey)), 1, 1);
						if (xmlNodeList3 != null && xmlNodeList3.Count > 0)
						{
							foreach (XmlNode item3 in xmlNodeList3)
							{
								XmlElement xmlElement2 = (XmlElement)item3;
								// Child code is the parent code, the separator, then the child's
								// own code.
								o.AddToCell2(xmlElement.GetAttribute(codeKey) + ResourceStrings.atOQjGOh7K(5328) + xmlElement2.GetAttribute(codeKey));
								o.AddToCell2_Left(xmlElement2.GetAttribute(nameKey), 1, 1);
								o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(quantityKey)), 1, 1);
								o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(amountKey)), 1, 1);
							}
						}
					}
					else if (xmlElement.GetAttribute(kindKey) == ResourceStrings.atOQjGOh7K(938))
					{
						o.AddToCell2(xmlElement.GetAttribute(codeKey));
						o.AddToCell2_Left(xmlElement.GetAttribute(nameKey), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(quantityKey)), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(amountKey)), 1, 1);
						// Child rows here are numbered 1, 2, 3… after the parent code, and only
						// elements of the second list whose kind contains the separator are
						// counted.
						int num = 1;
						if (xmlNodeList2 != null && xmlNodeList2.Count > 0)
						{
							foreach (XmlNode item4 in xmlNodeList2)
							{
								XmlElement xmlElement3 = (XmlElement)item4;
								if (xmlElement3.GetAttribute(kindKey).Contains(ResourceStrings.atOQjGOh7K(5328)))
								{
									o.AddToCell2(xmlElement.GetAttribute(codeKey) + ResourceStrings.atOQjGOh7K(5328) + num++);
									o.AddToCell2_Left(xmlElement3.GetAttribute(nameKey), 1, 1);
									o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(quantityKey)), 1, 1);
									o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute(amountKey)), 1, 1);
								}
							}
						}
					}
					else if (xmlElement.GetAttribute(kindKey) == ResourceStrings.atOQjGOh7K(1040))
					{
						// Drops the last character, the delimiter after the final code. For
						// example, codes A and B with delimiter d give prefix+"AdBd", which
						// becomes prefix+"AdB". This row makes three calls where the others make
						// four, and passes 1, 2 to the first.
						o.AddToCell2(text.Substring(0, text.Length - 1), 1, 2);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(quantityKey)), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(amountKey)), 1, 1);
					}
					else
					{
						o.AddToCell2(xmlElement.GetAttribute(codeKey));
						o.AddToCell2_Left(xmlElement.GetAttribute(nameKey), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(quantityKey)), 1, 1);
						o.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(amountKey)), 1, 1);
					}
				}
			}
			// The table is added only after all rows are written, and the section then ends its
			// page.
			o.AddInSection(pdfPTable, section);
			o.NewSectionPage(section);
		}
	}
}
