/*
 * Builds the 招标答疑文件 section. WriteSummarySection opens a section under globalCache.chap and writes
 * a heading and the project and section names. It then fills a six-column table with one row per
 * /Business/GF351 element of globalCache.doc_temp and ends with a total row. getZhTBData creates
 * the table and writes its header, and the rows are written afterwards through pdfGenerate, six
 * cells each. A local decimal keeps the running sum of BZT for the total.
 */
using System;
using System.Windows.Forms;
using iTextSharp.text;
using iTextSharp.text.pdf;
using themeForm;
using System.Xml;
using Alvorio.ZTB.DBHelper;
using Alvorio.ZTB.Core;

namespace PdfReports2
{
    public partial class SummarySectionWriter
    {
        /// <summary>
        /// Sets a 9-point header font, creates a 6-column table with widths in the ratio
        /// 1:4:2:2:2:2, writes the six header cells, and returns the table for the caller to fill.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable getZhTBData(Alvorio.ZTB.Core.PDFGenerate p_objPDFGenerate)
        {

            //设置标题字体属性
            p_objPDFGenerate.SetFont(Config.gCommonProperty.FontsPATH[0], 9, 1);
            //报价清单列宽
            float[] fcbwidth = new float[] { 1f, 4f, 2f, 2f, 2f, 2f };
            //报价清单表格
            iTextSharp.text.pdf.PdfPTable tcppricelist = p_objPDFGenerate.CreatePDFTable(6, fcbwidth);
            // iTextSharp repeats this one header row on each page the table spans.
            tcppricelist.HeaderRows = 1;

            p_objPDFGenerate.AddToCell2("序号");
            p_objPDFGenerate.AddToCell2("项目名称");
            p_objPDFGenerate.AddToCell2("X");
            p_objPDFGenerate.AddToCell2("Y");
            p_objPDFGenerate.AddToCell2("原点距离");
            p_objPDFGenerate.AddToCell2("备注");//添加顶头字段

            return tcppricelist;
        }

        /// <summary>
        /// 招标答疑文件
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteSummarySection(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            ////添加章节信息
            iTextSharp.text.Section section = pdfGenerate.CreateSection("招标答疑文件", 1, globalCache.chap);

            //设置标题字体属性
            pdfGenerate.SetFont(Config.gCommonProperty.FontsPATH[0], 18, 1);
            //添加横版章节标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "招标答疑文件"), section);

            //设置填空文字属性
            pdfGenerate.SetFont(Config.gCommonProperty.FontsPATH[0], 9);

            //设置文字内容及格式属性
            Phrase p_objXM = pdfGenerate.CreatePhrase("项目名称：");
            Chunk p_objirect = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "            标段名称：" + globalCache.strDwgcBH + "    ");//20150622修改内容
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p_objXM, p_objirect), section);

            iTextSharp.text.pdf.PdfPTable tcppricelist = getZhTBData(pdfGenerate);
            //设置标题字体属性
            pdfGenerate.SetFont(Config.gCommonProperty.FontsPATH[0], 9);
            // Only GF351 elements directly under the Business root are read, so an empty list
            // leaves just the header and a total of 0.
            XmlNodeList xndan = globalCache.doc_temp.SelectNodes("/Business/GF351");

            // Holds the sum of the BZT attribute over all rows. It is a decimal, so adding amounts
            // such as 0.1 and 0.2 gives exactly 0.3.
            decimal dj;
            dj = 0;
            for (int i = 0; i < xndan.Count; i++)
            {
                XmlNode c = xndan[i];
                XmlElement y = (XmlElement)c;
                // The row number here comes from the XH attribute, not from a counter.
                pdfGenerate.AddToCell2(y.GetAttribute("XH"));
                pdfGenerate.AddToCell2_Left(y.GetAttribute("YL"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(y.GetAttribute("GFFWFDJDX")), 1, 1);
                pdfGenerate.AddToCell2_Left(y.GetAttribute("GFFWFBZ"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(y.GetAttribute("YBZT")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(y.GetAttribute("BZT")), 1, 1);
                // A blank BZT counts as 0, and a non-numeric value makes Convert.ToDecimal throw a
                // FormatException. For example, BZT values 100.125 and 50 make dj 150.125.
                dj += Convert.ToDecimal(y.GetAttribute("BZT") == "" ? "0" : y.GetAttribute("BZT"));
            }
            //合计
            pdfGenerate.AddToCell2("合计", 1, 5);
            // Rounds the sum to 2 places with ties away from zero, so 150.125 becomes 150.13
            // rather than the banker's 150.12. The result is then formatted with ConvertJE like
            // the row amounts.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(tcppricelist, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
