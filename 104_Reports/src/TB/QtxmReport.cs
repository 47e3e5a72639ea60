/*
 * Renders a PDF section that lists priced items from the cached XML document and ends with a
 * rounded grand total. WriteQtxm writes the heading and the project-name line, then calls
 * GetPDFTable to build a three-column table with its header row. The body and summary cells are
 * added through pdfGenerate without naming the table, so each row must add exactly three cells, in
 * column order. Finally the table is placed in the section and NewSectionPage is called with that
 * section.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace TB
{
    public class QtxmReport
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable GetPDFTable(PDFGenerate pdfGenerate)
        {
            // The three-argument font set here applies only to the header cells; WriteQtxm sets
            // the font again before it adds body rows.
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9, 1);
            float[] widths = new float[] { 1f, 4f, 2f };
            PdfPTable objTable = pdfGenerate.CreatePDFTable(3, widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row on every page the table spans.
            objTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");            
            pdfGenerate.AddToCell2("报价项目");
            pdfGenerate.AddToCell2("金额(元)");
            return objTable;
        }
     

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate,PdfWriterDialog.GlobalCache globalCache)
        {
            Section objSection = pdfGenerate.CreateSection("其他的项目报价表", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont.HELVETICA, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其他的项目报价表"), objSection);
            pdfGenerate.SetFont(BaseFont.HELVETICA, 9);

            Phrase phrase1 = pdfGenerate.CreatePhrase("项目名称：");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), objSection);

            PdfPTable pdftable = GetPDFTable(pdfGenerate);


            pdfGenerate.SetFont(BaseFont.HELVETICA, 9);
            // The XPath compares ord as a number, so elements whose ord is missing, non-numeric or
            // 0 are skipped; selected rows keep document order.
            XmlNodeList nodelist = globalCache.doc_temp.SelectNodes("/DATAROOT/D_FWT/N_ADD[@ord>=1]");
            decimal _price = 0;
            for (int i = 0; i < nodelist.Count; i++)
            {
                XmlNode node = nodelist[i];
                XmlElement xeBiaoDuan = (XmlElement)node;
                pdfGenerate.AddToCell2(xeBiaoDuan.GetAttribute("ord"));
                pdfGenerate.AddToCell2_Left(xeBiaoDuan.GetAttribute("c_QTXM"),1,1);
                // Summing and display use different tests: sf_zj "1.明细值" is neither summed nor
                // shown, "是" is summed but shown blank, and an empty sf_zj is summed and shown. An
                // empty f_je counts as 0; a non-numeric one makes Convert.ToDecimal throw
                // FormatException.
                if (xeBiaoDuan.GetAttribute("sf_zj").IndexOf("1.") < 0)
                {
                    _price = _price + Convert.ToDecimal(xeBiaoDuan.GetAttribute("f_je") == "" ? "0" : xeBiaoDuan.GetAttribute("f_je"));
                }
                if (xeBiaoDuan.GetAttribute("sf_zj") != "是" && xeBiaoDuan.GetAttribute("sf_zj") != "1.明细值")
                {
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeBiaoDuan.GetAttribute("f_je")),1,1);
                }
                else
                {
                    pdfGenerate.AddToCell2_Right("",1,1);
                }
            }

            // The summary row fills the same three columns. For example, a total of 12.345 is
            // rounded away from zero to 12.35 before ConvertJE formats it.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("报价汇总：");
            pdfGenerate.AddToCell2_Right( PDFGenerate.ConvertJE(Math.Round(_price,2,MidpointRounding.AwayFromZero).ToString()),1,1);
            pdfGenerate.AddInSection(pdftable, objSection);
            pdfGenerate.NewSectionPage(objSection);
      
        }

    }
}
