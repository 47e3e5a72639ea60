/*
 * Builds a PDF section with a four-column table of unit-project amounts read from
 * globalCache.doc_temp. The table sits under a heading and a line giving the project name and
 * tender number. WriteDWGC creates the section and calls CreateTotalTable for the column titles.
 * It then fills rows by walking each /root/标段/项目特征 element, adds the table to the section and
 * starts a new page. Each SetFont call changes pdfGenerate's current font, so it applies to the
 * text and cells created after it.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using DateTime = System.DateTime;
using System.Runtime.CompilerServices;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Gclqd
{
	public class ProjectOverviewPage
	{
		/// <summary>
		/// 初始化单位工程总报价表
		/// </summary>
		/// <param name="pdfGenerate"></param>
		/// <returns></returns>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static PdfPTable CreateTotalTable(PDFGenerate pdfGenerate)
		{
			float[] widths = new float[] {
				1f,
				2f,
				3f,
				2f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(4, widths);
			// iTextSharp repeats the first row, the four column titles, on every page the table
			// runs onto.
			pdfPTable.HeaderRows = 1;
			pdfGenerate.SetFont("宋体", 10f, 1);
			pdfGenerate.AddToCell2("标段");
			pdfGenerate.AddToCell2("单项工程名称");
			pdfGenerate.AddToCell2("单位工程名称");
			pdfGenerate.AddToCell2("评估金额");
			return pdfPTable;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section theSection = pdfGenerate.CreateSection("(六)分部分项综合单价表", 1, globalCache.chap);

			pdfGenerate.SetFont("宋体", 16f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "(六)分部分项综合单价表"), theSection);
			pdfGenerate.SetFont("宋体", 12f, 1);
			Phrase phrase = pdfGenerate.CreatePhrase("评估单位及项目名称：");
			pdfGenerate.SetFont("宋体", 12f);

			Chunk chunK = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "招标项目编号：" + globalCache.strDwgcBH + "");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunK), theSection);

			PdfPTable pdftable;
			pdftable = CreateTotalTable(pdfGenerate);
			pdfGenerate.SetFont("宋体", 10f);
			// One counter feeds the first cell of both child rows and element rows, so numbering
			// runs 1, 2, 3 down the whole table.
			int i = 1;
			XmlNodeList xmlNodeLists = globalCache.doc_temp.SelectNodes("/root/标段/项目特征");
			foreach (XmlNode xmlNodes in xmlNodeLists)
			{
				XmlElement xmlElement2 = (XmlElement)xmlNodes;
				// Only elements whose 标段号 equals "46" have their children listed, one four-cell
				// row each, ahead of the element's own row.
				if (xmlElement2.GetAttribute("标段号") == "46")
				{
					foreach (XmlNode childNode in xmlNodes.ChildNodes)
					{
						XmlElement xmlElement3 = (XmlElement)childNode;
						pdfGenerate.AddToCell2((i++).ToString());
						pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute("序号"), 1, 1);
						pdfGenerate.AddToCell2_Left(xmlElement3.GetAttribute("单位工程"), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement3.GetAttribute("评估时单位工程造价")), 1, 1);
					}
				}
				// Written for every 项目特征 element, matched or not; the middle call passes 2 instead
				// of 1, and the row has three cells.
				pdfGenerate.AddToCell2((i++).ToString());
				pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("单位工程"), 1, 2);
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("评估时单位工程造价")), 1, 1);

			}
			pdfGenerate.AddInSection(pdftable, theSection);
			pdfGenerate.NewSectionPage(theSection);
		}
	}
}
