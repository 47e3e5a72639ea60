/*
 * Builds the "工程建设项目综合评标数据对照表" section of the report. It writes a heading and the scene-name line
 * into a new section under the chapter held in globalCache.chap. It then creates a six-column
 * table with one header row and walks the children of /root/评标项配置列表 in globalCache.doc_temp. Each
 * element whose 评标项ID matches one of the fixed IDs becomes one table row; every other element is
 * skipped. The font must be set through pdfGenerate before each group of cells, and the table is
 * added to the section only after all rows are written.
 */
using PdfWriterDialog;

namespace PdfReports2
{
	public partial class DwgcReport
	{
		/// <summary>
		/// 生成表格
		/// </summary>
		/// <param name="pdfGenerate"></param>
		private static iTextSharp.text.pdf.PdfPTable CreateTable(Alvorio.ZTB.Core.PDFGenerate pdfGenerate)
		{
			// Six widths for six columns, summing to 16: the first column gets 2/16 of the width
			// and the second and third get 4/16 each, so the order must stay in step with the six
			// header cells below.
			float[] widths = new float[] { 2f, 4f, 4f, 2f, 2f, 2f };

			// The column count passed here must equal the number of entries in widths.
			iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
			// With one header row, iTextSharp repeats the first row at the top of each page when
			// the table runs onto a new page.
			table.HeaderRows = 1;

			// The font is set again here so the header cells use size 9 whatever font the caller
			// set last.
			pdfGenerate.SetFont(XYCommon.ZTFONT(), 9);
            // The six header cells are written through pdfGenerate with no table argument,
            // straight after CreatePDFTable. Each data row in CreatePBX fills the same six
            // positions left to right.
            pdfGenerate.AddToCell2("项目");
			pdfGenerate.AddToCell2("单项评分");
            pdfGenerate.AddToCell2("本次评审结果(是否在基准价以上)");
			pdfGenerate.AddToCell2("价格指数");
            pdfGenerate.AddToCell2("投标人最低投标价(万元)");
			pdfGenerate.AddToCell2("技术、商务清标意见");

			// The table returned here still holds only the header row; CreatePBX adds the data
			// rows and then places it in the section.
			return table;
		}
		/// <summary>
		/// 生成评标项
		/// </summary>
		/// <param name="pdfGenerate"></param>
		/// <param name="globalCache"></param>
		private static void CreatePBX(Alvorio.ZTB.Core.PDFGenerate pdfGenerate,GlobalCache globalCache)
		{
			// The section is numbered under globalCache.chap, so the chapter must be set up in
			// globalCache before this runs.
			iTextSharp.text.Section MYSECTION = pdfGenerate.CreateSection("工程建设项目综合评标数据对照表", 1, globalCache.chap);

			// The heading uses size 18 with an extra style argument; the font is then set back to
			// 9 before the body text.
			pdfGenerate.SetFont(XYCommon.ZTFONT(), 18, 1);
			// The paragraph carries the same text as the section title and is added as the first
			// item in the section.
			pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程建设项目综合评标数据对照表"), MYSECTION);

			// Size 9 stays in effect for the scene-name line and for the table cells that follow.
			pdfGenerate.SetFont(XYCommon.ZTFONT(), 9);

			// The scene-name line is one phrase: the fixed label, followed by a chunk holding
			// globalCache.strDwgcMC.
			pdfGenerate.AddInSection(
				pdfGenerate.AddChunk(
				pdfGenerate.CreatePhrase("评审场景名称"),
				pdfGenerate.CreateChunk(globalCache.strDwgcMC)),
                MYSECTION);

			//建立大表格
			iTextSharp.text.pdf.PdfPTable PDFdwgcTable = CreateTable(pdfGenerate);//table
			//填充表格
            System.Xml.XmlNode root = globalCache.doc_temp.SelectSingleNode("/root/评标项配置列表");
            // Rows come out in the document order of the XML children, not in the order of the
            // branches below. An ID that appears twice produces two rows, and an element with no
            // matching ID produces none. If the XPath finds no node, root is null and the loop
            // throws.
            foreach (System.Xml.XmlNode node in root.ChildNodes)
            {
                // The cast assumes every child is an element; a comment or text node under the
                // list would throw InvalidCastException.
                System.Xml.XmlElement ele = (System.Xml.XmlElement)node;
                // The == comparison on strings is ordinal and case-sensitive, so an ID written
                // with upper-case letters matches no branch. A missing attribute reads as an empty
                // string, which also matches nothing.
                if (ele.GetAttribute("评标项ID") == "20de0ffcb969441eb158faf45ad525c3")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("子项目名称");
                    // Column two holds the element's own 评标项名称, left-aligned; column one is the
                    // fixed label written just above.
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    // Column three is left blank, though the header names it as the review result.
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    // The 清标结果 text goes through ConvertFl and is right-aligned in column four. A
                    // missing attribute reaches ConvertFl as an empty string.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    // Columns five and six are written as blank cells so that every row fills all
                    // six positions. A row with fewer cells would push the next row's cells into
                    // its empty columns.
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "026f0ec95dfc4c1e810b8d1e667eccc8")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("项目编号");
                    // Same six-cell layout as the first branch; each branch differs only in its
                    // fixed label and the ID it matches.
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "a15f6106d95a464c9e155e87853fd3b6")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("所属项目");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "99c58edc29f14979b586fcae219e0a2c")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("招标名称");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "8ec877660fa44e03827a9ce159118fc7")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("招标类型");
                    // GetAttribute("评标项ID") is read again for each else-if, so an element is
                    // compared against the IDs in order until one matches.
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "7c8aadcedf0445e3a24c41159cab995b")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("合同估算价");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    // Numeric items such as this one pass their 清标结果 through ConvertFl and are
                    // right-aligned in column four like every other row.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "e8ceb1c6ec8548a8b0ed015e319de020")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("评标基准价");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "3ad42b37218b47448ca0412afaabdb91")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("价格浮动系数");
                    // The label cell is centred through AddToCell2, unlike the left- and
                    // right-aligned value cells that follow it.
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "8418a7316cfa4c2b9ce4b17381281da8")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("最高投标限价");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "ca4ec66a048944cfadb67c3313facfaa")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("投标报价上浮系数");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "22062c7eb9a3492b990934659015dceb")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("投标有效期");
                    // Each matched element writes exactly one row here, whatever its position in
                    // the configuration list.
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "e63bd93f092d43a5852778d70110db50")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("投标保证金（万元）");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    // This label gives the unit in the text itself; the value from 清标结果 is written
                    // with no unit added.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "fea17857d79347c897e750494162b421")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("投标保证金千元计息天数");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "922bb07b401840eda0d015fa00603dec")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("投标保证金利息利率");
                    // Like the other rows, this one writes blank cells in columns three, five and
                    // six.
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "9f6e3c69afef4e3f9d5d57391f6f90e2")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("投标保证金利息上限金额（万元）");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "a117b28e444d411f82aa468d4636e04a")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("终止开标条件");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    // Text values such as conditions also go through ConvertFl, because every
                    // branch treats 清标结果 the same way.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "dd24f79843fe45b99eb7013dca49b443")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("项目联系人");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "91936719932244a6a33ced88c9b84dfd")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("合同自然年度公布价格指数期数");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    // The 评标项名称 attribute is read from the same element as the ID, so two elements
                    // with the same ID can still show different names.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "e1334b51b40f435193644c2b541a3642")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("专家到场签名时间");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "1c5e52d3d1d044a9871b54cf84c9b273")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("专家评分截止时间");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    // Time items are written as plain text from 清标结果; the code does no date
                    // parsing or formatting here.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "ff8cf88f3b194c1faec89550a3a6426e")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("开标时间");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "6a30d6d3c8604decbfc326c8d5d6b460")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("评分结果回填时间");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    // Another fixed-label row; its position in the table still follows its place
                    // in the XML.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "618d9ade218b4848a100112028cb0ac9")
                {
                    //项目名称
                    pdfGenerate.AddToCell2("公告发出时间");
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("评标项名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
                else if (ele.GetAttribute("评标项ID") == "96dddc9c22ae457f94cb56f0fe065ebe")
                {
                    // This row writes no 评标项名称 cell and passes 1, 2 to the label cell. With only
                    // five cell calls, the row stays six columns wide only if these arguments
                    // widen the label cell by one column.
                    pdfGenerate.AddToCell2("最低限价", 1, 2);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    // The value lands one cell earlier in the call sequence than in the other
                    // branches, after only one blank cell.
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertFl(ele.GetAttribute("清标结果")), 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                }
            }
			// The table is added only after the loop, so every row must already be written when it
			// joins the section.
			pdfGenerate.AddInSection(PDFdwgcTable, MYSECTION);//把大表格加入目录

			// The section page break comes last, after the heading, the scene-name line and the
			// table are in place.
			pdfGenerate.NewSectionPage(MYSECTION);
			
		}
	}
}
