/*
 * Appends every page of the PDF at cache.strPdfPath to the output as a new chapter, drawing each
 * imported page onto its own output page. If the file is missing, a message box is shown and
 * nothing is added.
 */
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
namespace vgFwQSbePuFqjelvYdE
{
	internal class CoverPageImporter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void ImportPages(PDFGenerate pdf, PdfWriterDialog.GlobalCache cache)
		{
			if (!File.Exists(cache.strPdfPath))
			{
				MessageBox.Show(StringLookup.StringResources.GetString(169228), StringLookup.StringResources.GetString(169260), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			Chapter chapter = pdf.CreateChapter(StringLookup.StringResources.GetString(8022));
			pdf.AddInChapter(chapter, true);
			PdfReader pdfReader = new PdfReader(cache.strPdfPath);
			Rectangle pageSize = pdfReader.GetPageSize(1);
			float width = pageSize.Width;
			float height = pageSize.Height;
			PdfContentByte directContent = cache.pdfWriter.DirectContent;
			// iTextSharp numbers pages from 1, so the loop runs from 1 through NumberOfPages; each
			// page is drawn at the origin of the current page before NewPage moves on.
			for (int j = 1; j <= pdfReader.NumberOfPages; j++)
			{
				PdfImportedPage importedPage = cache.pdfWriter.GetImportedPage(pdfReader, j);
				directContent.AddTemplate(importedPage, 0f, 0f);
				pdf.NewPage();
			}
			pdfReader.Close();
		}
	}
}
