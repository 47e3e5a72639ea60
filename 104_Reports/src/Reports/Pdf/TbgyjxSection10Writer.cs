/*
 * Builds the 工料机（设备）分析汇总表 chapter of a PDF report from XML data held in GlobalCache. WriteTbgyjx
 * opens a section and adds a title and the 标段 number and name. It then asks TableHeader for a
 * 15-column table whose single header row holds two nested sub-tables, writes 15 cells for each
 * 工料机信息 node, and adds the finished table to the section. Header and data cells go through
 * pdfGenerate rather than through the returned PdfPTable, so the order of the calls decides where
 * each cell lands.
 */
using Alvorio.ZTB.Core;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
namespace Reports.Pdf
{
    /// <summary>
    /// 第十次公开综合评估标草案样式
    /// </summary>
    public class TbgyjxSection10Writer
    {


        /// <summary>
        /// 表格主体头部设置
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        static PdfPTable TableHeader(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont(iTextSharp.text.BaseColor.BLACK, 9f, 1);
            // Fifteen relative widths, one per column, with a narrow first column for 序号.
            // CreatePDFTable receives both the count 15 and this array, so the two have to agree.
            float[] widths = { 2f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 3f, 3f };
            // The column count must equal the cells in one row. The header gives 3 + 1 + 4 + 6 +
            // 1 = 15, and each data row adds 15 single-span cells.
            PdfPTable table = pdfGenerate.CreatePDFTable(15, widths);
            // All header cells, the two nested tables included, sit in one row, so a count of 1
            // repeats the whole header.
            table.HeaderRows = 1;   //表头转页
            // Each of these four header cells takes one column, in the same order as the first
            // four values written for each data row.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工料机名称");
            pdfGenerate.AddToCell2("规格型号");
            pdfGenerate.AddToCell2("定额价");

            // This nested four-column table has a caption cell spanning all four columns, and the
            // next four cells form its second row. Placed with a span of 4, it fills outer columns
            // 5 to 8, matching 品牌1 to 品牌4 in the data rows.
            widths = new float[] { 3f, 3f, 3f, 3f };
            PdfPTable table1 = pdfGenerate.CreatePDFTable(widths);
            table1.AddCell(pdfGenerate.CreateCell2("各品牌设备价格", 1, 4));
            table1.AddCell(pdfGenerate.CreateCell2("品牌1"));
            table1.AddCell(pdfGenerate.CreateCell2("品牌2"));
            table1.AddCell(pdfGenerate.CreateCell2("品牌3"));
            table1.AddCell(pdfGenerate.CreateCell2("品牌4"));
            pdfGenerate.AddToCell2(table1, 1, 4);


            // These six sub-columns line up with the six values after the four brand prices in
            // each data row.
            widths = new float[] { 3f, 3f, 3f, 3f, 3f, 3f };
            PdfPTable table2 = pdfGenerate.CreatePDFTable(widths);
            table2.AddCell(pdfGenerate.CreateCell2("各品牌设备价格", 1, 6));
            table2.AddCell(pdfGenerate.CreateCell2("最低单价1"));
            table2.AddCell(pdfGenerate.CreateCell2("品牌1单价"));
            table2.AddCell(pdfGenerate.CreateCell2("品牌2单价"));
            table2.AddCell(pdfGenerate.CreateCell2("品牌3单价"));
            table2.AddCell(pdfGenerate.CreateCell2("品牌4单价"));
            table2.AddCell(pdfGenerate.CreateCell2("最低单价2"));
            // The span of 6 must match this nested table's column count, or the 15-column total no
            // longer holds.
            pdfGenerate.AddToCell2(table2, 1, 6);

            // This last header cell brings the row to 4 + 4 + 6 + 1 = 15 columns.
            pdfGenerate.AddToCell2("附注");

            // The table returns with only its header row; WriteTbgyjx keeps adding cells through
            // pdfGenerate before placing the table in the section.
            return table;
        }

        /// <summary>
        /// 工料机（设备）分析汇总表章节格式
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteTbgyjx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            // The title, the 标段 lines and the empty spacer paragraphs are added to the section
            // before the table, so they print above it.
            Section section1 = pdfGenerate.CreateSection("工料机（设备）分析汇总表", 1, globalCache.chap);

            pdfGenerate.SetFont(iTextSharp.text.BaseColor.BLACK, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工料机（设备）分析汇总表"), section1);

            pdfGenerate.SetFont(iTextSharp.text.BaseColor.BLACK, 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段编号：" + globalCache.strDwgcBH), section1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段名称：" + globalCache.strDwgcMC), section1);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(2, "投标人：(单位盖章)"), section1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section1);

            PdfPTable table = TableHeader(pdfGenerate, globalCache);

            // TableHeader left the header font set, so the body font is restored before any data
            // cell is created.
            pdfGenerate.SetFont(iTextSharp.text.BaseColor.BLACK, 9f);

            // Selects every 工料机信息 element under any 工料机（设备）分析汇总表 element, in document order. With
            // no matches, the table keeps only its header row.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("//工料机（设备）分析汇总表/工料机信息");
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                // GetAttribute returns an empty string for a missing attribute, so an absent value
                // reaches AddToCell2 or ConvertJE as "" rather than null.
                XmlElement xmle = (XmlElement)xmlNodeList[i];
                // Exactly 15 cells are written per node, which keeps each row aligned with the
                // header. Name and spec use the _Left variant, and every value from 定额价 on goes
                // through ConvertJE and the _Right variant.
                pdfGenerate.AddToCell2(xmle.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(xmle.GetAttribute("工料机名称"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmle.GetAttribute("规格型号"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("定额价")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("品牌1")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("品牌2")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("品牌3")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("品牌4")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("最低单价1")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("品牌1单价")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("品牌2单价")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("品牌3单价")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("品牌4单价")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("最低单价2")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmle.GetAttribute("附注")), 1, 1);
            }

            // The table goes into the section only after the loop, so it carries every row.
            pdfGenerate.AddInSection(table, section1);

            pdfGenerate.NewSectionPage(section1);
        }
    }
}
