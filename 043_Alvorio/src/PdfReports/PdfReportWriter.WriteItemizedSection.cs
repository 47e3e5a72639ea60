/*
 * Builds three parts of a PDF report with iTextSharp, working through the writer helper passed as
 * the last parameter: an itemized table, a summary table that ends in a total, and a cover page.
 * Both table methods follow the same steps. They set page layout 1 and add a section under the
 * given chapter with a centred title. Next comes a line built from m.Mc and m.Bh, then a table
 * whose first row is a repeating header, and optionally a sum row. The table is then attached, and
 * a new page starts. The cover page instead draws text at fixed coordinates on the direct content
 * layer, shifted down according to how many lines the project name needs.
 */
namespace PdfReports {
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Linq;
	using System.Runtime.CompilerServices;
	using iTextSharp.text;
	using iTextSharp.text.pdf;
	using Alvorio.CreatePdf;
	using ReportData = DataBaseInterFace.Model.Dwgc;
	using ReportModels;
	using PdfWriting;
	using DataBaseInterFace.Model;
	using Exception=System.Exception;
	using Resources;

	partial class PdfReportWriter {
		/// <summary>
		/// Writes one table row per entry of m.ListQtxmEx that passes the filter, nine cells per
		/// row, under a new section of chapter o; styling comes from p and all drawing goes through
		/// s. NoInlining keeps the JIT from inlining this method.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteItemizedSection(ReportData m, Chapter o, ReportEntry p, PdfWriting.PdfReportWriter s) {
			s.SetPageLayout(1);
			Section chapter = s.AddSection2(p.ReportChapter, 1, o);
			// Title text, font, size, style and colour all come from p.ReportTitle, so the section
			// heading is configured per report entry rather than here.
			Paragraph Title1 = new Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
			Title1.Alignment = Element.ALIGN_CENTER;//标题居中显示
			chapter.Add(Title1);

