/*
 * Builds one PDF section: a titled section under globalCache.chap, a project-name line, and a
 * nine-column table with one row per XML node that globalCache.ReadNodes returns. All layout goes
 * through the shared PDFGenerate object, so the order of calls matters. The font must be set
 * before the text it styles. AddToCell2 takes no table argument, so CreateTableHead must run
 * before any row cells are added. The filled table is attached to the section only after the loop,
 * and then a new section page is started.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;

namespace PdfReports3
{
	public class DetailListWriter
	{
		/// <summary>
		/// Sets the 9pt font, creates the nine-column table and writes the nine header cells as its
		/// first row. Each data row must then add exactly nine cells, or later rows fall out of
		/// line with the headers.
		/// </summary>
		private static PdfPTable CreateTableHead(PDFGenerate pDFGenerate)
		{
			pDFGenerate.SetFont(BaseFont.TIMES_ROMAN, 9f);
			float[] widths = new float[9]
			{
				1f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable result = pDFGenerate.CreatePDFTable(9, widths);
			// With HeaderRows = 1, iTextSharp repeats the header row at the top of each page the
			// table spans.
			result.HeaderRows = 1;
			pDFGenerate.AddToCell2("序号");
			pDFGenerate.AddToCell2("投标人名称");
			pDFGenerate.AddToCell2("总报价");
			pDFGenerate.AddToCell2("已完成工程费");
			pDFGenerate.AddToCell2("招标控制价");
			pDFGenerate.AddToCell2("投标函价格下浮率");
			pDFGenerate.AddToCell2("二轮报价");
			pDFGenerate.AddToCell2("三轮报价");
			pDFGenerate.AddToCell2("备注");
			return result;
		}

		public static void WriteCbrZjxx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			Section child = pdfGenerate.CreateSection("投标人总价信息", 1, globalCache.chap);
			pdfGenerate.SetFont(BaseFont.TIMES_ROMAN, 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "1) 价格组成及下浮系数部分"), child);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "表6: 投标人总价信息"), child);
			pdfGenerate.SetFont(BaseFont.TIMES_ROMAN, 9f);
			Phrase element = pdfGenerate.CreatePhrase("项目名称：");
			Chunk content = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(element, content), child);
			PdfPTable item = CreateTableHead(pdfGenerate);
			// The length of this list is the number of data rows; an empty list leaves a table
			// with only its header row.
			XmlNodeList xmlNodeList = globalCache.ReadNodes(StringResources.StringLookup.FgcKMb7oDK(3692));
			// The row number starts at 1 and rises by one per node, so it always equals i + 1.
			int num = 1;
			for (int i = 0; i < xmlNodeList.Count; i++)
			{
				XmlNode xmlNode = xmlNodeList[i];
				// The cast needs every node to be an element; any other node type throws
				// InvalidCastException.
				XmlElement xmlElement = (XmlElement)xmlNode;
				pdfGenerate.AddToCell2((num++).ToString());
				// The name cell joins two attributes with a looked-up separator. GetAttribute
				// returns an empty string for a missing attribute, so a missing part leaves the
				// separator alone at that end.
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3204)) + StringResources.StringLookup.FgcKMb7oDK(2916) + xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3216)), 0, StringResources.StringLookup.FgcKMb7oDK(2922), 1, 1);
				pdfGenerate.AddToCell2(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3808)));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3820))), 1, 1);
				// This is the only numeric column printed as stored, without going through
				// ConvertJE.
				pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3840)), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3868))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3900))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3920))), 1, 1);
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute(StringResources.StringLookup.FgcKMb7oDK(3298)), 1, 1);
			}
			// The table enters the section only after the loop, so all nine-cell rows are already
			// in it.
			pdfGenerate.AddInSection(item, child);
			pdfGenerate.NewSectionPage(child);
		}
	}
}
