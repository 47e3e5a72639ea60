/*
 * Builds one chapter of a PDF report from XML read through the cache. The chapter has a heading, a
 * line carrying an attribute of the first title node, and a four-column table of item rows
 * followed by five summary rows. CreateItemTable writes the header cells, and
 * WriteChapterWithTotals then writes the body cells through the same generator object, so the two
 * must run in that order and the cells go in row by row. A font set on the generator applies to
 * every cell written after it.
 */
using System.Runtime.CompilerServices;

namespace PdfChapters
{
	internal class PdfChapterWriter
	{
		/// <summary>
		/// Creates the table and writes its four header cells through the generator, so body cells
		/// added by the caller afterwards follow the header.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static iTextSharp.text.pdf.PdfPTable CreateItemTable(Alvorio.ZTB.Core.PDFGenerate o)
		{
			o.SetFont(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(1932), 9f, 1);
			// The width ratios 1:2:5:2 give the third column the most room; that column receives
			// the left-aligned item text.
			float[] widths = new float[]
			{
				1f,
				2f,
				5f,
				2f
			};
			iTextSharp.text.pdf.PdfPTable t = o.CreatePDFTable(4, widths);
			o.AddToCell2(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(1940));
			o.AddToCell2(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4734));
			o.AddToCell2(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4742));
			o.AddToCell2(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(1960));
			return t;
		}

		/// <summary>
		/// The table is attached to the chapter, and the chapter passed on, only in the last two
		/// calls, after every row has been written.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteChapterWithTotals(Alvorio.ZTB.Core.PDFGenerate o, ElvaLio.GlobalCache cache)
		{
			string headerValue = "";
			System.Xml.XmlNodeList titleNodes = cache.ReadNodes(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4534));
			// This needs at least one title node that carries the attribute. An empty list makes
			// the indexer return null, and a missing attribute gives a null entry; either way a
			// NullReferenceException is thrown.
			headerValue = titleNodes[0].Attributes[iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4186)].Value;
			iTextSharp.text.Chapter chapter = o.CreateChapter(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4340));
			o.SetFont(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(1932), 18f, 1);
			o.AddInChapter(o.CreateParagraph(1, iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4340)), chapter);
			o.SetFont(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(1932), 9f);
			iTextSharp.text.Phrase p = o.CreatePhrase(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2032));
			iTextSharp.text.Chunk c = o.CreateChunk(headerValue);
			o.AddInChapter(o.AddChunk(p, c), chapter);
			iTextSharp.text.pdf.PdfPTable table = PdfChapterWriter.CreateItemTable(o);
			o.SetFont(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(1932), 9f);
			System.Xml.XmlNodeList amountNodes = cache.ReadNodes(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4898));
			decimal finalAmount = 0m;
			decimal secondValue = 0m;
			decimal rate = 0m;
			decimal deduction = 0m;
			decimal fifthValue = 0m;
			decimal sixthValue = 0m;
			// Each pass overwrites all six values, so only the last element counts, and with no
			// elements they stay 0. An empty attribute is swapped for a fixed fallback string
			// before conversion, and a non-numeric value makes Convert.ToDecimal throw a
			// FormatException.
			foreach (System.Xml.XmlElement amountElement in amountNodes)
			{
				finalAmount = System.Convert.ToDecimal((amountElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4934)) == "") ? iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2224) : amountElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4934)));
				secondValue = System.Convert.ToDecimal((amountElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4946)) == "") ? iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2224) : amountElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4946)));
				rate = System.Convert.ToDecimal((amountElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4962)) == "") ? iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2224) : amountElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4962)));
				deduction = System.Convert.ToDecimal((amountElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4978)) == "") ? iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2224) : amountElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4978)));
				fifthValue = System.Convert.ToDecimal((amountElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4992)) == "") ? iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2224) : amountElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4992)));
				sixthValue = System.Convert.ToDecimal((amountElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(5006)) == "") ? iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2224) : amountElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(5006)));
			}
			System.Xml.XmlNodeList itemNodes = cache.ReadNodes(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4374));
			int rowIndex = 1;
			string lastKey = "";
			string firstKey = "";
			decimal itemTotal = 0m;
			// Each item writes four cells: its row number, a key, left-aligned text and a
			// right-aligned amount. The same amount, with the same empty-string fallback, is
			// summed into itemTotal, so the total row matches the amounts shown.
			foreach (System.Xml.XmlElement itemElement in itemNodes)
			{
				o.AddToCell2(rowIndex.ToString());
				o.AddToCell2(itemElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(5016)));
				// Only the first row sets firstKey, while lastKey is overwritten on every row.
				// With no items, both keys stay empty and itemTotal stays 0.
				if (rowIndex == 1)
				{
					firstKey = System.Convert.ToString((itemElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(5016)) == "") ? iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2224) : itemElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(5016)));
				}
				lastKey = System.Convert.ToString((itemElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(5016)) == "") ? iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2224) : itemElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(5016)));
				o.AddToCell2_Left(itemElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(4432)), 1, 1);
				o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(itemElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2138))), 1, 1);
				itemTotal += System.Convert.ToDecimal((itemElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2138)) == "") ? iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2224) : itemElement.GetAttribute(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2138)));
				rowIndex++;
			}
			// Summary rows continue the numbering after the items; with three items they are
			// numbered 4 to 8. Each summary row makes three cell calls, and its label call ends
			// with 2 where item cells end with 1.
			Alvorio.ZTB.Core.PDFGenerate totalRowPdf = o;
			int rowNumber = rowIndex++;
			totalRowPdf.AddToCell2(rowNumber.ToString());
			// The label puts the first and last item keys between fixed text pieces. Math.Round on
			// a decimal uses banker's rounding by default, so 10.125 shows as 10.12.
			o.AddToCell2(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(5024) + firstKey + iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(2248) + lastKey + iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(5030), 1, 2);
			o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(itemTotal, 2).ToString()), 1, 1);
			Alvorio.ZTB.Core.PDFGenerate deductionRowPdf = o;
			rowNumber = rowIndex++;
			deductionRowPdf.AddToCell2(rowNumber.ToString());
			o.AddToCell2(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(5042), 1, 2);
			o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(deduction, 2).ToString()), 1, 1);
			Alvorio.ZTB.Core.PDFGenerate netRowPdf = o;
			rowNumber = rowIndex++;
			netRowPdf.AddToCell2(rowNumber.ToString());
			o.AddToCell2(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(5100), 1, 2);
			// The net value is itemTotal minus deduction, for example 1000 - 200 = 800.
			o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(itemTotal - deduction, 2).ToString()), 1, 1);
			Alvorio.ZTB.Core.PDFGenerate rateRowPdf = o;
			rowNumber = rowIndex++;
			rateRowPdf.AddToCell2(rowNumber.ToString());
			// rowIndex has already moved two past the net row, so rowIndex - 2 is the net row's
			// number. With three items, rowIndex is 8 here and the label cites row 6.
			o.AddToCell2(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(5168) + (rowIndex - 2).ToString() + iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(5180) + rate + iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(5194), 1, 2);
			// The rate is applied as a percentage of the net value: 800 * 5 / 100 = 40.00.
			o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round((itemTotal - deduction) * rate / 100m, 2).ToString()), 1, 1);
			Alvorio.ZTB.Core.PDFGenerate finalRowPdf = o;
			rowNumber = rowIndex++;
			finalRowPdf.AddToCell2(rowNumber.ToString());
			o.AddToCell2(iLFMmfi0UxcYwuXKuZ.jGek4rMtXKHLWdBpw6.oyvIEfxYbH(5228), 1, 2);
			// The last row shows the finalAmount attribute as it was read, not a value computed
			// from the rows above.
			o.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(System.Math.Round(finalAmount, 2).ToString()), 1, 1);
			o.AddInChapter(table, chapter);
			o.AddInChapter(chapter, true);
		}
	}
}
