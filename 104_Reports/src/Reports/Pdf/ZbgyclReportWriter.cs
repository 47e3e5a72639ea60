/*
 * Builds one PDF section from globalCache: a large title, the project number and name lines, then
 * a six-column table with one row per matching node in doc_temp. Font, cell and section calls all
 * go through pdfGenerate. The table is added to the section only after every row is written, and
 * NewSectionPage comes last.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using PdfWriterDialog;

//招标工程预留材料

namespace Reports.Pdf
{
    public class ZbgyclReportWriter
    {
        /// <summary>
        /// Writes the header row with the same style flag the title uses. The width array needs one
        /// entry per column, six here.
        /// </summary>
        static PdfPTable get3table(PDFGenerate pdfGenerate) //依次为序号、工程类别、中心城区划分、建设地点划分、工程质量等级要求、评标综合价格
        {
            pdfGenerate.SetFont("仿宋", 9, 1);
            float[] widths = new float[] { 1f, 5f, 3f, 3f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程类别");
            pdfGenerate.AddToCell2("中心城区划分");
            pdfGenerate.AddToCell2("建设地点划分");
            pdfGenerate.AddToCell2("工程质量等级要求");
            pdfGenerate.AddToCell2("评标综合价格");
            return table;
        }

        public static void WriteFbrCl(PDFGenerate pdfGenerate, GlobalCache globalCache) 
        {
            Section chap = pdfGenerate.CreateSection("招标工程预留材料", 1, globalCache.chap);
            pdfGenerate.SetFont("仿宋", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "招标工程预留材料"), chap);

            pdfGenerate.SetFont("仿宋", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), chap);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程编号：" + globalCache.strDwgcBH), chap);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程名称：" + globalCache.strDwgcMC), chap);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), chap);

            PdfPTable table = get3table(pdfGenerate);
            // Font state is held by pdfGenerate, so it is reset here to keep the header style off
            // the data rows.
            pdfGenerate.SetFont("仿宋", 9);
            
            // With no matching node the list is empty and the table holds only its header. A
            // missing attribute reads as an empty string.
            XmlNodeList xmlElList = globalCache.doc_temp.SelectNodes("//ROWS_DWTJ_PBRJZFXT_CLFB");
            for (int i = 0; i < xmlElList.Count; i++)
            {
                XmlElement xmlEl = (XmlElement)xmlElList[i];

                // Each pass adds exactly six cells, one per column, which keeps the rows aligned
                // with the header.
                pdfGenerate.AddToCell2(xmlEl.GetAttribute("Sort_Index"));
                pdfGenerate.AddToCell2_Left(xmlEl.GetAttribute("NR_CLFBMC"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlEl.GetAttribute("NR_CLFBYYBM"), 1, 1);
                pdfGenerate.AddToCell2(xmlEl.GetAttribute("NR_CLFBQS"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEl.GetAttribute("NR_ZHJG")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEl.GetAttribute("NR_ZHJG")), 1, 1);
                
            }

           
            pdfGenerate.AddInSection(table, chap);
            pdfGenerate.NewSectionPage(chap);
        }
    }
}
