/*
 * Renders one PDF section listing special items as a seven-column table. It reads every
 * ClsDanXiang element under ClsGCXMTSBG from the cached XML document and writes one row per
 * element. It keeps a running sum of each SX_SJ amount and closes the table with a rounded
 * subtotal row. CreateTable must run before rows are added, because cells fill the table it just
 * created.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using System;
using System.Xml;
using iTextSharp.text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.Common;

namespace PdfReports2
{
    public class TsxmReportWriter
    {
        /// <summary>
        /// Builds the table and its header cells in the bold 9-point font. The relative widths give
        /// the second column four parts out of fifteen.
        /// </summary>
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9.0f, 1);
            float[] width = { 1f, 4f, 3f, 1f, 2f, 2f, 2f };
            PdfPTable table1 = pdfGenerate.CreatePDFTable(7, width);
            // Repeats the first row as the header when the table breaks across pages.
            table1.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("单项名称");
            pdfGenerate.AddToCell2("工程项目");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价");
            pdfGenerate.AddToCell2("合价");
            return table1;
        }
        public static void WriteTsxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            //特殊项目
            Section tsxm_section = pdfGenerate.CreateSection("单位工程暂估价表（二）", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.HELVETICA, 18.0f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "单位工程暂估价表（二）"), tsxm_section);
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9.0f);
            Phrase tsxmPhrase = pdfGenerate.CreatePhrase(" 单项名称： ");
            Chunk tsxmChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(tsxmPhrase, tsxmChunk), tsxm_section);
            PdfPTable table1 = CreateTable(pdfGenerate);
            // Drops the header's extra font argument so that data cells use plain 9-point text.
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9.0f);
            XmlNodeList nodeList4 = globalCache.doc_temp.SelectNodes("//ClsZBHBSJK/ClsGCXMTSBG//ClsDanXiang");
            double zgj_tf = 0;
            for (int i = 0; i < nodeList4.Count; i++)
            {
                XmlNode node = nodeList4[i];
                XmlElement element1 = ((XmlElement)node);
                pdfGenerate.AddToCell2(element1.GetAttribute("SX_XH"));
                pdfGenerate.AddToCell2_Left(element1.GetAttribute("SX_DXMC"), 1,1);
                pdfGenerate.AddToCell2_Left(element1.GetAttribute("SX_GCXMMC"), 1,1);
                pdfGenerate.AddToCell2(element1.GetAttribute("SX_DW"));
                pdfGenerate.AddToCell2_Left(element1.GetAttribute("SX_SL"), 1,1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element1.GetAttribute("SX_SJ")), 1,1);
                pdfGenerate.AddToCell2_Left(element1.GetAttribute("SX_BZ"), 1,1);
                zgj_tf += Convert.ToDouble(element1.GetAttribute("SX_SJ") == "" ? "0" : element1.GetAttribute("SX_SJ"));
            }
            // The 5 here, together with the two single cells that follow, fills the seven columns.
            pdfGenerate.AddToCell2("小计", 1, 5);
            // Rounds the total half away from zero. For example, 0.125 becomes 0.13.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zgj_tf, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");//备注
            pdfGenerate.AddInSection(table1, tsxm_section);
            pdfGenerate.NewSectionPage(tsxm_section);
        }
    }
}
