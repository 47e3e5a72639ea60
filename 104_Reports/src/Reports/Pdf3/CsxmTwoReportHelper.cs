/// <summary>
/// 功能概要：文挡生成组件 - 措施项目附件生成类
/// </summary>
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Text;
using Alvorio.ZTB.Core;
using System.Xml;
using System.Runtime.CompilerServices;
using Reports.Pdf3;
namespace Reports.Pdf3
{
	/// <summary>
	/// Writes one section listing the XML rows whose attribute equals a second value. It adds four
	/// cells per row and ends with a total row.
	/// </summary>
	public class CsxmTwoReportHelper
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate o)
		{
			o.SetFont(StringResources.StringTable.GetString(0), 9f);
			// The widths 3:5:2:2 add up to 12, which gives the columns a quarter, five twelfths, a
			// sixth and a sixth of the width.
			float[] widths = new float[]
			{
				3f,
				5f,
				2f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable pdfPTable = o.CreatePDFTable(4, widths);
			// With HeaderRows at 1, the first row repeats at the top of each page the table spans.
			pdfPTable.HeaderRows = 1;
			// These cells go through the generator rather than pdfPTable. They and the rows added
			// later fill the four columns strictly in call order.
			o.AddToCell2(StringResources.StringTable.GetString(4206));
			o.AddToCell2(StringResources.StringTable.GetString(16));
			o.AddToCell2(StringResources.StringTable.GetString(66));
			o.AddToCell2(StringResources.StringTable.GetString(330));
			return pdfPTable;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteCsxm2(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			iTextSharp.text.Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(18834), 1, globalCache.chap);
			// The heading is built between the 18-point style-1 call and the 9-point reset. The
			// text and table after it use 9 points.
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(18834)), section);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(108));
			iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(122) + globalCache.strDwgcBH + StringResources.StringTable.GetString(128));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			iTextSharp.text.pdf.PdfPTable pdfPTable = CsxmTwoReportHelper.CreateTable(pdfGenerate);
			// Sum of the parsed amounts of the rows written. It starts at 0, so an empty result
			// still yields a total row.
			double num = 0.0;
			// A null node from ReadNode_Temp would throw NullReferenceException when ChildNodes is
			// read.
			XmlNode xmlNode = globalCache.ReadNode_Temp(StringResources.StringTable.GetString(16940));
			foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
			{
				// Every child is cast before its name is checked. A non-element child throws
				// InvalidCastException.
				XmlElement xmlElement = (XmlElement)xmlNode2;
				// Group children are opened one level deep and their children are filtered. The
				// group node itself adds no cells.
				if (xmlNode2.LocalName == StringResources.StringTable.GetString(16902))
				{
					foreach (XmlElement xmlElement2 in xmlNode2.ChildNodes)
					{
						// Only rows whose attribute equals the string at 4826 are written, and
						// others are skipped.
						if (xmlElement2.GetAttribute(StringResources.StringTable.GetString(5550)) == StringResources.StringTable.GetString(4826))
						{
							num += Convert.ToDouble((xmlElement2.GetAttribute(StringResources.StringTable.GetString(6302)) == "") ? StringResources.StringTable.GetString(242) : xmlElement2.GetAttribute(StringResources.StringTable.GetString(6302)));
							pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringResources.StringTable.GetString(4306)));
							pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringResources.StringTable.GetString(194)), 1, 1);
							// The cell shows the unparsed attribute through ConvertJE, so an empty
							// amount shows differently from what is summed.
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringTable.GetString(6302))), 1, 1);
							pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringResources.StringTable.GetString(674)), 1, 1);
						}
					}
				}
				else
				{
					if (xmlElement.GetAttribute(StringResources.StringTable.GetString(5550)) == StringResources.StringTable.GetString(4826))
					{
						num += Convert.ToDouble((xmlElement.GetAttribute(StringResources.StringTable.GetString(6302)) == "") ? StringResources.StringTable.GetString(242) : xmlElement.GetAttribute(StringResources.StringTable.GetString(6302)));
						pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(4306)));
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(194)), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(6302))), 1, 1);
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(674)), 1, 1);
					}
				}
			}
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(248), 1, 2);
			// Rounding is away from zero to two places: a sum of 2.375, exact in binary, gives
			// 2.38, where banker's rounding gives 2.38 as well but 2.365-style midpoints may
			// differ.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			// The completed table is placed in the section, and then NewSectionPage is called with
			// it.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
