/*
 * Builds the empty header of a nine-column PDF table with a bold 9-point font. It adds six plain
 * header cells through pdfGenerate, then a nested three-column table with a title over three
 * subheadings as the last cell.
 */
using System.Xml;
namespace PdfReports2
{
	public partial class FbfxReport
	{
		private static global::iTextSharp.text.pdf.PdfPTable CreateTable(global::Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(StringResources.StringTable.GetString(0), 9f, 1);
			// The widths sum to 22, so the first column gets 1/22 of the table width and each 4f
			// column gets 4/22.
			float[] widths = new float[] { 1f, 3f, 4f, 4f, 2f, 2f, 2f, 2f, 2f };
			global::iTextSharp.text.pdf.PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(9, widths);
			// iTextSharp repeats this first row at the top of each new page.
			pdfPTable.HeaderRows = 1;
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(102));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(4434));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(144));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(5118));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(4554));
			pdfGenerate.AddToCell2(StringResources.StringTable.GetString(1332));
			// These three equal widths match the three trailing 2f columns of the outer table.
			widths = new float[] { 2f, 2f, 2f };
			global::iTextSharp.text.pdf.PdfPTable pdfPTable2 = pdfGenerate.CreatePDFTable(widths);
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(4568), 1, 3));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(5130)));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(5154)));
			pdfPTable2.AddCell(pdfGenerate.CreateCell2(StringResources.StringTable.GetString(13732)));
			// The six single cells plus this nested table spanning three columns fill exactly the
			// nine columns of the header row.
			pdfGenerate.AddToCell2(pdfPTable2, 1, 3);
			return pdfPTable;
		}

	}
}
