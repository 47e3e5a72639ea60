/*
 * Builds two construction-cost reports for a Dwgc project. WriteDwZc_YC returns row data for a
 * composition table. WriteZhdj_YC writes a PDF section with one 12-column unit price breakdown
 * table per qualifying QingDan item. Each table is filled by calling InsertXM_YC, InsertDeBt_YC,
 * InsertDeData_YC and InsertClfMx_YC in that order. The order matters because every helper appends
 * cells after the previous ones, and iTextSharp fills a PdfPTable's rows in the order cells are
 * added. All helpers read values from DicData by fixed keys, so a missing key throws
 * KeyNotFoundException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{


	[Obfuscation]
	internal partial class GetReportData_FJ
	{
		/// <summary>
		/// 产生单位（项目）组成表
		/// </summary>
		public static List<ReportData> WriteDwZc_YC(Dwgc gc, string args1, string args2)
		{
			// Always returns a list with exactly one ReportData. DicData holds the project header
			// and the grand total, and ListDicData holds one dictionary per listed entry.
			var rpts = new List<ReportData>();
			var rpt = new ReportData { ListDicData = new List<Dictionary<string, string>>() };
			var dic = new Dictionary<string, string>();
			rpt.DicData = new Dictionary<string, string> { { "Mc", "工程名称:" + gc.Mc + "(" + gc.Bh + ")\n\n" } };
			// Row numbers start at 1 and count only entries that pass the Rcjlb filter, so they
			// stay consecutive.
			var i = 1;
			decimal hj;
			hj = 0;
			// Only summary entries with Rcjlb "4" are listed. If none match, the row list is empty
			// and the total shown is 0.
			foreach (var qBiao in gc.ListRcjhzMx.Where(o => o.Rcjlb == "4"))
			{
				dic = new Dictionary<string, string>();
				dic.Add("Xh", (i++).ToString());
				dic.Add("Mc", qBiao.Mc + qBiao.DicData["Gg"]);
				dic.Add("Dw", qBiao.Dw);
				dic.Add("Sl", WriteCommon.ConvertToJe(qBiao.Sl.ToString()));
				dic.Add("Dj", WriteCommon.ConvertToFl(qBiao.Dj.ToString()));
				dic.Add("Hj", WriteCommon.ConvertToJe(qBiao.Hj.ToString()));

				rpt.ListDicData.Add(dic);
				// The total adds the unrounded Hj values, while each row displays its own
				// formatted Hj.
				hj = hj + qBiao.Hj;
			}
			// The total is rounded to two places once, after summing. It can therefore differ
			// slightly from the sum of the rounded row values.
			rpt.DicData.Add("Hj", WriteCommon.ConvertToJe(WriteCommon.MathRound(hj, 2).ToString()));
			rpts.Add(rpt);
			return rpts;
		}


		/// <summary>
		/// 生产造价单价表
		/// </summary>
		public static void WriteZhdj_YC(Dwgc gc, Chapter chap, Report report, PdfCommon pdfCommon)
		{
			// When Jjms is "2", the method returns before adding a page or section, so nothing is
			// written for this project.
			if (gc.DicData["Jjms"] == "2")
			{
				return;
			}
			pdfCommon.NewPage(1);
			var section = pdfCommon.CreateSection(report.ReportChapter, 1, chap);

			var title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
			//标题居中
			title.Alignment = Element.ALIGN_CENTER;
			section.Add(title);
			var href = new Paragraph("工程名称：" + gc.Mc + "(" + gc.Bh + ")\n\n", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
			//标题居左
			href.Alignment = Element.ALIGN_LEFT;
			section.Add(href);

			// Twelve equal relative widths. In each helper, the second number passed to AddToCell
			// adds up to twelve per row; for example, InsertXM_YC uses 2+2+2+2+1+1+1+1.
			float[] widths = new float[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1,1,1 };

			PdfPTable table = null;

			var tablefont1 = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor); //标题表格字体
			var tablefont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor); //数据表格字体

			var listRcjhzMx = gc.ListRcjhzMx;
			// Without resource summary rows, no tables are written, but the title, header and page
			// break still are.
			if (gc.ListRcjhzMx != null && listRcjhzMx.Count != 0)
			{
				// Each partial-section QingDan item gets its own table, appended to the section in
				// list order.
				foreach (var fbfxQd in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
				{
					table = pdfCommon.CreatePDFTable(widths);
					InsertXM_YC(pdfCommon, table, fbfxQd, tablefont1);
					pdfCommon.AddToCell(table, "清单综合单价组成明细", 1, 12, 1, 5, tablefont, null);
					InsertDeBt_YC(pdfCommon, table, tablefont);
					InsertDeData_YC(gc, pdfCommon, table, fbfxQd, tablefont);
					InsertClfMx_YC(gc, pdfCommon, table, fbfxQd, tablefont);
					pdfCommon.AddInSection(table, section);
				}

				// Measure items get a table only when their Dj is nonzero and ListQtxmEx has at
				// least one entry of type 清单差异项目. The table is created before these checks.
				foreach (var fbfxQd in gc.ListCsxm.Where(o => o.DataType == EnumDataType.QingDan))
				{
					table = pdfCommon.CreatePDFTable(widths);
					if(fbfxQd.Dj != decimal.Zero)
					{
						if(gc.ListQtxmEx.Where(o=>o.DataType== EnumDataType.清单差异项目) != null)
                        {
							// This condition does not depend on the current item. So for a given
							// project, either every nonzero-Dj measure item is printed or none is.
							if(gc.ListQtxmEx.Where(o=>o.DataType== EnumDataType.清单差异项目).Count()!=0)
                            {
								InsertXM_YC(pdfCommon, table, fbfxQd, tablefont1);
								pdfCommon.AddToCell(table, "清单综合单价组成明细", 1, 12, 1, 5, tablefont, null);
								InsertDeBt_YC(pdfCommon, table, tablefont);
								InsertDeData_YC(gc, pdfCommon, table, fbfxQd, tablefont);
								InsertClfMx_YC(gc, pdfCommon, table, fbfxQd, tablefont);
								pdfCommon.AddInSection(table, section);
							}
                        }
                    }
				}
			}
			section.NewPage();
		}

		/// <summary>
		/// Writes the table's first row: label and value pairs for code, name, unit and quantity,
		/// taken from the item's Bh, Mc, Dw and Sl keys.
		/// </summary>
		private static void InsertXM_YC(PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
		{
			pdfCommon.AddToCell(table, "项目编码", 1, 2, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, fbfxQd.DicData["Bh"], 1, 2, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "项目名称", 1, 2, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, fbfxQd.DicData["Mc"], 1, 2, 1, 5, tableFont, "");
			pdfCommon.AddToCell(table, "计量单位", 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, fbfxQd.DicData["Dw"], 1, 1, 1, 5, tableFont, "");
			pdfCommon.AddToCell(table, "工程量", 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, fbfxQd.DicData["Sl"], 1, 1, 1, 5, tableFont, null);
		}
		/// <summary>
		/// Writes two header rows. The four labels passed 2 as the first number sit beside both
		/// rows. 单价 and 合价 each span four columns, and the eight cost labels below them line up
		/// with the eight value cells of each De row.
		/// </summary>
		private static void InsertDeBt_YC(PdfCommon pdfCommon, PdfPTable table, Font tableFont)
		{
			pdfCommon.AddToCell(table, "定额编号", 2, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "定额项目名称", 2, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "定额单位", 2, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "数量", 2, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "单价", 1, 4, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "合价", 1, 4, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "人工费", 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "材料费", 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "机械费", 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "管理费和利润", 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "人工费", 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "材料费", 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "机械费", 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "管理费和利润", 1, 1, 1, 5, tableFont, null);
		}
		/// <summary>
		/// Writes one row per De child of the item, then summary rows: labour unit price and
		/// subtotal, a weighted labour rate, the unpriced material per unit, and the stored
		/// composite unit price.
		/// </summary>
		private static void InsertDeData_YC(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
		{
			decimal feiGong;
			feiGong = 0;
			decimal clf;
			clf = 0;
			decimal jxFei;
			jxFei = 0;
			decimal glfLr;
			glfLr = 0;
			decimal rgDj;
			rgDj = 0;
			decimal jDj;
			jDj = 0;
			decimal rgLh;
			rgLh = 0;
			decimal RgRgDj;
			RgRgDj = 0;
			decimal RgJDj;
			RgJDj = 0;
			decimal RgMerge;
			RgMerge = 0;
			foreach (var fbfxItem in fbfxQd.Children.Where(o => o.DataType == EnumDataType.De))
			{
				pdfCommon.AddToCell(table, fbfxItem.DicData["Bh"], 1, 1, 1, 5, tableFont, null);
				pdfCommon.AddToCell(table, fbfxItem.DicData["Mc"], 1, 1, 0, 5, tableFont, "");
				pdfCommon.AddToCell(table, fbfxItem.DicData["Dw"], 1, 1, 1, 5, tableFont, "");
				decimal dLiang;
				dLiang = fbfxItem.Sl;
				decimal qLiang;
				qLiang = fbfxQd.Sl;

				// The parent item's Rgf, Jxf, Glf and Lr are re-read on every pass with the same
				// result and feed only the summary row. If the item has no De children, they stay
				// 0.
				feiGong = Convert.ToDecimal(fbfxQd.DicData["Rgf"] == "" ? "0" : fbfxQd.DicData["Rgf"]);
				clf = Convert.ToDecimal(fbfxQd.DicData["Jxf"] == "" ? "0" : fbfxQd.DicData["Jxf"]);
				jxFei = Convert.ToDecimal(fbfxQd.DicData["Glf"] == "" ? "0" : fbfxQd.DicData["Glf"]);
				glfLr = Convert.ToDecimal(fbfxQd.DicData["Lr"] == "" ? "0" : fbfxQd.DicData["Lr"]);
				// Quantity per unit of the list item; for example, De Sl 3 under item Sl 2 gives
				// 1.5. A zero item quantity makes the ratio 0, so every amount cell in that row
				// shows 0.
				if (qLiang != decimal.Zero)
				{
					dLiang = dLiang / qLiang;
				}
				else
				{
					dLiang = 0;
				}
				dLiang = Math.Round(dLiang, 6, MidpointRounding.AwayFromZero);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dLiang.ToString()), 1, 1, 2, 5, tableFont, null);

				decimal rgfee;
				rgfee = 0;
				decimal clFee;
				clFee = 0;
				decimal amount;
				amount = 0;
				decimal clDj;
				clDj = 0;
				decimal jxfAmount;
				jxfAmount = 0;
				var listRcjhzMx = gc.ListRcjhzMx;
				decimal clfJx;
				clfJx = 0;
				decimal clfQt;
				clfQt = 0;
				// rgDj and jDj restart for each De item, while rgLh and RgRgDj keep accumulating
				// across all De items of this list item.
				rgDj = 0;
				jDj = 0;
				if (listRcjhzMx != null && listRcjhzMx.Count != 0)
				{
					foreach (var dercj in fbfxItem.ListRcj)
					{
						// Only resource summary rows with Rcjlb "2" or "6" add to the material
						// fee. A resource with no such row adds nothing, and the first match is
						// used.
						var rcjHzIndex = listRcjhzMx.FirstOrDefault(p => p.RcjId == dercj.RcjId && (p.Rcjlb == "2" || p.Rcjlb == "6"));
						if (rcjHzIndex != null)
						{
							// These listed codes are summed into a separate bucket. At the clFee
							// step that bucket is rounded to two places and the rest to six, and
							// the sum is rounded to two places when printed.
							if (rcjHzIndex.Bh == "CLJXNJX005" || rcjHzIndex.Bh == "CLJXNJX006" || rcjHzIndex.Bh == "CLJXNJX007" || rcjHzIndex.Bh == "CLJXNJX008" || rcjHzIndex.Bh == "CLJXNJX009" || rcjHzIndex.Bh == "CLJXNJX0010")
							{
								var DjT = rcjHzIndex.Dj;
								var SlT = dercj.Sl;
								clfJx = clfJx + Math.Round((DjT * SlT), 6, MidpointRounding.AwayFromZero);
							}
							else
							{
								var DjT = rcjHzIndex.Dj;
								var SlT = dercj.Sl;
								clfQt = clfQt + Math.Round((DjT * SlT), 6, MidpointRounding.AwayFromZero);
							}
						}
						// Labour rows (Rcjlb "1", unit neither "%" nor "元") add their quantity to
						// jDj and price times quantity to rgDj.
						var rcjIndex = listRcjhzMx.FirstOrDefault(p => p.RcjId == dercj.RcjId && p.Rcjlb == "1" && p.Dw != "%" && p.Dw != "元");
						if (rcjIndex != null)
						{
							var DjTmp = rcjIndex.Dj;
							var SlTmp = dercj.Sl;
							jDj = jDj + SlTmp;
							rgDj = rgDj + (DjTmp * SlTmp);
						}
							
					}
					clFee = Math.Round(clfJx, 2, MidpointRounding.AwayFromZero) + Math.Round(clfQt, 6, MidpointRounding.AwayFromZero);
					// Scaling by the De quantity weights the later average. For example, De Sl 10
					// with one labour row Dj 100 and Sl 0.5 gives rgLh 5 and RgRgDj 500, so the
					// rate is 100.
					rgLh += (jDj * fbfxItem.Sl);
					RgRgDj += (rgDj * fbfxItem.Sl);
				}
				// Labour, machine, management and profit unit values come straight from the De
				// item's DicData, with blank strings read as 0. Glf and Lr are added into one
				// cell.
				rgfee = Convert.ToDecimal(fbfxItem.DicData["Rgf"] == "" ? "0" : fbfxItem.DicData["Rgf"]);
				amount = Convert.ToDecimal(fbfxItem.DicData["Jxf"] == "" ? "0" : fbfxItem.DicData["Jxf"]);
				var qt = Convert.ToDecimal(fbfxItem.DicData["Glf"] == "" ? "0" : fbfxItem.DicData["Glf"]);
				clDj = Convert.ToDecimal(fbfxItem.DicData["Lr"] == "" ? "0" : fbfxItem.DicData["Lr"]);
				jxfAmount = qt + clDj;
					
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(rgfee, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont, null);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(clFee, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont, null);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(amount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont, null);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(jxfAmount, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont, null);
				// Each amount cell is the unit value times the quantity ratio, rounded to two
				// places. For example, 12.5 × 1.5 shows 18.75.
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round((rgfee * dLiang), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont, null);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round((clFee * dLiang), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont, null);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round((amount * dLiang), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont, null);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round((jxfAmount * dLiang), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5, tableFont, null);

				RgJDj += Math.Round((clFee * dLiang), 2, MidpointRounding.AwayFromZero);//小计计算用的，这个单价值精确到2位。
					
				RgMerge +=  Convert.ToDecimal(fbfxItem.DicData["Zgj"] == "" ? "0" : fbfxItem.DicData["Zgj"]);
			}
			// The summary row shows the parent's Rgf, the sum of the rounded material amounts, the
			// parent's Jxf, and the parent's Glf plus Lr.
			pdfCommon.AddToCell(table, "人工单价", 1, 4, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "小计", 1, 4, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(feiGong, 2).ToString()), 1, 1, 2, 5, tableFont, null);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(RgJDj, 2).ToString()), 1, 1, 2, 5, tableFont, null);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf, 2).ToString()), 1, 1, 2, 5, tableFont, null);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxFei + glfLr, 2).ToString()), 1, 1, 2, 5, tableFont, null);

			decimal rgjdj,zgj;
			rgjdj = 0;
			zgj = 0;
			// The weighted labour rate is RgRgDj divided by rgLh. If no labour quantity was found,
			// it shows 0 instead of dividing by zero.
			if (rgLh == decimal.Zero)
			{
				zgj = 0;
			}
			else
			{
				zgj = RgRgDj / rgLh;
			}

			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgj, 2).ToString())+"元/工日", 1, 4, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "未计价材料费", 1, 4, 1, 5, tableFont, null);
			//--------未计价材料费
			rgjdj = 0;
			zgj = 0;

			// Unpriced material per unit is Wjjclf divided by the item quantity; for example, 30
			// over Sl 2 shows 15. A zero quantity shows 0.
			rgjdj = Convert.ToDecimal(fbfxQd.DicData["Wjjclf"] == "" ? "0" : fbfxQd.DicData["Wjjclf"]);
			zgj = fbfxQd.Sl;
			if (zgj != decimal.Zero)
			{
				rgjdj = rgjdj / zgj;
			}
			else
			{
				rgjdj = 0;
			}
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(rgjdj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 5, 2, 5, tableFont, null);
			pdfCommon.AddToCell(table, "清单项目综合单价", 1, 8, 1, 5, tableFont, null);
			// The composite unit price is printed from the stored Dj string and is not recomputed
			// from the cells above.
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Dj"]), 1, 4, 2, 5, tableFont, null);
		}
		/// <summary>
		/// Appends the material detail block. It has a header row, one row per resource of the list
		/// item, an "other material" row and a subtotal row, all beside a tall label cell.
		/// </summary>
		private static void InsertClfMx_YC(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd, Font tableFont)
		{
			var clist = fbfxQd.ListRcj.ToList();
			// The label cell must span the header row, each resource row and the two closing rows,
			// hence the resource count plus three.
			var count = clist.Count + 3;
			//材料费明细
			pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", count, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 5, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "合价(元)", 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, 1, 5, tableFont, null);
			decimal clzgPrice;
			clzgPrice = 0;
			decimal clzgMoment;
			clzgMoment = 0;
			foreach (var item in clist)
			{
				pdfCommon.AddToCell(table, item.Mc, 1, 5, 0, 5, tableFont, "");
				pdfCommon.AddToCell(table, item.Dw, 1, 1, 1, 5, tableFont, "");
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.Sl.ToString()), 1, 1, 2, 5, tableFont, null);
				// ClHj and ClzgHj totals are summed unscaled, with blank strings read as 0. The
				// displayed cells reuse the raw strings.
				clzgPrice = clzgPrice + Convert.ToDecimal(item.DicData["ClHj"] == "" ? "0" : item.DicData["ClHj"]);
				clzgMoment = clzgMoment + Convert.ToDecimal(item.DicData["ClzgHj"] == "" ? "0" : item.DicData["ClzgHj"]);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.DicData["ClDj"]), 1, 1, 2, 5, tableFont, null);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.DicData["ClHj"]), 1, 1, 2, 5, tableFont, null);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.DicData["ClzgDj"]), 1, 1, 2, 5, tableFont, null);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(item.DicData["ClzgHj"]), 1, 1, 2, 5, tableFont, null);
			}
			var loan = fbfxQd.Sl;
			var clf = Convert.ToDecimal(fbfxQd.DicData["Clf"] == "" ? "0" : fbfxQd.DicData["Clf"]);
			decimal clzgPrice5;
			clzgPrice5 = 0;
			if (loan == decimal.Zero)
			{
				clzgPrice5 = 0;
			}
			else
			{
				// The estimated total is divided by the item quantity. clzgPrice5 keeps the
				// two-place value and clzgMoment keeps full precision. A zero quantity leaves
				// clzgMoment as the unscaled sum.
				clzgPrice5 = Math.Round(clzgMoment / loan, 2, MidpointRounding.AwayFromZero);
				clzgMoment /= loan;
			}
			pdfCommon.AddToCell(table, "其他材料费", 1, 7, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont, null);
			// Other material equals Clf minus the per-unit estimate minus the ClHj sum. For
			// example, Clf 50, ClzgHj 20 over Sl 2 and ClHj 25 give 50 − 10 − 25 = 15.
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf - clzgPrice5 - clzgPrice, 2).ToString()), 1, 1, 2, 5, tableFont, null);
			pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clzgPrice5 - clzgMoment, 2).ToString()), 1, 1, 2, 5, tableFont, null);
			pdfCommon.AddToCell(table, "材料费小计", 1, 7, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont, null);
			// The subtotal is Clf minus the per-unit estimate (40 in the example above), and the
			// estimate column shows that per-unit estimate (10).
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clf - clzgPrice5, 2).ToString()), 1, 1, 2, 5, tableFont, null);
			pdfCommon.AddToCell(table, "--", 1, 1, 1, 5, tableFont, null);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(clzgPrice5, 2).ToString()), 1, 1, 2, 5, tableFont, null);

			// A final cell holding two line breaks follows the material block, after all table
			// rows have been added.
			pdfCommon.AddCellNoBoard(table, "\n\n", tableFont, 1, 15);
		}
	}
}
