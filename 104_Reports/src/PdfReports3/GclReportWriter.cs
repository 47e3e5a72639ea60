/*
 * Builds a PDF table of composite unit prices from the cached XML data. WriteGclQd1 adds a titled
 * section with a project-name line and asks CreateTable for a 12-column table whose header row is
 * already filled. It then writes one row per item under Content/FBFXGCL, then under
 * Content/CSXMGCL, each item followed by its detail rows. Cells go through the shared PDFGenerate
 * object in strict column order, and one row counter runs across both parts. The finished table is
 * placed into the section and a new section page follows.
 */
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using DotZLib;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;
using Newtonsoft.Json;
using Alvorio.PingBiao.QingBiao;
using System;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Xml;

namespace PdfReports3
{
	/// <summary>
	/// Stateless holder of the report routines; all state lives in the PDFGenerate and GlobalCache
	/// objects passed in.
	/// </summary>
	public class GclReportWriter
	{
		
		/// <summary>
		/// Creates the 12-column table and writes its header row; the caller appends data cells in
		/// the same column order.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable CreateTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			
			// The font is set first so that it is in place before any header cell is added.
			pdfGenerate.SetFont(BaseFont.CreateFont("STSong-Light", "UniGB-UCS2-H", 0), 9f);
			// Twelve weights, one per column, so the array length must match the count of 12
			// passed to CreatePDFTable.
			float[] widths = new float[]
			{
				1f,
				4f,
				2f,
				4f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable schema = pdfGenerate.CreatePDFTable(12, widths);
			// With one header row, iTextSharp repeats the header at the top of each page the table
			// spans.
			schema.HeaderRows = 1;
			// The header cells go through pdfGenerate rather than schema, so the order of these
			// calls fixes the column order.
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("工程项目或节点名称");
			pdfGenerate.AddToCell2("工程量单位");
			pdfGenerate.AddToCell2("工程量清单项目编码与名称");
			pdfGenerate.AddToCell2("工程数量");
			pdfGenerate.AddToCell2("税前工程量清单综合单价");
			// Five equal weights for the nested block of pricing sub-headers, one per sub-column.
			widths = new float[]
			{
				2f,
				2f,
				2f,
				2f,
				2f
			};
			PdfPTable cell = pdfGenerate.CreatePDFTable(widths);
			// The caption gets the arguments 1 and 5, matching the five sub-columns, and is added
			// before the five sub-headers.
			cell.AddCell(pdfGenerate.CreateCell2("计价选项：", 1, 5));
			cell.AddCell(pdfGenerate.CreateCell2("综合单价"));
			cell.AddCell(pdfGenerate.CreateCell2("单价措施费"));
			cell.AddCell(pdfGenerate.CreateCell2("安全文明施工费"));
			cell.AddCell(pdfGenerate.CreateCell2("清标修正费"));
			cell.AddCell(pdfGenerate.CreateCell2("投标综合单价"));
			// Six single headers come before this block and one comes after it, so the row totals
			// 12 columns only when the nested block covers five.
			pdfGenerate.AddToCell2(cell, 1, 5);
			pdfGenerate.AddToCell2("备注");
			return schema;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteGclQd1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			
			// The section is numbered within the chapter held in globalCache.chap.
			Section section = pdfGenerate.CreateSection("分部分项工程量清单综合单价分析表", 1, globalCache.chap);
			// The title is written at 18 pt, and the font drops back to 9 pt below for the header
			// line and the table.
			pdfGenerate.SetFont(BaseFont.CreateFont("STSong-Light", "UniGB-UCS2-H", 0), 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单综合单价分析表"), section);
			pdfGenerate.SetFont(BaseFont.CreateFont("STSong-Light", "UniGB-UCS2-H", 0), 9f);
			Phrase text = pdfGenerate.CreatePhrase("工程名称：");
			// The project name and the bid-section number share one line, separated by padding
			// spaces.
			Chunk text2 = pdfGenerate.CreateChunk(string.Concat(new string[]
			{
				globalCache.strDwgcMC,
				"        标   段：",
				globalCache.strDwgcBH,
				"          "
			}));
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(text, text2), section);
			// The table is created after the font reset, so its header uses 9 pt.
			PdfPTable schema = GclReportWriter.CreateTable(pdfGenerate, globalCache);
			// The counter is shared by both loops, so the numbering in the measures part continues
			// from the last item above; detail rows do not advance it.
			int rowNumber = 1;
			XmlNode partNode = globalCache.ReadNode_Temp("Content/FBFXGCL");
			// Each child must be an element: the cast throws InvalidCastException on a text or
			// comment node.
			foreach (XmlNode itemNode in partNode.ChildNodes)
			{
				XmlElement itemElement = (XmlElement)itemNode;
				// A DXGCLIST node only wraps items. It gets no row of its own, and its direct
				// children are numbered like top-level items.
				bool isGroup = itemNode.LocalName == "DXGCLIST";
				if (isGroup)
				{
					foreach (XmlNode childNode in itemNode.ChildNodes)
					{
						XmlElement childElement = (XmlElement)childNode;
						// Each row adds exactly 12 cells; one missing or extra cell would shift
						// every later cell into the wrong column.
						pdfGenerate.AddToCell2((rowNumber++).ToString());
						pdfGenerate.AddToCell2(childElement.GetAttribute("MC"));
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Left(childElement.GetAttribute("Name"), 1, 1);
						pdfGenerate.AddToCell2(childElement.GetAttribute("JLDW"));
						// An empty DGTZZJ counts as 1. Otherwise the text must parse as a decimal
						// or Convert throws. Rounding to 3 places away from zero turns 2.0005 into
						// 2.001 and 12.34567 into 12.346.
						decimal quantity = System.Convert.ToDecimal((childElement.GetAttribute("DGTZZJ") == "") ? "1" : childElement.GetAttribute("DGTZZJ"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("ZHDHHJ")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("DJCSF")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("AQWMSGF")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("QBXZF")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("ZongJia")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("BeiZhu")), 1, 1);
						// Detail rows come only from GCL elements under GCLLIST and follow their
						// parent row directly.
						XmlNode listNode = childNode.SelectSingleNode("GCLLIST");
						bool hasList = listNode != null;
						if (hasList)
						{
							foreach (XmlNode detailNode in childNode.SelectNodes("GCLLIST/GCL"))
							{
								XmlElement detailElement = (XmlElement)detailNode;
								// Detail rows leave the number and name cells blank and put MBBH
								// in the third column, marking them as belonging to the row above.
								pdfGenerate.AddToCell2("");
								pdfGenerate.AddToCell2("");
								pdfGenerate.AddToCell2(detailElement.GetAttribute("MBBH"));
								pdfGenerate.AddToCell2_Left(detailElement.GetAttribute("Name"), 1, 1);
								pdfGenerate.AddToCell2(detailElement.GetAttribute("JLDW"));
								decimal detailQuantity = System.Convert.ToDecimal((detailElement.GetAttribute("DGTZZJ") == "") ? "1" : detailElement.GetAttribute("DGTZZJ"));
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(detailQuantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("ZHDHHJ")), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("DJCSF")), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("AQWMSGF")), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("QBXZF")), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("ZongJia")), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("BeiZhu")), 1, 1);
							}
						}
					}
				}
				else
				{
					// A top-level item writes the same 12 cells as a grouped child.
					pdfGenerate.AddToCell2((rowNumber++).ToString());
					pdfGenerate.AddToCell2(itemElement.GetAttribute("MC"));
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(itemElement.GetAttribute("Name"), 1, 1);
					pdfGenerate.AddToCell2(itemElement.GetAttribute("JLDW"));
					decimal quantity = System.Convert.ToDecimal((itemElement.GetAttribute("DGTZZJ") == "") ? "1" : itemElement.GetAttribute("DGTZZJ"));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("ZHDHHJ")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("DJCSF")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("AQWMSGF")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("QBXZF")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("ZongJia")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("BeiZhu")), 1, 1);
					// The same GCLLIST/GCL detail rows as in the grouped case.
					XmlNode listNode = itemNode.SelectSingleNode("GCLLIST");
					bool hasList = listNode != null;
					if (hasList)
					{
						foreach (XmlNode detailNode in itemNode.SelectNodes("GCLLIST/GCL"))
						{
							XmlElement detailElement = (XmlElement)detailNode;
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2(detailElement.GetAttribute("MBBH"));
							pdfGenerate.AddToCell2_Left(detailElement.GetAttribute("Name"), 1, 1);
							pdfGenerate.AddToCell2(detailElement.GetAttribute("JLDW"));
							decimal detailQuantity = System.Convert.ToDecimal((detailElement.GetAttribute("DGTZZJ") == "") ? "1" : detailElement.GetAttribute("DGTZZJ"));
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(detailQuantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("ZHDHHJ")), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("DJCSF")), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("AQWMSGF")), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("QBXZF")), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("ZongJia")), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("BeiZhu")), 1, 1);
						}
					}
				}
			}
			// The measures part repeats the item layout with two differences: items show BH
			// instead of MC, and detail rows come from DJF/N instead of GCLLIST/GCL.
			XmlNode measureNode = globalCache.ReadNode_Temp("Content/CSXMGCL");
			// Reassigned for each fee detail row in both branches below.
			decimal measureQuantity = 0m;
			foreach (XmlNode itemNode in measureNode.ChildNodes)
			{
				XmlElement itemElement = (XmlElement)itemNode;
				bool isGroup = itemNode.LocalName == "DXGCLIST";
				if (isGroup)
				{
					foreach (XmlNode childNode in itemNode.ChildNodes)
					{
						XmlElement childElement = (XmlElement)childNode;
						pdfGenerate.AddToCell2((rowNumber++).ToString());
						// BH takes the second column that MC fills in the first part.
						pdfGenerate.AddToCell2(childElement.GetAttribute("BH"));
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2_Left(childElement.GetAttribute("Name"), 1, 1);
						pdfGenerate.AddToCell2(childElement.GetAttribute("JLDW"));
						decimal quantity = System.Convert.ToDecimal((childElement.GetAttribute("DGTZZJ") == "") ? "1" : childElement.GetAttribute("DGTZZJ"));
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("ZHDHHJ")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("DJCSF")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("AQWMSGF")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("QBXZF")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("ZongJia")), 1, 1);
						pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("BeiZhu")), 1, 1);
						// Fee details under DJF follow their item row directly.
						XmlNode feeNode = childNode.SelectSingleNode("DJF");
						bool hasFees = feeNode != null;
						if (hasFees)
						{
							foreach (XmlNode detailNode in childNode.SelectNodes("DJF/N"))
							{
								XmlElement detailElement = (XmlElement)detailNode;
								pdfGenerate.AddToCell2("");
								pdfGenerate.AddToCell2("");
								pdfGenerate.AddToCell2(detailElement.GetAttribute("MBBH"));
								pdfGenerate.AddToCell2_Left(detailElement.GetAttribute("Name"), 1, 1);
								pdfGenerate.AddToCell2(detailElement.GetAttribute("JLDW"));
								// The same empty-means-1 rule and three-place rounding as for the
								// items.
								measureQuantity = System.Convert.ToDecimal((detailElement.GetAttribute("DGTZZJ") == "") ? "1" : detailElement.GetAttribute("DGTZZJ"));
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(measureQuantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("ZHDHHJ")), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("DJCSF")), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("AQWMSGF")), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("QBXZF")), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("ZongJia")), 1, 1);
								pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("BeiZhu")), 1, 1);
							}
						}
					}
				}
				else
				{
					pdfGenerate.AddToCell2((rowNumber++).ToString());
					// A top-level measure item writes the same 12 cells, with BH in the second
					// column.
					pdfGenerate.AddToCell2(itemElement.GetAttribute("BH"));
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2_Left(itemElement.GetAttribute("Name"), 1, 1);
					pdfGenerate.AddToCell2(itemElement.GetAttribute("JLDW"));
					decimal quantity = System.Convert.ToDecimal((itemElement.GetAttribute("DGTZZJ") == "") ? "1" : itemElement.GetAttribute("DGTZZJ"));
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(quantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("ZHDHHJ")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("DJCSF")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("AQWMSGF")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("QBXZF")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("ZongJia")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(itemElement.GetAttribute("BeiZhu")), 1, 1);
					XmlNode feeNode = itemNode.SelectSingleNode("DJF");
					bool hasFees = feeNode != null;
					if (hasFees)
					{
						// The same DJF/N fee detail rows as in the grouped case.
						foreach (XmlNode detailNode in itemNode.SelectNodes("DJF/N"))
						{
							XmlElement detailElement = (XmlElement)detailNode;
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2("");
							pdfGenerate.AddToCell2(detailElement.GetAttribute("MBBH"));
							pdfGenerate.AddToCell2_Left(detailElement.GetAttribute("Name"), 1, 1);
							pdfGenerate.AddToCell2(detailElement.GetAttribute("JLDW"));
							measureQuantity = System.Convert.ToDecimal((detailElement.GetAttribute("DGTZZJ") == "") ? "1" : detailElement.GetAttribute("DGTZZJ"));
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(measureQuantity, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("ZHDHHJ")), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("DJCSF")), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("AQWMSGF")), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("QBXZF")), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("ZongJia")), 1, 1);
							pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(detailElement.GetAttribute("BeiZhu")), 1, 1);
						}
					}
				}
			}
			// The table is placed into the section only after every row has been added.
			pdfGenerate.AddInSection(schema, section);
			// The next report starts on a new page.
			pdfGenerate.NewSectionPage(section);
		}
	}
}
