/*
 * Builds a PDF report chapter with a title, a project-name line and a five-column table whose rows
 * come from the cached XML. Each DW_XMJBXX_X element with MODIFYZT="1" gives a numbered row, and
 * each of its children gives a sub-row under it. The three score columns are left blank
 * throughout. CreateHeaderTable sets up the table and its header, then WriteDwhz adds body cells
 * through the same PDFGenerate object, ends with a total row and adds the chapter.
 */
namespace ZB
{
	public class DWHZ_New_11
	{
		/// <summary>
		/// The three plain header cells plus the nested two-column table fill the five columns. The
		/// nested table's widths of 3 and 3 match the last two outer widths, so its 现场 and 回标 cells
		/// sit over the last two score columns.
		/// </summary>
		private static global::iTextSharp.text.pdf.PdfPTable CreateHeaderTable(global::Alvorio.ZTB.Core.PDFGenerate o)
		{
			o.SetFont("Tahoma", 9f, 1);
			float[] array;
			array = new float[]
			{
				1f,
				5f,
				3f,
				3f,
				3f
			};
			global::iTextSharp.text.pdf.PdfPTable pdfPTable = o.CreatePDFTable(5, array);
			// HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
			// table runs onto.
			pdfPTable.HeaderRows = 1;
			o.AddToCell2("序号");
			o.AddToCell2("名    称");
			o.AddToCell2("满分值");
			array = new float[]
			{
				3f,
				3f
			};
			global::iTextSharp.text.pdf.PdfPTable pdfPTable2 = o.CreatePDFTable(array);
			pdfPTable2.AddCell(o.CreateCell2("得    分", 1, 2));
			pdfPTable2.AddCell(o.CreateCell2("现场"));
			pdfPTable2.AddCell(o.CreateCell2("回标"));
			o.AddToCell2(pdfPTable2, 1, 2);
			return pdfPTable;
		}

		public static void WriteDwhz(global::Alvorio.ZTB.Core.PDFGenerate pdfGenerate, global::PdfWriterDialog.GlobalCache globalCache)
		{
			global::iTextSharp.text.Chapter chapter = pdfGenerate.CreateChapter("大 屏 汇 总");
			pdfGenerate.SetFont("Tahoma", 18f, 1);
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "大 屏 汇 总"), chapter);
			pdfGenerate.SetFont("Tahoma", 9f);
			global::iTextSharp.text.Phrase phrase = pdfGenerate.CreatePhrase("评标项目：");
			global::iTextSharp.text.Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(phrase, chunk), chapter);
			global::iTextSharp.text.pdf.PdfPTable pdfPTable = global::ZB.DWHZ_New_11.CreateHeaderTable(pdfGenerate);
			pdfGenerate.SetFont("Tahoma", 9f);
			// num numbers the top-level rows from 1, and num2 restarts at 1 for each node's
			// children. For example, the third child of the second node is labelled "2.3".
			int num = 1;
			global::System.Xml.XmlNodeList xmlNodeList = globalCache.ReadNodes("DW_XMJBXX_X[@MODIFYZT=\"1\"]");
			foreach (global::System.Xml.XmlNode xmlNode in xmlNodeList)
			{
				global::System.Xml.XmlElement xmlElement = (global::System.Xml.XmlElement)xmlNode;
				pdfGenerate.AddToCell2(num.ToString());
				pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("SOREMARK") + "：", 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
				pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                int num2 = 1;
				// Every child node is cast to XmlElement, so a text or comment child would throw
				// InvalidCastException.
				foreach (global::System.Xml.XmlNode xmlNode2 in xmlNode.ChildNodes)
				{
					global::System.Xml.XmlElement xmlElement2 = (global::System.Xml.XmlElement)xmlNode2;
					pdfGenerate.AddToCell2(num.ToString() + "." + num2.ToString());
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("INDEXNAME") + "：", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    num2++;
                }
				num++;
			}
			// When no node matches, the table still gets its header and this total row.
			pdfGenerate.AddToCell2("");
			pdfGenerate.AddToCell2("合  计");
			pdfGenerate.AddToCell2_Right("", 1, 1);
			pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInChapter(pdfPTable, chapter);
			pdfGenerate.AddInChapter(chapter, true);
		}
	}
}
