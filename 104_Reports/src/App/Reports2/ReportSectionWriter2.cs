/*
 * Builds a PDF report section that lists guarantee-deposit account rows from the cached XML
 * document. WriteZlje adds the heading and bidder name, gets a five-column table with its header
 * row from CreateTable, appends one row per zlje node plus a totals row, then adds the table to
 * the section and starts a new page.
 */
using System;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.Core.CommonClass;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Xml;
using PdfWriterDialog;

namespace App.Reports2
{
    public partial class ReportSectionWriter2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 9, 1);
            // Widths are relative: 1+4+2+2+3 = 12, so the name column takes a third of the table
            // width.
            float[] widths = { 1f, 4f, 2f, 2f, 3f };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);
            // Marks the first row as a header, so iTextSharp repeats it when the table runs onto
            // another page.
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");

            pdfGenerate.AddToCell2("企业名称 (标段名称)");
            pdfGenerate.AddToCell2("账户号");
            pdfGenerate.AddToCell2("金额（元）");
            pdfGenerate.AddToCell2("备注");
            return table;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZlje(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            var section = pdfGenerate.CreateSection("7、保证金账户信息", 1, globalCache.chap);

            #region 第一页
            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "7、保证金账户信息"), section);

            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 9);
            var phrase = pdfGenerate.CreatePhrase("投标单位名称：");
            var chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            var tableDetail = CreateTable(pdfGenerate);
            // Resets the font so body rows do not keep the header's style argument.
            pdfGenerate.SetFont(BaseFont.STSONG_LIGHT, 9);

            var nl = globalCache.doc_temp.SelectNodes("/tbfile/basic_b/zlje");

            decimal total = 0m;
            for (int i = 0; i < nl.Count; i++)
            {
                XmlNode xmlNode = nl[i];

                XmlElement xmlElmt = (XmlElement)xmlNode;

                pdfGenerate.AddToCell2(xmlElmt.GetAttribute("XH"));
                pdfGenerate.AddToCell2_Left(xmlElmt.GetAttribute("BDMC"), 1, 1);
                pdfGenerate.AddToCell2(xmlElmt.GetAttribute("ZH"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElmt.GetAttribute("ZJ")), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElmt.GetAttribute("BZ"), 1, 1);
                // An empty ZJ attribute counts as zero. Any other non-numeric text makes
                // Convert.ToDecimal throw.
                total += Convert.ToDecimal(xmlElmt.GetAttribute("ZJ") == "" ? "0" : xmlElmt.GetAttribute("ZJ"));
            }
            // The totals row must also fill five columns: this label spans three, then come the
            // total and one empty cell.
            pdfGenerate.AddToCell2("合   计：", 1, 3);
            // AwayFromZero rounds 10.125 to 10.13, where the default banker's rounding would give
            // 10.12.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(tableDetail, section);

            pdfGenerate.NewSectionPage(section);
            #endregion
        }
    }
}
