/*
 * Writes the other-items section: a three-column table of the current unit project's Qtxm rows, in
 * id order, leaving out rows whose xmlb is 7. Each row shows a sequence label, the name and an
 * amount in yuan. The label comes from xmlb rather than a counter, and convert formats the amount
 * to two decimals.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using ElvaLio;
using System.Data;


namespace TenderReports
{
    internal class OtherItemsWriter
    {
        #region TableHeader
        //-----------------------------------------------------------------------------------------
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, iTextSharp.text.Font.BOLD);
            float[] intWidths = { 1, 5, 2 };
            PdfPTable pdftable = pdfGenerate.CreatePDFTable(3, intWidths);
            pdftable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("金额(元)");
            return pdftable;
        }
        #endregion

        /// <summary>
        /// 保留两位小数
        /// </summary>
        private static string convert(string value)
        {
            // Parses the text as decimal and rounds to 2 places. Math.Round on decimal defaults to
            // banker's rounding, so 2.345 becomes 2.34 while 2.355 becomes 2.36. The "0.00" format
            // pads whole amounts, e.g. 5 becomes "5.00". Text that does not convert is returned
            // unchanged.
            try
            {
                decimal d = Convert.ToDecimal(value);
                d = Math.Round(d, 2);
                return d.ToString("0.00");
            }
            catch 
            {
                return value;
            }
        }


        public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string mc,xh;
            double je;
            int xhCount=1;
            Section section1 = pdfGenerate.CreateSection("其他项目清单", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其他项目清单"), section1);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section1);
            PdfPTable pdftable1 = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);
            string bh = (globalCache.strDwgcBH ?? "").Replace("'", "''");
            // The xmlb <> 7 filter drops those rows in the query, so they never reach the table.
            DataTable dt1 = Common.GetDataTable(globalCache, "select * from Qtxm where bh = '" + bh + "' and xmlb<>7 order by id");
            foreach (DataRow dr in dt1.Rows)
            {
                mc = dr["Mc"].ToString();
                // A blank Je is read as 0, while other non-numeric text makes double.Parse throw.
                je = double.Parse(dr["Je"].ToString() == "" ? "0" : dr["Je"].ToString());
                // Only xmlb 1 and 2 get a printed label. Every other category leaves the first
                // cell empty, however many rows came before it.
                if (dr["xmlb"].ToString() == "1")
                {
                    xh = "1";
                }
                else if (dr["xmlb"].ToString() == "2")
                {
                    xh = "2";
                }
                else
                {
                    xh = "";
                }
                pdfGenerate.AddToCell2(xh);
                pdfGenerate.AddToCell2_Left(mc, 1, 1);
                pdfGenerate.AddToCell2_Right(convert(je.ToString()), 1, 1);
                xhCount++;
            }
            pdfGenerate.AddInSection(pdftable1, section1);
            pdfGenerate.NewSectionPage(section1);
        }
    }
}
