/*
 * Builds a cover chapter with a title, a small-type line and a three-column table listing fifteen
 * people, each with an ID-number text and a phone text. The private helper sets the 9-point font,
 * creates the table and writes its header cells. Writebg then keeps adding cells through the same
 * pdfGenerate, so the layout follows purely from call order. Each person takes three cell calls,
 * which fills exactly one row, giving one header row plus fifteen data rows. The table goes into
 * the chapter before the chapter itself is handed to AddInChapter.
 */
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTB.Core.Tools;
using Alvorio.PingBiao.QingBiao.Node;
using Alvorio.ZTB.Core.Data;
using Alvorio.ZTB.Core.Entity;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json.Linq;
using ElvaLio;

namespace PdfReports
{
	public class BackgroundWriter
	{
		/// <summary>
		/// Returns a 3-column table whose first row is the header. Cells are written through
		/// pdfGenerate rather than through the returned table, so callers must add data cells only
		/// after this returns. Relative widths 1:5:2 give the middle column 5/8 of the table width,
		/// for example 312.5 of a 500-point table.
		/// </summary>
		private static PdfPTable GetTBGLRYb(PDFGenerate pdfGenerate)
		{
			pdfGenerate.SetFont(PdfReports2.baseFont, 9);

			float[] columnWiths = new float[] { 1, 5, 2 };
			PdfPTable table = pdfGenerate.CreatePDFTable(3, columnWiths);
			table.HeaderRows = 1; // 表头重复
			pdfGenerate.AddToCell2("开评标时间");
			pdfGenerate.AddToCell2("开评标室");
			pdfGenerate.AddToCell2("所属工程项目名称");
			return table;
		}

		/// <summary>
		/// NoInlining stops the JIT from folding this method into its caller, so it stays a
		/// separate frame in stack traces.
		/// </summary>
		[MethodImplAttribute(MethodImplOptions.NoInlining)]
		public static void Writebg(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Chapter tBGZCCapter = pdfGenerate.CreateChapter("封面");
			pdfGenerate.SetFont(PdfReports2.baseFont, 18, 1);
			pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "招标过程中纪念册"), tBGZCCapter);

			// Switches back to 9 point after the 18-point title so the following phrase and table
			// cells are not set at title size.
			pdfGenerate.SetFont(PdfReports2.baseFont, 9);
			Phrase datePhrase = pdfGenerate.CreatePhrase("");
			Chunk datechun = pdfGenerate.CreateChunk("");
			pdfGenerate.AddInChapter(pdfGenerate.AddChunk(datePhrase, datechun), tBGZCCapter);

			// 创建表格
			PdfPTable tablebg = GetTBGLRYb(pdfGenerate);

			//写人员信息
			pdfGenerate.AddToCell2("人员甲");
			// Name, ID and phone make three cells, one full row; adding or dropping a cell for any
			// person shifts every later entry into the wrong column.
			pdfGenerate.AddToCell2_Left("身份证号：000000000000000001", 1, 1);
			pdfGenerate.AddToCell2_Left("手机号码：00000000001", 1, 1);

			pdfGenerate.AddToCell2("人员乙");
			pdfGenerate.AddToCell2_Left("身份证号：000000000000000002", 1, 1);
			pdfGenerate.AddToCell2_Left("手机号码：00000000002", 1, 1);

			pdfGenerate.AddToCell2("人员丙");
			pdfGenerate.AddToCell2_Left("身份证号：000000000000000003", 1, 1);
			pdfGenerate.AddToCell2_Left("手机号码：00000000003", 1, 1);

			pdfGenerate.AddToCell2("人员丁");
			pdfGenerate.AddToCell2_Left("身份证号：000000000000000004", 1, 1);
			pdfGenerate.AddToCell2_Left("手机号码：00000000004", 1, 1);

			pdfGenerate.AddToCell2("人员戊");
			pdfGenerate.AddToCell2_Left("身份证号：000000000000000005", 1, 1);
			pdfGenerate.AddToCell2_Left("手机号码：00000000005", 1, 1);

			pdfGenerate.AddToCell2("人员己");
			pdfGenerate.AddToCell2_Left("身份证号：000000000000000006", 1, 1);
			pdfGenerate.AddToCell2_Left("手机号码：00000000006", 1, 1);

			pdfGenerate.AddToCell2("人员庚");
			pdfGenerate.AddToCell2_Left("身份证号：000000000000000007", 1, 1);
			pdfGenerate.AddToCell2_Left("手机号码：00000000007", 1, 1);

			pdfGenerate.AddToCell2("人员辛");
			pdfGenerate.AddToCell2_Left("身份证号：000000000000000008", 1, 1);
			pdfGenerate.AddToCell2_Left("手机号码：00000000008", 1, 1);

			pdfGenerate.AddToCell2("人员壬");
			pdfGenerate.AddToCell2_Left("身份证号：000000000000000009", 1, 1);
			pdfGenerate.AddToCell2_Left("手机号码：00000000009", 1, 1);

			pdfGenerate.AddToCell2("人员癸");
			pdfGenerate.AddToCell2_Left("身份证号：000000000000000010", 1, 1);
			pdfGenerate.AddToCell2_Left("手机号码：00000000010", 1, 1);

			pdfGenerate.AddToCell2("人员子");
			pdfGenerate.AddToCell2_Left("身份证号：000000000000000011", 1, 1);
			pdfGenerate.AddToCell2_Left("手机号码：00000000011", 1, 1);

			pdfGenerate.AddToCell2("人员丑");
			pdfGenerate.AddToCell2_Left("身份证号：000000000000000012", 1, 1);
			pdfGenerate.AddToCell2_Left("手机号码：00000000012", 1, 1);

			pdfGenerate.AddToCell2("人员寅");
			pdfGenerate.AddToCell2_Left("身份证号：000000000000000013", 1, 1);
			pdfGenerate.AddToCell2_Left("手机号码：00000000013", 1, 1);

			pdfGenerate.AddToCell2("人员卯");
			pdfGenerate.AddToCell2_Left("身份证号：000000000000000014", 1, 1);
			pdfGenerate.AddToCell2_Left("手机号码：00000000014", 1, 1);

			pdfGenerate.AddToCell2("人员辰");
			pdfGenerate.AddToCell2_Left("身份证号：000000000000000015", 1, 1);
			pdfGenerate.AddToCell2_Left("手机号码：00000000015", 1, 1);

			// The table is added to the chapter while the chapter is still being built, and
			// AddInChapter with true comes last so the chapter already carries the complete table.
			pdfGenerate.AddInSection(tablebg, tBGZCCapter);
			pdfGenerate.AddInChapter(tBGZCCapter, true);
		}
	}
}
