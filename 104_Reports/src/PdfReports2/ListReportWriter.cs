/*
 * Writes the project-division section as a seven-column PDF table with one row per Block1 element
 * of the project list. Each row shows the element's number, name, number-prefixed work content,
 * unit and Money amount, and a total row follows. There are no child items and no subtotals, and
 * the total amount cell is left blank.
 */
using System.Xml;
using System.Windows.Forms;
using Alvorio;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.ZBManage.PDM;
using Alvorio.ZTB.ZBManage.Element;
using Alvorio.ZTB.Core.Loger;

namespace PdfReports2
{
    public class ListReportWriter
    {
        /// <summary>
        /// 建立 表头
        /// </summary>
        private static PdfPTable CreateTableHeader(PDFGenerate o)
        {
            o.SetFont("Heiti", 9f);
            float[] widths = new float[] { 1f, 2f, 4f, 2f, 2f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(7, widths);
            // HeaderRows = 1 makes iTextSharp repeat the header row on every page the table spans.
            table.HeaderRows = 1;

            //表

            o.AddToCell2("序号");
            o.AddToCell2("名称");
            o.AddToCell2("工作内容");

            o.AddToCell2("单位");

            o.AddToCell2("数量");

            widths = new float[] { 2f, 2f };
            PdfPTable tabs2 = o.CreatePDFTable(widths);
            tabs2.AddCell(o.CreateCell2("投标报价（æ）", 1, 2));
            tabs2.AddCell(o.CreateCell2("合价"));
            tabs2.AddCell(o.CreateCell2("综合单价"));

            // Five single cells plus the nested price table over the last two columns make seven;
            // here the nested subheadings put 合价 before 综合单价.
            o.AddToCell2(tabs2, 1, 2);

            
            return table;
        }
        /// <summary>
        /// 写入项目划分
        /// </summary>
        public static void WritePscl(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            XmlNodeList ndlDbwgc;

            Section PsclSection = pdfGenerate.CreateSection("水利计价表（含签章）", 1, globalCache.chap);

            pdfGenerate.SetFont("Heiti", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "水利计价表（含签章）"), PsclSection);
            pdfGenerate.SetFont("Heiti", 9f);

            Phrase phrase = pdfGenerate.CreatePhrase("标段：");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk1), PsclSection);

            PdfPTable table = CreateTableHeader(pdfGenerate);
            //设置明细
            ndlDbwgc = globalCache.doc_temp.SelectNodes("/AlvorioZtbTender/BillsList/KyTable/ProjectList/Block1");

            // An empty node list yields only the header and the blank total row.
            for (int i = 0; i < ndlDbwgc.Count; i++)
            {
                 XmlNode ndDbwgc = ndlDbwgc[i];
                 XmlElement Dbwgc = ndDbwgc as XmlElement;


                 pdfGenerate.AddToCell2(Dbwgc.GetAttribute("No"));
                 pdfGenerate.AddToCell2(Dbwgc.GetAttribute("Name"));
                
                 // No and Value are joined with a hyphen: No "3" and Value "Earthwork" give
                 // "3-Earthwork", and a missing No leaves a leading hyphen.
                 pdfGenerate.AddToCell2_Left(Dbwgc.GetAttribute("No") + "-" + Dbwgc.GetAttribute("Value"), 1, 1);
                 pdfGenerate.AddToCell2(Dbwgc.GetAttribute("Unit"));
                 // The quantity column stays blank.
                 pdfGenerate.AddToCell2_Right("", 1, 1);

                 // Money lands in the sixth column, the first under the nested price heading; the
                 // blank cell after it makes seven.
                 pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Dbwgc.GetAttribute("Money")), 1, 1);
                 pdfGenerate.AddToCell2_Right("", 1, 1);
             }
             // The label spans six columns, and one blank cell completes the seven.
             pdfGenerate.AddToCell2("项目划分综合合计：", 1,  6);


             pdfGenerate.AddToCell2_Right("", 1, 1);

             // The table is added only after all rows are in, followed by the section's page
             // break.
             pdfGenerate.AddInSection(table, PsclSection);
             pdfGenerate.NewSectionPage(PsclSection);            
         }


    }
}
