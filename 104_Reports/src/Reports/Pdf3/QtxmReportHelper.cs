/// <summary>
/// 功能概要：文挡生成组件 - 其他项目附件生成类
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
	/// Writes a section from a flat XPath selection of the cached document. It keeps rows by
	/// excluding one attribute value and ends with a rounded total.
	/// </summary>
	public class QtxmReportHelper
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate o)
		{
			o.SetFont(StringResources.StringTable.GetString(0), 9f);
			// The widths 4:5:2:2 add up to 13. The columns get about 30.8%, 38.5%, 15.4% and 15.4%
			// of the width.
			float[] widths = new float[]
			{
				4f,
				5f,
				2f,
				2f
			};
			// HeaderRows is not set, so the header is an ordinary first row and is not repeated on
			// later pages.
			iTextSharp.text.pdf.PdfPTable result = o.CreatePDFTable(4, widths);
			// Cells go through the generator in call order: four header cells here, then four per
			// kept row.
			o.AddToCell2(StringResources.StringTable.GetString(4206));
			o.AddToCell2(StringResources.StringTable.GetString(16));
			o.AddToCell2(StringResources.StringTable.GetString(66));
			o.AddToCell2(StringResources.StringTable.GetString(330));
			return result;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteQtxm(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			iTextSharp.text.Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(14588), 1, globalCache.chap);
			// The 18-point style-1 font is active only for the heading paragraph. The reset to 9
			// points covers the rest.
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(14588)), section);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(108));
			iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(122) + globalCache.strDwgcBH + StringResources.StringTable.GetString(128));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			iTextSharp.text.pdf.PdfPTable pdfPTable = QtxmReportHelper.CreateTable(pdfGenerate);
			double num = 0.0;
			// The XPath from the table runs over the whole cached document and gives a flat list,
			// so no group nesting is handled here. Each selected node must be an element for the
			// cast below.
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes(StringResources.StringTable.GetString(18906));
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				XmlElement xmlElement = (XmlElement)xmlNode;
				// Rows are kept unless this attribute equals the string at 242, which is the same
				// string used as the empty-amount fallback.
				if (xmlElement.GetAttribute(StringResources.StringTable.GetString(5550)) != StringResources.StringTable.GetString(242))
				{
					num += Convert.ToDouble((xmlElement.GetAttribute(StringResources.StringTable.GetString(234)) == "") ? StringResources.StringTable.GetString(242) : xmlElement.GetAttribute(StringResources.StringTable.GetString(234)));
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(4306)));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(194)), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(234))), 1, 1);
					// The last column uses AddToCell2, not the left-aligned call used for the
					// second column.
					pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(674)));
				}
			}
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(248), 1, 2);
			// The total is rounded to two places away from zero, so a sum of 0.625 becomes 0.63.
			// Row amounts are not rounded.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			// The table is added only once it holds the header, every kept row and the total.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
