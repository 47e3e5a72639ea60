/*
 * Builds a PDF chapter of bid prices from cached XML: a title, a line with the item name and
 * package number, then a four-column table with one row per price item and a closing total row.
 * AddDrawingSection drives the work. CreatePriceTable writes the header at row 0, so AddPriceRow
 * fills rows from 1 onward. SetFont is called before the text it should style.
 */
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using ElvaLio;
using Newtonsoft.Json;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;

namespace DrawingReports
{
    class DrawingReportBuilder
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreatePriceTable(PDFGenerate pdf)
        {
            pdf.SetFont("Microsoft Yahei", 10, 1);
            var widthsForTable1 = new float[] { 1, 4, 2, 2 };
            var table1 = pdf.CreatePDFTable(4, widthsForTable1);
            pdf.AddToCell2("序号", 0, 0, 1, 1, 1);
            pdf.AddToCell2("报价项目", 0, 1, 1, 1, 1);
            pdf.AddToCell2("报价金额（元）", 0, 2, 1, 1, 1);
            pdf.AddToCell2("报价说明", 0, 3, 1, 1, 1);

            return table1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static void AddPriceRow(PDFGenerate pdf, string itemNo, int row, string itemName, double amount, string remark)
        {
            pdf.SetFont("Microsoft Yahei", 11);
            pdf.AddToCell2(itemNo, row, 0, 1, 1, 1, 1);
            pdf.AddToCell2(itemName, row, 1, 1, 1, 0, 1);
            pdf.AddToCell2(amount.ToString(), row, 2, 1, 1, 2, 1);
            pdf.AddToCell2(remark, row, 3, 1, 1, 2, 1);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void AddDrawingSection(PDFGenerate pdf, GlobalCache cache)
        {
            string content, desc;
            string other = "";
            int row;
            row = 1;
            double price = 0;
            double total = 0;
            var chapter = pdf.CreateChapter("投标一览表");
            pdf.SetFont("新宋体", 16, 1);

            pdf.AddInChapter(pdf.CreateParagraph(1, "投标一览表"), chapter);
            pdf.SetFont("新宋体", 12, 1);
            var namePhrase = pdf.CreatePhrase("采购品/服务名称: ");
            pdf.SetFont("Microsoft Sans Serif", 12);
            var nameChunk = pdf.CreateChunk(cache.strDwgcMC + "    项目包号: " + cache.strDwgcBH + "    ");
            pdf.AddInChapter(pdf.AddChunk(namePhrase, nameChunk), chapter);
            var priceTable = CreatePriceTable(pdf);

            pdf.SetFont("Microsoft Yahei", 11);
            // Finds tables whose cell reads "报价项目" and takes every row after the first, so only
            // data rows are read.
            var XmlList = cache.ReadNodes("//table/tr/td[text()=\"报价项目\"]/../../tr[position()>1]");
            foreach (XmlElement element in XmlList)
            {
                desc = element.GetAttribute("desc");
                content = element.GetAttribute("content");
                // A missing or empty unitPrice counts as 0, but any other non-numeric text makes
                // double.Parse throw. For example, prices 100 and 250.5 give a total of 350.5.
                price = double.Parse(element.GetAttribute("unitPrice") == "" ? "0" : element.GetAttribute("unitPrice"));
                other = element.GetAttribute("other");
                total += price;
                AddPriceRow(pdf, desc, row, content, price, other);
                row++;
            }
            // The total goes in the row after the last item. With no items, it lands in row 1 with
            // a value of 0.
            AddPriceRow(pdf, "", row, "合计：", total, "");
            // The table is added to the chapter only after all its rows are filled.
            pdf.AddInChapter(priceTable, chapter);
            pdf.AddInChapter(chapter, true);
        }
    }
}
