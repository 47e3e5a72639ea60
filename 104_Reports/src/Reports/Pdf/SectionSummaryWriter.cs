/*
 * Builds a 工程量计算书 section under the chapter held in the cache, headed by the unit project name,
 * and fills a three-column table from the XML held in the cache. Under childRoot it reads only
 * nodes whose DataType is 200, writes three cells for each of their Child elements, and adds each
 * Amount to a running total. The total is rounded to two places and written in the last row before
 * the table joins the section. The cell calls take no table, so they rely on CreateTable_jrg
 * having created it just before.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace Reports.Pdf
{
    public class SectionSummaryWriter
    {
        #region 全局方法

        public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {

            Section sec_jrg = pdfGenerate.CreateSection("工程量计算书", 1, globalCache.chap);
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 18.0f, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量计算书"), sec_jrg);
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 9.0f);
            iTextSharp.text.Phrase last_DwgcMC = pdfGenerate.CreatePhrase("单位工程名称：");
            Chunk last_MC = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(last_DwgcMC, last_MC), sec_jrg);
            PdfPTable table_jrg = CreateTable_jrg(pdfGenerate);
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 9.0f);
            // If doc_temp has no childRoot node, SelectSingleNode returns null and reading
            // ChildNodes throws.
            XmlNode doc_bdgg = globalCache.doc_temp.SelectSingleNode("childRoot");
            Decimal _total = 0;
            foreach (XmlNode doc_Child in doc_bdgg.ChildNodes)
            {
                // The cast throws InvalidCastException when childRoot has a text or comment child,
                // since only elements can be cast.
                XmlElement doc_Child1 = (XmlElement)doc_Child;
                if (doc_Child1.GetAttribute("DataType") == "200")
                {
                    foreach (XmlElement doc_ListGroup in doc_Child.SelectNodes("Child"))
                    {
                        pdfGenerate.AddToCell2_Left(doc_ListGroup.GetAttribute("Code"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(doc_ListGroup.GetAttribute("Amount")), 1, 1);
                        // An empty Amount counts as 0; any other text that is not a decimal makes
                        // Decimal.Parse throw. With Amounts "3.5", "" and "1.25" the total is
                        // 4.75.
                        _total += Decimal.Parse(doc_ListGroup.GetAttribute("Amount") == "" ? "0" : doc_ListGroup.GetAttribute("Amount"));
                        pdfGenerate.AddToCell2_Left(doc_ListGroup.GetAttribute("Name"), 1, 1);
                    }
                }
            }

            pdfGenerate.AddToCell2("分部分项和措施项目计价费:");
            // AwayFromZero turns 2.345 into 2.35, where the default banker's rounding would give
            // 2.34.
            pdfGenerate.AddToCell2_Right(Math.Round(_total, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table_jrg, sec_jrg);
            pdfGenerate.NewSectionPage(sec_jrg);
        }

        #endregion

        #region 局部方法
        private static PdfPTable CreateTable_jrg(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(PDFGenerate.FontColumn, 9.0f, Font.BOLD);
            float[] _W3_l = new float[] { 4, 2, 2 };
            PdfPTable table_jrg = pdfGenerate.CreatePDFTable(3, _W3_l);
            // iText repeats this header row on each page the table runs onto.
            table_jrg.HeaderRows = 1;
            pdfGenerate.AddToCell2("定额编号");
            pdfGenerate.AddToCell2("子目名称");
            pdfGenerate.AddToCell2("工程量合计");
            return table_jrg;
        }

        #endregion
    }
}
