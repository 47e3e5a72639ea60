/*
 * Renders a safety-measure cost table into its own report section: a fixed 13-column header block,
 * one row per BUDGET_BASE_B65 item from the cached XML, and a total row. WriteClzg adds the title
 * and unit-project line, calls CreateZafxcs for the header, and then appends cells with AddToCell2
 * calls that name no table. Those calls rely on pdfGenerate still holding the 13-column table
 * created in CreateZafxcs. SetFont changes the font for later cell calls, so it has to come before
 * the cells it should affect.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using ElvaLio;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
    public partial class ItemListReport
    {
        #region 潜在风险问题及安全生产措施输出
        /// <summary>
        /// Builds the 13-column header block: four plain caption cells, then four nested two-column
        /// tables. Each nested table has a title cell spanning both columns over two detail cells,
        /// and is placed as a single cell of the outer table.
        /// </summary>
        private static PdfPTable CreateZafxcs(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9);
            float[] widths = new float[] { 1, 3, 5, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(13, widths);
            // Marks the first row as a header, which iTextSharp repeats at the top of each page
            // the table breaks onto.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("风险工程危险源");
            pdfGenerate.AddToCell2("拟采取的安全保护措施及费用");
            pdfGenerate.AddToCell2("备注");
            widths = new float[] { 2, 2 };
            PdfPTable ct = pdfGenerate.CreatePDFTable(widths);
            ct.AddCell(pdfGenerate.CreateCell2("编制依据", 1, 2));
            ct.AddCell(pdfGenerate.CreateCell2("根据2003年《危险性较大的分部分项工程安全管理办法》(建设部第37号令)"));
            ct.AddCell(pdfGenerate.CreateCell2("编制文件"));
            // Each nested table spans two columns, so the four captions, four nested tables and
            // the trailing empty cell fill 4 + 8 + 1 = 13 columns and complete the header row.
            pdfGenerate.AddToCell2(ct, 1, 2);
            widths = new float[] { 2, 2 };
            ct = pdfGenerate.CreatePDFTable(widths);
            ct.AddCell(pdfGenerate.CreateCell2("编制程序", 1, 2));
            ct.AddCell(pdfGenerate.CreateCell2("编制审批发放保管"));
            ct.AddCell(pdfGenerate.CreateCell2("经理/分管领导/业主代表"));
            pdfGenerate.AddToCell2(ct, 1, 2);
            widths = new float[] { 2, 2 };
            ct = pdfGenerate.CreatePDFTable(widths);
            ct.AddCell(pdfGenerate.CreateCell2("监督措施", 1, 2));
            ct.AddCell(pdfGenerate.CreateCell2("编制审批发放保管"));
            ct.AddCell(pdfGenerate.CreateCell2("经理/分管领导/业主代表"));
            pdfGenerate.AddToCell2(ct, 1, 2);
            widths = new float[] { 2, 2 };
            ct = pdfGenerate.CreatePDFTable(widths);
            ct.AddCell(pdfGenerate.CreateCell2("验收措施", 1, 2));
            ct.AddCell(pdfGenerate.CreateCell2("编制审批发放保管"));
            ct.AddCell(pdfGenerate.CreateCell2("经理/分管领导/业主代表"));
            pdfGenerate.AddToCell2(ct, 1, 2);
            pdfGenerate.AddToCell2("");
            return table;
        }
        #endregion

        #region 施工企业安全生产保证措施费用计算表1
        /// <summary>
        /// 施工企业安全生产保证措施费用计算表1
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList node_list;
            Section watermarkSection = pdfGenerate.CreateSection("施工企业安全保证措施费用计算表", 1, globalCache.chap);
            //添加标题 
            pdfGenerate.SetFont(BaseFont.HELVETICA, 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "施工企业安全保证措施费用计算表"), watermarkSection);
            //添加单位工程基本信息 
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9);
            Phrase ph = pdfGenerate.CreatePhrase(" 单位工程：");
            Chunk ck = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(编号：" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, ck), watermarkSection);
            PdfPTable pdfTable = CreateZafxcs(pdfGenerate);
            // Each matching item becomes one table row. If none match, only the header and the
            // total row are drawn, and the total is 0.
            node_list = globalCache.doc_temp.SelectNodes("/root/Datasheet/Item[(@BO_ID='BUDGET_BASE_B65')]");
            decimal hjzj = 0;
            for (int i = 0; i < node_list.Count; i++)
            {
                XmlElement element = (XmlElement)node_list[i];
                // Each row writes exactly 13 cells to match the column count; adding or dropping
                // one would shift every later cell into the wrong column.
                pdfGenerate.AddToCell2(element.GetAttribute("ORDERID"));
                pdfGenerate.AddToCell2(element.GetAttribute("CODING"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("XMMC") + "  " + element.GetAttribute("GGXH"), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("UNIT"));
                // An empty QTY counts as 0. Any other text must parse as a decimal under the
                // current culture, or Convert.ToDecimal throws and the report stops.
                hjzj += Convert.ToDecimal(element.GetAttribute("QTY") == "" ? "0" : element.GetAttribute("QTY"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("GR")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("WZ")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("QTY")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(element.GetAttribute("RFQSZZ"), 1, 1);
            }
            // 合计 spans four columns and three empty cells follow it, so the total lands in the
            // eighth column, under the QTY values it sums.
            pdfGenerate.AddToCell2("合计", 1, 4);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounding is away from zero at two places, so a sum of 12.345 shows as 12.35 rather
            // than the 12.34 that default banker's rounding would give.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(hjzj,2,MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The table is added to the section only after every row is in, and a new section page
            // follows it.
            pdfGenerate.AddInSection(pdfTable, watermarkSection);
            pdfGenerate.NewSectionPage(watermarkSection);
        }
        #endregion
    }
}
