/*
 * Builds one PDF section, the bid evaluation summary for sub-item works, from the Row elements
 * cached in globalCache.doc_temp. WritePbzc writes a title and the project number and name, takes
 * a twelve-column table from CreateTable_分部分项 and then adds exactly one twelve-cell row per Row
 * element. The column order depends on the order of the AddToCell2 calls, so the header and the
 * data loop must change together.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using PdfWriterDialog;

namespace Reports.Pdf
{
    public partial class ItemListWriter
    {
        /// <summary>
        /// The header is a single row: six plain cells, then a nested table spanning four columns,
        /// then two more cells, so 6 + 4 + 2 = 12 columns.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable CreateTable_分部分项(PDFGenerate pdfWrite, GlobalCache globalCache)
        {
            pdfWrite.SetFont(TBSetting.HEITIFONTDIR, 9f, 1);
            float[] widths = { 1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable tableA = pdfWrite.CreatePDFTable(12, widths);
            // In iTextSharp, HeaderRows = 1 repeats the first row at the top of each page the
            // table breaks onto.
            tableA.HeaderRows = 1;
            pdfWrite.AddToCell2("序号");
            pdfWrite.AddToCell2("分段、分项、子项名称");
            pdfWrite.AddToCell2("分段、分项、子项工程量");
            pdfWrite.AddToCell2("分部分项工程量清单限价");
            pdfWrite.AddToCell2("投标人报价");
            pdfWrite.AddToCell2("备注");
            widths = new float[] { 2f, 2f, 2f, 2f };
            // The nested four-column table holds a two-level heading: a caption across all four
            // columns, then four sub-headings.
            iTextSharp.text.pdf.PdfPTable tablei = pdfWrite.CreatePDFTable(widths);
            tablei.AddCell(pdfWrite.CreateCell2("分部分项工程费(元)", 1, 4));
            tablei.AddCell(pdfWrite.CreateCell2("综合单价(元)"));
            tablei.AddCell(pdfWrite.CreateCell2("合价(元)"));
            tablei.AddCell(pdfWrite.CreateCell2("其中：暂估价(元)"));
            tablei.AddCell(pdfWrite.CreateCell2("项目管理费"));
            // The 1, 4 arguments give the nested table its four-column span, which fits it between
            // the first six cells and the last two.
            pdfWrite.AddToCell2(tablei, 1, 4);
            pdfWrite.AddToCell2("其中：材料暂估价(元)");
            pdfWrite.AddToCell2("备注");
            return tableA;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WritePbzc(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("评标汇总表(分部分项工程)", 1, globalCache.chap);

            pdfGenerate.SetFont(TBSetting.HEITIFONTDIR, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "评标汇总表(分部分项工程)"), section);
            pdfGenerate.SetFont(TBSetting.HEITIFONTDIR, 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "　　　　　　　　　"), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "　　　　　　　　　"), section);

            iTextSharp.text.pdf.PdfPTable table_title = CreateTable_分部分项(pdfGenerate, globalCache);
            pdfGenerate.SetFont(TBSetting.HEITIFONTDIR, 9f);
            XmlNodeList parentNodes;
            parentNodes = globalCache.doc_temp.SelectNodes("/Rows/Row");
            // Each Row yields twelve cells: six raw attribute values, then five amounts formatted
            // by ConvertJE and right-aligned, then 备注 again.
            for (int i = 0; i < parentNodes.Count; i++)
            {
                XmlElement element = (XmlElement)parentNodes[i];
                pdfGenerate.AddToCell2(element.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("分段、分项、子项名称"), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("分段、分项、子项工程量"));
                pdfGenerate.AddToCell2(element.GetAttribute("分部分项工程量清单限价"));
                pdfGenerate.AddToCell2(element.GetAttribute("投标人报价"));
                pdfGenerate.AddToCell2(element.GetAttribute("备注"));
                // The amounts zhdj, hjje, zgj and gljhj fall under the four nested sub-headings,
                // and hj falls under the material provisional-price column.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("zhdj")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("hjje")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("zgj")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("gljhj")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("hj")), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("备注"));
            }
            // The table goes into the section only after all rows are added, and a new page
            // follows it.
            pdfGenerate.AddInSection(table_title, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
