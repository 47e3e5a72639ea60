/*
 * Builds the 投标函及投标函附录 section of a PDF report. WriteXpscl opens a section under globalCache.chap
 * and writes a heading and a project/section-name line. It then fills a six-column table with one
 * row per /Business/ROW element of globalCache.doc_temp. getZhTBData creates the table and its
 * header row. The data cells are then written through the same pdfGenerate object, so the table
 * must exist before the loop, and each row supplies six cells in column order.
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
    public partial class ItemSectionWriter
    {
        #region 分坐 投标函及投标函附录

        /// <summary>
        /// Sets a 9-point header font with the extra flag 1, creates a 6-column table with widths
        /// in the ratio 1:4:4:2:2:2, and writes its six header cells through pdfGenerate. It
        /// returns the table so the caller can fill the rows and add it to the section.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable getZhTBData(Alvorio.ZTB.Core.PDFGenerate p_objPDFGenerate)
        {

            //设置标题字体属性
            p_objPDFGenerate.SetFont(Config.gCommonProperty.FontsPATH[0], 9, 1);
            //报价清单列宽
            float[] fcbwidth = new float[] { 1f, 4f, 4f, 2f, 2f, 2f };
            //报价清单表格
            iTextSharp.text.pdf.PdfPTable tcppricelist = p_objPDFGenerate.CreatePDFTable(6, fcbwidth);
            // iTextSharp repeats this single header row at the top of each page the table runs
            // onto.
            tcppricelist.HeaderRows = 1;

            p_objPDFGenerate.AddToCell2("序号");
            p_objPDFGenerate.AddToCell2("合同段名称");
            p_objPDFGenerate.AddToCell2("项目特征描述");
            p_objPDFGenerate.AddToCell2("不含税的工程费（元）");
            p_objPDFGenerate.AddToCell2("规费（元）");
            p_objPDFGenerate.AddToCell2("不含税的总金额（元）");

            return tcppricelist;
        }

        public static void WriteXpscl(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {
            //设置XML节点
            XmlNodeList xndan;
            ////添加章节信息
            iTextSharp.text.Section section = pdfGenerate.CreateSection("投标函及投标函附录", 1, globalCache.chap);

            //设置标题字体属性
            pdfGenerate.SetFont(Config.gCommonProperty.FontsPATH[0], 18, 1);
            //添加横版章节标题
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标函及投标函附录"), section);

            //设置填空文字属性
            pdfGenerate.SetFont(Config.gCommonProperty.FontsPATH[0], 9);

            //设置文字内容及格式属性
            Phrase p_objXM = pdfGenerate.CreatePhrase("项目名称：");
            // The project name and the section number both come from globalCache and share one
            // line, separated by fixed runs of spaces.
            Chunk p_objirect = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "            标段名称：" + globalCache.strDwgcBH + "    ");//20150622修改内容
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p_objXM, p_objirect), section);

            iTextSharp.text.pdf.PdfPTable tcppricelist = getZhTBData(pdfGenerate);
            //设置标题字体属性
            pdfGenerate.SetFont(Config.gCommonProperty.FontsPATH[0], 9);
            // Each ROW element directly under the Business root gives one table row, and with no
            // ROW elements only the header is written.
            xndan = globalCache.doc_temp.SelectNodes("/Business/ROW");

            // The running row number in the first column starts at 1 and does not depend on the
            // XML content.
            int index = 1;
            for (int i = 0; i < xndan.Count; i++)
            {
                XmlNode nnde = xndan[i];
                XmlElement y = (XmlElement)nnde;

                pdfGenerate.AddToCell2(index++.ToString());
                pdfGenerate.AddToCell2_Left(y.GetAttribute("SJDWMC"), 1, 1);
                pdfGenerate.AddToCell2_Left(y.GetAttribute("XMTZMS"), 1, 1);
                pdfGenerate.AddToCell2(y.GetAttribute("BHSGCF"));
                double a = System.Convert.ToDouble(y.GetAttribute("GF") == "" ? "0" : y.GetAttribute("GF"));
                double dj = System.Convert.ToDouble(y.GetAttribute("BHSGFWZJE") == "" ? "0" : y.GetAttribute("BHSGFWZJE"));
                // GF and BHSGFWZJE are formatted by PDFGenerate.ConvertJE from the raw attribute
                // strings, while BHSGCF above is written as it stands.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(y.GetAttribute("GF")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(y.GetAttribute("BHSGFWZJE")), 1, 1);
            }
            // The table is added to the section only after all rows have been written, and
            // NewSectionPage is then called on the section.
            pdfGenerate.AddInSection(tcppricelist, section);
            pdfGenerate.NewSectionPage(section);
        }
        #endregion
    }
}
