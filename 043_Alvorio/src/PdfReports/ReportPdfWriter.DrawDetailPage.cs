/*
 * Draws two fixed-layout form pages straight onto a PDF content stream using absolute coordinates.
 * Each method first calls p.sfnkxmhNsv(1), builds a Chapter through p.lXqk8ec0LN from the report
 * definition and adds it to p.lgTR7TxKL2. It then opens one text block on the DirectContent of
 * p.SWnR9sjdCJ and closes it at the end. Field values come from Xmxx.Mc and from keys of
 * Ztbxx.DicData, and a missing key is shown as empty text. Long values are cut into fixed-width
 * rows, and the row counts feed running y offsets so that later items move down the page.
 */
using System;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;

namespace PdfReports
{
	internal partial class ReportPdfWriter
	{
		/// <summary>
		/// Vertical positions start from fixed baselines. The number of header rows decides how far
		/// the title sits from the top, and every block after the header is laid out from that
		/// shifted position.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] public static void DrawDetailPage(XmData m, ReportDefinition o, PdfDocumentContext p)
		{
			p.sfnkxmhNsv(1);
			Chapter ch = p.lXqk8ec0LN(o.ReportChapter, true);
			p.lgTR7TxKL2.Add(ch);

			PdfContentByte cb = p.SWnR9sjdCJ.DirectContent;
			// Every ShowTextAligned call below must run between this BeginText and the EndText at
			// the end of the method. A font set with SetFontAndSize stays in force until the next
			// call, which is why it is reset after each long-value branch.
			cb.BeginText();

			float starty = 760;

			cb.SetFontAndSize(p.l6VkelqmME(), 15);
			//案件编号
			string v = m.Xmxx.Mc;
			int idcount = 32;
			// Ceiling division into 32-character rows. For a 70-character value, 70 % 32 = 6, so
			// maxlight = 70 / 32 + 1 = 3 rows of 32, 32 and 6 characters. An empty value gives 0
			// rows, so no text, underline or label is drawn.
			int maxlight = v.Length % idcount == 0 ? v.Length / idcount : v.Length / idcount + 1;
 
			// Each row gets 64 underscores. Only the last row's copy gets the label in front and
			// the suffix behind. That happens inside the loop, so earlier rows keep the bare line.
			string underline = "".PadLeft(idcount * 2, '_');
			for (int i = 0; i < maxlight; i++)
			{
				string c = "";
				if (i == maxlight - 1)
				{
					// The last row takes the remainder, or a full 32 when the length is an exact
					// multiple, so Substring never runs past the end.
					c = v.Substring(i * idcount, v.Length % idcount != 0 ? v.Length % idcount : idcount);
					underline = "案件编号:" + underline + "号";
				}
				else
				{
					c =v.Substring(i * idcount, idcount);
				}
				// Text and underline are centred 18 points right of the page middle. The text sits
				// 2 points above its underline, and each row is 25 points lower than the one
				// before.
				cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, c, p.lgTR7TxKL2.PageSize.Width / 2 + 18, 762 - i * 25, 0);
				cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, underline, p.lgTR7TxKL2.PageSize.Width / 2 + 18, 760 - i * 25, 0);
			}

			int addstarty = 0;
			if (maxlight > 1)
			{
				// Extra drop for the added header rows; for example, 3 rows give 50.
				addstarty = ((maxlight - 1) * 25);
			}

			int addstarty2 = 0;
			// The gap before the title is 100 for one or two rows and 50 for more. Tracing this: 1
			// row gives 760 - 100 = 660, 2 rows give 760 - 125 = 635, and 3 rows give 760 - 100 =
			// 660.
			if (maxlight <= 2)
			{
				addstarty2 = 100;
			}
			else
			{
				addstarty2 = 50;
			}

			starty -= (addstarty + addstarty2);

