/*
 * Builds a one-chapter PDF report. It loads the cached XML and opens a document at the cached
 * path. A chapter stored on globalCache is then filled from XML nodes by ChapterWriter.WriteHWQD
 * and added to the document. The owner form is told of completion only on the success path.
 */
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using qEwrB5IUuZlGWhflAQI;
using TB;

namespace gYvxVXCNRs1y4xPUeH;

internal class ListReportGenerator
{
	private ElvaLio.TELLANOCreate owner;

	public ListReportGenerator(ElvaLio.TELLANOCreate o)
	{
		owner = null;
		owner = o;
	}

	public void GenerateReport(string arg1, string arg2, string arg3, string arg4, string arg5, PDFGenerate obj, ElvaLio.GlobalCache globalCache)
	{
		FileStream fileStream = null;
		globalCache.InitXML(globalCache.strXml);
		try
		{
			// On a null writer this returns early, and finally still closes any stream that was
			// opened.
			obj.Pdfwriter = obj.NewDocumentFor416(globalCache.strPath, out fileStream);
			if (obj.Pdfwriter == null)
			{
				return;
			}
			obj.OpenPdf();
			globalCache.chap = obj.CreateChapter(LocalizedText.MuV2yQci95(118710));
			globalCache.chap.BookmarkTitle = LocalizedText.MuV2yQci95(118710);
			XmlNodeList nodes = globalCache.ReadNodes(LocalizedText.MuV2yQci95(118722));
			ChapterWriter.WriteHWQD(nodes, obj, globalCache);
			obj.AddInChapter(globalCache.chap, true);
			Application.DoEvents();
		}
		catch (DocumentException ex)
		{
			MessageBox.Show(ex.ToString());
			return;
		}
		finally
		{
			// The file is closed after the chapter is added, and also on a DocumentException,
			// which skips only the report.
			if (obj.Pdfwriter != null)
				obj.ClosePdf();
			if (fileStream != null)
				fileStream.Close();
		}
		// Both early returns skip this line, and other exception types propagate past it.
		ReportProgress(100, LocalizedText.MuV2yQci95(118776), "");
	}

	private void ReportProgress(int o, string s, string x)
	{
		owner.ShowLbl(o, s, x);
	}
}
