/*
 * Builds a PDF section with the same layout as the other writer: a title, the project number and
 * name, then a six-column table. The table's rows come from the element children of one
 * DHGCGF_ROWS_TB_RCG node in doc_temp. Header and data cells are written through pdfGenerate in
 * order, the filled table goes into the section, and NewSectionPage closes it.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using PdfWriterDialog;

//投标人重要承诺及中标通知书

namespace Reports.Pdf
{
    public class tTbrcg_10New
    {
        static PdfPTable get3table(PDFGenerate pdfGenerate, GlobalCache globalCache) //依次为序号、单项名称，投标能力级差系数；工资浮动控制；单项清分金额（大写），清分金额（小写)
        {
            pdfGenerate.SetFont("仿宋", 9, 1);
            float[] widths = new float[] { 1f, 2f, 2f, 2f, 2f, 2f};
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            // iTextSharp repeats this first row at the top of each page when the table splits
            // across pages.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单项名称");
            pdfGenerate.AddToCell2("投标能力级差系数");
            pdfGenerate.AddToCell2("工资浮动控制");
            pdfGenerate.AddToCell2("单项清分金额（大写）");
            pdfGenerate.AddToCell2("清分金额（小写）");
            return table;
        }

        public static void WriteTbrcg(PDFGenerate pdfGenerate, GlobalCache globalCache) 
        {
            Section chap = pdfGenerate.CreateSection("投标人重要承诺及中标通知书", 1, globalCache.chap);
            pdfGenerate.SetFont("仿宋", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标人重要承诺及中标通知书"), chap);

            pdfGenerate.SetFont("仿宋", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), chap);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程编号：" + globalCache.strDwgcBH), chap);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), chap);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), chap);

            PdfPTable table = get3table(pdfGenerate, globalCache);
            // Resetting the font held by pdfGenerate keeps the header style off the data rows.
            // Each loop pass then adds six cells to match the columns.
            pdfGenerate.SetFont("仿宋", 9);

            // The node must exist and hold only element children. A null result throws on
            // ChildNodes, and a text or comment child fails the XmlElement cast.
            foreach (XmlElement xmlEl in globalCache.doc_temp.SelectSingleNode("//DHGCGF_ROWS_TB_RCG").ChildNodes)
            {
                pdfGenerate.AddToCell2(xmlEl.GetAttribute("Sort_Index"));
                pdfGenerate.AddToCell2_Left(xmlEl.GetAttribute("DHGCGF_DXMC"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlEl.GetAttribute("DHGCGF_TBNLCZFS"), 1, 1);
                pdfGenerate.AddToCell2(xmlEl.GetAttribute("DHGCGF_GZFDKZ"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEl.GetAttribute("DHGCGF_CF")), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlEl.GetAttribute("DHGCGF_CFDX"), 1, 1);
            }
            pdfGenerate.AddInSection(table, chap);

            pdfGenerate.NewSectionPage(chap);
        }
    }
}
