/*
 * Writes the project-information section: a title, a unit line taken from the cached unit name,
 * and a six-column table filled from the data/tAqcsxm_20sz elements of the cached XML document,
 * ending with a new page. Only elements whose isShow attribute matches one of two values produce
 * rows. The two branches fill the same five attribute-based cells and differ only in the
 * first-column text taken from StringTable. The root element's CaType is read once and chooses
 * which name attribute fills the third column for all rows.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Xml;
using PdfReports;
using PdfWriterDialog;
using StringResources;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.Core.DataObject;
using Alvorio.PingBiao.QingBiao;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp.text.html;

namespace PdfReports
{
	public class FirstSectionWriter
	{
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("宋体", 9);
			float[] widths = new float[]
			{
				1f,
				3f,
				5f,
				3f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, widths);
			// The first row repeats as a header on each page, so the six header cells below are
			// added right after the table is created and before any data rows.
			pdfPTable.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("项目标识");
			pdfGenerate.AddToCell2("项目名称");
			pdfGenerate.AddToCell2("项目类型");
			pdfGenerate.AddToCell2("占单位工程造价%");
			pdfGenerate.AddToCell2("备注");
			return pdfPTable;
		}
		
		public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section chap = pdfGenerate.CreateSection("项目基本信息", 1, globalCache.chap);
			pdfGenerate.SetFont("宋体", 18, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "项目基本信息"), chap);
			pdfGenerate.SetFont("宋体", 9);
			Phrase p1 = pdfGenerate.CreatePhrase("单位");
			Chunk p2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p1, p2), chap);
			PdfPTable newTable = FirstSectionWriter.CreateHeaderTable(pdfGenerate);
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("data/tAqcsxm_20sz");
			// The /data/root element decides which name attribute every row gets, so it is read once
			// before the loop.
			XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("/data/root");
			XmlElement xmlElement = (XmlElement)xmlNode;
			// The counter is incremented at the end of every pass whatever isShow holds, so
			// skipped elements still advance the loop.
			int i = 0;
			while (i < xmlNodeList.Count)
			{
				XmlElement xmlElement2 = (XmlElement)xmlNodeList[i];
				// Rows with any other isShow value, including a missing attribute (read as an
				// empty string), are left out of the table entirely.
				if (xmlElement2.GetAttribute("isShow") == "true")
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(2400));
					// GetAttribute never returns null, so the + "" leaves the value unchanged;
					// each shown row adds exactly six cells, matching the six columns.
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("CodeValue") + "", 1, 1);
					// Only a CaType of exactly "1" selects the ProjectNameValue attribute; any other
					// value, including a missing attribute, gives NameValue.
					if (xmlElement.GetAttribute("CaType") == "1")
					{
						pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ProjectNameValue") + "", 1, 1);
					}
					else
					{
						pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("NameValue") + "", 1, 1);
					}
					// The fourth cell formats SecondItemCode through ConvertFl and the fifth
					// formats ConstructionCost through ConvertJE; both are right-aligned.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("SecondItemCode")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("ConstructionCost") + ""), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("备注") + "", 1, 1);
				}
				else if (xmlElement2.GetAttribute("isShow") == StringTable.VG969pDU4y(135838))
				{
					pdfGenerate.AddToCell2(StringTable.VG969pDU4y(135852));
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("CodeValue") + "", 1, 1);
					// This is the same CaType check as in the first branch; /data/root must exist
					// whenever any row is shown, because xmlElement is read here for each such
					// row.
					if (xmlElement.GetAttribute("CaType") == "1")
					{
						pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ProjectNameValue") + "", 1, 1);
					}
					else
					{
						pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("NameValue") + "", 1, 1);
					}
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("SecondItemCode")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("ConstructionCost") + ""), 1, 1);
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("备注") + "", 1, 1);
				}
				i++;
			}
			pdfGenerate.AddInSection(newTable, chap);
			pdfGenerate.NewSectionPage(chap);
		}
	}
}
