/*
 * Lays out the segment-list Block1 groups of the tender XML as an eight-column PDF table in a new
 * section. Each group gets a group row, one row per child item with its unit and UnitSum, and then
 * a subtotal row; a closing total row ends the table. Serial numbers come straight from each
 * element's No attribute. Every price, subtotal and total cell is printed blank.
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
    public class JournalSummaryWriter
    {
        /// <summary>
        /// 建立 表头
        /// </summary>
        private static PdfPTable CreateTableHeader(PDFGenerate o)
        {
            o.SetFont("Heiti", 9f);
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(8, widths);
            // HeaderRows = 1 makes iTextSharp repeat the header row at the top of each page the
            // table spans.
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

            // The nested table fills the last two of the eight columns: its title sits over the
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
             // Back to 9pt so the lot line and the table body are not set at the 18pt title size.
             pdfGenerate.SetFont("Heiti", 9f);

             Phrase phrase = pdfGenerate.CreatePhrase("标段：");
             Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
             pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk1), JrgSection);

             PdfPTable table = CreateTableHeader(pdfGenerate);
             //设置明细
             ndlDbwgc = globalCache.doc_temp.SelectNodes("/AlvorioZtbTender/BillsList/KyTable/Kydanweigongcheng/SegmentList/Block1");

             // An empty node list leaves only the header and a blank total row.
             for (int i = 0; i < ndlDbwgc.Count; i++)
             {
                  XmlNode ndDbwgc = ndlDbwgc[i];
                 XmlElement Dbwgc = ndDbwgc as XmlElement;


                 // No is copied as written; GetAttribute gives an empty string for a missing
                 // attribute, and nothing checks order or gaps.
                 pdfGenerate.AddToCell2(Dbwgc.GetAttribute("No"));
                 pdfGenerate.AddToCell2_Left(Dbwgc.GetAttribute("Value"), 1, 1);
                 // Six blank cells pad the group row to eight columns.
                 pdfGenerate.AddToCell2("");
                 pdfGenerate.AddToCell2("");
                 pdfGenerate.AddToCell2("");
                 pdfGenerate.AddToCell2("");
                 pdfGenerate.AddToCell2("");
                 pdfGenerate.AddToCell2("");

                 foreach (XmlNode ndDbdy in ndDbwgc.ChildNodes)
                 {
                     // Every child node must be an element; anything else makes Dbdy null, and the
                     // next GetAttribute call throws.
                     XmlElement Dbdy = ndDbdy as XmlElement;

                     pdfGenerate.AddToCell2(Dbdy.GetAttribute("No"));
                     pdfGenerate.AddToCell2_Left(Dbdy.GetAttribute("Value"), 1, 1);
                     pdfGenerate.AddToCell2(Dbdy.GetAttribute("Unit"));
                     // UnitSum goes through ConvertJE and is right-aligned; the four cells after
                     // it are blank.
                     pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Dbdy.GetAttribute("UnitSum")), 1, 1);
                     pdfGenerate.AddToCell2("");
                     pdfGenerate.AddToCell2("");
                     pdfGenerate.AddToCell2("");
                     pdfGenerate.AddToCell2_Right("", 1, 1);
                 }


                 // The label spans six columns, and with the two blank cells below it the row has
                 // eight.
                 pdfGenerate.AddToCell2(Dbwgc.GetAttribute("Value")+"小计", 1,  6);


                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
             }
             // The total row has the same six-plus-two shape, with no amount computed.
             pdfGenerate.AddToCell2("工程量清单综合合计：", 1,  6);


            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);

             // The finished table joins the section, then NewSectionPage closes it.
             pdfGenerate.AddInSection(table, JrgSection);
             pdfGenerate.NewSectionPage(JrgSection);            
         }


    }
}
