/*
 * Writes the award-result publication section: a title, a project line, and a five-column table
 * whose rows come from a depth-first walk of the bidsection elements under /projectinfo.
 * AddNodeMatchsQualifyAndScoreIntoList writes five cells per bidsection through pdfGenerate,
 * parent before children. It is called after BuildXGBTable, so its cells follow the header row.
 * WriteGFSJ then adds the filled table to the section and starts a new page.
 */
using System;
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports2
{
	public class TreeReportWriter2
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static PdfPTable BuildXGBTable(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont("宋体", 9f, 1);
			float[] widths = new float[]
			{
				2f,
				5f,
				2f,
				2f,
				2f
			};
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(5, widths);
			pdfPTable.HeaderRows = 1;
			// There are five header cells, one per column, matching the five cells written for
			// each bidsection.
			pdfGenerate.AddToCell2("签号");
			pdfGenerate.AddToCell2("标段(包)名称");
			pdfGenerate.AddToCell2("中标候选人排序顺序");
			pdfGenerate.AddToCell2("中标候选人");
			pdfGenerate.AddToCell2("中标价（万元）");
			return pdfPTable;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void WriteGFSJ(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("工程中标（成交）结果公示", 1, globalCache.chap);
			pdfGenerate.SetFont("宋体", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程中标（成交）结果公示"), section);
			pdfGenerate.SetFont("宋体", 9f);
			Phrase bt = pdfGenerate.CreatePhrase("工程名称：");
			Chunk ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "  包/标段编号：" + globalCache.strDwgcBH + "  评标办法：");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(bt, ck), section);
			PdfPTable table = BuildXGBTable(pdfGenerate);
			pdfGenerate.SetFont("宋体", 9f);
			// /projectinfo is the root of the walk, and the table rows are written during the call
			// below.
			XmlNode xml = globalCache.ReadNode_Temp("/projectinfo");
			ArrayList machList = new ArrayList();
			AddNodeMatchsQualifyAndScoreIntoList(machList, xml, pdfGenerate);
			XmlNode xmlNode = null;
			foreach (XmlNode xmlNode2 in machList)
			{
				XmlNode xmlNode3;
				if (xmlNode2.ParentNode != null && xmlNode2.ParentNode.Name == "bidsection")
				{
					if (xmlNode2.ParentNode.ParentNode != null && xmlNode2.ParentNode.ParentNode.Name == "bidsection")
					{
						xmlNode3 = xmlNode2.ParentNode.ParentNode;
					}
					else
					{
						xmlNode3 = xmlNode2.ParentNode;
					}
				}
				else
				{
					xmlNode3 = null;
				}
				if (xmlNode != xmlNode3)
				{
					xmlNode = xmlNode3;
				}
				XmlElement xmlElement = (XmlElement)xmlNode2;
			}
			pdfGenerate.AddInSection(table, section);
			pdfGenerate.NewSectionPage(section);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private static void AddNodeMatchsQualifyAndScoreIntoList(ArrayList list, XmlNode node, PDFGenerate pdfGenerate)
		{
			// Only direct bidsection children are selected at each level. The recursive call at
			// the end of each iteration descends one level, so every parent's row comes before its
			// children's rows.
			foreach (XmlNode xmlNode in node.SelectNodes("bidsection"))
			{
				XmlElement xmlElement = (XmlElement)xmlNode;
				// A "queue" element leaves its two middle cells empty, while cbjg still fills the
				// last column, so every row keeps five cells.
				if (xmlElement.GetAttribute("tagname") == "queue")
				{
					pdfGenerate.AddToCell2(xmlElement.GetAttribute("info0"));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("serial"), 1, 1);
					// An empty cbjg parses as "0", but any other non-numeric text throws
					// FormatException even though the cell shows the raw attribute.
					double v = Convert.ToDouble((xmlElement.GetAttribute("cbjg") != "") ? xmlElement.GetAttribute("cbjg") : "0");
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("cbjg")), 1, 1);
				}
				else
				{
					pdfGenerate.AddToCell2(xmlElement.GetAttribute("info0"));
					pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("serial"), 1, 1);
					// The same parse-or-zero rule applies to ResultConvert, ResultScore and cbjg,
					// so any non-numeric, non-empty value aborts the walk.
					double value = Convert.ToDouble((xmlElement.GetAttribute("ResultConvert") != "") ? xmlElement.GetAttribute("ResultConvert") : "0");
					double d = Convert.ToDouble((xmlElement.GetAttribute("ResultScore") != "") ? xmlElement.GetAttribute("ResultScore") : "0");
					double v2 = Convert.ToDouble((xmlElement.GetAttribute("cbjg") != "") ? xmlElement.GetAttribute("cbjg") : "0");
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("ResultConvert")), 1, 1);
					// ResultScore is scaled by 100 and rounded to three places away from zero, so
					// "0.87654" prints from 87.654 and "0.9" from 90.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(d * 100.0, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("cbjg")), 1, 1);
				}
				AddNodeMatchsQualifyAndScoreIntoList(list, xmlNode, pdfGenerate);
			}
		}
	}
}
