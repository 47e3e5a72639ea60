/*
 * Writes the day-work machine-shift section of the PDF: a titled section with a project line, a
 * six-column table, and a final total row. Rows come from the direct tb_melement_je children of
 * /tb/tb_clqd whose lx is jrgjx. Their hj values are summed as decimals, and the total row shows
 * the sum rounded to two places.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
namespace Reports.Pdf
{
	/// <summary>
	/// 计日工机械台班表。
	/// </summary>
	public partial class JrgjxSectionWriter
	{
		/// <summary>
		/// 计日工机械台班表表头。
		/// </summary>
		private static PdfPTable WriteTBJRGJX(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(BaseFont.STSONG,9,1);
			// Widths of 2, 5, 2, 3, 3 and 2 parts out of 17; the unit price and amount columns
			// each get 3 parts.
			float[] widths = new float[] { 2f,5f,2f,3f,3f,2f };
			PdfPTable OTable = pdfGenerate.CreatePDFTable(6, widths);
			OTable.HeaderRows = 1;

			pdfGenerate.AddToCell2("编号");
			pdfGenerate.AddToCell2("名称");
			pdfGenerate.AddToCell2("单位");
			pdfGenerate.AddToCell2("单价(元)");
			pdfGenerate.AddToCell2("合价(元)");
			pdfGenerate.AddToCell2("备注");
			return OTable;
		}


		/// <summary>
		/// 计日工机械台班表。
		/// </summary>
		public static void WriteJrgjx(PDFGenerate pdfGenerate,GlobalCache globalCache)
		{
			Section s = pdfGenerate.CreateSection("计日工机械台班表",1,globalCache.chap);	
			pdfGenerate.SetFont(BaseFont.STSONG,18,1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1,"计日工机械台班表"),s);

			pdfGenerate.SetFont(BaseFont.STSONG,9);
			Phrase p1=pdfGenerate.CreatePhrase("(单项工程)");
			Chunk c1=pdfGenerate.CreateChunk(globalCache.strDwgcMC+"(标段号/包号：   "+globalCache.strDwgcBH+"　　)");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1,c1),s);

			PdfPTable OTable=WriteTBJRGJX(pdfGenerate);
			pdfGenerate.SetFont(BaseFont.STSONG,9);

			// Reads every direct tb_melement_je child of tb_clqd; the lx check below keeps only
			// the machine rows.
			XmlNodeList clqxNodeList = globalCache.doc_temp.SelectNodes("/tb/tb_clqd/tb_melement_je");

			decimal hj = 0;
			//拼写显示
			foreach(XmlNode node in clqxNodeList)
			{
				XmlElement element=(XmlElement)node;

				// Each matching element adds six cells, one per column.
				if(element.GetAttribute("lx")=="jrgjx")
				{
					pdfGenerate.AddToCell2(element.GetAttribute("cczmc"));			
					pdfGenerate.AddToCell2_Left(element.GetAttribute("cczmc"), 1, 1);
					pdfGenerate.AddToCell2(element.GetAttribute("glgg"));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("dj")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("hj")), 1, 1);
                    // An empty hj counts as 0. A non-numeric value makes Convert.ToDecimal throw
                    // and stops the section.
                    hj += Convert.ToDecimal(element.GetAttribute("hj") == "" ? "0" : element.GetAttribute("hj"));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("hj")), 1, 1);
				}
			}
			
			pdfGenerate.AddToCell2("合计", 1, 5);
			// Rounds away from zero at midpoints, so a sum of 7.125 is shown as 7.13.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hj, 2, MidpointRounding.AwayFromZero).ToString()), 1,1);

			// The table goes into the section only after the total row has been added.
			pdfGenerate.AddInSection(OTable, s);
			pdfGenerate.NewSectionPage(s);

		}



	}


}
