/*
 * Renders one report section from the XML in globalCache.doc_temp: a large title, a label line
 * carrying globalCache.strDwgcMC, and a six-column table. Table rows come from the children of the
 * first 分部计算表/子表/行 node, and the ZBCLASS attribute of each child picks what text goes in each
 * cell. Before the rows are written, two DEFENGFEI values are read from 占位表. These two values
 * replace the row's own DEFENGFEI in the two summary rows. The cell calls go through pdfGenerate
 * and name no table, so the order matters. The header table must exist before any row is written,
 * and it is added to the section only after the loop.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Windows.Forms;
using System.Xml;

namespace PdfReports
{
	/// <summary>
	/// Has only static members, so it keeps no state of its own. All state lives in the PDFGenerate
	/// and GlobalCache objects passed in.
	/// </summary>
	public class DwgcPdfWriter2
	{
		
		/// <summary>
		/// Builds the empty table and writes its six header cells through pdfGenerate. The caller
		/// then adds body cells through the same pdfGenerate and finally places the returned table
		/// in a section.
		/// </summary>
		private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate)
		{
			// The six widths match the six header cells. Read as relative widths (total 14), the
			// two 4f columns each get about 28.6% of the width and the other four get about 14.3%
			// each.
			PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, new float[]
			{
				2f,
				4f,
				4f,
				2f,
				2f,
				2f
			});
			// Marks the first row as a header row, so iTextSharp repeats it at the top of each
			// page when the table breaks across pages.
			pdfPTable.HeaderRows = 1;
			// The font is set before the header cells because cell calls use whatever font
			// pdfGenerate currently holds.
			pdfGenerate.SetFont("微软雅黑", 9f);
			pdfGenerate.AddToCell2("序号");
			pdfGenerate.AddToCell2("分部名称");
			pdfGenerate.AddToCell2("分部计价(元)");
			pdfGenerate.AddToCell2("分部工程含税造价(元)");
			// This literal is written as header text exactly as it stands. It is not looked up as
			// an attribute.
			pdfGenerate.AddToCell2("SUM_JE");
			pdfGenerate.AddToCell2("备注");
			return pdfPTable;
		}
		
		/// <summary>
		/// Writes the whole section in one pass: title, label line, header table, body rows, then
		/// the table into the section. Nothing is returned, and all output goes through
		/// pdfGenerate.
		/// </summary>
		public static void WriteDWGC(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("分部分项工程费", 1, globalCache.chap);
			// Bold-size font for the title only. It must be reset before later text is written, or
			// every cell would inherit it.
			pdfGenerate.SetFont("微软雅黑", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程费"), section);
			// Returns to 9 pt so the label line and every table cell after it use body size.
			pdfGenerate.SetFont("微软雅黑", 9f);
			Phrase element = pdfGenerate.CreatePhrase("单项工程名称:");
			Chunk element2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
			// The phrase and the chunk are joined so the label and the value from strDwgcMC sit on
			// one line.
			pdfGenerate.AddInSection(pdfGenerate.AddChunk(element, element2), section);
			PdfPTable pdfPTable = DwgcPdfWriter2.CreateHeaderTable(pdfGenerate);
			// Both values stay empty when 占位表 has no row with the matching name. In that case the
			// empty string is what gets passed to ConvertFl in the two summary rows.
			string value = string.Empty;
			string value2 = string.Empty;
			// Only the first matching 行 node is used. The node must exist, because the body loop
			// reads its ChildNodes with no null check.
			XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("root/分部计算表/子表/行");
			XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("root/占位表/行");
			// Every 占位表 row is checked. If two rows share a name, the later one overwrites the
			// value taken from the earlier one.
			foreach (XmlElement xmlElement in xmlNodeList)
			{
				if ("分部[分项]工程费".Equals(xmlElement.GetAttribute("name")))
				{
					value = xmlElement.GetAttribute("DEFENGFEI");
				}
				else if ("措施项目费".Equals(xmlElement.GetAttribute("name")))
				{
					value2 = xmlElement.GetAttribute("DEFENGFEI");
				}
			}
			// Each child is cast to XmlElement. Every child must therefore be an element, because
			// a text or comment node makes the cast throw InvalidCastException.
			foreach (XmlNode xmlNode2 in xmlNode.ChildNodes)
			{
				XmlElement xmlElement2 = (XmlElement)xmlNode2;
				// The else-if chain compares the whole ZBCLASS string with ==, and the first match
				// wins. A missing attribute reads as an empty string, which matches no branch, so
				// that child writes no cells and produces no row. For example, "1and9" fails the
				// first nine tests and matches the tenth branch.
				if (xmlElement2.GetAttribute("ZBCLASS") == "7")
				{
					// Each matched branch writes six cells, one per column, in this order: a fixed
					// literal, ROW_NUMBER, a label (fixed or empty), DEFENGFEI through ConvertFl,
					// SUM_JE through ConvertJE, and a trailing cell.
					pdfGenerate.AddToCell2("2400");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("钢筋混凝土结构", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "24")
				{
					pdfGenerate.AddToCell2("2050");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "4")
				{
					pdfGenerate.AddToCell2("2196");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "-30")
				{
					pdfGenerate.AddToCell2("5832");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "1")
				{
					// The match is on the exact string, so "1and4", "1and5" and the other "1and…"
					// values never land here. They fall through to their own branches below.
					pdfGenerate.AddToCell2("141262");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("建筑装饰工程", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "20")
				{
					pdfGenerate.AddToCell2("5894");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "1and4")
				{
					pdfGenerate.AddToCell2("2056");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "1and5")
				{
					pdfGenerate.AddToCell2("2068");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("241506", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "1and11")
				{
					pdfGenerate.AddToCell2("2074");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "1and9")
				{
					pdfGenerate.AddToCell2("2430");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					// Several branches put a fixed label in the third cell. Others leave it empty,
					// so that column is blank for those rows.
					pdfGenerate.AddToCell2_Left("其中暂估材料费", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "1and12")
				{
					pdfGenerate.AddToCell2("2050");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("其中定额机械费", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "1and32")
				{
					pdfGenerate.AddToCell2("2196");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "1and34")
				{
					pdfGenerate.AddToCell2("5764");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "1and35")
				{
					pdfGenerate.AddToCell2("5778");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "1and28")
				{
					pdfGenerate.AddToCell2("5792");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "1and29")
				{
					pdfGenerate.AddToCell2("5832");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "1and30")
				{
					pdfGenerate.AddToCell2("5894");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "1and31")
				{
					pdfGenerate.AddToCell2("2056");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("241576", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "分部[分项]工程费")
				{
					pdfGenerate.AddToCell2("2068");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("241616", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(value), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "措施项目费")
				{
					pdfGenerate.AddToCell2("141506");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("241616", 1, 1);
					// Uses value2, which was read from the 占位表 row named 措施项目费.
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(value2), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "141516")
				{
					pdfGenerate.AddToCell2("2460");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("241664", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					// This is the one branch whose last cell is not empty.
					pdfGenerate.AddToCell2_Left("242646", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "1and25")
				{
					pdfGenerate.AddToCell2("5176");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("其中：定额人工费", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "1and37")
				{
					pdfGenerate.AddToCell2("5200");
					pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("ROW_NUMBER"), 1, 1);
					pdfGenerate.AddToCell2_Left("5176", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Left("", 1, 1);
				}
				else if (xmlElement2.GetAttribute("ZBCLASS") == "1and38")
				{
					// This row is built from five cell calls instead of six. The first call passes
					// 1, 2 where the other branches use the single-argument form, and ROW_NUMBER
					// is not written. Column alignment for this row therefore depends on how
					// PDFGenerate reads those arguments.
					pdfGenerate.AddToCell2("141566", 1, 2);
					pdfGenerate.AddToCell2_Left("其中：综合工日", 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xmlElement2.GetAttribute("DEFENGFEI")), 1, 1);
					pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement2.GetAttribute("SUM_JE")), 1, 1);
					pdfGenerate.AddToCell2_Right("", 1, 1);
				}
			}
			// The table goes into the section only after the loop, so it already holds every
			// header and body cell written above.
			pdfGenerate.AddInSection(pdfPTable, section);
			// Called last, after the table has been placed in the section.
			pdfGenerate.NewSectionPage(section);
		}
    }
}
