/*
 * Writes one section of a PDF report: a heading, a line with the project name and number taken
 * from globalCache, and then a nine-column table. The table rows come from the children of
 * /root/CSXM1_ShuJu in globalCache.doc_temp. Each top-level element yields one row, and each of
 * its child elements yields a further row beneath it with the name column left empty. The table is
 * added to the section only after every row has been written, and then NewSectionPage is called on
 * that section.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using iTextSharp;
using System.Xml;
using Alvorio.ZTB.Core;
using ElvaLio;

namespace PdfReports2
{
    /// <summary>
    /// 报价清标(招标控制价,审定价)数据导出
    /// </summary>
    public class CsxmReportOne
    {
        /// <summary>
        /// Sets a 9pt font and creates the nine-column table. The relative widths 1,4,4,4,2,2,2,2,2
        /// sum to 23, so the serial column takes 1/23 of the width. The nine header cells that
        /// follow make up the single header row that HeaderRows = 1 repeats when the table breaks
        /// across pages.
        /// </summary>
        private static PdfPTable getMCol(PDFGenerate o)
        {
            o.SetFont(PDFEncoding.get(), 9f);
            float[] widths = { 1, 4, 4, 4, 2, 2, 2, 2, 2 };
            PdfPTable table = o.CreatePDFTable(9, widths);
            table.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("项目名称");
            o.AddToCell2("备注");
            o.AddToCell2("金额(元)");

            o.AddToCell2("人工费");
            o.AddToCell2("材料费");
            o.AddToCell2("机械费");

            o.AddToCell2("单位造价指标");
            o.AddToCell2("各占建安费");
            return table;
        }

        /// <summary>
        /// 导出单项工程工程费用
        /// </summary>
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            #region 一、写入单项工程费用
            Section section1 = pdfGenerate.CreateSection("五、建安工程费用", 1, globalCache.chap);

            pdfGenerate.SetFont(PDFEncoding.get(), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "五、建安工程费用"), section1);

            // The 18pt title has already been created, so switching back to 9pt here affects only
            // the project line and the table that follow.
            pdfGenerate.SetFont(PDFEncoding.get(), 9f);

            Phrase phrase1 = pdfGenerate.CreatePhrase("项目工程名称:");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "        项目工程编号:" + globalCache.strDwgcBH);

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section1);

            PdfPTable table1 = getMCol(pdfGenerate);

            // SelectSingleNode returns null when the path is missing, and reading ChildNodes would
            // then throw. An empty node gives a table with only the header row.
            XmlNode childList = globalCache.doc_temp.SelectSingleNode("/root/CSXM1_ShuJu");
            decimal dwzjzb = 0;
            foreach (XmlNode node in childList.ChildNodes)
            {
                // The cast throws for any child that is not an element, such as a comment.
                XmlElement myXe = (XmlElement)node;

                // Each row takes nine cells, one per column created in getMCol. Adding or dropping
                // a cell shifts every following row out of its columns.
                pdfGenerate.AddToCell2(myXe.GetAttribute("xh"));
                pdfGenerate.AddToCell2(myXe.GetAttribute("xmmc"));
                pdfGenerate.AddToCell2_Left(myXe.GetAttribute("bz"));
                pdfGenerate.AddToCell2_Left(myXe.GetAttribute("f1"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(myXe.GetAttribute("jgk")));

                dwzjzb += Convert.ToDecimal(myXe.GetAttribute("dwzjzb") == "" ? "0" : myXe.GetAttribute("dwzjzb"));
                pdfGenerate.AddToCell2_Right("");
                pdfGenerate.AddToCell2_Right("");
                pdfGenerate.AddToCell2_Right("");
                pdfGenerate.AddToCell2_Left(myXe.GetAttribute("px"));

                // Each child is also cast to XmlElement. Its row keeps the parent's layout but
                // leaves the name column empty.
                foreach (XmlElement _myXe in node.ChildNodes)
                {
                    pdfGenerate.AddToCell2(_myXe.GetAttribute("xh"));
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(_myXe.GetAttribute("bz"));
                    pdfGenerate.AddToCell2_Left(_myXe.GetAttribute("f1"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(_myXe.GetAttribute("jgk")));
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Right("");
                    pdfGenerate.AddToCell2_Left(_myXe.GetAttribute("px"));
                }
            }

            // The table is added after the loop, so it already holds every row when it enters the
            // section.
            pdfGenerate.AddInSection(table1, section1);
            pdfGenerate.NewSectionPage(section1);
            #endregion
        }
    }
}
