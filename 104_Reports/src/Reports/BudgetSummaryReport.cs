/*
 * Builds one PDF section that summarises the children of ztb_tbgs_qtxm as six fixed rows and a 合计
 * row in a five-column table. WriteQtxm first scans the children by element name, storing each
 * known amount in its own decimal and adding the top-level je values to a running total. It then
 * writes the rows in a fixed order, with five cells per row, and places the table in the section.
 * Only elements named 专业工程暂估价, 勘察费, 设计费 or 景观设计费 are used; any other child is skipped.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;
using Reports;
using PdfWriterDialog;

namespace Reports
{
	public class BudgetSummaryReport
	{
		private static PdfPTable CreateTable(PDFGenerate o)
		{
			o.SetFont("黑体", 9f);
			var widths = new float[]{
				1f,
				4f,
				2f,
				2f,
				3f
			};
			PdfPTable result = o.CreatePDFTable(5, widths);
			result.HeaderRows = 1;
			o.AddToCell2("序号");
			o.AddToCell2("工程/费用项目名称");
			o.AddToCell2("金额（元）");
			o.AddToCell2("分包人完成的金额（元）");
			o.AddToCell2("备注");
			return result;
		}

		public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("其他项目（暂估价）", 1, globalCache.chap);
			pdfGenerate.SetFont("黑体", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其他项目（暂估价）"), section);
			pdfGenerate.SetFont("黑体", 9f);
			Phrase phrase = pdfGenerate.CreatePhrase("单项工程名称：");
			Chunk chunk = pdfGenerate.CreateChunk(string.Concat(new string[]
			{
				globalCache.strDwgcMC,
				"（标段： ",
				globalCache.strDwgcBH,
				"）"
			}));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
			PdfPTable table = BudgetSummaryReport.CreateTable(pdfGenerate);
			// total accumulates across elements. Each of the other six decimals holds the amount
			// for one of the rows 1 to 1.5.
			decimal total = 0m;
			decimal specialty = 0m;
			decimal designTender = 0m;
			decimal constructionSurvey = 0m;
			decimal survey = 0m;
			decimal design = 0m;
			decimal landscape = 0m;
			XmlNode rootNode = globalCache.ReadNode_Temp("ztb_tbgs_qtxm");
			foreach (XmlNode childNode in rootNode.ChildNodes)
			{
				XmlElement element = (XmlElement)childNode;
				if (element.LocalName == "专业工程暂估价")
				{
					total += Convert.ToDecimal((element.GetAttribute("je") == "") ? "0" : element.GetAttribute("je"));
					// specialty is overwritten rather than summed. With two 专业工程暂估价 elements of
					// 100 and 50, the row shows 50 while total gets 150.
					specialty = Convert.ToDecimal((element.GetAttribute("je") == "") ? "0" : element.GetAttribute("je"));
				}
				else if (element.LocalName == "勘察费")
				{
					// Both sub-sums restart at every 勘察费 element, so only the children of the last
					// such element reach rows 1.2 and 1.3.
					designTender = 0m;
					constructionSurvey = 0m;
					total += Convert.ToDecimal((element.GetAttribute("je") == "") ? "0" : element.GetAttribute("je"));
					survey = Convert.ToDecimal((element.GetAttribute("je") == "") ? "0" : element.GetAttribute("je"));
					// The qtxm1011 children add their qtxm104 attribute, with blank counted as 0,
					// into designTender. This amount is shown on its own row and is never added to
					// total.
					XmlNodeList designTenderNodes = element.SelectNodes("qtxm1011");
					if (designTenderNodes != null)
					{
						foreach (XmlNode designTenderNode in designTenderNodes)
						{
							XmlElement designTenderElement = (XmlElement)designTenderNode;
							designTender += Convert.ToDecimal((designTenderElement.GetAttribute("qtxm104") == "") ? "0" : designTenderElement.GetAttribute("qtxm104"));
						}
					}
					// The qtxm1015 children add their je attribute into constructionSurvey, which
					// is also kept out of total.
					XmlNodeList constructionSurveyNodes = element.SelectNodes("qtxm1015");
					if (constructionSurveyNodes != null)
					{
						foreach (XmlNode constructionSurveyNode in constructionSurveyNodes)
						{
							XmlElement constructionSurveyElement = (XmlElement)constructionSurveyNode;
							constructionSurvey += Convert.ToDecimal((constructionSurveyElement.GetAttribute("je") == "") ? "0" : constructionSurveyElement.GetAttribute("je"));
						}
					}
				}
				else if (element.LocalName == "设计费")
				{
					total += Convert.ToDecimal((element.GetAttribute("je") == "") ? "0" : element.GetAttribute("je"));
					design = Convert.ToDecimal((element.GetAttribute("je") == "") ? "0" : element.GetAttribute("je"));
				}
				else if (element.LocalName == "景观设计费")
				{
					total += Convert.ToDecimal((element.GetAttribute("je") == "") ? "0" : element.GetAttribute("je"));
					landscape = Convert.ToDecimal((element.GetAttribute("je") == "") ? "0" : element.GetAttribute("je"));
				}
			}
			// The rows are written even when the matching element is absent. In that case the
			// amount passed on is 0, because the variable keeps its initial value. Each row takes
			// five calls: number, name, amount and two blank cells.
			pdfGenerate.AddToCell2("1");
			pdfGenerate.AddToCell2_Left("专业工程暂估价", 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(specialty, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("1.1");
			pdfGenerate.AddToCell2_Left("勘察费", 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(survey, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("1.2");
			pdfGenerate.AddToCell2_Left("其中：（设计招标）", 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(designTender, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("1.3");
			pdfGenerate.AddToCell2_Left("其中：（施工勘察）", 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(constructionSurvey, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("1.4");
			pdfGenerate.AddToCell2_Left("设计费", 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(design, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("1.5");
			pdfGenerate.AddToCell2_Left("景观设计费", 1, 1);
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(landscape, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			// 合计 spans two columns, so with the amount and two blank cells the row still has five.
			pdfGenerate.AddToCell2("合计", 1, 2);
			// The total covers only the top-level je values of the four named elements. It is
			// rounded to two places, away from zero.
			pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
