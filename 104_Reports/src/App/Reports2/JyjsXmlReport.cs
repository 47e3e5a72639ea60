/*
 * Builds the 投标工程量清单表 PDF section from the 表记录 elements held in globalCache.doc_temp instead of
 * from a database. JYJS_CreateJE writes the bold eight-column header through pdfGenerate.
 * WriteJyjsXmlSection then adds eight cells per element, sums 投标总价, and ends with a total row
 * before adding the table to the section and starting a new page.
 */
using System;
using System.Data.SQLite;
using System.Xml;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;


namespace App.Reports2
{
    public class JyjsXmlReport
    {
        /// <summary>
        /// The first column gets two width shares, 实物量名称 three, and the rest one each. HeaderRows =
        /// 1 repeats the header on every page.
        /// </summary>
        private static PdfPTable JYJS_CreateJE(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, Font.BOLD);
            float[] strColWidth = new float[] { 2, 3, 1, 1, 1, 1, 1, 1 };
            PdfPTable pdfTable1 = pdfGenerate.CreatePDFTable(8, strColWidth);
            pdfTable1.HeaderRows = 1;
            pdfGenerate.AddToCell2("序题");
            pdfGenerate.AddToCell2("实物量名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("预算单价");
            pdfGenerate.AddToCell2("预算总价");
            pdfGenerate.AddToCell2("最高下浮率（%）");
            pdfGenerate.AddToCell2("投标总价");
            return pdfTable1;
        }

        public static void WriteJyjsXmlSection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("投标工程量清单表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标工程量清单表"), section);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "    工程标段：" + globalCache.strDwgcBH + "    标段包编号：1");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            PdfPTable pdfTableJYJS = JYJS_CreateJE(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9);
            // The path is relative to the document node, so it matches 表记录 elements under a root
            // named 定额_工程量清单表. If nothing matches, only the header and a total of 0 are written.
            XmlNodeList xnls = globalCache.doc_temp.SelectNodes("定额_工程量清单表/表记录");
            decimal hj_je;
            hj_je = 0.00m;
            for (int i = 0; i < xnls.Count; i++)
            {
                XmlElement xe = (XmlElement)xnls[i];
                // Each element adds exactly eight cells, which keeps later rows aligned with the
                // eight columns. XmlElement.GetAttribute returns "" for a missing attribute.
                pdfGenerate.AddToCell2(xe.GetAttribute("序题"));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("实物量名称"), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("工程量")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("预算单价")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("投标总价")), 1, 1);
                // A blank 投标总价 becomes "0" before conversion. The running sum is rounded to two
                // places only once, for the total row.
                decimal g3 = PDFCommon.ToDecimal(xe.GetAttribute("投标总价") == "" ? "0" : xe.GetAttribute("投标总价"), 0);
                hj_je = hj_je + g3;
            }
            pdfGenerate.AddToCell2("工程量清单合计", 1, 7);
            pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(Math.Round(hj_je, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddInSection(pdfTableJYJS, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
