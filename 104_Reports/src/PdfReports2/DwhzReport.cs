/*
 * Builds one chapter of a PDF report. The chapter holds a title, a label followed by the value of
 * globalCache.strXMMC, and a five-column table with one row per package node read from the global
 * cache, plus a totals row. WriteDwhz runs the steps in order: it creates the chapter, calls
 * CreateTable to set up the table and its header, and calls WriteRows to write the data and totals
 * cells. WriteRows never receives the table; it writes every cell through pdfGenerate, between
 * CreateTable and adding the table to the chapter.
 */
using System;
using System.Data;
using System.Xml;
using StringResources;

namespace PdfReports2
{

	public class DwhzReport
	{
		private static iTextSharp.text.pdf.PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate o)
		{
			o.SetFont(StringTable.GetString(0), 9f, 1);
			// Relative widths: the narrow first column holds the row number and the widest second
			// column holds the package name.
			float[] widths = new float[5] {1,5,3,2,2};
			iTextSharp.text.pdf.PdfPTable result = o.CreatePDFTable(5,widths);
			// iTextSharp repeats the first row as a header on every page when the table splits
			// across pages.
			result.HeaderRows = 1;

			o.AddToCell2(StringTable.GetString(8));

            o.AddToCell2(StringTable.GetString(5346));
            o.AddToCell2(StringTable.GetString(66));

			// The last two columns share one header cell. A two-column subtable puts a label
			// spanning both columns above two sub-labels, and it is added as one cell spanning two
			// columns, which gives five header columns.
			widths = new float[2]{2,2};
			iTextSharp.text.pdf.PdfPTable subtable = o.CreatePDFTable(widths);
			subtable.AddCell(o.CreateCell2(StringTable.GetString(5362), 1, 2));
			subtable.AddCell(o.CreateCell2(StringTable.GetString(5378)));
			subtable.AddCell(o.CreateCell2(StringTable.GetString(5388)));

			o.AddToCell2(subtable, 1, 2);

			return result;
		}

        private static void WriteRows(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            // Row numbers start at 1.
            int i = 1;
            decimal firstTotal = 0m;
            decimal secondTotal = 0m;
            decimal thirdTotal = 0m;

            var packageNodes = globalCache.ReadNodes(StringTable.GetString(5428));
            foreach (XmlNode packageNode in packageNodes)
            {
                XmlElement packageElement = (XmlElement)packageNode;

                pdfGenerate.AddToCell2((i++).ToString());
                pdfGenerate.AddToCell2_Left(packageElement.GetAttribute(StringTable.GetString(5482)), 1, 1);

                // The three values are reset for each package and shown in the last three columns.
                decimal firstValue = 0;
                decimal secondValue = 0;
                decimal thirdValue = 0;
                foreach (XmlNode contentNode in packageNode.SelectNodes(StringTable.GetString(5498)))
                {
                    XmlElement contentElement = (XmlElement)contentNode;

                    // The content's type attribute chooses the column. For the first and third
                    // columns the last matching content wins, while the second column is summed.
                    // An empty attribute is replaced by a fixed table string before
                    // Convert.ToDecimal, which throws on text that is not numeric.
                    if (contentElement.GetAttribute(StringTable.GetString(4644)) == StringTable.GetString(4976))
                        firstValue = Convert.ToDecimal(contentElement.GetAttribute(StringTable.GetString(234)) == "" ? StringTable.GetString(242) : contentElement.GetAttribute(StringTable.GetString(234)));
                    else if (contentElement.GetAttribute(StringTable.GetString(4644)) == StringTable.GetString(696))
                        secondValue += Convert.ToDecimal(contentElement.GetAttribute(StringTable.GetString(4658)) == "" ? StringTable.GetString(242) : contentElement.GetAttribute(StringTable.GetString(4658)));
                    else if (contentElement.GetAttribute(StringTable.GetString(4644)) == StringTable.GetString(4826))
                        thirdValue = Convert.ToDecimal(contentElement.GetAttribute(StringTable.GetString(234)) == "" ? StringTable.GetString(242) : contentElement.GetAttribute(StringTable.GetString(234)));
                }

                // Item nodes of one kind also add their amount to the second column.
                foreach (XmlNode itemNode in packageNode.SelectNodes(StringTable.GetString(5524)))
                {
                    XmlElement itemElement = (XmlElement)itemNode;
                    if (itemElement.GetAttribute(StringTable.GetString(5550)) == StringTable.GetString(4718))
                    {
                        secondValue += Convert.ToDecimal(itemElement.GetAttribute(StringTable.GetString(234)) == "" ? StringTable.GetString(242) : itemElement.GetAttribute(StringTable.GetString(234)));
                    }
                }

                // Rounded to two places with midpoints away from zero, so 2.345 shows as 2.35.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(firstValue, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(secondValue, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(thirdValue, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                // Totals add up the unrounded values, so they can differ from the sum of the shown
                // cells: 0.005 twice shows 0.01 twice but totals 0.01.
                firstTotal += firstValue;
                secondTotal += secondValue;
                thirdTotal += thirdValue;
            }

            // The label spans the first two columns, so the three totals line up under the value
            // columns.
            pdfGenerate.AddToCell2(StringTable.GetString(248), 1, 2);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(firstTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(secondTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(thirdTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
        }

		public static void WriteDwhz(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			iTextSharp.text.Chapter Chapter = pdfGenerate.CreateChapter(StringTable.GetString(5402));

			pdfGenerate.SetFont(StringTable.GetString(0), 18f, 1);
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, StringTable.GetString(5402)), Chapter);

			pdfGenerate.SetFont(StringTable.GetString(0), 9f);
			iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase(StringTable.GetString(108));
			iTextSharp.text.Chunk chunkbt = pdfGenerate.CreateChunk(globalCache.strXMMC);
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunkbt), Chapter);

			iTextSharp.text.pdf.PdfPTable table = CreateTable(pdfGenerate);

			// CreateTable left the font in the form with the extra style argument, so it is set
			// back to plain 9-point before the body rows.
			pdfGenerate.SetFont(StringTable.GetString(0), 9f);

            WriteRows(pdfGenerate, globalCache);

			pdfGenerate.AddInChapter(table, Chapter);
			pdfGenerate.AddInChapter(Chapter, true);
		}
	}
}
