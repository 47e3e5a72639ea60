/*
 * Builds the 否决废标情况 section of the PDF report: a size-18 title, the section number and name from
 * globalCache, then a four-column table. Each node matched by the path Content/否决废标情况/datas
 * becomes one row, and there is no row-number column. The section is created under
 * globalCache.chap and ends with a new section page.
 */
using System.Management;
using System.Data.Sql;
using System.Security.Cryptography;
using System.Xml;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using PdfWriterDialog;
using Alvorio.ZTB.Core;

namespace Reports.Pdf
{
    public class SummaryTableSection
    {
        /// <summary>
        /// Sets the size-10 header font, then adds the four labels through pdfGenerate, and the
        /// caller's body cells follow through the same calls.
        /// </summary>
        private static PdfPTable CreateDlfyTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(PDFGenerate.GetFont(), 10, 1);
            float[] headWidth = { 4f, 4f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(4, headWidth);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("投标单位");
            pdfGenerate.AddToCell2("项目经理");
            pdfGenerate.AddToCell2("等级");
            pdfGenerate.AddToCell2("有否废标");
            return table;
        }

        public static void WriteDlfy(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section dlfySectionFs = pdfGenerate.CreateSection("否决废标情况", 1, globalCache.chap);

            pdfGenerate.SetFont(PDFGenerate.GetFont(), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "否决废标情况"), dlfySectionFs);

            pdfGenerate.SetFont(PDFGenerate.GetFont(), 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), dlfySectionFs);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段编号：" + globalCache.strDwgcBH), dlfySectionFs);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "标段名称：" + globalCache.strDwgcMC), dlfySectionFs);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), dlfySectionFs);

            PdfPTable dlfyTable = CreateDlfyTable(pdfGenerate);
            // Sets size 9 again so the rows do not use the header font.
            pdfGenerate.SetFont(PDFGenerate.GetFont(), 9);

            // Each matching datas node is one row, so an empty list gives a table with only the
            // header row.
            XmlNodeList nodes = globalCache.ReadNodes("Content/否决废标情况/datas");
            foreach (XmlNode node in nodes)
            {
                // Each matched node must be an element for this cast, and each row adds four cells
                // to match the four columns.
                XmlElement element = (XmlElement)node;
                pdfGenerate.AddToCell2_Left(element.GetAttribute(IdAttrEvdebex.UnitName), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute(IdAttrEvdebex.MajordomoName), 1, 1);
                pdfGenerate.AddToCell2(PDFGenerate.ConvertFl(element.GetAttribute(IdAttrEvdebex.Level)));
                pdfGenerate.AddToCell2_Left(PDFGenerate.ConvertJE(element.GetAttribute(IdAttrEvdebex.NoOrAbandonIsBid)),1,1);
            }
            pdfGenerate.AddInSection(dlfyTable, dlfySectionFs);
            pdfGenerate.NewSectionPage(dlfySectionFs);
        }
    }
}
