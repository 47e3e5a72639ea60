/*
 * Builds a PDF section with a title, an estimate-number line and a seven-column table. The table
 * lists the elements numbered Y1.1 to Y1.5 from the cached XML document and ends with a total row.
 * WriteChapter creates the section and sets a font before each block of text. It gets the table
 * from CreateHeaderTable, then appends each row's cells through pdfGenerate in column order, so
 * each row adds exactly seven cells. The table goes into the section only after all rows are
 * added, and the section then ends with a new page.
 */
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports2
{
    public partial class ChapterReportWriter
    {
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            // Relative widths: the name column is four times as wide as the number column, and
            // each other column is twice as wide.
            float[] widths = new float[]
            {
                1f,
                4f,
                2f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable table = pdf.CreatePDFTable(7, widths);
            // The first row, holding the seven captions below, is marked as a header so it repeats
            // when the table breaks across pages.
            table.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("单项工程名称");
            pdf.AddToCell2("估算金额（元）");
            pdf.AddToCell2("建筑工程费");
            pdf.AddToCell2("安装工程费");
            pdf.AddToCell2("其他投入");
            pdf.AddToCell2("备注");
            return table;
        }

        public static void WriteChapter(PDFGenerate pdfGenerate, GlobalCache globalCache, string Jsfs)
        {
            Section section = pdfGenerate.CreateSection("战略性新兴产业项目-车间投资估算表", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.HELVETICA, 18f, 1);
            // Only the exact value "建筑安装" selects the construction title; any other value,
            // including null, selects the equipment title.
            if (Jsfs == "建筑安装")
            {
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "战略性新兴产业项目-工程建造费投资估算表"), section);
            }
            else
            {
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "战略性新兴产业项目-设备购置费投资估算表"), section);
            }
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9f);
            Phrase column = pdfGenerate.CreatePhrase("估算编号 ：");
            Chunk column2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（若文档名与工程一致，则可删除）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(column, column2), section);
            PdfPTable table = ChapterReportWriter.CreateHeaderTable(pdfGenerate);
            // The XPath matches these five numbers on elements at any depth and returns them in
            // document order; an absent number simply yields no row.
            XmlNodeList nodes = globalCache.doc_temp.SelectNodes("//*[@编号='Y1.1' or @编号='Y1.2' or @编号='Y1.3' or @编号='Y1.4' or @编号='Y1.5']");
            decimal num = 0m;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode xmlNode = nodes[i];
                XmlElement xmlElement = (XmlElement)xmlNode;
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("编号"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("名称"), 1, 1);
                // An empty or missing attribute counts as zero, while non-numeric text makes
                // ToDecimal throw.
                num += System.Convert.ToDecimal((xmlElement.GetAttribute("总投资（万元）") == "") ? "0" : xmlElement.GetAttribute("总投资（万元）"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("总投资（万元）")), 1, 1);
                // The building, installation and other-input columns stay blank; only the total
                // amount is filled.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("备注"), 1, 1);
            }
            // "合计" spans two columns, so the total sits under the amounts and with four blanks
            // this row also fills seven cells.
            pdfGenerate.AddToCell2("合计", 1, 2);
            // The sum is rounded to two places with halves going away from zero before formatting,
            // so 12.345 becomes 12.35.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(num, 2, System.MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
