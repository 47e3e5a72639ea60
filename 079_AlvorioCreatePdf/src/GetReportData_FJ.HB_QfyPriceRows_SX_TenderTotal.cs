/*
 * Writes the body and material-detail rows of a per-bill-item price analysis table into an
 * iTextSharp PdfPTable, and builds a mostly empty data shell for a summary report. The three
 * Insert methods append cells strictly in order through PdfCommon.AddToCell, so call order and row
 * and column spans decide the layout. Each full row here spans 14 columns, counting a rowspan cell
 * carried down from above. InsertDeData_HBQFY writes one row per quota child plus footer rows; the
 * two material methods each write a block whose left label's rowspan must equal the rows they add.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Alvorio.CreatePdf
{
	/// <summary>
	/// 获取报告数据
	/// </summary>
	internal partial class GetReportData_FJ
	{
		/// <summary>
		/// For each quota child of the bill item, writes code, name, unit, quantity ratio, five
		/// unit amounts and five totals, then footer rows with bill-level figures. Text read from
		/// DicData becomes a decimal with an empty string treated as 0; any other non-numeric text
		/// makes Convert.ToDecimal throw.
		/// </summary>
		private static void InsertDeData_HBQFY(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd,
			Font tableFont)
		{
			//清单人工费、机械费、费用、税金
			decimal dzgr = 0;
			decimal zjxfy = 0;
			decimal djfy = 0;
			decimal dsjfy = 0;
			//所有安装项目小计
			decimal zjDzgrxj = 0;
			// zjDzgrxj sums the rounded material totals of all quota rows for the footer's
			// material column.
			decimal zjDzjxjxj = 0;

			// Project-wide resource summary; when it is null or empty, every quota's material
			// amount stays 0.
			var list_ZcalFdfm = gc.ListRcjhzMx;

			foreach (var cbText_pair in fbfxQd.Children.Where(o => o.DataType == EnumDataType.De))
			{
				pdfCommon.AddToCell(table, cbText_pair.DicData["Bh"], 1, 1, 1, 5, tableFont);
				pdfCommon.AddToCell(table, cbText_pair.DicData["Mc"], 1, 1, 0, 5, tableFont, "");
				pdfCommon.AddToCell(table, cbText_pair.DicData["Dw"], 1, 1, 1, 5, tableFont, "");
				var pdgcsl = cbText_pair.Sl;
				var dgcsl = fbfxQd.Sl;
				//人工费
				dzgr = Convert.ToDecimal(fbfxQd.DicData["Rgf"] == "" ? "0" : fbfxQd.DicData["Rgf"]);
				// Together with the labour line above, these read the bill item, not the quota, so
				// every pass assigns the same values. After the loop they feed the footer, or
				// remain 0 when no quota child exists.
				zjxfy = Convert.ToDecimal(fbfxQd.DicData["Jxf"] == "" ? "0" : fbfxQd.DicData["Jxf"]);
				djfy = Convert.ToDecimal(fbfxQd.DicData["Fy"] == "" ? "0" : fbfxQd.DicData["Fy"]);
				dsjfy = Convert.ToDecimal(fbfxQd.DicData["Sj"] == "" ? "0" : fbfxQd.DicData["Sj"]);
				// pdgcsl is the quota quantity per unit of bill quantity: quota Sl 20 and bill Sl
				// 10 give 2. A bill quantity of 0 gives 0 instead of dividing by zero.
				if (dgcsl != 0)
				{
					pdgcsl /= dgcsl;
				}
				else
				{
					pdgcsl = 0;
				}

				// Rounded to 6 places because it multiplies every amount in the totals columns
				// below.
				pdgcsl = Math.Round(pdgcsl, 6, MidpointRounding.AwayFromZero);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(pdgcsl.ToString()), 1, 1, 2, 5, tableFont);

				var pdzgr = 0m;
				var zyclhj = 0m;
				var qtclhj = 0m;

				if (list_ZcalFdfm != null && list_ZcalFdfm.Count > 0)
				{
					foreach (var dercj in cbText_pair.ListRcj)
					{
						// Only summary entries with category "2" or "6" count as material here,
						// and the first entry with a matching RcjId is used.
						var zcal = list_ZcalFdfm.Where(p =>
								p.RcjId == dercj.RcjId && (p.Rcjlb == "2" || p.Rcjlb == "6"))
							.FirstOrDefault();
						if (zcal != null)
						{
							// Resources with one of these codes add into zyclhj and all others
							// into qtclhj. Each line amount is unit price times the quota's
							// resource quantity, rounded to 6 places, e.g. 3.5 × 2 = 7.
							if (zcal.Bh == "CLJXNJX005" ||
							    zcal.Bh == "CLJXNJX006" ||
							    zcal.Bh == "CLJXNJX007" ||
							    zcal.Bh == "CLJXNJX008" ||
							    zcal.Bh == "CLJXNJX009" ||
							    zcal.Bh == "CLJXNJX0010")
							{
								var djsj = zcal.Dj;
								var rjsl = dercj.Sl;
								zyclhj += (Math.Round(djsj * rjsl, 6, MidpointRounding.AwayFromZero));
								//主要材料费合价（未计价材料费）
							}
							else
							{
								var djsj = zcal.Dj;
								var xmsl = dercj.Sl;
								qtclhj += (Math.Round(djsj * xmsl, 6, MidpointRounding.AwayFromZero));
								//其他材料费合价
							}
						}
					}

					// The two sums are rounded differently, to 2 and to 6 places, before being
					// added into the quota's material unit price.
					pdzgr = Math.Round(zyclhj, 2, MidpointRounding.AwayFromZero) +
					        Math.Round(qtclhj, 6, MidpointRounding.AwayFromZero);
				}

				var deRgf = Convert.ToDecimal(cbText_pair.DicData["Rgf"] == "" ? "0" : cbText_pair.DicData["Rgf"]);
				var deJxf = Convert.ToDecimal(cbText_pair.DicData["Jxf"] == "" ? "0" : cbText_pair.DicData["Jxf"]);
				var deFy = Convert.ToDecimal(cbText_pair.DicData["Fy"] == "" ? "0" : cbText_pair.DicData["Fy"]);
				var deSj = Convert.ToDecimal(cbText_pair.DicData["Sj"] == "" ? "0" : cbText_pair.DicData["Sj"]);

				// Unit-price columns come in the order labour, material, machinery, fee, tax, and
				// the totals columns follow in the same order.
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(deRgf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5,

					tableFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(pdzgr, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5,

					tableFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(deJxf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5,

					tableFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(deFy, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5,

					tableFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(deSj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2, 5,
					tableFont);
				// Each total is the unit price times the quantity ratio, rounded to 2 places:
				// labour 100 with ratio 0.5 shows 50.00.
				pdfCommon.AddToCell(table,
					WriteCommon.ConvertToJe(Math.Round(deRgf * pdgcsl, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1, 2,
					5, tableFont);
				pdfCommon.AddToCell(table,
					WriteCommon.ConvertToJe(Math.Round(pdzgr * pdgcsl, 2, MidpointRounding.AwayFromZero).ToString()),
					1, 1, 2, 5, tableFont);
				pdfCommon.AddToCell(table,
					WriteCommon.ConvertToJe(Math.Round(deJxf * pdgcsl, 2, MidpointRounding.AwayFromZero).ToString()), 1,
					1, 2, 5, tableFont);
				pdfCommon.AddToCell(table,
					WriteCommon.ConvertToJe(Math.Round(deFy * pdgcsl, 2, MidpointRounding.AwayFromZero).ToString()), 1,
					1, 2, 5, tableFont);
				pdfCommon.AddToCell(table,
					WriteCommon.ConvertToJe(Math.Round(deSj * pdgcsl, 2, MidpointRounding.AwayFromZero).ToString()), 1,
					1, 2, 5, tableFont);
				// Adds the same rounded value shown in the material total cell, so the footer sum
				// matches the visible cells.
				zjDzgrxj += Math.Round(pdzgr * pdgcsl, 2, MidpointRounding.AwayFromZero);
				zjDzjxjxj += Convert.ToDecimal(cbText_pair.DicData["Zgj"] == "" ? "0" : cbText_pair.DicData["Zgj"]);
			}

			// The label spans 4 columns and "小计" spans 5, so the five figures after it sit under
			// the totals columns of the quota rows.
			pdfCommon.AddToCell(table, "人工单价", 1, 4, 1, 5, tableFont);
			pdfCommon.AddToCell(table, "小计", 1, 5, 1, 5, tableFont);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dzgr, 2).ToString()), 1, 1,
				2, 5, tableFont);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjDzgrxj, 2).ToString()), 1, 1,
				2, 5, tableFont);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zjxfy, 2).ToString()), 1, 1, 2,
				5, tableFont);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(djfy, 2).ToString()), 1, 1, 2,
				5, tableFont);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(dsjfy, 2).ToString()), 1, 1, 2,
				5, tableFont);

			// Scans every child, not only quotas, for a resource whose summary code is one of the
			// three listed, stopping at the first hit. On a hit the bill's Zgr text is printed
			// under the label; otherwise the cell is blank. The ?. lets a null summary list leave
			// the flag false.
			var istrue = false;
			foreach (var gc_pair in fbfxQd.Children)
			{
				foreach (var dercj in gc_pair.ListRcj)
				{
					var pbrcj = list_ZcalFdfm?.Where(p => p.RcjId == dercj.RcjId).FirstOrDefault();
					if (pbrcj != null)
					{
						if (pbrcj.Bh == "00010101" || pbrcj.Bh == "00010102" || pbrcj.Bh == "00010103")
						{
							istrue = true;
							break;
						}
					}
				}

				if (istrue)
				{
					break;
				}
			}

			if (istrue)
			{
				pdfCommon.AddToCell(table, fbfxQd.DicData["Zgr"], 1, 4, 1, 5, tableFont);
			}
			else
			{
				pdfCommon.AddToCell(table, "", 1, 4, 1, 5, tableFont);
			}

			pdfCommon.AddToCell(table, "未计价材料费", 1, 5, 1, 5, tableFont);

			var wjjclf = 0m;
			var dgcsl2 = 0m;
			// Unpriced material per unit of bill quantity: Wjjclf 300 over bill Sl 10 shows 30.00,
			// and a bill Sl of 0 shows 0.
			wjjclf = Convert.ToDecimal(fbfxQd.DicData["Wjjclf"] == "" ? "0" : fbfxQd.DicData["Wjjclf"]);
			dgcsl2 = fbfxQd.Sl;
			if (dgcsl2 != 0)
			{
				wjjclf /= dgcsl2;
			}
			else
			{
				wjjclf = 0;
			}

			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(Math.Round(wjjclf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 5, 2, 5,
				tableFont);

			pdfCommon.AddToCell(table, "清单全费用综合单价", 1, 9, 1, 5, tableFont);
			// The bill's own unit price is printed as stored, not recomputed from the rows above.
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(fbfxQd.DicData["Dj"]), 1, 5, 1, 5,
				tableFont);
		}

        /// <summary>
        /// Writes the material detail block from the bill item's own resource list, with per-line
        /// prices and totals as stored in each resource's DicData. It then adds balancing rows for
        /// other materials and for the subtotal.
        /// </summary>
        private static void InsertClfMx_HBQFY(Dwgc gc, PdfCommon pdfCommon, PdfPTable table, QingBiaoData fbfxQd,
            Font tableFont)
        {
            var _fbfxQd_ListRcj = fbfxQd.ListRcj.ToList();

            // Rowspan of the left label: one header row, one row per resource, plus the "其他材料费"
            // and "材料费小计" rows. Any change to the rows written below must change this count.
            var _RowsCountNeedFJ = _fbfxQd_ListRcj.Count + 3;
            //材料费表格
            pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", _RowsCountNeedFJ, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 7, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "合价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, 1, 5, tableFont);
            //材料费sum
            decimal cl = 0;
            decimal zgcl = 0;
            foreach (var dercj in _fbfxQd_ListRcj)
            {
                pdfCommon.AddToCell(table, dercj.Mc, 1, 7, 0, 5, tableFont, "");
                pdfCommon.AddToCell(table, dercj.Dw, 1, 1, 1, 5, tableFont, "");
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dercj.Sl.ToString()), 1, 1, 2, 5, tableFont);

                // Line totals are summed as stored, without rounding, for the balancing rows.
                cl += Convert.ToDecimal(dercj.DicData["ClHj"] == "" ? "0" : dercj.DicData["ClHj"]);
                zgcl += Convert.ToDecimal(dercj.DicData["ClzgHj"] == "" ? "0" : dercj.DicData["ClzgHj"]);

                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dercj.DicData["ClDj"]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dercj.DicData["ClHj"]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dercj.DicData["ClzgDj"]), 1, 1, 2, 5, tableFont);
                pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(dercj.DicData["ClzgHj"]), 1, 1, 2, 5, tableFont);
            }

            var cb_sl = fbfxQd.Sl;
            var cb_clf = Convert.ToDecimal(fbfxQd.DicData["Clf"] == "" ? "0" : fbfxQd.DicData["Clf"]);
            var zgclf = 0m;
            if (cb_sl == 0)
                zgclf = 0;
            else
            {
                // zgclf is the provisional sum per unit rounded to 2 places, and zgcl becomes the
                // same per-unit value unrounded. The zgclf - zgcl cell below is therefore only the
                // rounding remainder: a sum of 10 and Sl 3 give 3.33 - 3.3333…, which shows 0.00.
                zgclf = Math.Round(zgcl / cb_sl, 2, MidpointRounding.AwayFromZero);
                zgcl /= cb_sl;
            }

            pdfCommon.AddToCell(table, "其他材料费", 1, 9, 1, 5, tableFont);
            pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, tableFont);
            // Other materials are what remains of the bill's material fee after subtracting the
            // per-unit provisional amount and the summed line totals.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(cb_clf - zgclf - cl, 2).ToString()), 1,
                1, 2, 5, tableFont);

            pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zgclf - zgcl, 2).ToString()), 1, 1,
                2, 5, tableFont);
            pdfCommon.AddToCell(table, "材料费小计", 1, 9, 1, 5, tableFont);
            
            pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, tableFont);
            // The subtotal excludes the provisional amount, which gets its own cell to the right.
            pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(cb_clf - zgclf, 2).ToString()), 1, 1, 2, 5,
                tableFont);
            pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, tableFont);
            pdfCommon.AddToCell(table,
                WriteCommon.ConvertToJe(WriteCommon.MathRound(zgclf, 2).ToString()), 1, 1, 2, 5, tableFont);
            // A blank borderless cell adds spacing after the block.
            pdfCommon.AddCellNoBoard(table, "\n\n", tableFont, 1, 15);
        }

        /// <summary>
        /// 插入措施项目材料费明细
        /// </summary>
        /// <param name="table"></param>
        /// <param name="CsxmQd"></param>
        /// <param name="tableFont"></param>
        private static void InsertCsClfMx_HBQFY(Dwgc gc,PdfCommon pdfCommon, PdfPTable table,
			QingBiaoData CsxmQd, Font tableFont)
		{
			// panbietugongcheng sums the children's Zgj values and later yields the provisional
			// material amount per unit of the measure quantity.
			var panbietugongcheng = 0m;
			var csxm_sl = CsxmQd.Sl;
			var csxm_clf = CsxmQd.Clf;

			//材料费表格
			var collection_zcal = new List<Entity_Zycl>();
			// Starts at 3 for the header, "其他材料费" and "材料费小计" rows, and grows by one for each
			// distinct material added to collection_zcal. It becomes the label's rowspan, so the
			// cells are written only after aggregation.
			var liccount_table_cailiaofei = 3;

			var list_GcgklFdfm = gc.ListRcjhzMx;

			// list_YjglfxXQ holds the Yj-type entries from the project's other-item list, used to
			// resolve category "6" resources.
			var list_YjglfxXQ = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.Yj);

			foreach (var qd_pair in CsxmQd.Children)
			{
				panbietugongcheng += Convert.ToDecimal(qd_pair.DicData["Zgj"] == "" ? "0" : qd_pair.DicData["Zgj"]);
				var gcsl_onefenbu = qd_pair.Sl;
				// Per-unit quantity ratio for each child: child Sl 4 over measure Sl 2 gives 2. A
				// measure quantity of 0 makes the ratio 0, so that child's materials add 0
				// quantity.
				if (csxm_sl != 0)
				{
					gcsl_onefenbu /= csxm_sl;
				}
				else
				{
					gcsl_onefenbu = 0;
				}

				foreach (var dercj in qd_pair.ListRcj)
				{
					// Only summary entries flagged Zyclbz "true" with category 2, 4, 5 or 6 count,
					// and a null summary list skips every resource.
					var rcjfxxq = list_GcgklFdfm?.Where(p =>
							p.RcjId == dercj.RcjId && p.DicData["Zyclbz"] == "true" && (p.Rcjlb == "2" || p.Rcjlb == "4"
							                                                                                                            || p.Rcjlb == "5" ||
							                                                                                                            p.Rcjlb == "6"))
						.FirstOrDefault();
					if (rcjfxxq != null)
					{
						// A category 6 resource with a Yj entry is recorded under that entry's
						// RcjId, with its quantity multiplied by the entry's Sl. Without such an
						// entry it is handled like the other categories.
						if (rcjfxxq.Rcjlb == "6")
						{
							var rcjxq = list_YjglfxXQ?.Where(p => p.RcjId == dercj.RcjId).FirstOrDefault();
							if (rcjxq != null)
							{
								var fjxmexpair = list_GcgklFdfm.Where(p => p.RcjId == rcjxq.RcjId).FirstOrDefault();

								if (fjxmexpair != null)
								{
									// Materials are merged by RcjId, so repeated use across
									// children adds into one row: resource Sl 0.5 with ratio 2 and
									// entry Sl 3 adds 3.
									var savefjxm = collection_zcal.Find(x => x.RcjId == rcjxq.RcjId);

									var rcjtshh = rcjxq.Sl;
									if (savefjxm != null)
									{
										savefjxm.dRcjhl += dercj.Sl * gcsl_onefenbu * rcjtshh;
									}
									else
									{
										liccount_table_cailiaofei++;
										savefjxm = new Entity_Zycl();
										savefjxm.RcjId = rcjxq.RcjId.ToString();
										savefjxm.dRcjhl = dercj.Sl * gcsl_onefenbu * rcjtshh;
										savefjxm.mc = fjxmexpair.Mc;
										savefjxm.ggxh = fjxmexpair.DicData["Gg"];
										savefjxm.dw = fjxmexpair.Dw;
										// When Zgjbz is "true" the price goes to the provisional
										// column (zgdj), otherwise to the normal one (dj); the
										// other price is left unset.
										if (fjxmexpair.DicData["Zgjbz"].ToString().ToLower() == "true")
										{
											savefjxm.zgdj = fjxmexpair.Dj;
										}
										else
										{
											savefjxm.dj = fjxmexpair.Dj;
										}

										collection_zcal.Add(savefjxm);
									}
								}
							}
							else
							{
								// Same merge-or-add as the default branch below, keyed by the
								// resource's own RcjId.
								var saveycl = collection_zcal.Find(x => x.RcjId == dercj.RcjId);

								var dj = rcjfxxq.Dj;
								if (saveycl != null)
								{
									saveycl.dRcjhl += dercj.Sl * gcsl_onefenbu;
								}
								else
								{
									liccount_table_cailiaofei++;
									saveycl = new Entity_Zycl();
									saveycl.RcjId = dercj.RcjId;
									saveycl.dRcjhl = dercj.Sl * gcsl_onefenbu;
									saveycl.mc = rcjfxxq.Mc;
									saveycl.ggxh = rcjfxxq.DicData["Gg"];
									saveycl.dw = rcjfxxq.Dw;
									if (rcjfxxq.DicData["Zgjbz"].ToString().ToLower() == "true")
									{
										saveycl.zgdj = dj;
									}
									else
									{
										saveycl.dj = dj;
									}

									collection_zcal.Add(saveycl);
								}
							}
						}
						else
						{
							var saveycl = collection_zcal.Find(x => x.RcjId == dercj.RcjId);

							var dj = rcjfxxq.Dj;
							if (saveycl != null)
							{
								saveycl.dRcjhl += dercj.Sl * gcsl_onefenbu;
							}
							else
							{
								liccount_table_cailiaofei++;
								saveycl = new Entity_Zycl();
								saveycl.RcjId = dercj.RcjId;
								saveycl.dRcjhl = dercj.Sl * gcsl_onefenbu;
								saveycl.mc = rcjfxxq.Mc;
								saveycl.ggxh = rcjfxxq.DicData["Gg"];
								saveycl.dw = rcjfxxq.Dw;
								if (rcjfxxq.DicData["Zgjbz"].ToString().ToLower() == "true")
								{
									saveycl.zgdj = dj;
								}
								else
								{
									saveycl.dj = dj;
								}

								collection_zcal.Add(saveycl);
							}
						}
					}
				}
			}

            // The header is written only now because its rowspan depends on how many materials
            // were collected.
            pdfCommon.AddToCell(table, "材\n料\n费\n明\n细\n", liccount_table_cailiaofei, 1, 1, 5, tableFont);
			pdfCommon.AddToCell(table, "主要材料名称、规格、型号", 1, 7, 1, 5, tableFont);
			pdfCommon.AddToCell(table, "单位", 1, 1, 1, 5, tableFont);
			pdfCommon.AddToCell(table, "数量", 1, 1, 1, 5, tableFont);
			pdfCommon.AddToCell(table, "单价(元)", 1, 1, 1, 5, tableFont);
			pdfCommon.AddToCell(table, "合价(元)", 1, 1, 1, 5, tableFont);
			pdfCommon.AddToCell(table, "暂估单价(元)", 1, 1, 1, 5, tableFont);
			pdfCommon.AddToCell(table, "暂估合价(元)", 1, 1, 1, 5, tableFont);
			var cailiaofei_hj = 0m;
			var zancailiaofei_hj = 0m;
			foreach (var pb in collection_zcal)
			{
				// Quantity is shown to 3 places, and both totals use that rounded quantity:
				// 1.23456 becomes 1.235, and with price 10 the total is 12.35.
				var dRcjhl = Math.Round(pb.dRcjhl, 3, MidpointRounding.AwayFromZero);
				pdfCommon.AddToCell(table, pb.mc + " " + pb.ggxh, 1, 7, 0, 5, tableFont);
				pdfCommon.AddToCell(table, pb.dw, 1, 1, 1, 5, tableFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(pb.dRcjhl, 3).ToString()), 1, 1, 2, 5,
					tableFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(pb.dj, 2).ToString()), 1, 1, 2, 5,
					tableFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(pb.dj * dRcjhl, 2).ToString()), 1, 1, 2,
					5,
					tableFont);
				pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(pb.zgdj, 2).ToString()), 1, 1, 2, 5,
					tableFont);
				pdfCommon.AddToCell(table,
					WriteCommon.ConvertToJe(WriteCommon.MathRound(pb.zgdj * dRcjhl, 2).ToString()), 1, 1, 2, 5, tableFont);
				// The sums add the unrounded product of price and rounded quantity.
				cailiaofei_hj += pb.dj * dRcjhl;
				zancailiaofei_hj += pb.zgdj * dRcjhl;
			}

			var cb_sl = csxm_sl;
			var cb_clf = csxm_clf;
			var pdzgclf = 0m;
			if (cb_sl == 0)
			{
				pdzgclf = 0;
			}
			else
			{
				// Provisional material amount per unit, from the children's summed Zgj, rounded to
				// 2 places; it is 0 when the measure quantity is 0.
				pdzgclf = Math.Round(panbietugongcheng / cb_sl, 2, MidpointRounding.AwayFromZero);
			}

			pdfCommon.AddToCell(table, "其他材料费", 1, 9, 1, 5, tableFont);
			pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, tableFont);
			// Other materials are the measure's material fee minus the provisional amount and the
			// summed normal totals. The following provisional cell shows the per-unit amount minus
			// the summed provisional totals.
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(cb_clf - pdzgclf - cailiaofei_hj, 2).ToString()), 1,
				1, 2, 5, tableFont);

			pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, tableFont);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(pdzgclf - zancailiaofei_hj, 2).ToString()), 1, 1,
				2, 5, tableFont);
			//合计材料费
			pdfCommon.AddToCell(table, "材料费小计", 1, 9, 1, 5, tableFont);
			pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, tableFont);
			pdfCommon.AddToCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(cb_clf - pdzgclf, 2).ToString()), 1, 1, 2,
				5,
				tableFont);
			pdfCommon.AddToCell(table, "-", 1, 1, 1, 5, tableFont);
			pdfCommon.AddToCell(table,
				WriteCommon.ConvertToJe(WriteCommon.MathRound(pdzgclf, 2).ToString()), 1, 1, 2, 5, tableFont);
			pdfCommon.AddCellNoBoard(table, "\n\n", tableFont, 1, 15);
		}

		/// <summary>
		/// 生成造价综合表
		/// </summary>
		/// <param name="gc"></param>
		/// <param name="args1"></param>
		/// <param name="args2"></param>
		/// <returns></returns>
		public List<ReportData> WriteZongBiao_SX_ZB(Dwgc gc, string args1, string args2)
		{
			// Builds one ReportData holding the project title and one row per bill item in
			// ListFbfx. The amount fields for each row and for the totals are added as empty
			// strings.
			var reportDatalist = new List<ReportData>();
			var reportData = new ReportData();
			reportData.ListDicData = new List<Dictionary<string, string>>();

			reportData.DicData = new Dictionary<string, string>();
			reportData.DicData.Add("Mc", "工程名称:" + gc.Mc);

			Dictionary<string, string> dicdata = new Dictionary<string, string>();
			reportData.ListData = new List<string>();
			int xh = 1;
			// Only QingDan entries are listed, and xh increments once per listed item, so the
			// numbering starts at 1 and has no gaps.
			foreach (var dj in gc.ListFbfx.Where(o => o.DataType == EnumDataType.QingDan))
			{
				dicdata = new Dictionary<string, string>();
				//序号
				dicdata.Add("Xh", (xh++).ToString());
				//名称
				dicdata.Add("Mc", dj.Mc);
				dicdata.Add("JzHj", "");
				dicdata.Add("AzHj", "");
				dicdata.Add("Hj", "");

				reportData.ListDicData.Add(dicdata);
			}

			reportData.DicData.Add("JzHj", "");
			reportData.DicData.Add("AzHj", "");
			reportData.DicData.Add("Hj", "");

			// The returned list always holds exactly this one ReportData.
			reportDatalist.Add(reportData);


			return reportDatalist;
		}
	}
}