			//标题
			cb.SetFontAndSize(p.l6VkelqmME(), o.ReportTitle.FontSize);
			cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, o.ReportTitle.Title, p.lgTR7TxKL2.PageSize.Width / 2 + 18, starty - 0, 0);
			cb.SetFontAndSize(p.l6VkelqmME(), 14);

			// Field captions start 150 below the title. Each following pair of fields drops 152,
			// and the date line drops a further 70.
			starty -= 150;
			//犯罪嫌疑人
			v = m.Ztbxx.DicData.ContainsKey("xyrxm") ? m.Ztbxx.DicData["xyrxm"] : "";
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "犯罪嫌疑人:", p.lgTR7TxKL2.PageSize.Left + 20, starty, 0);
			// Values up to 130 characters go to PmbdkMpup7 at 14 pt with 14 and 15. Longer ones
			// switch to 10 pt and pass 20 and 10 instead. The same rule repeats for each field
			// below.
			if (v.Length <= 130)
			{
				PmbdkMpup7(cb, v, 14, p.lgTR7TxKL2.PageSize.Left + 87, starty, 15);
			}
			else
			{
				cb.SetFontAndSize(p.l6VkelqmME(), 10);
				PmbdkMpup7(cb, v, 20, p.lgTR7TxKL2.PageSize.Left + 87, starty, 10);
			}

			// Restores 14 pt, since the long branch above may have left the font at 10.
			cb.SetFontAndSize(p.l6VkelqmME(), 14);

			v = m.Ztbxx.DicData.ContainsKey("xybfwxm") ? m.Ztbxx.DicData["xybfwxm"] : "";
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "被担保人:", p.lgTR7TxKL2.PageSize.Left + 290, starty, 0);
			if (v.Length <= 130)
			{
				PmbdkMpup7(cb, v, 14, p.lgTR7TxKL2.PageSize.Left + 375, starty, 15);
			}
			else
			{
				cb.SetFontAndSize(p.l6VkelqmME(), 10);
				PmbdkMpup7(cb, v, 20, p.lgTR7TxKL2.PageSize.Left + 375, starty, 10);
			}

			starty -= 152;
			cb.SetFontAndSize(p.l6VkelqmME(), 14);
			v = m.Ztbxx.DicData.ContainsKey("dbrzsxm") ? m.Ztbxx.DicData["dbrzsxm"] : "";
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "保证人姓名", p.lgTR7TxKL2.PageSize.Left + 10, starty + 20, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(住所):", p.lgTR7TxKL2.PageSize.Left + 10, starty, 0);
			if (v.Length <= 130)
			{
				PmbdkMpup7(cb, v, 14, p.lgTR7TxKL2.PageSize.Left + 87, starty, 15);
			}
			else
			{
				cb.SetFontAndSize(p.l6VkelqmME(), 10);
				PmbdkMpup7(cb, v, 20, p.lgTR7TxKL2.PageSize.Left + 87, starty, 10);
			}

			cb.SetFontAndSize(p.l6VkelqmME(), 14);
			v = m.Ztbxx.DicData.ContainsKey("db2rzsxm") ? m.Ztbxx.DicData["db2rzsxm"] : "";
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "保证人姓名", p.lgTR7TxKL2.PageSize.Left + 290, starty + 20, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(住所):", p.lgTR7TxKL2.PageSize.Left + 290, starty, 0);
			if (v.Length <= 130)
			{
				PmbdkMpup7(cb, v, 14, p.lgTR7TxKL2.PageSize.Left + 375, starty, 15);
			}
			else
			{
				cb.SetFontAndSize(p.l6VkelqmME(), 10);
				PmbdkMpup7(cb, v, 20, p.lgTR7TxKL2.PageSize.Left + 375, starty, 10);
			}

			starty -= 152;
			cb.SetFontAndSize(p.l6VkelqmME(), 14);
			v = m.Ztbxx.DicData.ContainsKey("bzpzsxm") ? m.Ztbxx.DicData["bzpzsxm"] : "";
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "被担保人罪名:", p.lgTR7TxKL2.PageSize.Left + 20, starty, 0);
			if (v.Length <= 130)
			{
				PmbdkMpup7(cb, v, 14, p.lgTR7TxKL2.PageSize.Left + 87, starty, 15);
			}
			else
			{
				cb.SetFontAndSize(p.l6VkelqmME(), 10);
				PmbdkMpup7(cb, v, 20, p.lgTR7TxKL2.PageSize.Left + 87, starty, 10);
			}
			cb.SetFontAndSize(p.l6VkelqmME(), 14);
			v = m.Ztbxx.DicData.ContainsKey("bxzsxm") ? m.Ztbxx.DicData["bxzsxm"] : "";
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "被羁押至    市", p.lgTR7TxKL2.PageSize.Left + 305, starty, 0);
			if (v.Length <= 130)
			{
				PmbdkMpup7(cb, v, 14, p.lgTR7TxKL2.PageSize.Left + 375, starty, 15);
			}
			else
			{
				cb.SetFontAndSize(p.l6VkelqmME(), 10);
				PmbdkMpup7(cb, v, 20, p.lgTR7TxKL2.PageSize.Left + 375, starty, 10);
			}

			starty -= 70;
			cb.SetFontAndSize(p.l6VkelqmME(), 14);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "区(市/县)看守所", p.lgTR7TxKL2.PageSize.Left + 42, starty, 0);
			v = m.Ztbxx.DicData.ContainsKey("xyrrjax") ? m.Ztbxx.DicData["xyrrjax"] : "";
			// Dates are reformatted to yyyy-MM-dd only when present. Convert.ToDateTime throws
			// FormatException on text it cannot parse.
			if (v != "")
			{
				DateTime rq_new = Convert.ToDateTime(v);
				v = rq_new.ToString("yyyy-MM-dd");
			}
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, v, p.lgTR7TxKL2.PageSize.Left + 142, starty, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "至", p.lgTR7TxKL2.PageSize.Left + 315, starty, 0);
			string v2 = m.Ztbxx.DicData.ContainsKey("lsaqlajdsj") ? m.Ztbxx.DicData["lsaqlajdsj"] : "";
			if (v2 != "")
			{
				v2 = Convert.ToDateTime(v2).ToString("yyyy-MM-dd");
			}
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, v2, p.lgTR7TxKL2.PageSize.Left + 415, starty, 0);

			cb.SetFontAndSize(p.l6VkelqmME(), 10);
			// Signature captions are placed from the header-adjusted baseline, not the running
			// starty. They start 162 below where the title was drawn, for example 760 - 0 - 100 -
			// 162 = 498 with a one-row header.
			starty = 760 - addstarty - addstarty2 - 162;

			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "犯罪嫌疑人：(签字或捺印）", p.lgTR7TxKL2.PageSize.Left + 160, starty, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "保证人：(签字或捺印）", p.lgTR7TxKL2.PageSize.Left + 440, starty, 0);
			starty -= 152;

			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "保证人：(签字或捺印）", p.lgTR7TxKL2.PageSize.Left + 130, starty, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "保证人：(签字或捺印）", p.lgTR7TxKL2.PageSize.Left + 450, starty, 0);
			starty -= 152;
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "承办人：(签名或盖章）", p.lgTR7TxKL2.PageSize.Left + 130, starty, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "部    门：(盖章）", p.lgTR7TxKL2.PageSize.Left + 425, starty, 0);


			cb.EndText();
		}

		/// <summary>
		/// Here y positions are measured down from the page height. addstarty and addstarty2 grow
		/// by 20 for each extra row of the name and the case number, and every later line subtracts
		/// them so it moves down by the same amount.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)] public static void DrawSummaryPage(XmData m, ReportDefinition o, PdfDocumentContext p)
		{
			p.sfnkxmhNsv(1);
			Chapter ch = p.lXqk8ec0LN(o.ReportChapter, true);
			p.lgTR7TxKL2.Add(ch);

			PdfContentByte cb = p.SWnR9sjdCJ.DirectContent;
			cb.BeginText();

			int idcount = 25;
			int addstarty = 0;
			//标题
			cb.SetFontAndSize(p.l6VkelqmME(), o.ReportTitle.FontSize);
			// The title is centred on the page at 800; addstarty is still 0 at this point.
			cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, o.ReportTitle.Title, p.lgTR7TxKL2.PageSize.Width / 2, 800 - addstarty, 0);
			cb.SetFontAndSize(p.l6VkelqmME(), 16);
			string v1 = m.Ztbxx.DicData.ContainsKey("xyrxm") ? m.Ztbxx.DicData["xyrxm"] : "";
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "犯罪嫌疑人:", 50, p.lgTR7TxKL2.PageSize.Height - 130, 0);
			// Rows hold 25 characters, and each row except the last adds 20 to addstarty. A
			// 60-character name gives 3 rows (25, 25 and 10) and an addstarty of 40.
			int maxlight2 = v1.Length % idcount == 0 ? v1.Length / idcount : v1.Length / idcount + 1;

			string underline2 = "".PadLeft(idcount * 2, '_');
			for (int i = 0; i < maxlight2; i++)
			{
				string c = "";
				if (i == maxlight2 - 1)
				{
					c = v1.Substring(i * idcount, v1.Length % idcount != 0 ? v1.Length % idcount : idcount);
				}
				else
				{
					c = v1.Substring(i * idcount, idcount);
					addstarty += 20;
				}
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, c, 130, p.lgTR7TxKL2.PageSize.Height - 128 - i * 20, 0);
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, underline2, 130, p.lgTR7TxKL2.PageSize.Height - 130 - i * 20, 0);
			}
			string v2 = m.Xmxx.Mc;
			int addstarty2 = 0;
			// The case number label is pushed down by the extra rows the name used.
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "案件编号:", 50, p.lgTR7TxKL2.PageSize.Height - 160 - addstarty, 0);
			idcount = 26;
			// Same splitting, with 26-character rows whose extra rows are counted into addstarty2.
			maxlight2 = v2.Length % idcount == 0 ? v2.Length / idcount : v2.Length / idcount + 1;
			underline2 = "".PadLeft(idcount * 2, '_');
			for (int i = 0; i < maxlight2; i++)
			{
				string c = "";
				if (i == maxlight2 - 1)
				{
					c = v2.Substring(i * idcount, v2.Length % idcount != 0 ? v2.Length % idcount : idcount);
				}
				else
				{
					c = v2.Substring(i * idcount, idcount);
					addstarty2 += 20;
				}
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, c, 130, p.lgTR7TxKL2.PageSize.Height - 158 - i * 20 - addstarty, 0);
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, underline2, 130, p.lgTR7TxKL2.PageSize.Height - 160 - i * 20 - addstarty, 0);
			}


			// A missing key shows 无. That text also fails the numeric parse below, so it is drawn
			// unchanged.
			string v3 = m.Ztbxx.DicData.ContainsKey("lshm") ? m.Ztbxx.DicData["lshm"] : "无";
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "流   水   号:", 50, p.lgTR7TxKL2.PageSize.Height - 190 - addstarty - addstarty2, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, v3, 180, p.lgTR7TxKL2.PageSize.Height - 188 - addstarty - addstarty2, 0);

			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "串   号:", 50, p.lgTR7TxKL2.PageSize.Height - 210 - addstarty - addstarty2, 0);
			// A numeric value is converted with MoneyChange before display. Results over 20 characters
			// are split in half over two lines. For example, 25 characters become 12 and 13.
			decimal lshmValue;
			if (decimal.TryParse(v3, out lshmValue))
			{
				v3 = WriteCommon.MoneyChange(lshmValue);
			}
			if (v3.Length <= 20)
			{
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, v3, 180, p.lgTR7TxKL2.PageSize.Height - 208 - addstarty - addstarty2, 0);
			}
			else
			{
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, v3.Substring(0, v3.Length / 2), 180, p.lgTR7TxKL2.PageSize.Height - 208 - addstarty - addstarty2, 0);

				// The second half is drawn 20 points lower. Raising addstarty here also lowers
				// every line that follows.
				addstarty += 20;
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "  ", 50, p.lgTR7TxKL2.PageSize.Height - 210 - addstarty - addstarty2, 0);
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, v3.Substring(v3.Length / 2), 180, p.lgTR7TxKL2.PageSize.Height - 208 - addstarty - addstarty2, 0);

			}
			string v = m.Ztbxx.DicData.ContainsKey("jzbzsbz") ? m.Ztbxx.DicData["jzbzsbz"] : "";
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "犯罪嫌疑人应当遵守下列规定:", 50, p.lgTR7TxKL2.PageSize.Height - 330 - addstarty - addstarty2, 0);

			idcount = 25;
			int maxlight = v.Length % idcount == 0 ? v.Length / idcount : v.Length / idcount + 1;

			for (int i = 0; i < maxlight; i++)
			{
				string c = "";
				if (i == maxlight - 1)
				{
					c = v.Substring(i * idcount, v.Length % idcount != 0 ? v.Length % idcount : idcount);
				}
				else
				{
					c = v.Substring(i * idcount, idcount);
				}
				// Adding (maxlight - 1) * 20 makes the rows stack upward, so the last row lands on
				// the caption's baseline. With 3 rows, the rows sit at H - 288, H - 308 and H -
				// 328 before the shared offsets are subtracted.
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, c, 140, p.lgTR7TxKL2.PageSize.Height - 328 + (maxlight - 1) * 20 - (i) * 20 - addstarty - addstarty2, 0);
			}
			v1 = m.Ztbxx.DicData.ContainsKey("xyryvrr") ? m.Ztbxx.DicData["xyryvrr"] : "";
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "犯罪嫌疑人(签名或盖章):", 50, p.lgTR7TxKL2.PageSize.Height - 420 - addstarty - addstarty2, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日   期:", 50, p.lgTR7TxKL2.PageSize.Height - 440 - addstarty - addstarty2, 0);
			idcount = 25;
			maxlight = v1.Length % idcount == 0 ? v1.Length / idcount : v1.Length / idcount + 1;
 
			for (int i = 0; i < maxlight; i++)
			{
				string c = "";
				if (i == maxlight - 1)
				{
					c = v1.Substring(i * idcount, v1.Length % idcount != 0 ? v1.Length % idcount : idcount);
				}
				else
				{
					c = v1.Substring(i * idcount, idcount);
				}
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, c, 140, p.lgTR7TxKL2.PageSize.Height - 438 + (maxlight - 1) * 20 - (i) * 20 - addstarty - addstarty2, 0);
			}

			v1 = m.Ztbxx.DicData.ContainsKey("bfwr") ? m.Ztbxx.DicData["bfwr"] : "";
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "　保　证　人：(签名或盖章):", 50, p.lgTR7TxKL2.PageSize.Height - 530 - addstarty - addstarty2, 0);

			idcount = 25;
			maxlight = v1.Length % idcount == 0 ? v1.Length / idcount : v1.Length / idcount + 1;
 
			for (int i = 0; i < maxlight; i++)
			{
				string c = "";
				if (i == maxlight - 1)
				{
					c = v1.Substring(i * idcount, v1.Length % idcount != 0 ? v1.Length % idcount : idcount);
				}
				else
				{
					c = v1.Substring(i * idcount, idcount);
				}
				cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, c, 140, p.lgTR7TxKL2.PageSize.Height - 528 + (maxlight - 1) * 20 - (i) * 20 - addstarty - addstarty2, 0);
			}

			v1 = m.Ztbxx.DicData.ContainsKey("xyrrjax") ? m.Ztbxx.DicData["xyrrjax"] : "";
			if (v1 != "")
			{
				DateTime rq_new = Convert.ToDateTime(v1);
				v1 = rq_new.ToString("yyyy-MM-dd");
			}
			// When the key is missing, only the caption is drawn.
			string v4 = "　日   期：" + v1;
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, v4, 50, p.lgTR7TxKL2.PageSize.Height - 570 - addstarty - addstarty2, 0);

			cb.SetFontAndSize(p.l6VkelqmME(), 10);
			// The right-hand column is drawn at 10 pt, starting 20 points left of the page middle,
			// with its three captions 100 points apart.
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "承办人：(签名或盖章）", p.lgTR7TxKL2.PageSize.Width / 2 - 20, p.lgTR7TxKL2.PageSize.Height - 350 - addstarty - addstarty2, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "部    门：(盖章）", p.lgTR7TxKL2.PageSize.Width / 2 - 20, p.lgTR7TxKL2.PageSize.Height - 450 - addstarty - addstarty2, 0);
			cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日    期：", p.lgTR7TxKL2.PageSize.Width / 2 - 20, p.lgTR7TxKL2.PageSize.Height - 550 - addstarty - addstarty2, 0);

			cb.EndText();
		}
	}
}
