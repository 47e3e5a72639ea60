/*
 * Writes a scoring section under the chapter held in globalCache.chap, in one of two layouts that
 * share a heading, a project line and an eight-column table from CreateHeaderTable. Both select
 * from globalCache.doc_temp the elements whose SOREID matches no LISTITEM's SOREID, then choose
 * rows by the string value of ZTYPE. WriteDWGC_New lists every type outside a skip set, while
 * WriteDWGC emits fixed labelled rows for types 50, 6, 8, 9, 10 and 11 under a "50★" numbering.
 * Body cells are added in call order, eight per row, with the score columns blank.
 */
namespace ZB
{
	public class DwgcSectionWriter
	{
		/// <summary>
		/// The five plain header cells plus the three-column nested table fill the eight columns.
		/// The nested widths of 2, 2 and 2 match the last three outer widths, so 现场, 回标 and 总计 sit
		/// over the last three body columns.
		/// </summary>
		private static global::iTextSharp.text.pdf.PdfPTable CreateHeaderTable(global::Alvorio.ZTB.Core.PDFGenerate o)
		{
			float[] array;
			array = new float[]
			{
				1f,
				5f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			global::iTextSharp.text.pdf.PdfPTable pdfPTable = o.CreatePDFTable(8, array);
			pdfPTable.HeaderRows = 1;
			o.SetFont("Tahoma", 9f, 1);
			o.AddToCell2("序号");
			o.AddToCell2("名    称");
			o.AddToCell2("满分值");
			o.AddToCell2("得分值");
			o.AddToCell2("加分值");
			array = new float[]
			{
				2f,
				2f,
				2f
			};
			global::iTextSharp.text.pdf.PdfPTable pdfPTable2 = o.CreatePDFTable(array);
			pdfPTable2.AddCell(o.CreateCell2("得    分", 1, 3));
			pdfPTable2.AddCell(o.CreateCell2("现场"));
			pdfPTable2.AddCell(o.CreateCell2("回标"));
			pdfPTable2.AddCell(o.CreateCell2("总计"));
			o.AddToCell2(pdfPTable2, 1, 3);
			return pdfPTable;
		}

		public static void WriteDWGC_New(global::Alvorio.ZTB.Core.PDFGenerate pdfGenerate, global::PdfWriterDialog.GlobalCache globalCache)
		{
			global::iTextSharp.text.Section parent = pdfGenerate.CreateSection("单项得分情况", 1, globalCache.chap);
			pdfGenerate.SetFont("Tahoma", 19f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单项得分情况"), parent);
			pdfGenerate.SetFont("Tahoma", 9f);
			global::iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
			global::iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "　　标段编号：" + globalCache.strDwgcBH + "　　（金额单位：元）");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), parent);
			global::iTextSharp.text.pdf.PdfPTable pdfPTable = global::ZB.DwgcSectionWriter.CreateHeaderTable(pdfGenerate);
			// The row calls below name no table, so they must stay between CreateHeaderTable and
			// the AddInSection of pdfPTable.
			pdfGenerate.SetFont("Tahoma", 9f);
			// In XPath 1.0, comparing an attribute with a node-set is true when any node in the
			// set has the same value. This keeps elements whose SOREID no LISTITEM shares, and
			// LISTITEM elements drop out because each matches itself. For example, with LISTITEM
			// SOREID="A", element X SOREID="A" and element Y SOREID="B", only Y is kept.
			global::System.Xml.XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("//*[@SOREID[not(.=//LISTITEM/@SOREID)]]");
			foreach (global::System.Xml.XmlNode xmlNode in xmlNodeList)
			{
				global::System.Xml.XmlElement xmlElement = (global::System.Xml.XmlElement)xmlNode;
				// ZTYPE is compared as a string, so "1" and "01" are separate entries. An element
				// with no ZTYPE gets "" and falls through to the general row.
				if (xmlElement.GetAttribute("ZTYPE") != "10" && xmlElement.GetAttribute("ZTYPE") != "01" && xmlElement.GetAttribute("ZTYPE") != "11" && xmlElement.GetAttribute("ZTYPE") != "1" && xmlElement.GetAttribute("ZTYPE") != "05" && xmlElement.GetAttribute("ZTYPE") != "00")
				{
					// ZTYPE 12 gives an unnumbered 分    数 row made of two plain cells, one
					// left-aligned blank and five right-aligned blanks, eight cells in all.
					if (xmlElement.GetAttribute("ZTYPE") == "12")
					{
						pdfGenerate.AddToCell2("");
						pdfGenerate.AddToCell2("分    数");
						pdfGenerate.AddToCell2_Left("", 1, 1);
						pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
					else
					{
						// Other types fill the first three cells with SOREMARK, SOREMEMO and
						// INDEXNAME, the fourth with SOREFULLVAL through ConvertFl, and the last
						// four with blanks.
						pdfGenerate.AddToCell2(xmlElement.GetAttribute("SOREMARK"));
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("SOREMEMO"), 1, 1);
						pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("INDEXNAME"), 1, 1);
						pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertFl(xmlElement.GetAttribute("SOREFULLVAL")), 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                        pdfGenerate.AddToCell2_Right("", 1, 1);
                    }
				}
			}
			// If no element qualifies, the table holds only its header row.
			pdfGenerate.AddInSection(pdfPTable, parent);
			pdfGenerate.NewSectionPage(parent);
		}

		/// <summary>
		/// Uses the same heading, project line and header as WriteDWGC_New, but starts with a fixed
		/// "50★" row for the whole section. Types 10 and 11, which WriteDWGC_New skips, get rows
		/// here.
		/// </summary>
		public static void WriteDWGC(global::Alvorio.ZTB.Core.PDFGenerate pdfGenerate, global::PdfWriterDialog.GlobalCache globalCache)
		{
			global::iTextSharp.text.Section parent = pdfGenerate.CreateSection("单项得分情况", 1, globalCache.chap);
			pdfGenerate.SetFont("Tahoma", 19f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单项得分情况"), parent);
			pdfGenerate.SetFont("Tahoma", 9f);
			global::iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
			global::iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "　　标段编号：" + globalCache.strDwgcBH + "　　（金额单位：元）");
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), parent);
			global::iTextSharp.text.pdf.PdfPTable pdfPTable = global::ZB.DwgcSectionWriter.CreateHeaderTable(pdfGenerate);
			pdfGenerate.SetFont("Tahoma", 9f);
			pdfGenerate.AddToCell2("50★");
			pdfGenerate.AddToCell2_Left(globalCache.strDwgcMC + "标段", 1, 1);
			pdfGenerate.AddToCell2_Left("", 1, 1);
			pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            global::System.Xml.XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("//*[@SOREID[not(.=//LISTITEM/@SOREID)]]");
			// num advances only for elements that hit a branch below, so labels stay consecutive.
			// For example, ZTYPE values 50, 3 and 6 give 50★1, then 50★2 with sub-rows 50★2.1 and
			// 50★2.2, while the element of type 3 adds nothing.
			int num = 1;
			foreach (global::System.Xml.XmlNode xmlNode in xmlNodeList)
			{
				global::System.Xml.XmlElement xmlElement = (global::System.Xml.XmlElement)xmlNode;
				if (xmlElement.GetAttribute("ZTYPE") == "50")
				{
					pdfGenerate.AddToCell2("50★" + num.ToString());
					pdfGenerate.AddToCell2_Left("投标人资格预审信息", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    num++;
				}
				else if (xmlElement.GetAttribute("ZTYPE") == "6")
				{
					// ZTYPE 6 writes three rows under one number: a main row and the fixed
					// sub-rows .1 and .2.
					pdfGenerate.AddToCell2("50★" + num.ToString());
					pdfGenerate.AddToCell2_Left("工程质量目标", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2("50★" + num.ToString() + "." + 1.ToString());
					pdfGenerate.AddToCell2_Left("创建情况", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2("50★" + num.ToString() + "." + 2.ToString());
					pdfGenerate.AddToCell2_Left("保证措施", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    num++;
				}
				else if (xmlElement.GetAttribute("ZTYPE") == "8")
				{
					// Here columns three and four use AddToCell2 instead of AddToCell2_Left, and
					// the row still has eight cells.
					pdfGenerate.AddToCell2("50★" + num.ToString());
					pdfGenerate.AddToCell2_Left("科技投入", 1, 1);
					pdfGenerate.AddToCell2("");
					pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    num++;
				}
				else if (xmlElement.GetAttribute("ZTYPE") == "9")
				{
					pdfGenerate.AddToCell2("50★" + num.ToString());
					pdfGenerate.AddToCell2_Left("工程保证金", 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					// For ZTYPE 9, 10 and 11, the fourth column shows SOREFULLVAL formatted by
					// ConvertJE, where WriteDWGC_New uses ConvertFl.
					pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute("SOREFULLVAL")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    num++;
				}
				else if (xmlElement.GetAttribute("ZTYPE") == "10")
				{
					pdfGenerate.AddToCell2("50★" + num.ToString());
					pdfGenerate.AddToCell2_Left("返还工程款", 1, 1);
					pdfGenerate.AddToCell2_Left("工程完成量的", 1, 1);
					pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute("SOREFULLVAL")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    num++;
				}
				else if (xmlElement.GetAttribute("ZTYPE") == "11")
				{
					pdfGenerate.AddToCell2("50★" + num.ToString());
					pdfGenerate.AddToCell2_Left("预算单价承诺下浮率", 1, 1);
					pdfGenerate.AddToCell2_Left("暂定工程量部分", 1, 1);
					pdfGenerate.AddToCell2_Right(global::Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xmlElement.GetAttribute("SOREFULLVAL")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    num++;
				}
			}
			// The closing 合  计 row keeps the eight-cell count before the table is added to the
			// section.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("合  计");
			pdfGenerate.AddToCell2_Left("", 1, 1);
			pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(pdfPTable, parent);
			pdfGenerate.NewSectionPage(parent);
		}
	}
}
