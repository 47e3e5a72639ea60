/*
 * Builds a PDF chapter with a title, a project-name line and a five-column table of amounts read
 * from the cached XML. Each Child/BMinfo node gives a row whose three amounts are summed from its
 * Item children by FLAG, followed by numbered sub-rows taken from BDinfo elements. A closing row
 * shows grand totals of the BMinfo rows. The cell calls pass no table, so they rely on PDFGenerate
 * keeping the table made in _DWHZ_Table as the target, and cells must arrive five per row.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.ZTB.Core;


using System.Xml;
using System.Windows.Forms;



using Alvorio.ZTB.Core.Component;
using Alvorio.ZTB.Core.ZTBStructure;
using Alvorio.ZTB.Core.BiaoQuery;

using PdfWriterDialog;

namespace TB
{
	public class DwhzReportWriter2
	{
		/// <summary>
		/// Creates the table with relative widths 1:5:3:3:3 and writes its header: three plain
		/// cells, then a nested two-column table filling the remaining width.
		/// </summary>
		private static iTextSharp.text.pdf.PdfPTable _DWHZ_Table(PDFGenerate o)
		{
			o.SetFont(BaseFont.IDENTITY_H, 9, 1);
			float[] iTempWidth1 = new float[5] { 1f, 5f, 3f, 3f, 3f };
			iTextSharp.text.pdf.PdfPTable iTempTable = o.CreatePDFTable(5, iTempWidth1);
			// The first row is a header row, which iTextSharp repeats when the table breaks across
			// pages.
			iTempTable.HeaderRows = 1;
			o.AddToCell2("序号");
			o.AddToCell2("投标人名称");
			o.AddToCell2("投标报价");
			float[] iTempWidth2 = new float[2] { 3, 3 };
			iTextSharp.text.pdf.PdfPTable iTempTable2 = o.CreatePDFTable(iTempWidth2);
			iTempTable2.AddCell(o.CreateCell2("投标报价修正", 1, 2));
			iTempTable2.AddCell(o.CreateCell2("算术错误修正"));
			iTempTable2.AddCell(o.CreateCell2("算术性错漏项报价"));
			o.AddToCell2(iTempTable2, 1, 2);
			return iTempTable;
		}

		public static void WriteDwhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Chapter iTempChapter = pdfGenerate.CreateChapter("统计表");
			pdfGenerate.SetFont(BaseFont.IDENTITY_H, 18, 1);
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "统计表"), iTempChapter);
			pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
			Phrase iTempPhrase2 = pdfGenerate.CreatePhrase("工程名称：");
			Chunk iTempChunk2 = pdfGenerate.CreateChunk(globalCache.strXMMC);
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(iTempPhrase2, iTempChunk2), iTempChapter);
			PdfPTable DWHZ_Table = _DWHZ_Table(pdfGenerate);
			// Resets the body font, because _DWHZ_Table leaves the heading font set.
			pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
			decimal _BMZJ_1 = new decimal(0);
			decimal _BMZJ_2 = new decimal(0);
			decimal _BMZJ_3 = new decimal(0);
			int _BMRow = 1;
			// With no BMinfo nodes, only the header and a totals row of zeros are written.
			XmlNodeList iTempXmlNodeList = globalCache.ReadNodes("Child/BMinfo");
			foreach (XmlNode BmNode in iTempXmlNodeList)
			{
				XmlElement _curBmelement = ((XmlElement)(BmNode));

				decimal _DWZJ_1 = new decimal(0);
				decimal _DWZJ_2 = new decimal(0);
				decimal _DWZJ_3 = new decimal(0);

				foreach (XmlNode node in BmNode.SelectNodes("Item"))
				{
					XmlElement element = (XmlElement)node;

					if (element.GetAttribute("FLAG") == "bmfj")
					{
						// An empty BM_JE counts as 0, while a non-numeric one makes
						// Convert.ToDecimal throw. Items with any other FLAG are skipped.
						_DWZJ_1 = _DWZJ_1 + Convert.ToDecimal(element.GetAttribute("BM_JE") == "" ? "0" : element.GetAttribute("BM_JE"));
					}
					else if (element.GetAttribute("FLAG") == "bmsl")
					{
						_DWZJ_2 = _DWZJ_2 + Convert.ToDecimal(element.GetAttribute("BM_JE") == "" ? "0" : element.GetAttribute("BM_JE"));
					}
					else if (element.GetAttribute("FLAG") == "bmyj")
					{
						_DWZJ_3 = _DWZJ_3 + Convert.ToDecimal(element.GetAttribute("BM_JE") == "" ? "0" : element.GetAttribute("BM_JE"));
					}
				}
				pdfGenerate.AddToCell2((_BMRow).ToString());
				pdfGenerate.AddToCell2_Left(_curBmelement.GetAttribute("BMMC") + " 码料费标准", 1, 1);
				// Rounds half away from zero to two places, so 12.345 prints as 12.35 rather than
				// 12.34.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_DWZJ_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_DWZJ_2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_DWZJ_3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

				// This must run before the loop below resets these variables. Grand totals keep
				// unrounded sums: two rows of 0.005 each print 0.01, yet the total prints 0.01.
				_BMZJ_1 += _DWZJ_1;
				_BMZJ_2 += _DWZJ_2;
				_BMZJ_3 += _DWZJ_3;

				int _DWRow = 1;

				// Every child node of the BMinfo element, Item children included, yields a
				// sub-row.
				foreach (XmlNode node1 in BmNode.ChildNodes)
				{
					XmlElement element1 = (XmlElement)node1;

					_DWZJ_1 = new decimal(0);
					_DWZJ_2 = new decimal(0);
					_DWZJ_3 = new decimal(0);

					foreach (XmlNode node in node1.SelectNodes("BDinfo"))
					{
						XmlElement element = (XmlElement)node;

						if (element.GetAttribute("FLAG") == "bmfj")
						{
							// Assigned, not summed: BDinfo values of 10 then 20 show 20. Sub-row
							// amounts never reach the grand totals.
							_DWZJ_1 = Convert.ToDecimal(element.GetAttribute("BM_JE") == "" ? "0" : element.GetAttribute("BM_JE"));
						}
						else if (element.GetAttribute("FLAG") == "bmsl")
						{
							_DWZJ_2 = Convert.ToDecimal(element.GetAttribute("BM_JE") == "" ? "0" : element.GetAttribute("BM_JE"));
						}
						else if (element.GetAttribute("FLAG") == "bmyj")
						{
							_DWZJ_3 = Convert.ToDecimal(element.GetAttribute("BM_JE") == "" ? "0" : element.GetAttribute("BM_JE"));
						}
					}

					// The third child of the second BMinfo is numbered 2.3.
					pdfGenerate.AddToCell2((_BMRow).ToString() + "." + (_DWRow).ToString());
					pdfGenerate.AddToCell2_Left(element1.GetAttribute("BDMC") + " 码料费标准", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_DWZJ_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_DWZJ_2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_DWZJ_3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

					_DWRow = _DWRow + 1;
				}

				_BMRow = _BMRow + 1;
			}
			// A blank cell and a label pad the totals row so the amounts fall under their columns.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("总计");
			
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_BMZJ_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_BMZJ_2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_BMZJ_3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

			// The table joins the chapter only after every row is written.
			pdfGenerate.AddInChapter(DWHZ_Table, iTempChapter);
			pdfGenerate.AddInChapter(iTempChapter, true);
		}


		public DwhzReportWriter2()
		{

		}
	}
}
