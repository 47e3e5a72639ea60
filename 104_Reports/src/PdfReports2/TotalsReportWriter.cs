/*
 * Renders the 暂列金额 PDF section with a title, the unit-project line, one five-column row per
 * matching element of the temp document, and a final row holding the rounded sum of their 金额
 * attributes.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.PingBiao.QingBiao;
using System.Windows.Forms;

namespace PdfReports2
{
    public partial class TotalsReportWriter
    {
        private static PdfPTable CreateTable2(PDFGenerate o)
        {
            o.SetFont(BFFont, 9);
            float[] f = new float[] { 1, 4, 2, 2, 3 };

            PdfPTable table2 = o.CreatePDFTable(5, f);
            // Only the first row is the header that repeats across pages.
            table2.HeaderRows = 1;
            o.AddToCell2("标项号");
            o.AddToCell2("预算控制项目");
            o.AddToCell2("费额基数");
            o.AddToCell2("金额(元)");
            o.AddToCell2("备注");
            return table2;
        }

        public static void WriteZlje(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section stageSection = pdfGenerate.CreateSection("暂列金额", 1, globalCache.chap);
            pdfGenerate.SetFont(BFFont, 19, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂列金额"), stageSection);
            pdfGenerate.SetFont(BFFont, 9);
            Phrase prase = pdfGenerate.CreatePhrase("单位工程：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(prase, chunk), stageSection);
            PdfPTable tpTable2 = CreateTable2(pdfGenerate);
            XmlNodeList node_temps = globalCache.doc_temp.SelectNodes("/工程信息文件/其它信息/数据项目/暂列金额");
            decimal sum_je = 0;
            // With no matching elements the loop is skipped, and only the header and a total
            // computed from 0 are written.
            for (int i = 0; i < node_temps.Count; ++i)
            {
                XmlNode rItem = node_temps[i];
                XmlElement bx = (XmlElement)rItem;
                pdfGenerate.AddToCell2(bx.GetAttribute("标项号"));
                pdfGenerate.AddToCell2_Left(bx.GetAttribute("预算控制项目"), 1, 1);
                pdfGenerate.AddToCell2(bx.GetAttribute("费额基数"));

                // An empty 金额 adds 0 to the sum, but the cell beside it still shows the raw
                // attribute through ConvertJE. The displayed amounts and the total therefore come
                // from separate paths.
                sum_je += Convert.ToDecimal(bx.GetAttribute("金额") == "" ? "0" : bx.GetAttribute("金额"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bx.GetAttribute("金额")), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
            }


            // The span of 3 plus the amount and one blank cell fill the five columns.
            pdfGenerate.AddToCell2("合计(元)", 1, 3);

            // The sum is rounded to two places with midpoints away from zero, so 0.125 becomes
            // 0.13.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum_je, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(tpTable2, stageSection);
            pdfGenerate.NewSectionPage(stageSection);
        }
    }
}
