/*
 * Renders bill-of-quantities tables into a PDF from the XML held in globalCache.doc_temp.
 * WriteYcjt_SY walks each QdBt whose Lb is "1". For every QdMx directly under it, it opens a
 * section with a title and a project-name line, then picks one of three column layouts by that
 * item's Xh. A TableHeader_QD helper builds the table and its header row. The matching
 * GetMXNodeFormBTNode_QD helper writes one row per nested QdMx while summing Zhhj into the static
 * hj, and a total row closes the table. Rows and the total go through pdfGenerate, not the
 * returned table, so this call order must be kept.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Xml;
namespace ZB
{
	internal class Ycjt_SY
	{
		/// <summary>
		/// Running total of Zhhj for the table being written. It is reset to zero before each table
		/// and passed by ref through the recursive row writers.
		/// </summary>
		public static decimal hj;
		public static decimal zhhj;
		/// <summary>
		/// Builds the six-column table used when Xh is "8". Its first row holds a nested table with
		/// the title spanning all columns and the six column captions.
		/// </summary>
		private static PdfPTable TableHeader_QD1(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, string strMC)
		{
			pdfGenerate.SetFont("宋体", 10f, 1);
			float[] widths = new float[]
			{
				2f,
				5f,
				4f,
				2f,
				3f,
				2f
			};
			PdfPTable TableBase = pdfGenerate.CreatePDFTable(6, widths);
			// HeaderRows = 1 makes the first row, the nested header, repeat on every page the
			// table crosses.
			TableBase.HeaderRows = 1;
			widths = new float[]
			{
				2f,
				5f,
				4f,
				2f,
				3f,
				2f
			};
			PdfPTable TableHeader = pdfGenerate.CreatePDFTable(widths);
			TableHeader.AddCell(pdfGenerate.CreateCell2(strMC, 1, 6));
			TableHeader.AddCell(pdfGenerate.CreateCell2("子目号"));
			TableHeader.AddCell(pdfGenerate.CreateCell2("子目名称"));
			TableHeader.AddCell(pdfGenerate.CreateCell2("单位"));
			TableHeader.AddCell(pdfGenerate.CreateCell2("数量"));
			TableHeader.AddCell(pdfGenerate.CreateCell2("单价"));
			TableHeader.AddCell(pdfGenerate.CreateCell2("合价"));
			// The nested header table is added as one cell spanning all six columns, so it is the
			// single row HeaderRows counts.
			pdfGenerate.AddToCell2((IElement)TableHeader, 1, 6);
			return TableBase;
		}
		/// <summary>
		/// Seven-column layout used when Xh is "1". It places a sequence-number column in front of
		/// the item code.
		/// </summary>
		private static PdfPTable TableHeader_QD2(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, string strMC)
		{
			pdfGenerate.SetFont("宋体", 10f, 1);
			float[] widths = new float[]
			{
				2f,
				4f,
				5f,
				2f,
				3f,
				2f,
				2f
			};
			PdfPTable TableBase = pdfGenerate.CreatePDFTable(7, widths);
			TableBase.HeaderRows = 1;
			widths = new float[]
			{
				2f,
				4f,
				5f,
				2f,
				3f,
				2f,
				2f
			};
			PdfPTable TableHeader = pdfGenerate.CreatePDFTable(widths);
			TableHeader.AddCell(pdfGenerate.CreateCell2(strMC, 1, 8));
			TableHeader.AddCell(pdfGenerate.CreateCell2("序号"));
			TableHeader.AddCell(pdfGenerate.CreateCell2("项目编码"));
			TableHeader.AddCell(pdfGenerate.CreateCell2("项目名称"));
			TableHeader.AddCell(pdfGenerate.CreateCell2("单位"));
			TableHeader.AddCell(pdfGenerate.CreateCell2("数量"));
			TableHeader.AddCell(pdfGenerate.CreateCell2("单价"));
			TableHeader.AddCell(pdfGenerate.CreateCell2("合价"));
			pdfGenerate.AddToCell2((IElement)TableHeader, 1, 7);
			return TableBase;
		}
		/// <summary>
		/// Eight-column layout for every other Xh. It ends with a wide column for the item features
		/// (Xmtz).
		/// </summary>
		private static PdfPTable TableHeader_QD3(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, string strMC)
		{
			pdfGenerate.SetFont("宋体", 10f, 1);
			float[] widths = new float[]
			{
				2f,
				4f,
				5f,
				2f,
				3f,
				2f,
				2f,
				4f
			};
			PdfPTable TableBase = pdfGenerate.CreatePDFTable(8, widths);
			TableBase.HeaderRows = 1;
			widths = new float[]
			{
				2f,
				4f,
				5f,
				2f,
				3f,
				2f,
				2f,
				4f
			};
			PdfPTable TableHeader = pdfGenerate.CreatePDFTable(widths);
			TableHeader.AddCell(pdfGenerate.CreateCell2(strMC, 1, 8));
			TableHeader.AddCell(pdfGenerate.CreateCell2("序号"));
			TableHeader.AddCell(pdfGenerate.CreateCell2("项目编码"));
			TableHeader.AddCell(pdfGenerate.CreateCell2("项目名称"));
			TableHeader.AddCell(pdfGenerate.CreateCell2("单位"));
			TableHeader.AddCell(pdfGenerate.CreateCell2("数量"));
			TableHeader.AddCell(pdfGenerate.CreateCell2("单价"));
			TableHeader.AddCell(pdfGenerate.CreateCell2("合价"));
			TableHeader.AddCell(pdfGenerate.CreateCell2("项目特征"));
			pdfGenerate.AddToCell2((IElement)TableHeader, 1, 8);
			return TableBase;
		}
		public static void WriteYcjt_SY(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
		{
			ArrayList qdmxlst = new ArrayList();
			// The path is evaluated from the document node, so Dwgcxx must be the root element; a
			// non-matching path gives an empty list and nothing is written.
			XmlNodeList nodelst = globalCache.doc_temp.SelectNodes("Dwgcxx/QdXm/QdBt");
			for (int i = 0; i < nodelst.Count; i++)
			{
				XmlNode node = nodelst[i];
				XmlElement element = (XmlElement)node;
				// Only QdBt entries with Lb="1" are rendered; all others are skipped with their
				// children.
				if (element.GetAttribute("Lb") == "1")
				{
					XmlNodeList nodelstchild1 = node.SelectNodes("QdMx");
					foreach (XmlNode nodechild1 in nodelstchild1)
					{
						XmlElement elementchild1 = (XmlElement)nodechild1;
						pdfGenerate.SetFont("宋体", 9f);
						string strMC = elementchild1.GetAttribute("Mc");
						string strXh = elementchild1.GetAttribute("Xh");
						string strQdbm = elementchild1.GetAttribute("Qdbm");
						PdfPTable TableBase = null;
						// Each QdMx gets its own section, labeled by its code and placed under
						// globalCache.chap.
						Section sec = pdfGenerate.CreateSection(strQdbm, 1, globalCache.chap);
						pdfGenerate.SetFont("宋体", 18f, 1);
						pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工 程 量 清 单"), sec);
						pdfGenerate.SetFont("宋体", 9f);
						Phrase phr = pdfGenerate.CreatePhrase("工程名称：");
						Chunk chk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
						pdfGenerate.AddInSection(pdfGenerate.AddChunk(phr, chk), sec);
						pdfGenerate.SetFont("宋体", 9f);
						// Xh picks the layout: "1" gives seven columns, "8" six, anything else
						// eight. Each total row's spans must add up to that count, for example 3 +
						// 1 + 3 = 7 here.
						if (strXh == "1")
						{
							Ycjt_SY.hj = 0m;
							TableBase = Ycjt_SY.TableHeader_QD2(pdfGenerate, globalCache, "清单" + "   " + strQdbm + "   " + strMC);
							// Rows come from the QdMx children of this item, not from the item
							// itself, which only supplies the table title.
							Ycjt_SY.GetMXNodeFormBTNode_QD2(pdfGenerate, globalCache, qdmxlst, nodechild1, ref Ycjt_SY.hj);
							pdfGenerate.AddToCell2("合计", 1, 3);
							pdfGenerate.AddToCell2("元");
							pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Ycjt_SY.hj.ToString()), 1, 3);
						}
						else
						{
							if (strXh == "8")
							{
								Ycjt_SY.hj = 0m;
								TableBase = Ycjt_SY.TableHeader_QD1(pdfGenerate, globalCache, "清单" + "   " + strQdbm + "   " + strMC);
								Ycjt_SY.GetMXNodeFormBTNode_QD1(pdfGenerate, globalCache, qdmxlst, nodechild1, ref Ycjt_SY.hj);
								pdfGenerate.AddToCell2("合计", 1, 2);
								pdfGenerate.AddToCell2("元");
								pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Ycjt_SY.hj.ToString()), 1, 3);
							}
							else
							{
								Ycjt_SY.hj = 0m;
								TableBase = Ycjt_SY.TableHeader_QD3(pdfGenerate, globalCache, "清单" + "   " + strQdbm + "   " + strMC);
								Ycjt_SY.GetMXNodeFormBTNode_QD3(pdfGenerate, globalCache, qdmxlst, nodechild1, ref Ycjt_SY.hj);
								pdfGenerate.AddToCell2("合计", 1, 3);
								pdfGenerate.AddToCell2("元");
								pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Ycjt_SY.hj.ToString()), 1, 4);
							}
						}
						// The table joins the section only after all rows and the total row have
						// been written.
						pdfGenerate.AddInSection(TableBase, sec);
						pdfGenerate.NewSectionPage(sec);
					}
				}
			}
		}
		/// <summary>
		/// Writes one six-cell row per QdMx under node and recurses into each one, so nested items
		/// follow their parent depth-first in document order. Each row's Zhhj is added to hj. A
		/// missing or non-numeric Zhhj adds nothing, since TryParse leaves itemTotal at zero.
		/// </summary>
		private static void GetMXNodeFormBTNode_QD1(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, ArrayList qdmxlst, XmlNode node, ref decimal hj)
		{
			decimal itemTotal = 0m;
			foreach (XmlNode nodechild1 in node.SelectNodes("QdMx"))
			{
				pdfGenerate.SetFont("宋体", 9f);
				XmlElement elementchild1 = (XmlElement)nodechild1;
				pdfGenerate.AddToCell2(elementchild1.GetAttribute("Qdbm"));
				pdfGenerate.AddToCell2_Left(elementchild1.GetAttribute("Mc"), 1, 1);
				pdfGenerate.AddToCell2(elementchild1.GetAttribute("Dw"));
				// An empty Sl is treated as 0, but any other non-numeric value makes double.Parse
				// throw and stops the report. The quantity is rounded to three places, so 12.3456
				// becomes 12.346.
				double sl = double.Parse((elementchild1.GetAttribute("Sl") == "") ? "0" : elementchild1.GetAttribute("Sl"));
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementchild1.GetAttribute("Zhdj")), 1, 1);
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementchild1.GetAttribute("Zhhj")), 1, 1);
				decimal.TryParse(elementchild1.GetAttribute("Zhhj"), out itemTotal);
				hj += itemTotal;
				// Recursion ends at items with no QdMx children. Because hj is shared by ref, the
				// sum covers every depth.
				Ycjt_SY.GetMXNodeFormBTNode_QD1(pdfGenerate, globalCache, qdmxlst, nodechild1, ref hj);
			}
		}
		/// <summary>
		/// Same walk as the six-column writer, with a leading Xh cell to fill seven columns.
		/// </summary>
		private static void GetMXNodeFormBTNode_QD2(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, ArrayList qdmxlst, XmlNode node, ref decimal hj)
		{
			decimal itemTotal = 0m;
			foreach (XmlNode nodechild1 in node.SelectNodes("QdMx"))
			{
				pdfGenerate.SetFont("宋体", 9f);
				XmlElement elementchild1 = (XmlElement)nodechild1;
				pdfGenerate.AddToCell2(elementchild1.GetAttribute("Xh"));
				pdfGenerate.AddToCell2(elementchild1.GetAttribute("Qdbm"));
				pdfGenerate.AddToCell2_Left(elementchild1.GetAttribute("Mc"), 1, 1);
				pdfGenerate.AddToCell2(elementchild1.GetAttribute("Dw"));
				double sl = double.Parse((elementchild1.GetAttribute("Sl") == "") ? "0" : elementchild1.GetAttribute("Sl"));
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementchild1.GetAttribute("Zhdj")), 1, 1);
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementchild1.GetAttribute("Zhhj")), 1, 1);
				decimal.TryParse(elementchild1.GetAttribute("Zhhj"), out itemTotal);
				hj += itemTotal;
				Ycjt_SY.GetMXNodeFormBTNode_QD2(pdfGenerate, globalCache, qdmxlst, nodechild1, ref hj);
			}
		}
		/// <summary>
		/// Same walk again, ending each row with the Xmtz features text to fill eight columns.
		/// </summary>
		private static void GetMXNodeFormBTNode_QD3(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, ArrayList qdmxlst, XmlNode node, ref decimal hj)
		{
			decimal itemTotal = 0m;
			foreach (XmlNode nodechild1 in node.SelectNodes("QdMx"))
			{
				pdfGenerate.SetFont("宋体", 9f);
				XmlElement elementchild1 = (XmlElement)nodechild1;
				pdfGenerate.AddToCell2(elementchild1.GetAttribute("Xh"));
				pdfGenerate.AddToCell2(elementchild1.GetAttribute("Qdbm"));
				pdfGenerate.AddToCell2_Left(elementchild1.GetAttribute("Mc"), 1, 1);
				pdfGenerate.AddToCell2(elementchild1.GetAttribute("Dw"));
				double sl = double.Parse((elementchild1.GetAttribute("Sl") == "") ? "0" : elementchild1.GetAttribute("Sl"));
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(sl, 3, MidpointRounding.AwayFromZero).ToString()), 1, 1);
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementchild1.GetAttribute("Zhdj")), 1, 1);
				pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(elementchild1.GetAttribute("Zhhj")), 1, 1);
				pdfGenerate.AddToCell2_Left(elementchild1.GetAttribute("Xmtz"), 1, 1);
				decimal.TryParse(elementchild1.GetAttribute("Zhhj"), out itemTotal);
				hj += itemTotal;
				Ycjt_SY.GetMXNodeFormBTNode_QD3(pdfGenerate, globalCache, qdmxlst, nodechild1, ref hj);
			}
		}
	}
}
