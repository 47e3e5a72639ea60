/*
 * Builds the bid price summary table and adds it to a PDF section. WriteZbgyss opens the section
 * and asks CreateSummaryTable for a five-column table plus a heading block holding the title,
 * project and lot names, and column captions. Each child element of the 标段费用标准 node then becomes
 * one row of five cells. Finally the table is placed in the section and a new section page is
 * started.
 */
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace App.Cover
{
    public class ProjectSummaryWriter2
    {
        private static PdfPTable CreateSummaryTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // These are relative column widths. The five entries must match the five heading
            // captions and the five cells each data row adds.
            float[] widths = new float[] { 1, 8, 2, 3, 4 };
            PdfPTable T1 = pdfGenerate.CreatePDFTable(5, widths);

            TableEvent1 tableEvent1 = new TableEvent1(T1, pdfGenerate);
            T1.TableEvent = tableEvent1;
            // The first row repeats as a header when the table breaks across pages, and the footer
            // is skipped on the last page.
            T1.HeaderRows = 1;
            T1.SkipLastFooter = true;

            pdfGenerate.SetFont(FONTTYPE.楷体_GB2312, 18, 1);

            PdfPTable t_Header = pdfGenerate.CreatePDFTable(widths);
            t_Header.AddCell(pdfGenerate.CreateCell2_NoBorder("投标报价汇总表", 1, 5));


            pdfGenerate.SetFont(FONTTYPE.楷体_GB2312, 9);
            t_Header.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("项目名称：" + globalCache.strXMMC, 1, 5));
            t_Header.AddCell(pdfGenerate.CreateCell2_NoBorder_Left("标段名称：" + globalCache.strDwgcMC, 1, 5));

            pdfGenerate.SetFont(FONTTYPE.楷体_GB2312, 9, 1);
            t_Header.AddCell(pdfGenerate.CreateCell2("序号"));
            t_Header.AddCell(pdfGenerate.CreateCell2("费用名称"));
            t_Header.AddCell(pdfGenerate.CreateCell2("计费基础"));
            t_Header.AddCell(pdfGenerate.CreateCell2("金额"));
            t_Header.AddCell(pdfGenerate.CreateCell2("说明"));

            pdfGenerate.AddToCell2_NoBorder(t_Header, 1, 7);

            return T1;
        }

        public static void WriteZbgyss(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section subEntityPiaobianBiao = pdfGenerate.CreateSection("投标报价汇总表", 1, globalCache.chap);

            PdfPTable T1 = CreateSummaryTable(pdfGenerate, globalCache);
            pdfGenerate.SetFont(FONTTYPE.楷体_GB2312, 9);

            XmlNode nodeFees = globalCache.ReadNode_Temp("标段费用标准");
            foreach (XmlNode node in nodeFees.ChildNodes)
            {
                // Every child must be an element, since the cast throws on text or comment nodes.
                // The five cell calls follow the column order of the headings.
                XmlElement elem = (XmlElement)node;
                pdfGenerate.AddToCell2(elem.GetAttribute("序号"));
                pdfGenerate.AddToCell2_Left(elem.GetAttribute("费用名称"), 1, 1);
                pdfGenerate.AddToCell2(elem.GetAttribute("计费基础"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(elem.GetAttribute("金额")), 1, 1);
                pdfGenerate.AddToCell2_Left(elem.GetAttribute("说明"), 1, 1);
            }

            pdfGenerate.AddInSection(T1, subEntityPiaobianBiao);

            pdfGenerate.NewSectionPage(subEntityPiaobianBiao);
        }
    }
}
