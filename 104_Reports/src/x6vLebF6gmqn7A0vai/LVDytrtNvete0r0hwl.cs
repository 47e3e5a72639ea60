/*
 * Renders the "分部分项工程项目" section of a PDF through PDFGenerate. WriteSection opens a section under
 * globalCache.chap and writes a centred 18pt title. It then switches to 9pt for the single-project
 * number and name lines taken from globalCache. Next it builds the header of a 12-column table
 * with AddxftbTable. Finally it adds one data row per child of the publicXFTable element in
 * globalCache.doc_temp, then puts the table into the section and starts a new section page.
 */
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using ElvaLio;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace x6vLebF6gmqn7A0vai
{
    class LVDytrtNvete0r0hwl
    {
        /// <summary>
        /// Builds only the header of the cost table and returns it with no data rows. The name
        /// column and the last column get width 4 and the other ten get width 2, out of 28 relative
        /// units in total.
        /// </summary>
        private static PdfPTable AddxftbTable(Alvorio.ZTB.Core.PDFGenerate pdfGen)
        {
            pdfGen.SetFont("宋体", 9f);
            float[] cellwidthxftbTable = { 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 4f };
            PdfPTable xfTable = pdfGen.CreatePDFTable(12, cellwidthxftbTable);
            // iTextSharp repeats the first row on every page the table spans.
            xfTable.HeaderRows = 1;
            #region 覆盖表格
            //序号
            pdfGen.AddToCell2("序号");
            pdfGen.AddToCell2("分部分项工程项目名称");
            pdfGen.AddToCell2("工程量(m/t)");
            pdfGen.AddToCell2("金额（人民币）");
            pdfGen.AddToCell2("其中", 1, 1);
            cellwidthxftbTable = new float[] { 2f, 2f, 2f, 2f, 2f };
            // The nested table holds a blank heading cell, created with arguments 1 and 5, over
            // the five cost-type headings: labour, material, machinery, management and profit.
            PdfPTable render2Table = pdfGen.CreatePDFTable(cellwidthxftbTable);

            render2Table.AddCell(pdfGen.CreateCell2("", 1, 5));
            render2Table.AddCell(pdfGen.CreateCell2("人工费(元)"));
            render2Table.AddCell(pdfGen.CreateCell2("材料费(元)"));
            render2Table.AddCell(pdfGen.CreateCell2("施工机械使用费(元)"));
            render2Table.AddCell(pdfGen.CreateCell2("企业管理费(元)"));
            render2Table.AddCell(pdfGen.CreateCell2("利润(元)"));

            pdfGen.AddToCell2(render2Table, 1, 5);
            cellwidthxftbTable = new float[] { 2f };
            // A single-column nested table stacks the 规费 heading above a three-line 社会保险费 label
            // split with "\n".
            PdfPTable gfRenderTable = pdfGen.CreatePDFTable(cellwidthxftbTable);
            gfRenderTable.AddCell(pdfGen.CreateCell2("规费(元)", 1, 1));
            gfRenderTable.AddCell(pdfGen.CreateCell2("其中\n社会\n保险费"));
            pdfGen.AddToCell2(gfRenderTable, 1, 1);
            //增值税税额
            pdfGen.AddToCell2("增值税");
            #endregion
            return xfTable;
        }
        /// <summary>
        /// 写工程项目经费分部分项工程
        /// </summary>
        public static void WriteSection(Alvorio.ZTB.Core.PDFGenerate pdfGen, GlobalCache globalCache)  //加载工程项目花费
        {
            // The section is created as number 1 under the chapter held in globalCache.chap.
            iTextSharp.text.Section section = pdfGen.CreateSection("分部分项工程项目", 1, globalCache.chap);

            // The title needs 18pt centred text, so the font is switched back to 9pt before the
            // body paragraphs are added.
            pdfGen.SetFont("宋体", 18f, PdfPCell.ALIGN_CENTER);
            pdfGen.AddInSection(pdfGen.CreateParagraph(1, "分部分项工程项目"), section);
            pdfGen.SetFont("宋体", 9f);
            // Paragraphs holding a single space act as vertical spacers around the project number
            // and name.
            pdfGen.AddInSection(pdfGen.CreateParagraph(0, " "), section);
            pdfGen.AddInSection(pdfGen.CreateParagraph(0, "单项工程编号：" + globalCache.strDwgcBH), section);
            pdfGen.AddInSection(pdfGen.CreateParagraph(0, "单项工程名称：" + globalCache.strDwgcMC), section);

            pdfGen.AddInSection(pdfGen.CreateParagraph(0, " "), section);

            //增加一段table
            //创建最大表
            PdfPTable xftbTable = AddxftbTable(pdfGen);
            pdfGen.SetFont("宋体", 9f);
            // SelectSingleNode on the document with this name matches only when publicXFTable is
            // the document element. If it is not found, the table keeps just its header.
            XmlNode xftbNode = globalCache.doc_temp.SelectSingleNode("publicXFTable");
            // Serial-number counter for the first column, starting at 1.
            int i = 1;
            if (xftbNode != null)
            {

                foreach (XmlNode childnodexftb in xftbNode.ChildNodes)
                {
                    // The cast assumes every child node is an element. A comment or text node
                    // under publicXFTable would raise InvalidCastException.
                    XmlElement xftbElement = (XmlElement)childnodexftb;
                    // Each child adds twelve cells in order, one per column of the 12-column
                    // table. GetAttribute returns "" for an absent attribute, so a missing value
                    // gives an empty cell rather than an error.
                    pdfGen.AddToCell2((i++).ToString());
                    pdfGen.AddToCell2_Left(xftbElement.GetAttribute("透明土成本工程量"), 1, 1);
                    pdfGen.AddToCell2(xftbElement.GetAttribute("分部分項工程項目名稱"));
                    pdfGen.AddToCell2_Left(xftbElement.GetAttribute(LocalizedStrings.QFQ90v4AQN(1082)), 1, 1);
                    pdfGen.AddToCell2_Left(xftbElement.GetAttribute(LocalizedStrings.QFQ90v4AQN(105152)), 1, 1);
                    pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(xftbElement.GetAttribute("工程单位")), 1, 1);

                    pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(xftbElement.GetAttribute("专用社保缴存费比例")), 1, 1);
                    pdfGen.AddToCell2_Right(PDFGenerate.ConvertFl(xftbElement.GetAttribute("专用住房公积峦缴存费比例")), 1, 1);
                    pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(xftbElement.GetAttribute("社会保险费\r\n(养老保险费\r\n医疗保险费\r\n失业保险费\r\n生育保险费)")), 1, 1);
                    pdfGen.AddToCell2_Right(PDFGenerate.ConvertFl(xftbElement.GetAttribute("住房公积金")), 1, 1);
                    pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(xftbElement.GetAttribute("水利建设基金")), 1, 1);
                    pdfGen.AddToCell2_Right(PDFGenerate.ConvertJE(xftbElement.GetAttribute("分部分项工程和单价措施项目合计")), 1, 1);

                }
            }

            // The table is added only after all rows are filled, and the section then ends with a
            // page break.
            pdfGen.AddInSection(xftbTable, section);
            pdfGen.NewSectionPage(section);
        }
    }
}
