/*
 * Writes the [E-2]合同通用条款数据表 section: a title and a project and section-name line, then a
 * four-column table from required. The table has one row per BB_XPSCL_BBHT_TY_TYTK_SJB_GCL element
 * directly under the root 投标文件 of globalCache.doc_temp. Rows are numbered from 1 by a counter, and
 * the table has no 合计 row.
 */
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace PdfReports3
{
    public class SectionReport
    {
        private static PdfPTable required(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(0, 9f, 1);
            // Four width proportions for the four header cells below. Each data row in WriteXpscl
            // also adds exactly four cells.
            float[] columnWidths = new float[] { 1F, 4F, 4F, 2F };
            PdfPTable pTable = pdfGenerate.CreatePDFTable(4, columnWidths);
            pTable.HeaderRows = 1;

            //表头
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("清单摘要");
            pdfGenerate.AddToCell2("原始清单");
            pdfGenerate.AddToCell2("投标清单");

            return pTable;
        }

        public static void WriteXpscl(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("[E-2]合同通用条款数据表", 1, globalCache.chap);
            pdfGenerate.SetFont(0, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "[E-2]合同通用条款数据表"), section);

            pdfGenerate.SetFont(0, 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "      标段名称：" + globalCache.strDwgcBH);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable pTable = required(pdfGenerate);

            pdfGenerate.SetFont(0, 9f);
            // If no element matches, the table holds only its header row when it is added to the
            // section.
            XmlNodeList dwgcWktXmls = globalCache.doc_temp.SelectNodes("/投标文件/BB_XPSCL_BBHT_TY_TYTK_SJB_GCL");

            int i = 1;
            for (int k = 0; k < dwgcWktXmls.Count; k++)
            {
                XmlNode node = dwgcWktXmls[k];
                XmlElement element = (XmlElement)node;

                //序号
                pdfGenerate.AddToCell2((i++).ToString());
                //清单摘要QDZY
                pdfGenerate.AddToCell2_Left(element.GetAttribute("QDZY"));
                //原始清单YSQD
                pdfGenerate.AddToCell2_Left(element.GetAttribute("YSQD"));
                //投标清单TBQD
                pdfGenerate.AddToCell2(element.GetAttribute("TBQD"));
            }

            // The table goes into the section only after all rows are added, and NewSectionPage
            // comes last.
            pdfGenerate.AddInSection(pTable, section);

            pdfGenerate.NewSectionPage(section);
        }
    }
}
