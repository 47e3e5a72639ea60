/*
 * Writes a PDF detail-table section listing each unit project from the cached XML, with its
 * chapter header, per-item cost rows, totals and a materials breakdown. WriteSection walks the
 * DZJE_QDGC children, going one level into DWGC nodes, and skips those whose GCLNMBHTZEJ is empty
 * or zero. It hands each remaining node to WriteUnitProject, which calls the row writers in a
 * fixed order. Each writer appends cells through PDFGenerate, with spans sized to the table's 15
 * columns. The static totals are shared: WriteItemRow adds to them, WriteTotalRow prints them, and
 * WriteUnitProject zeroes them first so each project's totals cover only its own items.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Data;
using System.Data.SQLite;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Xml;

namespace Reports
{
	public partial class PdfSectionWriter
	{
		/// <summary>
		/// Running sums of the five per-item totals (unit value times quantity, unrounded) for the
		/// unit project being written; zeroed by WriteUnitProject and printed by WriteTotalRow.
		/// </summary>
		private static decimal ygfTotal;
		private static decimal ysgsmTotal;
		private static decimal ysrgfmyjTotal;
		private static decimal ysjxfTotal;
		private static decimal qtfyhjTotal;
		/// <summary>
		/// Holds the current project's YS_WZGCL attribute between WriteUnitProject, which sets it,
		/// and WriteNote, which prints it.
		/// </summary>
		private static string SYTAVIO_HZD_WZGCL = string.Empty;

		/// <summary>
		/// Writes one header row whose explicit spans add up to 14 columns (3+3+2+4+2), with the
		/// chap_code cell after them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteChapterHeader(XmlElement o, PDFGenerate s)
		{
			s.AddToCell2("第", 1, 3);
			s.AddToCell2(o.GetAttribute("chap_id"), 1, 3);
			s.AddToCell2("卷", 1, 2);
			s.AddToCell2(o.GetAttribute("chap_sx"), 1, 4);
			s.AddToCell2("册", 1, 2);
			s.AddToCell2(o.GetAttribute("chap_code"));
		}
		/// <summary>
		/// Writes a two-row header: the first four labels span two rows, and the unit-price and
		/// total-price groups each span five columns; the ten labels after the borderless cell name
		/// the sub-columns of those two groups.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteColumnHeaders(PDFGenerate o)
		{
			o.AddToCell2("子目", 2, 1);
			o.AddToCell2("子目编码", 2, 2);
			o.AddToCell2("单位", 2, 1);
			o.AddToCell2("数量", 2, 1);
			o.AddToCell2("单价（元）", 1, 5);
			o.AddToCell2("合价（元）", 1, 5);
			var pdfPCell = o.AddToCell2_NoBoard("");
			pdfPCell.Border = Rectangle.NO_BORDER;
			o.AddToCell2("人工费");
			o.AddToCell2("机械费");
			o.AddToCell2("人工费（元）");
			o.AddToCell2("机械费（元）");
			o.AddToCell2("综合费");
			o.AddToCell2("人工费");
			o.AddToCell2("机械费");
			o.AddToCell2("人工费（元）");
			o.AddToCell2("机械费（元）");
			o.AddToCell2("综合费");
		}
		/// <summary>
		/// Writes one item row and adds its five totals to the static sums. YSFYZL is the quantity
		/// every unit value is multiplied by. For example, YGF 12.346 and YSFYZL 2 print 12.35 as
		/// the unit value and 24.69 as the total, while ygfTotal grows by the unrounded 24.692, so
		/// the total row can differ slightly from the sum of the printed totals.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteItemRow(XmlElement o, PDFGenerate s)
		{
			s.AddToCell2(o.GetAttribute("zmmc"));
			s.AddToCell2_Left(o.GetAttribute("dw"), 1, 2);
			s.AddToCell2(o.GetAttribute("shul"));
			// An empty attribute counts as 0; any other text is parsed by Convert.ToDecimal under
			// the current culture, which throws if it is not a number.
			decimal num = Convert.ToDecimal((o.GetAttribute("YSFYZL") == "") ? 0M.ToString() : o.GetAttribute("YSFYZL"));
			s.AddToCell2_Right(PDFGenerate.TrimDouble(Math.Round(num, 3).ToString()), 1, 1);
			decimal num2 = Convert.ToDecimal((o.GetAttribute("YGF") == "") ? 0M.ToString() : o.GetAttribute("YGF"));
			decimal num3 = Convert.ToDecimal((o.GetAttribute("YSGSM") == "") ? 0M.ToString() : o.GetAttribute("YSGSM"));
			decimal num4 = Convert.ToDecimal((o.GetAttribute("YSRGFMYJ") == "") ? 0M.ToString() : o.GetAttribute("YSRGFMYJ"));
			decimal num5 = Convert.ToDecimal((o.GetAttribute("YSJXF") == "") ? 0M.ToString() : o.GetAttribute("YSJXF"));
			decimal num6 = Convert.ToDecimal((o.GetAttribute("QTFYHJ") == "") ? 0M.ToString() : o.GetAttribute("QTFYHJ"));
			s.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2).ToString()), 1, 1);
			s.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 2).ToString()), 1, 1);
			s.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num4, 2).ToString()), 1, 1);
			s.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5, 2).ToString()), 1, 1);
			s.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num6, 2).ToString()), 1, 1);
			s.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2 * num, 2).ToString()), 1, 1);
			s.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3 * num, 2).ToString()), 1, 1);
			s.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num4 * num, 2).ToString()), 1, 1);
			s.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5 * num, 2).ToString()), 1, 1);
			s.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num6 * num, 2).ToString()), 1, 1);
			ygfTotal += num2 * num;
			ysgsmTotal += num3 * num;
			ysrgfmyjTotal += num4 * num;
			ysjxfTotal += num5 * num;
			qtfyhjTotal += num6 * num;
		}
		/// <summary>
		/// Writes the summary row: a 3-column label and a 7-column blank place the five rounded
		/// sums under the last five columns, where WriteItemRow puts its totals.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteTotalRow(PDFGenerate o)
		{
			o.AddToCell2("总计", 1, 3);
			o.AddToCell2("", 1, 7);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ygfTotal, 2).ToString()), 1, 1);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ysgsmTotal, 2).ToString()), 1, 1);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ysrgfmyjTotal, 2).ToString()), 1, 1);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ysjxfTotal, 2).ToString()), 1, 1);
			o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(qtfyhjTotal, 2).ToString()), 1, 1);
		}
		/// <summary>
		/// Prints the YS_HJJJG attribute through ConvertJE as given, without the rounding applied
		/// to the computed sums.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteVolumeTotal(XmlElement o, PDFGenerate s)
		{
			s.AddToCell2_Right(o.GetAttribute("chap_code") + " 卷", 1, 3);
			s.AddToCell2("册合计:", 1, 7);
			s.AddToCell2_Right(PDFGenerate.ConvertJE(o.GetAttribute("YS_HJJJG")), 1, 5);
		}
		/// <summary>
		/// Full-width note row (10 + 5 columns) ending with the YS_WZGCL value stored by
		/// WriteUnitProject.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteNote(PDFGenerate o)
		{
			o.AddToCell2("如有填报错误，最终数据以携带专用工具的光盘盘为准。", 1, 10);
			o.AddToCell2_Right(SYTAVIO_HZD_WZGCL, 1, 5);
		}
		/// <summary>
		/// Writes the materials block for one unit project: a header, one row per DZJE_TEMP child
		/// marked as material, and two formula rows. The row-spanning 工程量 label takes the first
		/// column, so every later row here fills the remaining 14 columns.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static void WriteMaterials(XmlNode o, DataView s, PDFGenerate x, GlobalCache y)
		{
			int num = 3;
			if (o.SelectSingleNode("DZJE_TEMP") != null)
			{
				DataSet dataSet = PDFCommon.ConvertXMLToDataSet(o.SelectSingleNode("DZJE_TEMP").OuterXml);
				if (dataSet.Tables.Count != 0)
				{
					DataView defaultView = dataSet.Tables[0].DefaultView;
					// The row-span of the "工程量" label is 3 header rows plus one per row with
					// NGQD_SYTAVIO_GCL_ID > 0. If DZJE_TEMP is absent or converts to no tables, it
					// stays 3.
					DataRow[] array = defaultView.Table.Select("NGQD_SYTAVIO_GCL_ID>0");
					num = array.Length + 3;
				}
			}
			x.AddToCell2("工程量", num, 1);
			x.AddToCell2("主要材料及设备费", 1, 7);
			x.AddToCell2("适用定额");
			x.AddToCell2("单位");
			x.AddToCell2("工程量");
			x.AddToCell2("单价（元）", 1, 2);
			x.AddToCell2("合价（元）");
			x.AddToCell2("暂估价（元）");
			XmlNodeList xmlNodeList = o.SelectNodes("DZJE_TEMP");
			decimal num2 = 0;
			foreach (XmlNode item in xmlNodeList)
			{
				XmlElement xmlElement = (XmlElement)item;
				// The comparison ignores case, so a CLSBLB of "Material" or "MATERIAL" also gets a
				// row.
				if (xmlElement.GetAttribute("CLSBLB").ToLower() != "material")
				{
					continue;
				}
				string attribute = xmlElement.GetAttribute("SBCLMC");
				string attribute2 = xmlElement.GetAttribute("SBCLGGXH");
				// The SBCLGGXH attribute is what the code parses as this row's quantity; empty
				// counts as 0.
				decimal num3 = Convert.ToDecimal((attribute2 == "") ? 0M.ToString() : attribute2);
				// Looks the name up in the DataView built by WriteSection; single quotes are
				// doubled because the name sits inside a string literal in the DataTable filter
				// expression.
				DataRow[] array2 = s.Table.Select("NGQD_SYTAVIO_GCL_SBCLMC_ID='" + attribute.Replace("'", "''") + "'");
				// With no match, blank cells with the same spans keep the row at 14 columns, so
				// later rows stay aligned.
				if (array2.Length == 0)
				{
					x.AddToCell2_Left("", 1, 7);
					x.AddToCell2("");
					x.AddToCell2_Right("", 1, 1);
					x.AddToCell2("");
					x.AddToCell2_Right("", 1, 2);
					x.AddToCell2_Right("", 1, 1);
					x.AddToCell2_Right("", 1, 1);
					continue;
				}
				// Only the first matching row is used; any further matches are ignored.
				x.AddToCell2_Left(array2[0]["SBCLMC"].ToString() + array2[0]["SBCLGGXH"].ToString(), 1, 7);
				x.AddToCell2(array2[0]["DW"].ToString());
				x.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num3, 3).ToString()), 1, 1);
				decimal num4 = Convert.ToDecimal((array2[0]["SBCLDJ"].ToString() == "") ? 0M.ToString() : array2[0]["SBCLDJ"].ToString());
				x.AddToCell2(PDFGenerate.ConvertJE(Math.Round(num4, 2).ToString()));
				// Sums the unrounded price times quantity of matched rows only; the remainder
				// figure below subtracts this sum.
				num2 += num4 * num3;
				x.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num4 * num3, 2).ToString()), 1, 2);
				x.AddToCell2_Right("0", 1, 1);
				x.AddToCell2_Right("0", 1, 1);
			}
			XmlElement xmlElement2 = (XmlElement)o;
			decimal num5 = 0;
			decimal num6 = 0;
			decimal num7 = 0;
			decimal num8 = 0;
			num6 = Convert.ToDecimal((xmlElement2.GetAttribute("YGF") == "") ? 0M.ToString() : xmlElement2.GetAttribute("YGF"));
			num5 = Convert.ToDecimal((xmlElement2.GetAttribute("YJRGF") == "") ? 0M.ToString() : xmlElement2.GetAttribute("YJRGF"));
			// Example: YGF 1000, YJRGF 300 and a material sum of 450 give num8 = 700 and num7 =
			// 250; num5 (300) is printed as both labor amounts.
			num8 = num6 - num5;
			num7 = num8 - num2;
			x.AddToCell2("主要材料及设备费计算公式:", 1, 9);
			x.AddToCell2("其余材料费合价");
			x.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num7, 2).ToString()), 1, 2);
			x.AddToCell2("人工费合价");
			x.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5, 2).ToString()), 1, 1);
			x.AddToCell2("2、机械费计算公式: 机械费合价=机上人工费合价+其余机械费合价", 1, 9);
			x.AddToCell2("其余机械费合价");
			x.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num8, 2).ToString()), 1, 2);
			x.AddToCell2("机上人工费合价");
			x.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num5, 2).ToString()), 1, 1);
		}
		/// <summary>
		/// Writes every row for one unit project. Call order matters: totals are zeroed before item
		/// rows add to them, and SYTAVIO_HZD_WZGCL is set before WriteNote reads it. DANJB_TEMPS
		/// must be present, since its child nodes are iterated directly, and each child is cast to
		/// XmlElement. Returns true in every case.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private static bool WriteUnitProject(XmlNode o, DataView s, PDFGenerate x, GlobalCache y)
		{
			ygfTotal = 0M;
			ysgsmTotal = 0M;
			ysrgfmyjTotal = 0M;
			ysjxfTotal = 0M;
			qtfyhjTotal = 0M;
			XmlNode xmlNode = null;
			XmlElement o2 = (XmlElement)o;
			WriteChapterHeader(o2, x);
			SYTAVIO_HZD_WZGCL = o2.GetAttribute("YS_WZGCL");
			x.AddToCell2("单位工程（或单项工程）名称:", 1, 15);
			WriteColumnHeaders(x);
			xmlNode = o.SelectSingleNode("DANJB_TEMPS");
			foreach (XmlNode childNode in xmlNode.ChildNodes)
			{
				XmlElement o3 = (XmlElement)childNode;
				WriteItemRow(o3, x);
			}
			WriteTotalRow(x);
			WriteVolumeTotal(o2, x);
			WriteNote(x);
			WriteMaterials(o, s, x, y);
			return true;
		}
		/// <summary>
		/// Builds the section title, the heading paragraphs, a 15-column table of equal widths and
		/// the rows for each qualifying unit project. The material lookup table comes from
		/// DZJE_TEMP/TEMP. If that converts to no tables, no project rows are written, but the
		/// table is still added to the section and a new page is started.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void WriteSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
		{
			Section section = pdfGenerate.CreateSection("明    细    表（二）", 1, globalCache.chap);
			pdfGenerate.SetFont("宋体", 18f, 1);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "明    细    表（二）"), section);
			pdfGenerate.SetFont("宋体", 9f);
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC + "                              标段：" + globalCache.strDwgcBH + "                                     第一页共三十一页"), section);
			var array = new float[15]
			{
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f,
				2f
			};
			var pdfTable = pdfGenerate.CreatePDFTable(15, array);
			var dataSet = PDFCommon.ConvertXMLToDataSet(globalCache.doc_temp.SelectSingleNode("DZJE_TEMP/TEMP").OuterXml);
			if (dataSet.Tables.Count != 0)
			{
				DataView defaultView = dataSet.Tables[0].DefaultView;
				XmlNode xmlNode = globalCache.doc_temp.SelectSingleNode("DZJE_QDGC");
				foreach (XmlNode childNode in xmlNode.ChildNodes)
				{
					XmlElement xmlElement = (XmlElement)childNode;
					// DWGC nodes group unit projects, so their children are written instead of the
					// DWGC node itself; any other child is written directly.
					if (childNode.LocalName == "DWGC")
					{
						foreach (XmlNode childNode2 in childNode.ChildNodes)
						{
							XmlElement xmlElement2 = (XmlElement)childNode2;
							decimal num;
							num = Convert.ToDecimal((xmlElement2.GetAttribute("GCLNMBHTZEJ") == "") ? 0M.ToString() : xmlElement2.GetAttribute("GCLNMBHTZEJ"));
							// Projects whose GCLNMBHTZEJ is empty or zero are left out.
							if (num == 0M)
							{
								continue;
							}
							WriteUnitProject(childNode2, defaultView, pdfGenerate, globalCache);
							// A borderless full-width blank cell separates consecutive projects.
							pdfGenerate.AddToCell2_NoBoard("", 1, 15);
						}
						continue;
					}
					decimal num2 = Convert.ToDecimal((xmlElement.GetAttribute("GCLNMBHTZEJ") == "") ? 0M.ToString() : xmlElement.GetAttribute("GCLNMBHTZEJ"));
					if (num2 == 0M)
					{
						continue;
					}
					WriteUnitProject(childNode, defaultView, pdfGenerate, globalCache);
					pdfGenerate.AddToCell2_NoBoard("", 1, 15);
				}
			}
			pdfGenerate.AddInSection(pdfTable, section);
			pdfGenerate.NewSectionPage(section);
		}
	}
}
