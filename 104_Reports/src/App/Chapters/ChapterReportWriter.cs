/*
 * Writes one PDF chapter: a title, a line built from cach.strDwgcMC and cach.strDwgcBH, and a
 * four-column table with one row per XML node plus a total row. WriteChapter calls
 * CreateHeaderTable for row 0, then AddRow once per node and once more for the total. Every call
 * goes through the same PDFGenerate, so the order of the calls is the layout.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Xml;
using ElvaLio;

namespace App.Chapters
{
	internal class ChapterReportWriter
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateHeaderTable(PDFGenerate o)
		{
			o.SetFont(StringResources.StringResources.eHuhZ2K3oY(1366), 10f, 1);

			iTextSharp.text.pdf.PdfPTable o1;
// The widths sum to 9, so as relative widths the second column takes 4/9 of the table and the
// first 1/9.
float[] ws;
ws = new float[4];
ws[0] = 1f;
ws[1] = 4f;
ws[2] = 2f;
ws[3] = 2f;
o1 = o.CreatePDFTable(4, ws);
			o.AddToCell2(StringResources.StringResources.eHuhZ2K3oY(120622), 0, 0, 1, 1, 1);
			o.AddToCell2(StringResources.StringResources.eHuhZ2K3oY(3270), 0, 1, 1, 1, 1);
			o.AddToCell2(StringResources.StringResources.eHuhZ2K3oY(1394), 0, 2, 1, 1, 1);
			o.AddToCell2(StringResources.StringResources.eHuhZ2K3oY(5178), 0, 3, 1, 1, 1);
			return o1;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void AddRow(PDFGenerate o, string sFWJHLXMC, int i, string sFWJMC, double dCBJE, string sBZ)
		{
			o.SetFont(StringResources.StringResources.eHuhZ2K3oY(1366), 11f);
			o.AddToCell2(sFWJHLXMC, i, 0, 1, 1, 1, 1);
			o.AddToCell2(sFWJMC, i, 1, 1, 1, 0, 1);
			// double.ToString formats the amount with the current culture.
			o.AddToCell2(dCBJE.ToString(), i, 2, 1, 1, 2, 1);
			o.AddToCell2(sBZ, i, 3, 1, 1, 2, 1);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteChapter(PDFGenerate o, GlobalCache cach)
		{
			string str;
			string str2;
			string sBZ = "";
			// Starts at 1 because the header fills row 0. After the loop it is one past the last
			// data row, which is where the total row goes.
			int i = 1;
			double @double = 0.0;
			double num = 0.0;
			Chapter @chapter = o.CreateChapter(StringResources.StringResources.eHuhZ2K3oY(3052));
			o.SetFont(StringResources.StringResources.eHuhZ2K3oY(8558), 16f, 1);
			o.AddInChapter(o.CreateParagraph(1, StringResources.StringResources.eHuhZ2K3oY(3052)), @chapter);
			o.SetFont(StringResources.StringResources.eHuhZ2K3oY(8558), 12f, 1);
			Phrase phrase = o.CreatePhrase(StringResources.StringResources.eHuhZ2K3oY(1454));
			o.SetFont(StringResources.StringResources.eHuhZ2K3oY(8566), 12f);
			// The two cached values are joined with resource strings placed between them and after
			// them.
			Chunk ck = o.CreateChunk(cach.strDwgcMC + StringResources.StringResources.eHuhZ2K3oY(1468) + cach.strDwgcBH + StringResources.StringResources.eHuhZ2K3oY(1474));
			o.AddInChapter(o.AddChunk(phrase, ck), @chapter);
			iTextSharp.text.pdf.PdfPTable table = ChapterReportWriter.CreateHeaderTable(o);
			o.SetFont(StringResources.StringResources.eHuhZ2K3oY(1366), 11f);
			XmlNodeList xmlNodeList = cach.ReadNodes(StringResources.StringResources.eHuhZ2K3oY(120630));
			foreach (XmlElement element in xmlNodeList)
			{
				str2 = element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(34956));
				str = element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(34));
				// An empty amount is swapped for a resource string before parsing. Any other
				// non-numeric text makes double.Parse throw, which stops the chapter.
				@double = double.Parse((element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(5464)) == "") ? StringResources.StringResources.eHuhZ2K3oY(1544) : element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(5464)));
				sBZ = element.GetAttribute(StringResources.StringResources.eHuhZ2K3oY(5302));
				// For example, amounts 2, 3.5 and 4.5 fill rows 1 to 3 and give 10 on total row 4.
				num += @double;
				ChapterReportWriter.AddRow(o, str2, i, str, @double, sBZ);
				i++;
			}
			// The total row has blank first and last cells and puts the running sum in the amount
			// column.
			ChapterReportWriter.AddRow(o, "", i, StringResources.StringResources.eHuhZ2K3oY(120676), num, "");
			o.AddInChapter(table, @chapter);
			o.AddInChapter(@chapter, true);
		}
	}
}
