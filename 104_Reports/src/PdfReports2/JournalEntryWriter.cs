/*
 * Writes the plain bill-of-quantities section of the PDF. WriteJrg adds a titled section with the
 * lot name, then lists each Block1 group of the segment list, with its item rows, in an
 * eight-column table begun by CreateTableHeader. Row numbers are generated here rather than read
 * from the XML. Only work content, unit and the UnitSum value are printed; every price, subtotal
 * and total cell is left blank.
 */
using System.Runtime.CompilerServices;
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
    public class JournalEntryWriter
    {
        /// <summary>
        /// 建立 表头
        /// </summary>
        private static PdfPTable CreateTableHeader(PDFGenerate o)
        {
            o.SetFont("Heiti", 9f);
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(8, widths);
            // HeaderRows = 1 makes iTextSharp repeat the header row on each page the table spans.
            table.HeaderRows = 1;

            //表

            o.AddToCell2("序号");
            o.AddToCell2("工作内容");
            o.AddToCell2("单位");

            o.AddToCell2("工程量");

            o.AddToCell2("单价");
            o.AddToCell2("合价");

            widths = new float[] { 2f, 2f };
            PdfPTable tabs2 = o.CreatePDFTable(widths);
            tabs2.AddCell(o.CreateCell2("报价", 1, 2));
            tabs2.AddCell(o.CreateCell2("综合单价"));
            tabs2.AddCell(o.CreateCell2("金额"));

            // The nested table takes the last two of the eight columns, with its title above the
            // two subheadings.
            o.AddToCell2(tabs2, 1, 2);

            
            return table;
        }
        /// <summary>
        /// 写入 工程量清单
        /// </summary>
         [MethodImpl(MethodImplOptions.NoInlining)]
        public static void  WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
         {
             XmlNodeList ndlDbwgc;

             Section JrgSection = pdfGenerate.CreateSection("工程量清单", 1, globalCache.chap);

             pdfGenerate.SetFont("Heiti", 18f, 1);
             pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单"), JrgSection);
             // Resets to 9pt so the lot line and table are not printed at the 18pt title size.
             pdfGenerate.SetFont("Heiti", 9f);

             Phrase phrase = pdfGenerate.CreatePhrase("标段：");
             Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
             pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk1), JrgSection);

             PdfPTable table = CreateTableHeader(pdfGenerate);
             //设置明细
             ndlDbwgc = globalCache.doc_temp.SelectNodes("/AlvorioZtbTender/BillsList/KyTable/Kydanweigongcheng/SegmentList/Block1");

             // k counts groups from 1 across the whole table and rises once per group, whatever No
             // values the XML carries.
             int k = 1;
             for (int i = 0; i < ndlDbwgc.Count; i++)
             {
                  XmlNode ndDbwgc = ndlDbwgc[i];
                 XmlElement Dbwgc = ndDbwgc as XmlElement;
                 //序号要连续
                  pdfGenerate.AddToCell2(k.ToString());
                 
                 pdfGenerate.AddToCell2_Left(Dbwgc.GetAttribute("Value"), 1, 1);
                 // Six blank cells pad the group row to eight columns.
                 pdfGenerate.AddToCell2("");
                 pdfGenerate.AddToCell2("");
                 pdfGenerate.AddToCell2("");
                 pdfGenerate.AddToCell2("");
                 pdfGenerate.AddToCell2("");
                 pdfGenerate.AddToCell2("");
                 // m restarts at 1 for every group.
                 int m = 1;
                 foreach (XmlNode ndDbdy in ndDbwgc.ChildNodes)
                 {
                     // A non-element child node makes Dbdy null, and the following GetAttribute
                     // call throws.
                     XmlElement Dbdy = ndDbdy as XmlElement;

                     // The post-increment prints m before raising it, so the third item of the
                     // second group reads "2-3".
                     pdfGenerate.AddToCell2(k.ToString() + "-" + m++);
                     pdfGenerate.AddToCell2_Left(Dbdy.GetAttribute("Value"), 1, 1);
                     pdfGenerate.AddToCell2(Dbdy.GetAttribute("Unit"));
                     pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Dbdy.GetAttribute("UnitSum")), 1, 1);
                     // The price columns stay blank; the row still gets its eight cells.
                     pdfGenerate.AddToCell2("");
                     pdfGenerate.AddToCell2("");
                     pdfGenerate.AddToCell2("");
                     pdfGenerate.AddToCell2_Right("", 1, 1);
                 }


                 // Six columns of label plus two blank cells keep the subtotal row at eight;
                 // nothing is summed.
                 pdfGenerate.AddToCell2(Dbwgc.GetAttribute("Value") + "小计", 1, 6);


                 pdfGenerate.AddToCell2_Right("", 1, 1);
                 pdfGenerate.AddToCell2_Right("", 1, 1);
                // Raised after the subtotal row, so the next group and its items share the next
                // number.
                k++;
             }
             // The closing total row has the same shape, and its amounts are also blank.
             pdfGenerate.AddToCell2("工程量清单综合合计：", 1, 6);


             pdfGenerate.AddToCell2_Right("", 1, 1);
             pdfGenerate.AddToCell2_Right("", 1, 1);
             // The table is added only once every row is in place, then the section's page break
             // follows.
             pdfGenerate.AddInSection(table, JrgSection);
             pdfGenerate.NewSectionPage(JrgSection);            
         }


    }
}
