/*
 * Writes a bill-of-quantities summary table as one PDF section, titled for either a design limit
 * or a maximum bid price depending on Jsfs. WriteClzg follows the same order as the other writers:
 * fonts and heading, the project name with a unit-project suffix, and the twelve-column table from
 * CreateHeaderTable. It then writes one row per /Data/DataRow element and a totals row, adds the
 * table to the section and calls NewSectionPage. Rows read item attributes such as FXGC_DH,
 * ITEM_NO, QTY and two total prices instead of the FX-prefixed ones.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Xml;
using iTextSharp.text;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
    public class ReportWriterTyped
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate o)

        {

            float[] s = new float[] { 1, 4, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable x;
            x = o.CreatePDFTable(12, s);
            x.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("分项名称");
            o.AddToCell2("单位");
            s = new float[] { 2, 2 };
            PdfPTable y = o.CreatePDFTable(s);
            y.AddCell(o.CreateCell2("工程量", 1, 2));
            y.AddCell(o.CreateCell2("合同"));
            y.AddCell(o.CreateCell2("实际发生"));
            o.AddToCell2(y, 1, 2);
            s = new float[] { 2, 2 };
            y = o.CreatePDFTable(s);
            y.AddCell(o.CreateCell2("单价(元)", 1, 2));
            y.AddCell(o.CreateCell2("合同"));
            y.AddCell(o.CreateCell2("最终发生"));
            o.AddToCell2(y, 1, 2);
            s = new float[] { 2, 2 };
            y = o.CreatePDFTable(s);
            y.AddCell(o.CreateCell2("总价(元)", 1, 2));
            y.AddCell(o.CreateCell2("合同"));
            y.AddCell(o.CreateCell2("最终发生"));
            o.AddToCell2(y, 1, 2);
            s = new float[] { 2, 2 };
            y = o.CreatePDFTable(s);
            y.AddCell(o.CreateCell2("变更价款及价差(元)", 1, 2));
            y.AddCell(o.CreateCell2("合同"));
            y.AddCell(o.CreateCell2("最终发生"));
            o.AddToCell2(y, 1, 2);
            o.AddToCell2("备注");
            return x;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
        {
            XmlNodeList temp;
            Section section = pdfGenerate.CreateSection("汇总表（工程量清单类）", 1, globalCache.chap);
            pdfGenerate.SetFont(0, 18, 1);
            // Only the exact string "0" selects the 限额设计 title. Any other value, null included,
            // gives 最高投标限价, while the section keeps its fixed name.
            if (Jsfs == "0")
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "汇总表（限额设计）"), section);
            else
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "汇总表（最高投标限价）"), section);

            pdfGenerate.SetFont(0, 9);
            Phrase phra = pdfGenerate.CreatePhrase("工程名称：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（单位工程）");
            pdfGenerate.AddInSection(
                (pdfGenerate.AddChunk(phra, c)), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            temp = globalCache.doc_temp.SelectNodes("/Data/DataRow");
            for (int i = 0; i < temp.Count; i++)
            {
                XmlNode node = temp[i];
                XmlElement element = (XmlElement)node;
                // Unlike the other writers, the first column shows each row's FXGC_DH value rather
                // than a running number.
                pdfGenerate.AddToCell2(element.GetAttribute("FXGC_DH"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("ITEM_NO") + element.GetAttribute("ITEM_NAME"), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("UNIT"));
                // An empty QTY is mapped to "0" first, so Convert.ToDecimal throws only on a
                // non-empty value that does not parse as a decimal under the current culture, and
                // that stops the report.
                decimal cc = System.Convert.ToDecimal(element.GetAttribute("QTY") == "" ? "0" : element.GetAttribute("QTY"));
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("QTY")), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                // CONTENTTOTALPRICE lands in the sixth column and FSTOTALPRICE in the seventh.
                // Columns five and eight to eleven stay blank.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("CONTENTTOTALPRICE")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("FSTOTALPRICE")), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("MEMO"), 1, 1);


            }

            // 合计 spans three columns and nine blank cells follow, keeping the row at twelve; no
            // sums are written.
            pdfGenerate.AddToCell2("合计", 1, 3);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);

        }

    }

}
