/*
 * Writes the price-composition section: two title paragraphs, a project-name line, and a
 * six-column table with one row per XML node from globalCache. As each row is written, one
 * attribute is parsed as a decimal and added to a running sum. After the loop, two six-cell footer
 * rows are appended; the first shows 1 minus that sum. The third-round column stays blank in each
 * data row. Cells go through PDFGenerate with no table reference, so CreateTableHead runs first
 * and the table joins the section only after both footer rows are written.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace PdfReports3
{
	public class PaymentSummaryAltWriter
	{
		/// <summary>
		/// Six widths and six headers; every data row and footer row below must supply exactly six
		/// cells.
		/// </summary>
		private static PdfPTable CreateTableHead(PDFGenerate pDFGenerate)
		{
			pDFGenerate.SetFont(BaseFont.TIMES_ROMAN, 9f);
			float[] widths = new float[6]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable result = pDFGenerate.CreatePDFTable(6, widths);
			result.HeaderRows = 1;
			pDFGenerate.AddToCell2("序号");
			pDFGenerate.AddToCell2("投标人名称");
			pDFGenerate.AddToCell2("投标报价（首轮）");
			pDFGenerate.AddToCell2("投标报价（二轮）");
			pDFGenerate.AddToCell2("投标报价（三轮）");
			pDFGenerate.AddToCell2("备注");
			return result;
		}

		public static void WriteCbrJgzs(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			Section child = pdfGenerate.CreateSection("投标人价格组成", 1, globalCache.chap);
			pdfGenerate.SetFont(BaseFont.TIMES_ROMAN, 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "1) 价格组成及下浮系数部分"), child);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "表4：投标人价格组成"), child);
			pdfGenerate.SetFont(BaseFont.TIMES_ROMAN, 9f);
			Phrase element = pdfGenerate.CreatePhrase("项目名称：");
			Chunk content = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(element, content), child);
			PdfPTable item = CreateTableHead(pdfGenerate);
			// num holds the sum of the parsed values over all rows and feeds the first footer row.
			decimal num = 0m;
			decimal d4 = 0.0m;
			int num2 = 1;
			XmlNodeList xmlNodeList = globalCache.ReadNodes(StringResources.StringLookup.FgcKMb7oDK(3080));
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				XmlElement xmlElement = (XmlElement)xmlNode;
				pdfGenerate.AddToCell2((num2++).ToString());
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)) + StringResources.StringLookup.FgcKMb7oDK(2916) + xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3216)), 0, StringResources.StringLookup.FgcKMb7oDK(2922), 1, 1);
				// An empty attribute is replaced by a looked-up fallback before Convert.ToDecimal.
				// A non-numeric value throws FormatException, and the parse follows the current
				// culture.
				decimal value = Convert.ToDecimal(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3230)) == "" ? StringResources.StringLookup.FgcKMb7oDK(510) : xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3230)));
				num += value;
				// The shown cell formats the raw attribute, so an empty attribute displays
				// ConvertJE of an empty string, while the sum uses the fallback value.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3230))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3246))), 1, 1);
				// The third-round cell is written empty so that each row still has six cells.
				pdfGenerate.AddToCell2_Right("", 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3298)), 1, 1);
			}
			// First footer row: a blank cell, a label, the remainder, then three blanks, six cells
			// in all.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(3022));
			// Example: row values 0.3 and 0.5 give num = 0.8, so d4 = 0.2; a sum above 1 makes d4
			// negative.
			d4 = decimal.One - num;
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(d4.ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// Second footer row: a blank cell, a label, a ConvertJE-formatted looked-up value,
			// then three blanks.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2(StringResources.StringLookup.FgcKMb7oDK(344));
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(StringResources.StringLookup.FgcKMb7oDK(3074)).ToString(), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(item, child);
			pdfGenerate.NewSectionPage(child);
		}
	}
}
