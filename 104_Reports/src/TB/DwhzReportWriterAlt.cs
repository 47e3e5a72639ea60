/*
 * Produces a PDF chapter headed by a title and the project name, followed by a five-column table
 * built from the cached XML. For each Child/BMinfo node it writes a row of three amounts summed
 * from the node's Item children by FLAG, then one numbered sub-row per child node with amounts
 * from BDinfo elements. A final row carries grand totals over the BMinfo rows alone. Cells are
 * added without naming a table, so they depend on PDFGenerate targeting the table from
 * _DWHZ_Table, and cell order decides column placement.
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
	public class DwhzReportWriterAlt
	{
		/// <summary>
		/// Builds the outer table, whose widths are relative at 1:5:3:3:3. It writes one header row
		/// whose last two columns hold a nested two-column table.
		/// </summary>
		private static iTextSharp.text.pdf.PdfPTable _DWHZ_Table(PDFGenerate o)
		{
			o.SetFont(BaseFont.IDENTITY_H, 9, 1);
			float[] iTempWidth1 = new float[5] { 1f, 5f, 3f, 3f, 3f };
			iTextSharp.text.pdf.PdfPTable iTempTable = o.CreatePDFTable(5, iTempWidth1);
			// Marking one header row makes iTextSharp repeat it on each page the table spans.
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
			// The header builder leaves its heading font set, so the body font is restored here.
			pdfGenerate.SetFont(BaseFont.IDENTITY_H, 9);
			decimal _BMZJ_1 = new decimal(0);
			decimal _BMZJ_2 = new decimal(0);
			decimal _BMZJ_3 = new decimal(0);
			int _BMRow = 1;
			// An empty node list still yields the header and a zero totals row.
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
						// Blank BM_JE is read as 0, while text that is not a number throws in
						// Convert.ToDecimal. Unknown FLAG values add nothing.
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
				// Midpoints round away from zero: 7.125 becomes 7.13, not 7.12.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_DWZJ_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_DWZJ_2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_DWZJ_3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				// The order matters, since the inner loop overwrites these variables. Totals use
				// unrounded values, so rows of 0.004 and 0.004 print 0.00 each while the total
				// prints 0.01.
				_BMZJ_1 += _DWZJ_1;
				_BMZJ_2 += _DWZJ_2;
				_BMZJ_3 += _DWZJ_3;
				int _DWRow = 1;
				// A sub-row is written for each child node, not just those holding BDinfo.
				foreach (XmlNode node1 in BmNode.ChildNodes)
				{
					XmlElement element1 = (XmlElement)node1;
					// Zeroed per child so missing flags print 0 instead of the previous child's
					// amount.
					_DWZJ_1 = new decimal(0);
					_DWZJ_2 = new decimal(0);
					_DWZJ_3 = new decimal(0);
					foreach (XmlNode node in node1.SelectNodes("BDinfo"))
					{
						XmlElement element = (XmlElement)node;
						if (element.GetAttribute("FLAG") == "bmfj")
						{
							// The last matching BDinfo wins, so 5 followed by 8 prints 8, and
							// these amounts stay out of the grand totals.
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
					// The first child of BMinfo row 4 is labelled 4.1.
					pdfGenerate.AddToCell2((_BMRow).ToString() + "." + (_DWRow).ToString());
					pdfGenerate.AddToCell2_Left(element1.GetAttribute("BDMC") + " 码料费标准", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_DWZJ_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_DWZJ_2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_DWZJ_3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					_DWRow = _DWRow + 1;
				}
				_BMRow = _BMRow + 1;
			}
			// The blank number cell and label keep the five-cell row aligned.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("总计");
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_BMZJ_1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_BMZJ_2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(_BMZJ_3, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			
			// The chapter is attached after its table is complete.
			pdfGenerate.AddInChapter(DWHZ_Table, iTempChapter);
			pdfGenerate.AddInChapter(iTempChapter, true);
		}


		public DwhzReportWriterAlt()
		{

		}
	}
}
