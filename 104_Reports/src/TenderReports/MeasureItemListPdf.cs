/*
 * Builds one titled PDF section: a heading, the contract number and project name, then a
 * three-column table of serial, name and amount rows read from two XML lists under
 * /JingJiBiao/Gcxx/Csxm, ending in a total row. TableHeader runs first because it creates the
 * table and writes the header cells. Rows are then written in document order, and the table is
 * added to the section only once complete.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;

namespace TenderReports
{
    public class MeasureItemListPdf
    {
		/// <summary>
		/// The 2:7:4 ratio splits the width between serial, name and amount, and HeaderRows = 1
		/// makes iTextSharp repeat the first row on every page the table spans.
		/// </summary>
		private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("宋体", 10, Font.BOLD);
			float[] widths = new float[] { 2f,  7f, 4f };
			PdfPTable table = pdfGenerate.CreatePDFTable(3, widths);
			table.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("项目名称");
			pdfGenerate.AddToCell2("金额(元)");
			return table;
		}

		public static void WriteCsxm1(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("措施项目清单计价表", 1, globalCache.chap);
			pdfGenerate.SetFont("宋体", 18, Font.BOLD);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施项目清单计价表"), section);
			pdfGenerate.SetFont("宋体", 9);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "合同编号：" + globalCache.strDwgcBH), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), section);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);
			PdfPTable table = TableHeader(pdfGenerate);
			// Restores normal weight, since TableHeader leaves a bold 10-point font set.
			pdfGenerate.SetFont("宋体", 9);

			decimal jptotal = 0;
			decimal cptotal = 0;
			// indx is one counter shared by both lists, so Csxm2 rows continue the numbering from
			// Csxm1.
			int indx = 1;

			var Csxm1 = globalCache.ReadNode("/JingJiBiao/Gcxx/Csxm/Csxm1");
			foreach (var item in Csxm1.ChildNodes)
			{
				var nd = item as XmlNode;
				var el1 = nd as XmlElement;
				// A Csxm1Bt element is a group, so each child gets its own row and the group
				// itself gets none.
				if (nd.LocalName == "Csxm1Bt")
				{
					foreach (var node in nd.ChildNodes)
					{
						var el2 = node as XmlElement;
						pdfGenerate.AddToCell2(indx.ToString());
						pdfGenerate.AddToCell2_Left(el2.GetAttribute("Mc"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el2.GetAttribute("Je")), 1, 1);

						if (el2.GetAttribute("Xmlb") == "0")
						{
							// Only entries with Xmlb "0" add to the total. An empty Je counts as
							// 0, while non-numeric text makes Convert.ToDecimal throw.
							jptotal += Convert.ToDecimal(el2.GetAttribute("Je") == "" ? "0" : el2.GetAttribute("Je"));
						}

						indx++;
					}
				}
				else
				{
					pdfGenerate.AddToCell2(indx.ToString());
					pdfGenerate.AddToCell2_Left(el1.GetAttribute("Mc"), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el1.GetAttribute("Je")), 1, 1);

					if (el1.GetAttribute("Xmlb") == "0")
					{
						jptotal += Convert.ToDecimal(el1.GetAttribute("Je") == "" ? "0" : el1.GetAttribute("Je"));
					}

					indx++;
				}
			}

			var Csxm2 = globalCache.ReadNode("/JingJiBiao/Gcxx/Csxm/Csxm2");
			foreach (var item in Csxm2.ChildNodes)
			{
				var nd = item as XmlNode;
				var el1 = nd as XmlElement;
				if (nd.LocalName == "Csxm2Bt")
				{
					foreach (var node in nd.ChildNodes)
					{
						var el2 = node as XmlElement;
						pdfGenerate.AddToCell2((indx++).ToString());
						pdfGenerate.AddToCell2_Left(el2.GetAttribute("Mc"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el2.GetAttribute("Zhhj")), 1, 1);

						// Grouped Csxm2 rows add Zhhj to jptotal and the others add to cptotal,
						// but both feed the same final total.
						jptotal += Convert.ToDecimal(el2.GetAttribute("Zhhj") == "" ? "0" : el2.GetAttribute("Zhhj"));
					}
				}
				else
				{
					pdfGenerate.AddToCell2((indx++).ToString());
					pdfGenerate.AddToCell2_Left(el1.GetAttribute("Mc"), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(el1.GetAttribute("Zhhj")), 1, 1);

					cptotal += Convert.ToDecimal(el1.GetAttribute("Zhhj") == "" ? "0" : el1.GetAttribute("Zhhj"));
				}
			}

			pdfGenerate.AddToCell2("合计", 1, 2);
			// Math.Round uses banker's rounding by default, so 10.125 becomes 10.12.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jptotal + cptotal, 2).ToString()), 1, 1);

			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
