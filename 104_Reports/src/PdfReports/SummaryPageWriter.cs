/*
 * Writes one section of a PDF report: a title, a project-name line, then a twelve-column fee table
 * whose rows come from bdcs nodes in the cached XML document. Header and body cells go through
 * pdfGenerate in row order, so CreateTCLZG_S3 must build the header before WriteClzg adds one row
 * per node. A total row follows, and the section ends with a new page.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace PdfReports
{
    public class SummaryPageWriter
    {
        private static PdfPTable CreateTCLZG_S3(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(ElvaLio.ProjectConfig.GetInstance().FONT_Cgs, 9f);

            // Widths sum to 26, so the name column takes 5/26 of the row and each other column
            // 2/26; the twelve entries match the column count.
            float[] widths = new float[]{1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f};
            PdfPTable table = pdfGenerate.CreatePDFTable(12, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("推荐候选人排名及名称");
            pdfGenerate.AddToCell2("投标报价");

            // Each fee group is a nested two-column table: a title cell created with 1, 2 over two
            // sub-headings. The group is then added as a single header cell with the same 1, 2
            // arguments.
            widths = new float[]{2f, 2f};
            PdfPTable cell1 = pdfGenerate.CreatePDFTable(widths);
            cell1.AddCell(pdfGenerate.CreateCell2("一次性合计", 1, 2));
            cell1.AddCell(pdfGenerate.CreateCell2("统一社会信用代码"));
            cell1.AddCell(pdfGenerate.CreateCell2("联络方式"));
            pdfGenerate.AddToCell2(cell1, 1, 2);

            widths = new float[]{2f, 2f};
            cell1 = pdfGenerate.CreatePDFTable(widths);
            cell1.AddCell(pdfGenerate.CreateCell2("免费保修期内维修费用合计", 1, 2));
            cell1.AddCell(pdfGenerate.CreateCell2("保修期费用项"));
            cell1.AddCell(pdfGenerate.CreateCell2("费用"));
            pdfGenerate.AddToCell2(cell1, 1, 2);

            widths = new float[]{2f, 2f};
            cell1 = pdfGenerate.CreatePDFTable(widths);
            cell1.AddCell(pdfGenerate.CreateCell2("维修、采购设备零配件报价表合计", 1, 2));
            cell1.AddCell(pdfGenerate.CreateCell2("保修期费用项"));
            cell1.AddCell(pdfGenerate.CreateCell2("费用"));
            pdfGenerate.AddToCell2(cell1, 1, 2);

            widths = new float[]{2f, 2f};
            cell1 = pdfGenerate.CreatePDFTable(widths);
            cell1.AddCell(pdfGenerate.CreateCell2("不可预见费用合计", 1, 2));
            cell1.AddCell(pdfGenerate.CreateCell2("保修期费用项"));
            cell1.AddCell(pdfGenerate.CreateCell2("费用"));
            pdfGenerate.AddToCell2(cell1, 1, 2);

            pdfGenerate.AddToCell2("备注");
            return table;
        }

        public static void WriteClzg(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("设备整改工作效率及质量控制措施", 1, globalCache.chap);
            // The 18-point setting applies only to the title paragraph created next; body text and
            // the table use 9 points.
            pdfGenerate.SetFont(ElvaLio.ProjectConfig.GetInstance().FONT_Cgs, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "设备整改工作效率及质量控制措施"), section);

            pdfGenerate.SetFont(ElvaLio.ProjectConfig.GetInstance().FONT_Cgs, 9f);

            Phrase phrase1 = pdfGenerate.CreatePhrase("项目名称：");
            // The project name is followed by its code in full-width parentheses and a full-width
            // space.
            Chunk ck1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）　");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, ck1), section);

            PdfPTable table1 = CreateTCLZG_S3(pdfGenerate);

            // Only bdcs children of the 费用总表 node, on the page whose flname equals the section
            // title, are read, in document order. If none match, the table holds just the header
            // and a total of zero.
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("//page[@flname=\"设备整改工作效率及质量控制措施\"]/node[@mc=\"费用总表\"]/bdcs");
            decimal sumTotalAmount = 0;
            for (int i = 0; i < nodeList.Count; ++i)
            {
                XmlNode node = nodeList[i];
                XmlElement element = (XmlElement)node;

                // Each node yields exactly twelve cells, one full row; the empty cells keep later
                // values in their columns.
                pdfGenerate.AddToCell2(element.GetAttribute("totalUnit"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("xlspMC") + "\n" + element.GetAttribute("bdtj"), 1, 1);
                pdfGenerate.AddToCell2(element.GetAttribute("price"));
                pdfGenerate.AddToCell2_Right(element.GetAttribute("casename"), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("totalyuangou")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("totalAmount")), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(element.GetAttribute("remark"), 1, 1);

                // Only totalAmount feeds the grand total; an empty attribute adds nothing, and
                // decimal.Parse throws if it is not numeric.
                string totalAmount = element.GetAttribute("totalAmount");
                if (!string.IsNullOrEmpty(totalAmount))
                    sumTotalAmount += decimal.Parse(totalAmount);
            }

            // Nine cells follow 合计. With it taking three columns the row fills twelve, and the sum
            // lands in column seven, under each row's totalAmount.
            pdfGenerate.AddToCell2("合计", 1, 3);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Only the sum is rounded, to two places with halves away from zero. A sum of 10.125
            // gives 10.13, where default banker's rounding would give 10.12.
            pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(Math.Round(sumTotalAmount, 2, MidpointRounding.AwayFromZero).ToString()));
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The table joins the section only after every row is added.
            pdfGenerate.AddInSection(table1, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