			Font fonttitle = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
			Font fontcontent = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
			//设置工程财务
			Phrase projectPhrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, Font.NORMAL, Color.BLACK));
			// The chunk appends m.Mc and m.Bh, each followed by a fixed text, to the phrase's
			// leading text, all in the same 9-point normal black font.
			Chunk projectChunk = new Chunk(m.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + m.Bh + NativeCryptoHelper.DecryptPayloadText(17068), s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, Font.NORMAL, Color.BLACK));
			projectPhrase.Add(projectChunk);
			chapter.Add(projectPhrase);//工程名称和面积

			// Relative widths summing to 19, so the first column gets 1/19 of the table width and
			// the second 4/19; the array length fixes the table at nine columns, which every row
			// below must fill exactly.
			float[] Width1 = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
			PdfPTable table = s.CreateTable(Width1);
			// Marking the first row as header makes iTextSharp repeat it at the top of each page
			// the table spills onto; it therefore must be exactly the nine cells added next.
			table.HeaderRows = 1;    //设置表头行
			s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, fonttitle);//序号
			s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38146), 1, 1, 1, 5, fonttitle);//结构名称
			s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, fonttitle);//规格
			s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, fonttitle);              //单位
			s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38166), 1, 1, 1, 5, fonttitle);//建安工程费
			s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38184), 1, 1, 1, 5, fonttitle);//设备购置费
			s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38204), 1, 1, 1, 5, fonttitle); //安装工程费
			s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38224), 1, 1, 1, 5, fonttitle);            //其他工程费
			s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36362), 1, 1, 1, 5, fonttitle);             //费用
																					   //明细
			QingBiaoData data1 = null;
			// Entries are skipped only when that field is exactly the string "0"; a value such as
			// "0.00" or an empty string still passes. The same field is shown again in the second
			// column.
			List<QingBiaoData> lstdata = m.ListQtxmEx.Where(o1 => o1.DicData[NativeCryptoHelper.DecryptPayloadText(12290)] != "0").ToList<QingBiaoData>();
			for (int i = 0; i < lstdata.Count(); i++) {
				data1 = lstdata[i];
				// Header cells and centred-looking text pass 1 in the fourth numeric argument,
				// amounts pass 2 and free text passes 0, so that argument is the per-column choice
				// to keep consistent when adding columns.
				s.AddTableCell(table, data1.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fontcontent);//序号 
				s.AddTableCell(table, data1.DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + NativeCryptoHelper.DecryptPayloadText(13102) + data1.DicData[NativeCryptoHelper.DecryptPayloadText(12290)], 1, 1, 0, 5, fontcontent);
				s.AddTableCell(table, data1.DicData[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, fontcontent);
				// The value is parsed to decimal, rounded to 6 places and turned back into text
				// before ConvertToJe formats it, so a value like 3.1234567 enters ConvertToJe as
				// 3.123457.
				s.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(data1.DicData[NativeCryptoHelper.DecryptPayloadText(20646)]), 6).ToString()), 1, 1, 2, 5, fontcontent);//数量
				s.AddTableCell(table, WriteCommon.ConvertToJe(data1.DicData[NativeCryptoHelper.DecryptPayloadText(22196)]), 1, 1, 2, 5, fontcontent);//建安工程费
				s.AddTableCell(table, WriteCommon.ConvertToJe(data1.DicData[NativeCryptoHelper.DecryptPayloadText(22208)]), 1, 1, 2, 5, fontcontent);//设备购置费
				s.AddTableCell(table, WriteCommon.ConvertToJe(data1.DicData[NativeCryptoHelper.DecryptPayloadText(22220)]), 1, 1, 2, 5, fontcontent);//安装工程费
				// This column is always left blank; the cell is still required so each data row
				// adds exactly nine cells.
				s.AddTableCell(table, "", 1, 1, 1, 5, fontcontent);//其它工程费
				s.AddTableCell(table, data1.DicData[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 1, 0, 5, fontcontent);   //费用
			}
			// The sum row shows only a label and empty cells, no computed totals. The label cell
			// passes 4 where other cells pass 1, and five empty cells follow; 4 + 5 equals the
			// nine columns. A PdfPTable row left incomplete is not rendered, so these counts must
			// stay in step with the width array.
			if (p.ReportTableSum.IsPrint) {
				Font fonthj = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
				s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(25774), 1, 4, 1, 5, fonthj);
				//添加空白行
				s.AddTableCell(table, "", 1, 1, 0, 5, fontcontent);
				s.AddTableCell(table, "", 1, 1, 0, 5, fontcontent);//空白1
				s.AddTableCell(table, "", 1, 1, 0, 5, fontcontent); //空白2
				s.AddTableCell(table, "", 1, 1, 0, 5, fontcontent); //空白3
				s.AddTableCell(table, "", 1, 1, 0, 5, fontcontent); //空白3
			}
			// The table is attached only after all rows are added. NewPage then makes whatever
			// follows this section begin on a fresh page.
			s.AddElementToSection(table, chapter);
			chapter.NewPage();
		}
		/// <summary>
		/// Writes one row per entry of m.ListGfsj into a six-column table, except entries whose key
		/// field matches a fixed text; those supply the amount for the closing sum row instead.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteSummarySection(ReportData m, Chapter o, ReportEntry p, PdfWriting.PdfReportWriter s) {
			s.SetPageLayout(1);
			Section chapter = s.AddSection2(p.ReportChapter, 1, o);
			Paragraph Title1 = new Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
			Title1.Alignment = Element.ALIGN_CENTER;//标题居中显示
			chapter.Add(Title1);

			Font fonttitle = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
			Font fontcontent = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
			//设置工程财务
			Phrase projectPhrase = new Phrase(NativeCryptoHelper.DecryptPayloadText(20544), s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, Font.NORMAL, Color.BLACK));
			Chunk projectChunk = new Chunk(m.Mc + NativeCryptoHelper.DecryptPayloadText(17062) + m.Bh + NativeCryptoHelper.DecryptPayloadText(17068), s.CreateFont(NativeCryptoHelper.DecryptPayloadText(20568), 9, Font.NORMAL, Color.BLACK));
			projectPhrase.Add(projectChunk);
			chapter.Add(projectPhrase);//工程名称和面积

			// Six columns with relative widths summing to 17; the two name-like columns each take
			// 5/17 of the width.
			float[] Width1 = new float[] { 1f, 5f, 5f, 2f, 2f, 2f };
			PdfPTable table = s.CreateTable(Width1);
			table.HeaderRows = 1;    //设置表头行
			s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36164), 1, 1, 1, 5, fonttitle);//序号
			s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 1, 1, 5, fonttitle);//科目名称
			s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37500), 1, 1, 1, 5, fonttitle);   //建设安装费
			s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(38478), 1, 1, 1, 5, fonttitle);  //设备购置费
			s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(37926), 1, 1, 1, 5, fonttitle);  //费用率
			s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36188), 1, 1, 1, 5, fonttitle);  //费用

			//明细
			QingBiaoData data1 = null;
			// Stays 0 when no entry matches, so the sum row then prints the formatted zero rather
			// than being omitted.
			decimal jazj = 0;    //安装造价
			foreach (var obj in m.ListGfsj) {
				// A matching entry is not drawn at all. If several entries match, each overwrites
				// jazj, so the last one wins rather than being added up.
				if (obj.DicData[NativeCryptoHelper.DecryptPayloadText(22338)] == NativeCryptoHelper.DecryptPayloadText(18910)) {
					jazj = WriteCommon.ConvertToDecimal(obj.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]); //安装造价
					continue;
				} else {
					s.AddTableCell(table, obj.DicData[NativeCryptoHelper.DecryptPayloadText(11678)], 1, 1, 1, 5, fontcontent);//序号 
					s.AddTableCell(table, obj.DicData[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 1, 0, 5, fontcontent);//科目名称
					s.AddTableCell(table, obj.DicData[NativeCryptoHelper.DecryptPayloadText(18948)], 1, 1, 0, 5, fontcontent);
					s.AddTableCell(table, WriteCommon.ConvertToJe(obj.DicData[NativeCryptoHelper.DecryptPayloadText(22132)]), 1, 1, 2, 5, fontcontent);
					// The rate is rounded to 4 places before ConvertToFl formats it, e.g. 0.123456
					// becomes 0.1235.
					s.AddTableCell(table, WriteCommon.ConvertToFl(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(obj.DicData[NativeCryptoHelper.DecryptPayloadText(18922)]), 4).ToString()), 1, 1, 2, 5, fontcontent);//费用率
					s.AddTableCell(table, WriteCommon.ConvertToJe(obj.DicData[NativeCryptoHelper.DecryptPayloadText(18930)]), 1, 1, 2, 5, fontcontent);//费用
				}
			}

			if (p.ReportTableSum.IsPrint) {
				Font fonthj = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
				// Label cell with 5 in the span-like position plus one amount cell fills the six
				// columns; changing either number without the other leaves an incomplete row that
				// PdfPTable does not render.
				s.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(25774), 1, 5, 1, 5, fonthj);
				// jazj is rounded to 2 places here, e.g. 1234.567 prints from 1234.57.
				s.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jazj, 2).ToString()), 1, 1, 2, 5, fonthj); //费用
			}

			s.AddElementToSection(table, chapter);
			chapter.NewPage();
		}
		/// <summary>
		/// Draws a cover page for m by placing every string at absolute coordinates on the writer's
		/// direct content, with chapter settings and title taken from o and document access through
		/// p.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteCoverPage5(XmData m, ReportEntry o, PdfWriting.PdfReportWriter p) {
			p.SetPageLayout(1);
			Chapter chapter = p.CreateChapter(o.ReportChapter, true);
			// Adding the chapter before drawing puts the positioned text on the page that holds
			// the chapter; the text then bypasses normal flow layout entirely.
			p.PdfDocument.Add(chapter);
			PdfContentByte cb = p.Writer.DirectContent;
			// All ShowTextAligned calls below must stay between BeginText and EndText, and each
			// needs a font set by SetFontAndSize first.
			cb.BeginText();
			cb.SetFontAndSize(p.LoadBaseFont(), 23);
			string strObj = m.Xmxx.Mc;    //项目名称
			int iFirstLineChar = 18;                //首行显示的字符串长度
			int iLineY = 0;
			// Ceiling of name length over 18: a 40-character name gives 40 / 18 = 2 plus 1 for the
			// remainder 4, so 3 lines; a 36-character name gives exactly 2. An empty name gives 0,
			// so the loop never runs.
			int iHeight = strObj.Length % iFirstLineChar == 0 ? (strObj.Length / iFirstLineChar) : ((strObj.Length / iFirstLineChar) + 1);  //开头字符占行数
			// Thirty-six underscores, twice the line width, drawn under each line of the name.
			string kgstr = "".PadLeft(iFirstLineChar * 2, '_');   //下划线
			for (int x = 0; x < iHeight; x++) {
				string s = "";
				// Only the last line takes the leftover characters (4 for the 40-character
				// example, a full 18 when the length divides evenly) and gets its underline
				// wrapped in two fixed texts; earlier lines use the plain underscores.
				if (x == iHeight - 1) {
					s = strObj.Substring(x * iFirstLineChar, strObj.Length % iFirstLineChar == 0 ? iFirstLineChar : (strObj.Length % iFirstLineChar));
					kgstr = NativeCryptoHelper.DecryptPayloadText(14446) + kgstr + NativeCryptoHelper.DecryptPayloadText(14458);
				} else {
					s = strObj.Substring(x * iFirstLineChar, iFirstLineChar);
					// Each line before the last pushes everything drawn later down by 20 points,
					// while the name lines themselves step 30 points apart (762, 732, 702…).
					iLineY += 20;
				}
				cb.ShowTextAligned(Element.ALIGN_CENTER, s, p.PdfDocument.PageSize.Width / 2 + 18, 762 - x * 30, 0);   //剩余字符串
				// The underline sits 2 points below its text line at the same horizontal centre,
				// page centre plus 18.
				cb.ShowTextAligned(Element.ALIGN_CENTER, kgstr, p.PdfDocument.PageSize.Width / 2 + 18, 760 - x * 30, 0);
			}

			cb.SetFontAndSize(p.LoadBaseFont(), 26);
			//标题
			cb.ShowTextAligned(Element.ALIGN_CENTER, o.ReportTitle.Title, p.PdfDocument.PageSize.Width / 2 + 18, 650 - iLineY, 0);
			cb.SetFontAndSize(p.LoadBaseFont(), 16);
			//预算金额
			strObj = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(19744)];
			cb.ShowTextAligned(Element.ALIGN_CENTER, NativeCryptoHelper.DecryptPayloadText(38490), p.PdfDocument.PageSize.Width / 2 - 7, 600 - iLineY, 0);
			cb.ShowTextAligned(Element.ALIGN_CENTER, strObj, p.PdfDocument.PageSize.Width / 2 + 18, 600 - iLineY, 0);
			cb.ShowTextAligned(Element.ALIGN_CENTER, NativeCryptoHelper.DecryptPayloadText(38586), p.PdfDocument.PageSize.Width / 2 - 7, 570 - iLineY, 0);
			// An empty amount counts as zero; other non-numeric text throws here.
			string daxieStr = WriteCommon.MoneyChange(WriteCommon.ConvertToDecimal(strObj));
			// Longer text is split after 15 characters: a 20-character string prints 15 characters
			// at 570 and the other 5 at 542. A further fixed text is then drawn at 540, only in
			// this case.
			if (daxieStr.Length <= 15)
				cb.ShowTextAligned(Element.ALIGN_CENTER, daxieStr, p.PdfDocument.PageSize.Width / 2 + 43, 570 - iLineY, 0);
			else {
				cb.ShowTextAligned(Element.ALIGN_CENTER, daxieStr.Substring(0, 15), p.PdfDocument.PageSize.Width / 2 + 43, 570 - iLineY, 0);
				cb.ShowTextAligned(Element.ALIGN_CENTER, daxieStr.Substring(15), p.PdfDocument.PageSize.Width / 2 + 43, 542 - iLineY, 0);
				cb.ShowTextAligned(Element.ALIGN_CENTER, NativeCryptoHelper.DecryptPayloadText(35092), p.PdfDocument.PageSize.Width / 2 + 43, 540 - iLineY, 0);
			}

			//编制单位和时间
			cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33214), p.PdfDocument.PageSize.Left + 50, 460 - iLineY, 0); //编制单位
			strObj = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(19468)];
			// The same pattern repeats for each field below: up to 10 characters print on one line
			// just above the label baseline; longer text puts its first 10 characters 20 points
			// higher and the whole remainder, unwrapped, on the lower line. A null field value
			// would throw at Length.
			if (strObj.Length <= 10)
				cb.ShowTextAligned(Element.ALIGN_LEFT, strObj, p.PdfDocument.PageSize.Left + 125, 462 - iLineY, 0);
			else {
				cb.ShowTextAligned(Element.ALIGN_LEFT, strObj.Substring(0, 10), p.PdfDocument.PageSize.Left + 125, 482 - iLineY, 0);
				cb.ShowTextAligned(Element.ALIGN_LEFT, strObj.Substring(10), p.PdfDocument.PageSize.Left + 125, 462 - iLineY, 0);
			}

			cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(38420), p.PdfDocument.PageSize.Left + 300, 460 - iLineY, 0); //编制时间
			strObj = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32660)];
			if (strObj.Length <= 10)
				cb.ShowTextAligned(Element.ALIGN_LEFT, strObj, p.PdfDocument.PageSize.Left + 398, 462 - iLineY, 0);
			else {
				cb.ShowTextAligned(Element.ALIGN_LEFT, strObj.Substring(0, 10), p.PdfDocument.PageSize.Left + 398, 482 - iLineY, 0);
				cb.ShowTextAligned(Element.ALIGN_LEFT, strObj.Substring(10), p.PdfDocument.PageSize.Left + 398, 462 - iLineY, 0);
			}

			cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20176), p.PdfDocument.PageSize.Left + 29, 370 - iLineY, 0);
			cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33362), p.PdfDocument.PageSize.Left + 29, 350 - iLineY, 0);     //单位盖章:

			strObj = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33348)];
			if (strObj.Length <= 10)
				cb.ShowTextAligned(Element.ALIGN_LEFT, strObj, p.PdfDocument.PageSize.Left + 124, 352 - iLineY, 0);
			else {
				cb.ShowTextAligned(Element.ALIGN_LEFT, strObj.Substring(0, 10), p.PdfDocument.PageSize.Left + 124, 372 - iLineY, 0);
				cb.ShowTextAligned(Element.ALIGN_LEFT, strObj.Substring(10), p.PdfDocument.PageSize.Left + 124, 352 - iLineY, 0);
			}

			cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20176), p.PdfDocument.PageSize.Left + 300, 370 - iLineY, 0);
			cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33362), p.PdfDocument.PageSize.Left + 300, 350 - iLineY, 0);     //单位盖章
			strObj = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33420)];
			if (strObj.Length <= 10)
				cb.ShowTextAligned(Element.ALIGN_LEFT, strObj, p.PdfDocument.PageSize.Left + 398, 352 - iLineY, 0);
			else {
				cb.ShowTextAligned(Element.ALIGN_LEFT, strObj.Substring(0, 10), p.PdfDocument.PageSize.Left + 398, 372 - iLineY, 0);
				cb.ShowTextAligned(Element.ALIGN_LEFT, strObj.Substring(10), p.PdfDocument.PageSize.Left + 398, 352 - iLineY, 0);
			}
			//制作人
			cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33444), p.PdfDocument.PageSize.Left + 50, 240 - iLineY, 0);
			strObj = strObj = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33434)];
			if (strObj.Length <= 10)
				cb.ShowTextAligned(Element.ALIGN_LEFT, strObj, p.PdfDocument.PageSize.Left + 125, 242 - iLineY, 0);
			else {
				cb.ShowTextAligned(Element.ALIGN_LEFT, strObj.Substring(0, 10), p.PdfDocument.PageSize.Left + 125, 262 - iLineY, 0);
				cb.ShowTextAligned(Element.ALIGN_LEFT, strObj.Substring(10), p.PdfDocument.PageSize.Left + 125, 242 - iLineY, 0);
			}

			//编制人证号
			cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33512), p.PdfDocument.PageSize.Left + 320, 240 - iLineY, 0);
			strObj = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33502)];
			if (strObj.Length <= 10)
				cb.ShowTextAligned(Element.ALIGN_LEFT, strObj, p.PdfDocument.PageSize.Left + 398, 242 - iLineY, 0);
			else {
				cb.ShowTextAligned(Element.ALIGN_LEFT, strObj.Substring(0, 10), p.PdfDocument.PageSize.Left + 398, 262 - iLineY, 0);
				cb.ShowTextAligned(Element.ALIGN_LEFT, strObj.Substring(10), p.PdfDocument.PageSize.Left + 398, 242 - iLineY, 0);
			}
			//制作时间
			strObj = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(32804)];
			// A non-empty value must parse as a date, or Convert.ToDateTime throws; the result is
			// reformatted with a fixed pattern. An empty value skips parsing and selects the
			// alternate text below.
			if (strObj != "")   //时间格式化
			{
				DateTime dateobj = Convert.ToDateTime(strObj);
				strObj = dateobj.ToString(NativeCryptoHelper.DecryptPayloadText(14090));

			}
			if (strObj.Length == 0)
				cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(35176), p.PdfDocument.PageSize.Left + 42, 150 - iLineY, 0);
			else
				cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(35202) + strObj, p.PdfDocument.PageSize.Left + 42, 150 - iLineY, 0);
			//校审人
			strObj = m.Ztbxx.DicData[NativeCryptoHelper.DecryptPayloadText(33060)];
			// Same parse-and-format rule as the preceding date field; only the label texts and the
			// x position 315 differ.
			if (strObj != "")   //时间格式化
			{
				DateTime dateobj = Convert.ToDateTime(strObj);
				strObj = dateobj.ToString(NativeCryptoHelper.DecryptPayloadText(14090));
			}
			if (strObj.Length == 0)
				cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(35216), p.PdfDocument.PageSize.Left + 315, 150 - iLineY, 0);
			else
				cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(35242) + strObj, p.PdfDocument.PageSize.Left + 315, 150 - iLineY, 0);

			// The remaining texts are drawn at 10 points, smaller than the 16-point fields above
			// them, and are still offset by iLineY like the rest of the page.
			cb.SetFontAndSize(p.LoadBaseFont(), 10);

			// The same text is drawn at four spots, 10 points below the label rows at 460 and 350,
			// on the left and right columns.
			cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Left + 172, 450 - iLineY, 0);   //年
			cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Left + 440, 450 - iLineY, 0);   //年
			cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Left + 172, 340 - iLineY, 0);   //年
			cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(20482), p.PdfDocument.PageSize.Left + 440, 340 - iLineY, 0);   //年

			cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(38368), p.PdfDocument.PageSize.Left + 138, 230 - iLineY, 0);
			cb.ShowTextAligned(Element.ALIGN_LEFT, NativeCryptoHelper.DecryptPayloadText(33632), p.PdfDocument.PageSize.Left + 410, 230 - iLineY, 0);
			// Closes the text block opened before the name loop; nothing may be drawn as text on
			// cb after this without a new BeginText.
			cb.EndText();
		}
	}
}
