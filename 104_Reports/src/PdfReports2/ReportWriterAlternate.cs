/*
 * Lays out a PDF section holding a twelve-column material and equipment price detail table.
 * WriteClzg writes a large title and a project-name line and has CreateHeaderTable build the table
 * and its heading. It then adds one row per /Data/DataRow element of globalCache.doc_temp and a
 * totals row, puts the table into the section and calls NewSectionPage. No cell call names the
 * table, so cells reach it through pdfGenerate in call order, and each row must supply exactly
 * twelve of them.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System.Xml;
using iTextSharp.text;
using System.Data;
using System.Data.SqlClient;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
    public class ReportWriterAlternate
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate o)

        {

            // These are relative widths that sum to 25: the serial column gets 1/25 of the width,
            // the item name 4/25 and each other column 2/25.
            float[] s = new float[] { 1, 4, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable x;
            x = o.CreatePDFTable(12, s);
            x.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("分项名称");
            o.AddToCell2("单位");
            s = new float[] { 2, 2 };
            // Each paired heading is a nested two-column table: a title cell across both columns
            // sits over two sub-headings. Placed with 1, 2 as its span, each group counts as two
            // columns, so 3 + 4 × 2 + 1 = 12.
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
        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList temp;
            Section section = pdfGenerate.CreateSection("材料/工程设备价格合同计量计算明细表", 1, globalCache.chap);
            pdfGenerate.SetFont(0, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "材料/工程设备价格合同计量计算明细表"), section);
            pdfGenerate.SetFont(0, 9);
            Phrase phra = pdfGenerate.CreatePhrase("工程名称：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(
                (pdfGenerate.AddChunk(phra, c)), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            temp = globalCache.doc_temp.SelectNodes("/Data/DataRow");
            int xh = 1;
            for (int i = 0; i < temp.Count; i++)
            {
                XmlNode node = temp[i];
                XmlElement element = (XmlElement)node;

                // xh always equals i + 1, so rows are numbered from 1 in document order.
                pdfGenerate.AddToCell2((xh++).ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute("FXNAME") + element.GetAttribute("REMARK"), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("FXUNIT"));
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                // Only this cell, the contract column under 单价(元), carries a value; the other
                // seven numeric cells stay blank.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("合同")), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("备注"), 1, 1);

            }

            // 合计 spans three columns and nine blank cells follow, so 3 + 9 = 12; the row holds
            // only its label.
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
