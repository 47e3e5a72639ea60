/*
 * Writes a standalone PDF chapter built around a thirteen-column table with a two-row header. The
 * table has one row for each child of a node read from globalCache, then a closing total row.
 * WriteFbfx first adds a bold title and a text line, then builds the header through CreateTable1
 * and resets the font for the body. While writing each row, it adds two attributes into running
 * decimal totals. Those totals appear in the last row under the same columns. The finished table
 * goes into the chapter, and the chapter is handed to pdfGenerate last.
 */
using System.Xml;
using Alvorio.ZTB.Core;

namespace PdfReports3
{
	public class FbfxChapterWriter
	{
		private static iTextSharp.text.pdf.PdfPTable CreateTable1(PDFGenerate pdfGenerate)
		{

			pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9, iTextSharp.text.Font.BOLD);
			// Thirteen relative widths, one for each of the 13 columns passed to CreatePDFTable.
			// The two arrays must stay the same length if a column is added or removed.
			var widths = new float[] { 2, 3, 3, 2, 2, 2, 2, 2, 2, 2,2,4,2};
			var table1 = pdfGenerate.CreatePDFTable(13, widths);
			// HeaderRows is 2 because 26 header cells follow, 13 for each header row, and both
			// rows are treated as the table header.
			table1.HeaderRows = 2; // this is the end of the table header

            // The cells go into the current table inside pdfGenerate, not through table1. Their
            // order therefore fixes the column positions, with 13 cells making one full row.
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(5910));// big line
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(6016));// big line
          	pdfGenerate.AddToCell2(StringResources.StringTable.Get(6054));// big line
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(22600));// big line
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(22606));// big line
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(22612));// big line
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(30020));// big line
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(30026));// big line
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(30032));// big line
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(30038));// big line
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(30044));// big line
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(30052));// big line
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(30060));// big line
		    
            // The second header row begins here, covering cells 14 through 26. It shares its
            // column slots with the first row above.
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(8));
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(6564));// detail under biglines
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(8892));// detail under biglines
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(3628));// detail under biglines
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(17242));// detail under biglines
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(30068));// detail under biglines
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(30082));// detail under biglines
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(30096));// detail under biglines
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(30118));// detail under biglines
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(30138));// detail under biglines
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(30160));// detail under biglines
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(23234));// detail under biglines
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(330));// detail under biglines
		    
			return table1;
		}

        public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			// Unlike the section writers, this creates its own Chapter instead of a section under
			// globalCache.chap.
			iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter(StringResources.StringTable.Get(16246));
			pdfGenerate.SetFont(StringResources.StringTable.Get(0), 18, iTextSharp.text.Font.BOLD);
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringResources.StringTable.Get(16246)), chapter);

			pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9);
            // The phrase and the chunk are built from the same string, Get(630), and joined by
            // AddChunk.
            var phrase = pdfGenerate.CreatePhrase(StringResources.StringTable.Get(630));
            var chunk = pdfGenerate.CreateChunk(StringResources.StringTable.Get(630));
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);

			var pdfTable1 = CreateTable1(pdfGenerate);

			pdfGenerate.SetFont(StringResources.StringTable.Get(0), 9);

			// Reads through ReadNode, not the ReadNode_Temp used by the section writers.
			var xmlFbfx = globalCache.ReadNode(StringResources.StringTable.Get(30180));
			// Running totals for the tenth and eleventh columns. They start at zero and are
			// updated once for each child row.
			decimal dec1;
			dec1 = 0;
			decimal dec2;
			dec2 = 0;
			// Every child must be an element, because the cast throws on comments or text nodes.
			// Each iteration adds exactly 13 cells so that rows stay aligned.
			foreach (XmlNode item in xmlFbfx.ChildNodes)
			{
				var xe = (XmlElement)item;
				pdfGenerate.AddToCell2(xe.GetAttribute(StringResources.StringTable.Get(622)));
				pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringResources.StringTable.Get(194)), 1, 1);
				pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringResources.StringTable.Get(636)), 1, 1);
				pdfGenerate.AddToCell2(xe.GetAttribute(StringResources.StringTable.Get(900)));
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.Get(908))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.Get(30214))), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.Get(30226))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.Get(30234))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.Get(30252))), 1, 1);
                // Columns 10 and 11 show the 30270 and 30288 attributes, which are the same two
                // attributes summed into dec1 and dec2 below.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.Get(30270))), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute(StringResources.StringTable.Get(30288))), 1, 1);
				pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringResources.StringTable.Get(30306)), 1, 1);
				pdfGenerate.AddToCell2_Left(xe.GetAttribute(StringResources.StringTable.Get(674)), 1, 1);
                // An empty attribute is swapped for Get(242) before conversion. For example, two
                // rows carrying 10.5 and 4 give dec1 = 14.5, which the total row prints through
                // ConvertJE.
                dec1 = dec1 + PDFCommon.ToDecimal(xe.GetAttribute(StringResources.StringTable.Get(30270)) == "" ? StringResources.StringTable.Get(242) : xe.GetAttribute(StringResources.StringTable.Get(30270)), decimal.Zero);
				dec2 = dec2 + PDFCommon.ToDecimal(xe.GetAttribute(StringResources.StringTable.Get(30288)) == "" ? StringResources.StringTable.Get(242) : xe.GetAttribute(StringResources.StringTable.Get(30288)), decimal.Zero);
			}
			//print total
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2(StringResources.StringTable.Get(248));
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dec1.ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dec2.ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);

			// Chapter derives from Section in iTextSharp, so AddInSection accepts it. The table is
			// placed in the chapter before the chapter itself is passed on.
			pdfGenerate.AddInSection(pdfTable1, chapter);

			pdfGenerate.AddInChapter(chapter, true);
		}
	}
}
