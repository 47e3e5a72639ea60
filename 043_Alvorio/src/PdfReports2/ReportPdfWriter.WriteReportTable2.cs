/*
 * Builds one section of a PDF report table for a single parent item by appending cells to an
 * iTextSharp PdfPTable through PdfReportWriter.AddTableCell, so the order of the calls decides
 * where each value lands. A header block shows the parent's own fields. Then each child gets one
 * row of cost amounts, scaled by the ratio of the child's quantity to the parent's, and a totals
 * row follows. Four material blocks come next; each walks the resource lists of all children,
 * keeps only those that a different matcher class accepts against materialList, merges repeats by
 * code and prints quantity, prices and amounts. Rate cells come from the costDataList record
 * matched to each child, and the fixed texts all come from NativeCryptoHelper.DecryptPayloadText
 * by number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using PdfWriting;
using Resources;

namespace PdfReports2
{
	internal partial class ReportPdfWriter
	{
		/// <summary>
		/// Takes the parent record, the material catalogue searched by the matchers, the cost
		/// records searched for rates, and the target table, writer and font. It returns nothing;
		/// its only output is the cells appended to table, in call order.
		/// </summary>
		private static void WriteReportTable2(QingBiaoData parentData, List<QingBiaoData> materialList, List<QingBiaoData> costDataList, PdfPTable table, PdfReportWriter writer, Font font)
		{
			// Header block: each fixed label is followed by the parent's matching value, so label
			// and value cells alternate in reading order.
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20600), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, parentData.Bh, 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20612), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, parentData.Mc, 1, 5, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20624), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, parentData.Dw, 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(27256), 1, 2, 1, 5, font, null);
			// This header value is looked up in the parent's DicData by a fixed key, unlike the
			// three before it, which are plain properties.
			writer.AddTableCell(table, parentData.DicData[NativeCryptoHelper.DecryptPayloadText(25260)], 1, 2, 1, 5, font, null);
			// Column headings for the child rows follow; their order must stay in step with the
			// cells written per child below, since a heading added or removed here shifts every
			// later cell.
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20654), 4, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20666), 4, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 4, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 4, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52360), 1, 9, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20894), 2, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52376), 2, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52390), 2, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20756), 2, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52404), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52418), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52432), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52454), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(27936), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52468), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(14194), 2, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(14214), 2, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(18910), 2, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(14230), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(14252), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(14274), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21708), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21714), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(18916), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(21720), 2, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(22864), 2, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(22910), 2, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(22910), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52498), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52520), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52484), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52542), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52984), 1, 1, 1, 5, font, null);

			// Ten running totals for the totals row. Each one receives the unrounded product
			// written into one value column of the child row, in the same order as those columns,
			// skipping the coefficient and the three rate columns.
			decimal sumGcRgf = 0, sumGcJx = 0, sumGcGLf = 0, sumGcCLf = 0, sumGcJxf = 0, sumGcySCLF = 0, sumGcRgClCLf = 0, sumGcYsf = 0, sumGcZcf = 0, sumGcJf = 0;


			// One table row per child of the parent and no child is skipped, so an empty Children
			// list leaves only the headings and a totals row of zeros.
			foreach (var t in parentData.Children)
			{
				// A fresh matcher for each child, pointed at that child, serves as the predicate
				// that finds the child's cost record in costDataList.
				DicDataKeyOnlyMatcher keyMatcher = new DicDataKeyOnlyMatcher();
				keyMatcher.BaseRecord = t;
				decimal Xs = 0;
				// When the parent quantity is zero the coefficient stays 0; this avoids a division
				// by zero and makes every scaled amount in the row, and its share of the totals,
				// zero. Example: child quantity 30 over parent quantity 10 gives 3.
				if (parentData.Sl != 0)
				{
					Xs = t.Sl / parentData.Sl;//工程量系数 前面计算的是本单位工程，分项的丁程量，现在后面需要将本单位工程数量转换为分项工程数量，乘上系数就可以了
				}
				// Each cost field is read from the child's DicData by a fixed key. An empty string
				// is swapped for a fixed default text before Convert.ToDecimal, which would throw
				// FormatException on an empty string; any other non-numeric text still throws.
				// This field and the next are added together before scaling.
				decimal rgfValue = Convert.ToDecimal(t.DicData[NativeCryptoHelper.DecryptPayloadText(52602)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[NativeCryptoHelper.DecryptPayloadText(52602)]);
				decimal rgfzcValue = Convert.ToDecimal(t.DicData[NativeCryptoHelper.DecryptPayloadText(52614)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[NativeCryptoHelper.DecryptPayloadText(52614)]);

				decimal jxValue = Convert.ToDecimal(t.DicData[NativeCryptoHelper.DecryptPayloadText(52632)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[NativeCryptoHelper.DecryptPayloadText(52632)]);

				// Like the pair above, this field and the one after it are summed into one
				// displayed amount.
				decimal clfValue = Convert.ToDecimal(t.DicData[NativeCryptoHelper.DecryptPayloadText(52644)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[NativeCryptoHelper.DecryptPayloadText(52644)]);
				decimal clfzcValue = Convert.ToDecimal(t.DicData[NativeCryptoHelper.DecryptPayloadText(52656)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[NativeCryptoHelper.DecryptPayloadText(52656)]);

				decimal jxfValue = Convert.ToDecimal(t.DicData[NativeCryptoHelper.DecryptPayloadText(52674)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[NativeCryptoHelper.DecryptPayloadText(52674)]);

				decimal glfValue = Convert.ToDecimal(t.DicData[NativeCryptoHelper.DecryptPayloadText(52686)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[NativeCryptoHelper.DecryptPayloadText(52686)]);
				decimal ysfValue = Convert.ToDecimal(t.DicData[NativeCryptoHelper.DecryptPayloadText(52698)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[NativeCryptoHelper.DecryptPayloadText(52698)]);

				decimal jfValue = Convert.ToDecimal(t.DicData[NativeCryptoHelper.DecryptPayloadText(52716)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[NativeCryptoHelper.DecryptPayloadText(52716)]);

				decimal zcfValue = Convert.ToDecimal(t.DicData[NativeCryptoHelper.DecryptPayloadText(52734)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[NativeCryptoHelper.DecryptPayloadText(52734)]);
				// Read the same way, but written in the row between the ysf and zcf amounts, not
				// at the place its read order suggests.
				decimal glflControlValue = Convert.ToDecimal(t.DicData[NativeCryptoHelper.DecryptPayloadText(53028)] == "" ? NativeCryptoHelper.DecryptPayloadText(12942) : t.DicData[NativeCryptoHelper.DecryptPayloadText(53028)]);




				// The three rate texts start empty and stay empty when no cost record matches the
				// child or it has no child of the wanted kind, so ConvertToFl then receives an
				// empty string.
				string glf1 = "";
				string glf3 = "";
				string glf6 = "";
				// Only the first costDataList record accepted by MatchesDicDataKeyOnly is used. If
				// none matches, the null-conditional yields null and the coalesce substitutes an
				// empty sequence, so the loop does not run. A later matching child overwrites an
				// earlier one, so the last match of each kind wins.
				foreach (QingBiaoData qingbiaoDataChildren in costDataList.Where(keyMatcher.MatchesDicDataKeyOnly).FirstOrDefault()?.Children ?? Enumerable.Empty<QingBiaoData>())
				{
					// The checks form an else-if chain, so a child whose Fylb equals the first
					// text never reaches the later tests; the third rate also needs a specific Mc,
					// not just a Fylb.
					if (qingbiaoDataChildren.Fylb == NativeCryptoHelper.DecryptPayloadText(52748))
					{
						glf1 = (qingbiaoDataChildren.Fl).ToString();
					}
					else if (qingbiaoDataChildren.Fylb == NativeCryptoHelper.DecryptPayloadText(52758))
					{
						glf3 = (qingbiaoDataChildren.Fl).ToString();
					}
					else if (qingbiaoDataChildren.Mc == NativeCryptoHelper.DecryptPayloadText(52768) && qingbiaoDataChildren.Fylb == NativeCryptoHelper.DecryptPayloadText(52782))
					{
						glf6 = (qingbiaoDataChildren.Fl).ToString();
					}
				}



				// The child's row holds code, name and unit, then the coefficient, then amounts
				// rounded to 2 places with the three rate texts placed between them; every amount
				// is a child field times the coefficient.
				writer.AddTableCell(table, t.Bh, 1, 1, 1, 5, font, null);
				writer.AddTableCell(table, t.Mc, 1, 1, 0, 5, font, null);
				writer.AddTableCell(table, t.Dw, 1, 1, 1, 5, font, null);
				// The coefficient is shown to 5 decimal places, so a ratio such as 1/3 still
				// appears as 0.33333.
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(Xs, 5).ToString()), 1, 1, 2, 5, font, null);
				// Example: fields 12.5 and 2.5 with coefficient 3 give (12.5 + 2.5) × 3 = 45,
				// rounded to 2 places.
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rgfValue + rgfzcValue) * Xs, 2).ToString()), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxValue * Xs, 2).ToString()), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((clfValue + clfzcValue) * Xs, 2).ToString()), 1, 1, 2, 5, font, null);
				// Rates go to ConvertToFl as text; they are neither scaled by the coefficient nor
				// summed.
				writer.AddTableCell(table, WriteCommon.ConvertToFl(glf1), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jxfValue * Xs, 2).ToString()), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToFl(glf3), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(glfValue * Xs, 2).ToString()), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToFl(glf6), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(ysfValue * Xs, 2).ToString()), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(glflControlValue * Xs, 2).ToString()), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(zcfValue * Xs, 2).ToString()), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(jfValue * Xs, 2).ToString()), 1, 1, 2, 5, font, null);
				// The last column scales the child's Dj property rather than a DicData field.
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(t.Dj * Xs, 2).ToString()), 1, 1, 2, 5, font, null);

				// Totals add the unrounded products and are rounded only once, when the totals row
				// is written, so a total can differ from the sum of the cells shown: three
				// products of 1.004 each display as 1.00, but their total of 3.012 displays as
				// 3.01.
				sumGcRgf += (rgfValue + rgfzcValue) * Xs;
				sumGcJx += jxValue * Xs;
				sumGcGLf += (clfValue + clfzcValue) * Xs;
				sumGcCLf += jxfValue * Xs;
				sumGcJxf += glfValue * Xs;
				sumGcySCLF += ysfValue * Xs;
				sumGcRgClCLf += glflControlValue * Xs;
				sumGcYsf += zcfValue * Xs;
				sumGcZcf += jfValue * Xs;
				sumGcJf += t.Dj * Xs;




			}


			// Totals row: the 13 cells after the label line up with the 13 columns after the
			// coefficient in each child row, with blanks where the three rates sit because rates
			// are not added up.
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(25774), 1, 4, 1, 5, font, null);
			writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sumGcRgf, 2).ToString()), 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sumGcJx, 2).ToString()), 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sumGcGLf, 2).ToString()), 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sumGcCLf, 2).ToString()), 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sumGcJxf, 2).ToString()), 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sumGcySCLF, 2).ToString()), 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sumGcRgClCLf, 2).ToString()), 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sumGcYsf, 2).ToString()), 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sumGcZcf, 2).ToString()), 1, 1, 2, 5, font, null);
			writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(sumGcJf, 2).ToString()), 1, 1, 2, 5, font, null);


			// Heading for the material part, followed by one row of blank cells.
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52794), 1, 5, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20982), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(20694), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52818), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52830), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52842), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52854), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(36362), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52866), 1, 5, 0, 5, font, null);

			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);

			// Working list of merged material rows, one dictionary per distinct code; the same
			// list is cleared and refilled for each of the four material blocks.
			List<Dictionary<string, string>> dicList = new List<Dictionary<string, string>>();

			// First material block: every resource of every child is visited, child by child and
			// then resource by resource, and the first appearance of a code fixes its row position
			// in the output.
			foreach (var item in parentData.Children)
			{
				foreach (QingBiaoData qingbiaoRcj in item.ListRcj)
				{
					// The matcher for this block holds the current resource and is tested against
					// materialList entries to decide whether the resource belongs in this block.
					ProjectRowContext rowMatcher = new ProjectRowContext();
					rowMatcher.BaseRecord = qingbiaoRcj;

					// Here the coefficient divides the resource's own quantity, not the child's,
					// by the parent quantity. With a zero parent quantity it stays 0 and adds
					// nothing to a row's quantity, though a new row is still created.
					decimal Xs = 0;
					if (parentData.Sl != 0)
					{
						Xs = qingbiaoRcj.Sl / parentData.Sl;//工程量系数 前面计算的是本单位工程，分项的丁程量，现在后面需要将本单位工程数量转换为分项工程数量，乘上系数就可以了
					}

					bool isCheck = false;

					// Linear search over the rows built so far. A row whose code equals this
					// resource's code absorbs the coefficient into its quantity, which is stored
					// as text and so is parsed and re-formatted on every merge. The matcher is not
					// consulted for a code already present.
					foreach (Dictionary<string, string> dicItem in dicList)
					{
						if (dicItem[NativeCryptoHelper.DecryptPayloadText(12214)] == qingbiaoRcj.Bh)//编号一致
						{
							decimal rcl = Convert.ToDecimal(dicItem[NativeCryptoHelper.DecryptPayloadText(20646)] == ""
								? NativeCryptoHelper.DecryptPayloadText(12942)
								: dicItem[NativeCryptoHelper.DecryptPayloadText(20646)]);
							// Example: a code seen first with coefficient 0.2 and again with 0.35
							// ends with quantity 0.55.
							dicItem[NativeCryptoHelper.DecryptPayloadText(20646)] = (rcl + Xs).ToString();
							isCheck = true;
						}
					}

					if (!isCheck)
					{
						// Only unseen codes query materialList. When nothing matches, the resource
						// is dropped, yet a later resource with the same code is tested again,
						// because no row was recorded.
						List<QingBiaoData> qingbiaoDataList = materialList.Where(rowMatcher.MatchesRelatedTypeOnly).ToList();

						// Of the matches, only the first supplies name, unit, prices and flag.
						if (qingbiaoDataList.Count() > 0)
						{
							Dictionary<string, string> dicTem = new Dictionary<string, string>();

							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(12214), qingbiaoRcj.Bh);//编号
							// The name cell joins two DicData fields of the matched catalogue
							// entry with no separator between them.
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(12252), qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(12290)]);//名称规格
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(12328), qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(12328)]);//单位
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(20646), Xs.ToString());//材料数量
							// One price is taken as text from the entry's DicData and the other
							// from its Dj property turned into text; both are parsed back to
							// decimal when the row is printed.
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(52878), qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(52878)]);
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(52888), (qingbiaoDataList[0].Dj).ToString());

							// The last column gets a fixed marker text when this DicData field
							// equals a fixed value, and an empty string otherwise.
							if (qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(52898)].ToString() == NativeCryptoHelper.DecryptPayloadText(11482))
							{
								dicTem.Add(NativeCryptoHelper.DecryptPayloadText(18730), NativeCryptoHelper.DecryptPayloadText(21534));
							}
							else
							{
								dicTem.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
							}
							dicList.Add(dicTem);
						}



					}
				}
			}

			// Prints one row per merged material: the name with a fixed prefix, the unit, the
			// quantity to 5 places, both prices to 2 places, the price difference times quantity,
			// the second price times quantity, and the marker. Before parsing, empty stored texts
			// fall back to the same default used above.
			foreach (Dictionary<string, string> dicItem in dicList)
			{
				decimal rcl = Convert.ToDecimal(dicItem[NativeCryptoHelper.DecryptPayloadText(20646)] == ""
					? NativeCryptoHelper.DecryptPayloadText(12942)
					: dicItem[NativeCryptoHelper.DecryptPayloadText(20646)]);
				decimal rcl1 = Convert.ToDecimal(dicItem[NativeCryptoHelper.DecryptPayloadText(52878)] == ""
					? NativeCryptoHelper.DecryptPayloadText(12942)
					: dicItem[NativeCryptoHelper.DecryptPayloadText(52878)]);
				decimal rcl2 = Convert.ToDecimal(dicItem[NativeCryptoHelper.DecryptPayloadText(52888)] == ""
					? NativeCryptoHelper.DecryptPayloadText(12942)
					: dicItem[NativeCryptoHelper.DecryptPayloadText(52888)]);

				writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52910) + dicItem[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font, null);
				writer.AddTableCell(table, dicItem[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcl, 5).ToString()), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcl1, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcl2, 2).ToString()), 1, 2, 2, 5, font, null);
				// Example: quantity 2.5, first price 10 and second price 12 give a difference
				// amount of (12 − 10) × 2.5 = 5 and a total of 12 × 2.5 = 30.
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rcl2 - rcl1) * rcl, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcl2 * rcl, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, dicItem[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 2, 2, 5, font, null);
			}

			// Two further headed groups that get blank rows only; no data is written under them.
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52924), 1, 5, 0, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);


			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52936), 1, 5, 0, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);


			// Clearing keeps codes merged in the first block from absorbing quantities here. Each
			// block aggregates on its own, so one code can appear in more than one block if
			// several matchers accept it.
			dicList.Clear();
			foreach (var item in parentData.Children)
			{
				foreach (QingBiaoData qingbiaoRcj in item.ListRcj)
				{
					// Second material block, with the same flow as the first.
					ExcludingCodesSameBatchMatcher rowMatcher = new ExcludingCodesSameBatchMatcher();
					rowMatcher.BaseRecord = qingbiaoRcj;

					decimal Xs = 0;
					if (parentData.Sl != 0)
					{
						Xs = qingbiaoRcj.Sl / parentData.Sl;//工程量系数 前面计算的是本单位工程，分项的丁程量，现在后面需要将本单位工程数量转换为分项工程数量，乘上系数就可以了
					}

					bool isCheck = false;

					foreach (Dictionary<string, string> dicItem in dicList)
					{
						if (dicItem[NativeCryptoHelper.DecryptPayloadText(12214)] == qingbiaoRcj.Bh)//编号一致
						{
							decimal rcl = Convert.ToDecimal(dicItem[NativeCryptoHelper.DecryptPayloadText(20646)] == ""
								? NativeCryptoHelper.DecryptPayloadText(12942)
								: dicItem[NativeCryptoHelper.DecryptPayloadText(20646)]);
							dicItem[NativeCryptoHelper.DecryptPayloadText(20646)] = (rcl + Xs).ToString();
							isCheck = true;
						}
					}

					if (!isCheck)
					{
						// Only this predicate differs from the first block's loop; the
						// merge-by-code and row-building steps are copies, so a change to one must
						// be made in all four blocks.
						List<QingBiaoData> qingbiaoDataList = materialList.Where(rowMatcher.MatchesExcludingCodesInBatch).ToList();

						if (qingbiaoDataList.Count() > 0)
						{
							Dictionary<string, string> dicTem = new Dictionary<string, string>();

							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(12214), qingbiaoRcj.Bh);//编号
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(12252), qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(12290)]);//名称规格
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(12328), qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(12328)]);//单位
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(20646), Xs.ToString());//材料数量
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(52878), qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(52878)]);
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(52888), (qingbiaoDataList[0].Dj).ToString());

							if (qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(52898)].ToString() == NativeCryptoHelper.DecryptPayloadText(11482))
							{
								dicTem.Add(NativeCryptoHelper.DecryptPayloadText(18730), NativeCryptoHelper.DecryptPayloadText(21534));
							}
							else
							{
								dicTem.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
							}
							dicList.Add(dicTem);
						}



					}
				}
			}


			// Printed in the same layout and with the same arithmetic as the first block.
			foreach (Dictionary<string, string> dicItem in dicList)
			{
				decimal rcl = Convert.ToDecimal(dicItem[NativeCryptoHelper.DecryptPayloadText(20646)] == ""
					? NativeCryptoHelper.DecryptPayloadText(12942)
					: dicItem[NativeCryptoHelper.DecryptPayloadText(20646)]);
				decimal rcl1 = Convert.ToDecimal(dicItem[NativeCryptoHelper.DecryptPayloadText(52878)] == ""
					? NativeCryptoHelper.DecryptPayloadText(12942)
					: dicItem[NativeCryptoHelper.DecryptPayloadText(52878)]);
				decimal rcl2 = Convert.ToDecimal(dicItem[NativeCryptoHelper.DecryptPayloadText(52888)] == ""
					? NativeCryptoHelper.DecryptPayloadText(12942)
					: dicItem[NativeCryptoHelper.DecryptPayloadText(52888)]);

				writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52910) + dicItem[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font, null);
				writer.AddTableCell(table, dicItem[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcl, 5).ToString()), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcl1, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcl2, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rcl2 - rcl1) * rcl, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcl2 * rcl, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, dicItem[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 2, 2, 5, font, null);
			}


			// Heading row for the third block; several of its cells get the same fixed text rather
			// than blanks.
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52954), 1, 5, 0, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(27654), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);

			// Third block, built like the previous two but filtered by
			// MatchesIncludingCodesInBatch.
			dicList.Clear();
			foreach (var item in parentData.Children)
			{
				foreach (QingBiaoData qingbiaoRcj in item.ListRcj)
				{
					IncludingCodesSameBatchMatcher rowMatcher = new IncludingCodesSameBatchMatcher();
					rowMatcher.BaseRecord = qingbiaoRcj;

					decimal Xs = 0;
					if (parentData.Sl != 0)
					{
						Xs = qingbiaoRcj.Sl / parentData.Sl;
					}

					bool isCheck = false;

					foreach (Dictionary<string, string> dicItem in dicList)
					{
						if (dicItem[NativeCryptoHelper.DecryptPayloadText(12214)] == qingbiaoRcj.Bh)
						{
							decimal rcl = Convert.ToDecimal(dicItem[NativeCryptoHelper.DecryptPayloadText(20646)] == ""
								? NativeCryptoHelper.DecryptPayloadText(12942)
								: dicItem[NativeCryptoHelper.DecryptPayloadText(20646)]);
							dicItem[NativeCryptoHelper.DecryptPayloadText(20646)] = (rcl + Xs).ToString();
							isCheck = true;
						}
					}

					if (!isCheck)
					{
						List<QingBiaoData> qingbiaoDataList = materialList.Where(rowMatcher.MatchesIncludingCodesInBatch).ToList();

						if (qingbiaoDataList.Count() > 0)
						{
							Dictionary<string, string> dicTem = new Dictionary<string, string>();

							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(12214), qingbiaoRcj.Bh);
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(12252), qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(12290)]);
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(12328), qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(12328)]);
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(20646), Xs.ToString());
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(52878), qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(52878)]);
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(52888), (qingbiaoDataList[0].Dj).ToString());

							if (qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(52898)].ToString() == NativeCryptoHelper.DecryptPayloadText(11482))
							{
								dicTem.Add(NativeCryptoHelper.DecryptPayloadText(18730), NativeCryptoHelper.DecryptPayloadText(21534));
							}
							else
							{
								dicTem.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
							}
							dicList.Add(dicTem);
						}
					}
				}
			}


			// This block prints differently: the quantity, first-price and difference cells
			// receive a fixed text instead of numbers.
			foreach (Dictionary<string, string> dicItem in dicList)
			{
				decimal rcl = Convert.ToDecimal(dicItem[NativeCryptoHelper.DecryptPayloadText(20646)] == ""
					? NativeCryptoHelper.DecryptPayloadText(12942)
					: dicItem[NativeCryptoHelper.DecryptPayloadText(20646)]);
				Convert.ToDecimal(dicItem[NativeCryptoHelper.DecryptPayloadText(52878)] == ""
					? NativeCryptoHelper.DecryptPayloadText(12942)
					: dicItem[NativeCryptoHelper.DecryptPayloadText(52878)]);
				decimal rcl2 = Convert.ToDecimal(dicItem[NativeCryptoHelper.DecryptPayloadText(52888)] == ""
					? NativeCryptoHelper.DecryptPayloadText(12942)
					: dicItem[NativeCryptoHelper.DecryptPayloadText(52888)]);

				writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52910) + dicItem[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font, null);
				writer.AddTableCell(table, dicItem[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, null);
				writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11672), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 2, 5, font, null);
				// The second price is still rounded to 2 places, and the amount column multiplies
				// it by the merged quantity.
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcl2, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(11672), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcl2 * rcl, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, dicItem[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 2, 2, 5, font, null);
			}


			// Heading and blank row for the fourth block.
			writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52972), 1, 5, 0, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 1, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);
			writer.AddTableCell(table, "", 1, 2, 1, 5, font, null);

			// Fourth block, filtered by MatchesOtherTypeInBatch and printed like the first two.
			dicList.Clear();
			foreach (var item in parentData.Children)
			{
				foreach (QingBiaoData qingbiaoRcj in item.ListRcj)
				{
					FourthProjectRowContext rowMatcher = new FourthProjectRowContext();
					rowMatcher.BaseRecord = qingbiaoRcj;

					decimal Xs = 0;
					if (parentData.Sl != 0)
					{
						Xs = qingbiaoRcj.Sl / parentData.Sl;//工程量系数 前面计算的是本单位工程，分项的丁程量，现在后面需要将本单位工程数量转换为分项工程数量，乘上系数就可以了
					}

					bool isCheck = false;

					foreach (Dictionary<string, string> dicItem in dicList)
					{
						if (dicItem[NativeCryptoHelper.DecryptPayloadText(12214)] == qingbiaoRcj.Bh)//编号一致
						{
							decimal rcl = Convert.ToDecimal(dicItem[NativeCryptoHelper.DecryptPayloadText(20646)] == ""
								? NativeCryptoHelper.DecryptPayloadText(12942)
								: dicItem[NativeCryptoHelper.DecryptPayloadText(20646)]);
							dicItem[NativeCryptoHelper.DecryptPayloadText(20646)] = (rcl + Xs).ToString();
							isCheck = true;
						}
					}

					if (!isCheck)
					{
						List<QingBiaoData> qingbiaoDataList = materialList.Where(rowMatcher.MatchesOtherTypeInBatch).ToList();

						if (qingbiaoDataList.Count() > 0)
						{
							Dictionary<string, string> dicTem = new Dictionary<string, string>();

							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(12214), qingbiaoRcj.Bh);//编号
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(12252), qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(12252)] + qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(12290)]);//名称规格
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(12328), qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(12328)]);//单位
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(20646), Xs.ToString());//材料数量
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(52878), qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(52878)]);
							dicTem.Add(NativeCryptoHelper.DecryptPayloadText(52888), (qingbiaoDataList[0].Dj).ToString());

							if (qingbiaoDataList[0].DicData[NativeCryptoHelper.DecryptPayloadText(52898)].ToString() == NativeCryptoHelper.DecryptPayloadText(11482))
							{
								dicTem.Add(NativeCryptoHelper.DecryptPayloadText(18730), NativeCryptoHelper.DecryptPayloadText(21534));
							}
							else
							{
								dicTem.Add(NativeCryptoHelper.DecryptPayloadText(18730), "");
							}
							dicList.Add(dicTem);
						}



					}
				}
			}


			// Same row layout and arithmetic as the first block. An empty dicList writes no rows,
			// so the table ends with the blank row above.
			foreach (Dictionary<string, string> dicItem in dicList)
			{
				decimal rcl = Convert.ToDecimal(dicItem[NativeCryptoHelper.DecryptPayloadText(20646)] == ""
					? NativeCryptoHelper.DecryptPayloadText(12942)
					: dicItem[NativeCryptoHelper.DecryptPayloadText(20646)]);
				decimal rcl1 = Convert.ToDecimal(dicItem[NativeCryptoHelper.DecryptPayloadText(52878)] == ""
					? NativeCryptoHelper.DecryptPayloadText(12942)
					: dicItem[NativeCryptoHelper.DecryptPayloadText(52878)]);
				decimal rcl2 = Convert.ToDecimal(dicItem[NativeCryptoHelper.DecryptPayloadText(52888)] == ""
					? NativeCryptoHelper.DecryptPayloadText(12942)
					: dicItem[NativeCryptoHelper.DecryptPayloadText(52888)]);

				writer.AddTableCell(table, NativeCryptoHelper.DecryptPayloadText(52910) + dicItem[NativeCryptoHelper.DecryptPayloadText(12252)], 1, 5, 0, 5, font, null);
				writer.AddTableCell(table, dicItem[NativeCryptoHelper.DecryptPayloadText(12328)], 1, 1, 1, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcl, 5).ToString()), 1, 1, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcl1, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcl2, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound((rcl2 - rcl1) * rcl, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, WriteCommon.ConvertToJe(WriteCommon.MathRound(rcl2 * rcl, 2).ToString()), 1, 2, 2, 5, font, null);
				writer.AddTableCell(table, dicItem[NativeCryptoHelper.DecryptPayloadText(18730)], 1, 2, 2, 5, font, null);
			}

		}
	}
}
