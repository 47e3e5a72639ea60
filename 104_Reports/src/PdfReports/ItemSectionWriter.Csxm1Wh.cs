/*
 * Builds the PDF section for the construction project list (施工建设类项目清单) as a six-column table, with
 * one row per `DATA` node under the cached `项目CSGCSGXM1` node. `foundDataNode` flattens the nested
 * `ROW` elements into a list. The writer then emits cells through `pdfGenerate` in row order,
 * scaling each cost value and rounding it. A fixed totals row ends the table.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Xml;

namespace PdfReports
{
	internal partial class ItemSectionWriter
	{
		/// <summary>
		/// Creates a six-column table (widths 1:6:4:2:2:2) with one header row. The two blank
		/// header cells sit over the label column and the empty column that each data row fills.
		/// </summary>
		private static iTextSharp.text.pdf.PdfPTable newPDFPTable22(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("C:\\WINDOWS\\Fonts\\SIMSUN.TTC,1", 9f);
			float[] relativeWidths = new float[]
			{
				1f,
				6f,
				4f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfTable = pdfGenerate.CreatePDFTable(6, relativeWidths);
			pdfTable.HeaderRows = 1;
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("工程项目名称");
			pdfGenerate.AddToCell2("工程造价（万元）");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("备注");
			return pdfTable;
		}

		public static void WriteCsxm1_WH(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
			Section level = pdfGenerate.CreateSection("施工建设类项目清单", 1, globalCache.chap);
			pdfGenerate.SetFont("C:\\WINDOWS\\Fonts\\SIMSUN.TTC,1", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "施工建设类项目清单"), level);
			pdfGenerate.SetFont("C:\\WINDOWS\\Fonts\\SIMSUN.TTC,1", 9f);
			iTextSharp.text.Phrase p = pdfGenerate.CreatePhrase("单位工程名称：");
			Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "    标段：" + globalCache.strDwgcBH + "                          ");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), level);
			PdfPTable pdfTable = newPDFPTable22(pdfGenerate);
			XmlNode xmlNode = globalCache.ReadNode_Temp("项目CSGCSGXM1");
			ArrayList dataNodeList = new ArrayList();
			foundDataNode(dataNodeList, xmlNode);
			int index = 1;
			int indexDanWeiGongCheng = 0;
			XmlNode danweigongcheng = null;
			// `newDanGe` is the grandparent `ROW` if both the parent and grandparent are `ROW`,
			// the parent if only it is, otherwise null.
			foreach(XmlNode dataNode in dataNodeList)
			{
				XmlNode newDanGe;
				if (dataNode.ParentNode != null && dataNode.ParentNode.Name == "ROW")
				{
					if (dataNode.ParentNode.ParentNode != null && dataNode.ParentNode.ParentNode.Name == "ROW")
					{
						newDanGe = dataNode.ParentNode.ParentNode;
					}
					else
					{
						newDanGe = dataNode.ParentNode;
					}
				}
				else
				{
					newDanGe = null;
				}
				if (danweigongcheng != newDanGe)
				{
					danweigongcheng = newDanGe;
				}
				XmlElement element = (XmlElement)dataNode;
				pdfGenerate.AddToCell2(index++.ToString());
				pdfGenerate.AddToCell2_Left(element.GetAttribute("C1_XMMC"), 1, 1);
				// A missing or empty `C1_GCZJ` counts as 0. Any other non-numeric text makes
				// `Convert.ToDecimal` throw.
				decimal o_Num = System.Convert.ToDecimal((element.GetAttribute("C1_GCZJ") == "") ? "0" : element.GetAttribute("C1_GCZJ"));
				// Only the first data row emits this label cell, passed the data row count, so
				// later rows emit five cells instead of six.
				if (indexDanWeiGongCheng == 0)
				{
					pdfGenerate.AddToCell2_Left("施工类项目：", dataNodeList.Count, 1);
					indexDanWeiGongCheng++;
				}
				// The value is multiplied by 100 and rounded to three places away from zero. For
				// example, 1.234567 becomes 123.4567, then 123.457.
				pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(System.Math.Round(o_Num * new decimal(100), 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2("");
				pdfGenerate.AddToCell2_Left(element.GetAttribute("C1_BZ"), 1, 1);
			}
			// The totals row holds six cells, and only the label has content.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("合    计");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddInSection(pdfTable, level);
			pdfGenerate.NewSectionPage(level);
		}

		/// <summary>
		/// Walks depth-first through the child `ROW` elements, so `DATA` nodes of nested rows are
		/// added before the node's own `DATA` children. If nothing matches, the list stays empty
		/// and the table has only its header and totals rows.
		/// </summary>
		private static void foundDataNode(ArrayList nodeList, XmlNode checkNode)
		{
			foreach(XmlNode xmlNode in checkNode.SelectNodes("ROW"))
			{
				foundDataNode(nodeList, xmlNode);
			}
			foreach(XmlNode xmlNode in checkNode.SelectNodes("DATA"))
			{
				XmlNode dataNode = xmlNode;
				nodeList.Add(dataNode);
			}
		}
	}
}
