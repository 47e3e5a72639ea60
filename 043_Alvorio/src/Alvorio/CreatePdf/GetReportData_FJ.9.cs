/*
 * Turns the cost summary in a ReportData into one table for a PDF report. WriteDwgc_JALRIREN walks
 * gc.ListDwhz in order. Each item whose Fylb matches one of the known category texts becomes a row
 * map holding a fixed serial label, the name, the total and one extra amount. The first category
 * also pulls in detail rows from gc.ListFbfx. One category is not written as a row; its values
 * become the grand totals, which go with the project name into the table's single-value map after
 * the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using DataBaseInterFace.Model;
using System.Runtime.CompilerServices;
using Resources;
using ReportModels2;

namespace Alvorio.CreatePdf
{
	/// <summary>
	/// Holds only the static builder below and no fields, so each call starts from fresh totals and
	/// a fresh table.
	/// </summary>
	internal class GetReportData_FJ
	{
		/// <summary>
		/// Returns a one-element list whose TableContext has ordered row maps and a single-value
		/// map with Var1, Var2 and Gcmc. The row maps use the keys 序号1, 项目名称, 费用(万元) and a fourth
		/// key from DecryptPayloadText(15814). Items whose Fylb matches no branch are left out.
		/// Rows follow the order of gc.ListDwhz, not the order of the branches.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static List<TableContext> WriteDwgc_JALRIREN(ReportData gc, string args1, string args2)
		{
			// Receives exactly one table, at the end.
			List<TableContext> list = new List<TableContext>();

			TableContext ds = new TableContext();
			// Starts empty, and every row built in the loop is appended through GetRowMaps. An
			// empty gc.ListDwhz therefore adds no row maps, but the totals map is still written.
			ds.SetRowMaps(new List<Dictionary<string, string>>());
			Dictionary<string, string> dr = new Dictionary<string, string>();
			ds.SetNameList(new List<string>());
			// Totals come from the item matched in the last branch. They stay 0 when no such item
			// exists, so Var1 and Var2 then show ConvertToJe of "0". If several items match, the
			// last one in list order wins.
			decimal hj = 0;
			decimal fjSum = 0;
			// Each item is tested against the category texts in a fixed order, and the first exact
			// string match on Fylb decides its row.
			foreach (QingBiaoData qb in gc.ListDwhz)
			{
                // This category gets a header row followed by its detail rows, so it is handled
                // outside the else-if chain and ends with continue.
                if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(14194))
				{
					dr = new Dictionary<string, string>();
                    // The serial label is a fixed text per category, not the item's position, so
                    // two items of the same category get the same label.
                    dr.Add("序号1", NativeCryptoHelper.DecryptPayloadText(23918));
                    dr.Add("项目名称", qb.Mc);
                    dr.Add("费用(万元)", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    // The fourth column is read from DicData using the same key as the column
                    // name. The item's DicData must therefore contain that key, or the lookup
                    // fails before the row is added.
                    dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
					ds.GetRowMaps().Add(dr);

					foreach (QingBiaoData xmfeiyong in gc.ListFbfx.Where(x => x.FeiBieDm.StartsWith("1.3.1")))
					{
						dr = new Dictionary<string, string>();
                        // A detail serial is the parent's Fylb, then a separator text, then the
                        // detail's own Xh, joined with nothing else between them.
                        dr.Add("序号1", qb.Fylb + NativeCryptoHelper.DecryptPayloadText(11778) + xmfeiyong.Xh);
                        dr.Add("项目名称", xmfeiyong.Mc);
                        dr.Add("费用(万元)", WriteCommon.ConvertToJe(xmfeiyong.Hj.ToString()));
                        dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(xmfeiyong.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
						ds.GetRowMaps().Add(dr);
					}
					// Moves straight to the next item, so this item never also goes through the
					// chain below.
					continue;
				}


                // Each of the remaining categories adds one summary row with no detail rows. The
                // branches differ only in the text compared and the serial label written.
                if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(14214))
				{
					dr = new Dictionary<string, string>();
                    dr.Add("序号1", NativeCryptoHelper.DecryptPayloadText(23928));
                    dr.Add("项目名称", qb.Mc);
                    dr.Add("费用(万元)", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
					ds.GetRowMaps().Add(dr);
				}

                else if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(18796))
				{
					dr = new Dictionary<string, string>();
                    dr.Add("序号1", NativeCryptoHelper.DecryptPayloadText(23938));
                    dr.Add("项目名称", qb.Mc);
                    dr.Add("费用(万元)", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
					ds.GetRowMaps().Add(dr);
				}

                else if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(18806))
				{
					dr = new Dictionary<string, string>();
                    dr.Add("序号1", NativeCryptoHelper.DecryptPayloadText(23948));
                    dr.Add("项目名称", qb.Mc);
                    dr.Add("费用(万元)", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
					ds.GetRowMaps().Add(dr);
				}
                else if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(22350))
				{
					dr = new Dictionary<string, string>();
                    dr.Add("序号1", NativeCryptoHelper.DecryptPayloadText(23958));
                    dr.Add("项目名称", qb.Mc);
                    dr.Add("费用(万元)", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
					ds.GetRowMaps().Add(dr);
				}
                else if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(23964))
				{
					dr = new Dictionary<string, string>();
                    dr.Add("序号1", NativeCryptoHelper.DecryptPayloadText(18738));
                    dr.Add("项目名称", qb.Mc);
                    dr.Add("费用(万元)", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
					ds.GetRowMaps().Add(dr);
				}
                else if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(23982))
				{
					dr = new Dictionary<string, string>();
                    dr.Add("序号1", NativeCryptoHelper.DecryptPayloadText(18762));
                    dr.Add("项目名称", qb.Mc);
                    dr.Add("费用(万元)", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
					ds.GetRowMaps().Add(dr);
				}
                else if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(24000))
				{
					dr = new Dictionary<string, string>();
                    dr.Add("序号1", NativeCryptoHelper.DecryptPayloadText(24014));
                    dr.Add("项目名称", qb.Mc);
                    dr.Add("费用(万元)", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
					ds.GetRowMaps().Add(dr);
				}
                else if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(24020))
				{
					dr = new Dictionary<string, string>();
                    dr.Add("序号1", NativeCryptoHelper.DecryptPayloadText(24034));
                    dr.Add("项目名称", qb.Mc);
                    dr.Add("费用(万元)", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
					ds.GetRowMaps().Add(dr);
				}
                else if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(18910))
				{
					dr = new Dictionary<string, string>();
                    dr.Add("序号1", NativeCryptoHelper.DecryptPayloadText(24040));
                    dr.Add("项目名称", qb.Mc);
                    dr.Add("费用(万元)", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
					ds.GetRowMaps().Add(dr);
				}
                else if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(24050))
				{
					dr = new Dictionary<string, string>();
                    dr.Add("序号1", NativeCryptoHelper.DecryptPayloadText(24060));
                    dr.Add("项目名称", qb.Mc);
                    dr.Add("费用(万元)", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
					ds.GetRowMaps().Add(dr);
				}
                else if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(24070))
				{
					dr = new Dictionary<string, string>();
                    dr.Add("序号1", NativeCryptoHelper.DecryptPayloadText(24080));
                    dr.Add("项目名称", qb.Mc);
                    dr.Add("费用(万元)", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
					ds.GetRowMaps().Add(dr);
				}
                else if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(24090))
				{
					dr = new Dictionary<string, string>();
                    dr.Add("序号1", NativeCryptoHelper.DecryptPayloadText(24100));
                    dr.Add("项目名称", qb.Mc);
                    dr.Add("费用(万元)", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
					ds.GetRowMaps().Add(dr);
				}
                else if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(24110))
				{
					dr = new Dictionary<string, string>();
                    dr.Add("序号1", NativeCryptoHelper.DecryptPayloadText(24120));
                    dr.Add("项目名称", qb.Mc);
                    dr.Add("费用(万元)", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
					ds.GetRowMaps().Add(dr);
				}
                else if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(14230))
				{
					dr = new Dictionary<string, string>();
                    dr.Add("序号1", NativeCryptoHelper.DecryptPayloadText(24130));
                    dr.Add("项目名称", qb.Mc);
                    dr.Add("费用(万元)", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
					ds.GetRowMaps().Add(dr);
				}
                else if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(14252))
				{
					dr = new Dictionary<string, string>();
                    dr.Add("序号1", NativeCryptoHelper.DecryptPayloadText(24140));
                    dr.Add("项目名称", qb.Mc);
                    dr.Add("费用(万元)", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
					ds.GetRowMaps().Add(dr);
				}
                else if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(21708))
				{
					dr = new Dictionary<string, string>();
                    dr.Add("序号1", NativeCryptoHelper.DecryptPayloadText(24150));
                    dr.Add("项目名称", qb.Mc);
                    dr.Add("费用(万元)", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
					ds.GetRowMaps().Add(dr);
				}
                else if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(21714))
				{
					dr = new Dictionary<string, string>();
                    dr.Add("序号1", NativeCryptoHelper.DecryptPayloadText(24160));
                    dr.Add("项目名称", qb.Mc);
                    dr.Add("费用(万元)", WriteCommon.ConvertToJe(qb.Hj.ToString()));
                    dr.Add(NativeCryptoHelper.DecryptPayloadText(15814), WriteCommon.ConvertToJe(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]));
					ds.GetRowMaps().Add(dr);
				}
                else if (qb.Fylb == NativeCryptoHelper.DecryptPayloadText(14274))
				{
                    // This category produces no row; its Hj and its fourth-column value become the
                    // totals. Here that value goes through Convert.ToDecimal, which throws if it
                    // cannot be read as a number. The other rows only pass it through ConvertToJe.
                    hj = qb.Hj; fjSum = Convert.ToDecimal(qb.DicData[NativeCryptoHelper.DecryptPayloadText(15814)]);
				}

			}

			// This single-value map is filled only after the loop, so it carries totals found
			// anywhere in the list.
			ds.SetRowMap(new Dictionary<string, string>());
            // Var1 is the captured total and Var2 the captured fourth-column sum, both formatted
            // by ConvertToJe from the decimal's string form.
            ds.GetRowMap().Add("Var1", WriteCommon.ConvertToJe(hj.ToString()));
            ds.GetRowMap().Add("Var2", WriteCommon.ConvertToJe(fjSum.ToString()));
            // Gcmc is a fixed prefix text directly followed by the project name gc.Mc.
            ds.GetRowMap().Add("Gcmc", NativeCryptoHelper.DecryptPayloadText(20544) + gc.Mc);
			list.Add(ds);

			// Holds a single table even when no rows were produced.
			return list;
		}

	}
}
