using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using PdfWriterDialog;

namespace Reports.Pdf
{
    /// <summary>
    /// Writes the provisional sum section of the PDF.
    /// </summary>
    public class tZLJE_New
    {
        /// <summary>
        /// Creates the provisional sum table and writes its header row.
        /// </summary>
        /// <param name="pdf">Instance of the builder PDF <see cref="PDFGenerate"/>.</param>
        private static PdfPTable CreateTable(PDFGenerate pdf)
        {
            // Header cells use style 1; the caller switches back to the plain body font
            // afterwards.
            pdf.SetFont("TimesNewRomanPSMT", 10, 1);
            float[] widths = new float[] { 1, 4, 2, 2, 3 };
            // Five columns here, so each data row must write exactly five cells.
            PdfPTable table = pdf.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("工作内容");
            pdf.AddToCell2("分包单位");
            pdf.AddToCell2("其他限额");
            pdf.AddToCell2("备注");  
            return table;
        }
        /// <summary>
        /// Writes the zlje nodes out into the builder <see cref="PDFGenerate"/>.
        /// </summary>
        /// <param name="pdfGenerate">Instance of the builder PDF.</param>
        /// <param name="globalCache">Reference of the local cache <see cref="GlobalCache"/></param>
        public static void WriteZlje(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            XmlNodeList nodes;
            Section section = pdfGenerate.CreateSection("暂列金额", 1, globalCache.chap);
            pdfGenerate.SetFont("TimesNewRomanPSMT", 16, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "暂列金额"), section);
            pdfGenerate.SetFont("TimesNewRomanPSMT", 12, 1);
            Phrase label = pdfGenerate.CreatePhrase("招标项目名称");
            pdfGenerate.SetFont("SimSun", 12);
            Chunk value = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（项目编号：" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(label, value), section);
            PdfPTable table = CreateTable(pdfGenerate);
            pdfGenerate.SetFont("TimesNewRomanPSMT", 10);
            nodes = globalCache.doc_temp.SelectNodes("/TBFILE/BD_DATA/PROVEQC/PROVEQC_LIST/PROVEQC");
            decimal total = 0;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes[i];
                XmlElement element = (XmlElement)node;
                pdfGenerate.AddToCell2(element.GetAttribute("ORDERNO"));
                pdfGenerate.AddToCell2_Left(element.GetAttribute("FEEITEM"), 1, 1);               
                pdfGenerate.AddToCell2(element.GetAttribute("UNIT"));                
                // An empty OTHERLIMIT adds 0; any other text that is not a number throws from
                // Double.Parse.
                total += (decimal)Double.Parse(element.GetAttribute("OTHERLIMIT") == "" ? "0" : element.GetAttribute("OTHERLIMIT"));
                // The cell shows the raw OTHERLIMIT text; only the total uses the parsed value.
                pdfGenerate.AddToCell2_Right(element.GetAttribute("OTHERLIMIT"), 1, 1);
                pdfGenerate.AddToCell2_Left(element.GetAttribute("REMARK"), 1, 1);
            }
            // Spanning three columns puts the total in the fourth column, under the limit amounts.
            pdfGenerate.AddToCell2("合计", 1, 3);
            // The total is summed as a decimal, so it prints as a plain money amount.
            pdfGenerate.AddToCell2_Right(total.ToString(), 1, 1);
            // This fifth cell fills the remark column so that the total row has all five cells.
            pdfGenerate.AddToCell2("___________________-");
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
