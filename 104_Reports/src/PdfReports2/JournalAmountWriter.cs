/*
 * Builds the signed bill-of-quantities section of the PDF from the tender XML held in the global
 * cache. WriteJrg opens a section in the cache's chapter and writes a title and a lot line. It
 * then fills the eight-column table that CreateTableHeader starts: each Block1 element becomes a
 * group row, then one row per child item, then a subtotal row that sums the items' CompositeSum,
 * and after all groups comes a grand total. Cells go through the PDFGenerate instance strictly in
 * order, eight per row, so adding or dropping a cell shifts every later value into the wrong
 * column.
 */
using System;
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
    public class JournalAmountWriter
    {
        /// <summary>
        /// 建立 表头
        /// </summary>
        private static PdfPTable CreateTableHeader(PDFGenerate o)
        {
            // Set before any header cell is added, so the header cells are made in this 9pt font.
            o.SetFont("Heiti", 9f);
            float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = o.CreatePDFTable(8, widths);
            // With HeaderRows = 1, iTextSharp repeats the first row at the top of every page the
            // table runs onto.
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
            tabs2.AddCell(o.CreateCell2("投标报价(æ)", 1, 2));
            tabs2.AddCell(o.CreateCell2("综合单价"));
            tabs2.AddCell(o.CreateCell2("金额"));

            // Six single cells plus this nested table, which takes the last two of the eight
            // columns, complete the first row; the nested table puts a title cell over the two
            // price subheadings.
            o.AddToCell2(tabs2, 1, 2);

            
            return table;
        }
        /// <summary>
        /// 写入 工程量清单（含签章）
        /// </summary>
        public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache,string Jsfs )
        {
            XmlNodeList ndlDbwgc;

            Section JrgSection = pdfGenerate.CreateSection("工程量清单（含签章）", 1, globalCache.chap);

            pdfGenerate.SetFont("Heiti", 18f, 1);
            // Only the exact string "除价" selects the first title; any other value, including null
            // or empty, selects the second.
            if (Jsfs == "除价")
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单（含签章）"), JrgSection);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "水利计价表（含签章）"), JrgSection);
            // Drops back to 9pt so the lot line and the table body are not printed at the 18pt
            // title size.
            pdfGenerate.SetFont("Heiti", 9f);

            Phrase phrase = pdfGenerate.CreatePhrase("标段：");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（费率）：");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk1), JrgSection);

            PdfPTable table = CreateTableHeader(pdfGenerate);
            //设置明细
            ndlDbwgc = globalCache.doc_temp.SelectNodes("/AlvorioZtbTender/BillsList/KyTable/QianzaungongchengCl/Block1");

            Decimal PTotal=0 ;
          
            // With an empty node list the table still gets its header and a grand-total row of
            // zero.
            for (int i = 0; i < ndlDbwgc.Count; i++)
            {
                 XmlNode ndDbwgc = ndlDbwgc[i];
                 XmlElement Dbwgc = ndDbwgc as XmlElement;

                 // TT holds one group's item amounts and starts at zero for each group, so
                 // subtotals do not carry over.
                 decimal TT =0;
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
                     // Every child of a Block1 must be an element; a text or comment node makes
                     // Dbdy null, and the next GetAttribute call throws.
                     XmlElement Dbdy = ndDbdy as XmlElement;

                     pdfGenerate.AddToCell2(Dbdy.GetAttribute("No"));
                     pdfGenerate.AddToCell2_Left(Dbdy.GetAttribute("Value"), 1, 1);
                     pdfGenerate.AddToCell2(Dbdy.GetAttribute("Unit"));
                     string strDbdyUnitSum = Dbdy.GetAttribute("UnitSum") == "" ? "0" : Dbdy.GetAttribute("UnitSum");
                     decimal tDbdUnitSum =System.Convert .ToDecimal(strDbdyUnitSum);
                     pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Dbdy.GetAttribute("UnitSum")),1, 1);
                     pdfGenerate.AddToCell2("");
                     pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Dbdy.GetAttribute("ComprehensiveUnitSum")), 1, 1);
                     pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Dbdy.GetAttribute("CompositeSum")), 1, 1);
                     pdfGenerate.AddToCell2_Right("", 1, 1);
                     // A missing or empty CompositeSum counts as 0; any other text must parse as a
                     // decimal under the current culture, or Convert.ToDecimal throws and the
                     // report stops.
                     TT += System.Convert.ToDecimal(Dbdy.GetAttribute("CompositeSum") == "" ? "0" : Dbdy.GetAttribute("CompositeSum"));

                 }
                 // The unrounded subtotal is added, and the total is rounded only once at the end:
                 // two groups of 0.005 each print 0.01, yet the total prints 0.01, not 0.02.
                 PTotal += TT;
                 // The label takes six columns, leaving two for the rounded subtotal and a blank,
                 // so this row also has eight cells.
                 pdfGenerate.AddToCell2(Dbwgc.GetAttribute("Value") + "小计", 1,  6);

                // AwayFromZero turns 12.345 into 12.35, where the default banker's rounding would
                // give 12.34.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(TT, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
             }
             pdfGenerate.AddToCell2("总计（æ）：", 1,  6);


             pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(PTotal, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
             pdfGenerate.AddToCell2_Right("", 1, 1);

             // The table joins the section only after every row is in it, and the page break
             // follows.
             pdfGenerate.AddInSection(table, JrgSection);
             pdfGenerate.NewSectionPage(JrgSection);            
         }


    }
}
