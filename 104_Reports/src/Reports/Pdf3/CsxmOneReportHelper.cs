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
	/// Builds one report section from the cached XML. It writes four cells for each row whose
	/// attribute matches one value, then a closing row with their rounded total.
	/// </summary>
	public class CsxmOneReportHelper
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate o)
		{
			o.SetFont(StringResources.StringTable.GetString(0), 9f);
			// The relative widths 3:5:2:2 add up to 12. The columns therefore take 25%, about
			// 41.7%, about 16.7% and about 16.7% of the table width.
			float[] widths = new float[]
			{
				3f,
				5f,
				2f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable pdfPTable = o.CreatePDFTable(4, widths);
			// The first row is marked as a header, which iTextSharp repeats when the table breaks
			// across pages.
			pdfPTable.HeaderRows = 1;
			// Header cells are added through the generator, not through the returned table. The
			// row loop uses the same calls, so these four cells and each later group of four fill
			// the columns in call order.
			o.AddToCell2(StringResources.StringTable.GetString(4206));
			o.AddToCell2(StringResources.StringTable.GetString(16));
			o.AddToCell2(StringResources.StringTable.GetString(66));
			o.AddToCell2(StringResources.StringTable.GetString(330));
			return pdfPTable;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteCsxm1(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			// Builds a new section under globalCache.chap, titled with the same string as the
			// heading paragraph below.
			iTextSharp.text.Section section = pdfGenerate.CreateSection(StringResources.StringTable.GetString(18794), 1, globalCache.chap);
			// The 18-point style-1 setting applies while the heading is made. Setting it back to 9
			// points before the phrase, chunk and table keeps them small.
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, StringResources.StringTable.GetString(18794)), section);
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f);
			iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.GetString(108));
			iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + StringResources.StringTable.GetString(122) + globalCache.strDwgcBH + StringResources.StringTable.GetString(128));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			iTextSharp.text.pdf.PdfPTable pdfPTable = CsxmOneReportHelper.CreateTable(pdfGenerate);
			// Running total of the parsed amounts. It stays 0 when nothing matches, and the total
			// row is still written.
			double num = 0.0;
			// ReadNode_Temp must return a node, because a null result throws at ChildNodes.
			XmlNode xmlNode = globalCache.ReadNode_Temp(StringResources.StringTable.GetString(16940));
			foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
			{
				// The cast runs on every child before the name test. Each child must be an
				// element, so a comment or text node throws InvalidCastException here.
				XmlElement xmlElement = (XmlElement)xmlNode2;
				// A child with this name is a group. Only its own children are tested as rows, one
				// level deep, and the group's attributes are never read.
				if (xmlNode2.LocalName == StringResources.StringTable.GetString(16902))
				{
					foreach (XmlElement xmlElement2 in xmlNode2.ChildNodes)
					{
						if (xmlElement2.GetAttribute(StringResources.StringTable.GetString(5550)) == StringResources.StringTable.GetString(4718))
						{
							num += Convert.ToDouble((xmlElement2.GetAttribute(StringResources.StringTable.GetString(6302)) == "") ? StringResources.StringTable.GetString(242) : xmlElement2.GetAttribute(StringResources.StringTable.GetString(6302)));
							pdfGenerate.AddToCell2(xmlElement2.GetAttribute(StringResources.StringTable.GetString(4306)));
							pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringResources.StringTable.GetString(194)), 1, 1);
							// The shown amount is the raw attribute passed through ConvertJE, not
							// the parsed number.
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute(StringResources.StringTable.GetString(6302))), 1, 1);
							pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute(StringResources.StringTable.GetString(674)), 1, 1);
						}
					}
				}
				else
				{
					if (xmlElement.GetAttribute(StringResources.StringTable.GetString(5550)) == StringResources.StringTable.GetString(4718))
					{
						num += Convert.ToDouble((xmlElement.GetAttribute(StringResources.StringTable.GetString(6302)) == "") ? StringResources.StringTable.GetString(242) : xmlElement.GetAttribute(StringResources.StringTable.GetString(6302)));
						pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringTable.GetString(4306)));
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(194)), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringTable.GetString(6302))), 1, 1);
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringTable.GetString(674)), 1, 1);
					}
				}
			}
			// The closing row uses three calls: a label with arguments 1 and 2, the total, and an
			// empty cell. A data row uses four calls.
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(248), 1, 2);
			// Midpoints round away from zero, so a binary-exact sum of 0.125 becomes 0.13 rather
			// than 0.12. Only this total is rounded.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			// The table joins the section only after every row and the total are in place.
			pdfGenerate.AddInSection(pdfPTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
