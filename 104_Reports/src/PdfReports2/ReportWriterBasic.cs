/*
 * Produces the material and equipment price detail table as one PDF section, with the same layout
 * as ReportWriterAlternate but with the quantity, contract and final-amount columns filled.
 * WriteClzg sets fonts and writes the title and project name. It takes a twelve-column table with
 * its heading from CreateHeaderTable, then appends one row per /Data/DataRow element of
 * globalCache.doc_temp plus a totals row. Finally it adds the table to the section and starts a
 * new section page. Cells are placed through pdfGenerate in call order, so each row must keep
 * exactly twelve.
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
    public class ReportWriterBasic
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate o)

        {

            float[] s = new float[] { 1, 4, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
            PdfPTable x;
            x = o.CreatePDFTable(12, s);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of each page the
            // table spills onto. One row is enough because the two-level headings live inside
            // nested tables.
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
        public static void WriteClzg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList temp;
            Section section = pdfGenerate.CreateSection("材料/工程设备价格合同计量计算明细表", 1, globalCache.chap);
            // SetFont changes the current font inside pdfGenerate rather than returning one, so it
            // has to come before the paragraph or phrase it should style.
            pdfGenerate.SetFont(0, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "材料/工程设备价格合同计量计算明细表"), section);
            pdfGenerate.SetFont(0, 9);
            Phrase phra = pdfGenerate.CreatePhrase("工程名称：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(
                (pdfGenerate.AddChunk(phra, c)), section);
            PdfPTable table = CreateHeaderTable(pdfGenerate);
            // When no element matches, the loop is skipped and the table holds only the heading
            // and the totals row.
            temp = globalCache.doc_temp.SelectNodes("/Data/DataRow");
            int xh = 1;
            for (int i = 0; i < temp.Count; i++)
            {
                XmlNode node = temp[i];
                XmlElement element = (XmlElement)node;

                pdfGenerate.AddToCell2((xh++).ToString());
                pdfGenerate.AddToCell2_Left(element.GetAttribute("FXNAME") + element.GetAttribute("REMARK"), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("FXUNIT"));
                // Placement follows the heading: 工程量 goes under the quantity contract heading, 合同
                // into the sixth column and 最终发生 into the seventh. Columns five and eight to
                // eleven stay blank.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("工程量")), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("合同")), 1, 1);
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(element.GetAttribute("最终发生")), 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("备注"), 1, 1);

            }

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
