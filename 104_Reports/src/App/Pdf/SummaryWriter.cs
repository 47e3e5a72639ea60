/*
 * Renders a summary section into a PDF chapter: a bold title, the project name, and a three-column
 * table filled from the XML summary nodes. Each top-level node gets a sequence number, each child
 * a dotted sub-number, and a final row sums the top-level amounts. Font and cells go through the
 * shared PDFGenerate rather than the table, so CreateTable must run before the rows and SetFont
 * before the text it styles.
 */
using Alvorio.ZTB.Core;
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
namespace App.Pdf
{
    public class SummaryWriter
    {
        public static void WriteDxhz(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Chapter cpDxhz = pdfGenerate.CreateChapter("段落汇总");
            pdfGenerate.SetFont("宋体", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "段落汇总"), cpDxhz);
            pdfGenerate.SetFont("宋体", 9);
            Phrase ph_Dxhz = pdfGenerate.CreatePhrase("项目名称：");
            Chunk ch_Dxhz = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(ph_Dxhz, ch_Dxhz), cpDxhz);
            iTextSharp.text.pdf.PdfPTable tbDxhz = CreateTable(pdfGenerate);
            XmlNodeList xnl_nl = globalCache.ReadNodes(@"/标书/二、报价部分/段落汇总");
            int yh = 1;
            decimal dectotal = 0.0m;
            foreach (XmlNode xn_NL in xnl_nl)
            {
                XmlElement xe_NL = (XmlElement)xn_NL;
                pdfGenerate.AddToCell2(yh.ToString());
                pdfGenerate.AddToCell2_Left(xe_NL.GetAttribute("名称").ToString(), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_NL.GetAttribute("金额").ToString()), 1, 1);
                // An empty amount counts as zero; child amounts are not added, so the total covers
                // top-level entries only.
                dectotal += System.Convert.ToDecimal(xe_NL.GetAttribute("金额") == "" ? "0" : xe_NL.GetAttribute("金额"));
                int ych = 1;
                foreach (XmlNode xn_CD in xn_NL.ChildNodes)
                {
                    XmlElement xe_CD = (XmlElement)xn_CD;
                    // The third child of the second entry is numbered "2.3".
                    pdfGenerate.AddToCell2(yh.ToString() + "." + (ych++) + "");
                    pdfGenerate.AddToCell2_Left(xe_CD.GetAttribute("名称").ToString(), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe_CD.GetAttribute("金额").ToString()), 1, 1);
                }
                yh++;
            }
            // The label fills two of the three columns so the total lands under the amount header.
            pdfGenerate.AddToCell2("合计", 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dectotal.ToString()), 1, 1);
            pdfGenerate.AddInSection(tbDxhz, cpDxhz);
            pdfGenerate.AddInChapter(cpDxhz, true);
        }

        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            //新建PDF表格
            float[] fCell = new float[] { 1f, 5f, 3f };
            PdfPTable tbDxhz = pdfGenerate.CreatePDFTable(3, fCell);
            // The header row repeats on every page the table spans.
            tbDxhz.HeaderRows = 1;
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("金额");
            return tbDxhz;
        }
    }
}
