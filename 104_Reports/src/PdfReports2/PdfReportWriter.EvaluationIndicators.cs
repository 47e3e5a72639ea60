/*
 * Renders the evaluation indicator summary chapter of a PDF from an XML dataset: a titled section,
 * the project name, then a six-column table closed by a total row. Each Table6 record opens a
 * group row, and its Table7 records (matched by PARENTID) and their nested Table9 children are
 * emitted through AddIndicatorRows. The isYLXDE flag selects both the header variant and whether
 * ZCSZYZ or ZDFSZYZ supplies values and the total.
 */
using System;
using System.Data;
using System.Xml;
using Alvorio.ZTB.Core;
using Microsoft.Practices.EnterpriseLibrary.Data;

using System.Resources;
using iTextSharp.text;
using iTextSharp.text.pdf;
namespace PdfReports2
{
    public partial class PdfReportWriter
    {
        private static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("FT_HT", 9, 1);
            // Relative widths sum to 13, so the second and third columns each take 3/13 of the
            // table width and the first takes 1/13.
            float[] widths = new float[] { 1f, 3f, 3f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            // iTextSharp repeats the first row on each page the table spans; the six header cells
            // that follow match the six width entries.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("Column 1");
            pdfGenerate.AddToCell2("Column 2");
            pdfGenerate.AddToCell2("Column 3");
            pdfGenerate.AddToCell2("Column 4");
            pdfGenerate.AddToCell2("Column 5");
            pdfGenerate.AddToCell2("ZYNR");
            return table;
        }

        /// <summary>
        /// Same layout as CreateTable; only the fourth and fifth header labels differ.
        /// </summary>
        private static PdfPTable CreateYlxdTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("FT_HT", 9, 1);
            float[] widths = new float[] { 1f, 3f, 3f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("Column 1");
            pdfGenerate.AddToCell2("Column 2");
            pdfGenerate.AddToCell2("Column 3");
            pdfGenerate.AddToCell2("Column 4 (YLXD)");
            pdfGenerate.AddToCell2("Column 5 (YLXD)");
            pdfGenerate.AddToCell2("ZYNR");
            return table;
        }

        /// <summary>
        /// 综合评标标指标体系
        /// </summary>
        public static void WriteSummarySection(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache,bool isYLXDE)
        {
            // 创建指定章
            Section sec = pdfGenerate.CreateSection("综合评标指标体系", 1, globalCache.chap);
            
            pdfGenerate.SetFont("FT_HT", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "综合评标指标体系"), sec);

            pdfGenerate.SetFont("FT_HT", 9);

            Phrase phrase = pdfGenerate.CreatePhrase("工程项目标段名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), sec);

            #region 表格内容

            PdfPTable pdfTable = null;
            if(isYLXDE)
                pdfTable = CreateYlxdTable(pdfGenerate);
            else
                pdfTable = CreateTable(pdfGenerate);

            System.Xml.XmlNodeList nodes5 = globalCache.doc_temp.SelectNodes("/DataSet/Table7");
            decimal df0 = 0;
            nodes5 = globalCache.doc_temp.SelectNodes(@"/DataSet/Table6");
            // Each Table6 record becomes an unnumbered group row with its Scale text in the second
            // column and the other five cells blank.
            for (int nIndex5 = 0; nIndex5 < nodes5.Count; nIndex5++)//评标因素子项
            {
                XmlNode node5 = nodes5[nIndex5];
                XmlElement element5 = (XmlElement)node5;

                pdfGenerate.SetFont("FT_HT", 9, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(element5.GetAttribute("Scale"), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");

                // Numbering restarts at 1 for each group; AddIndicatorRows increments it only for
                // rows it prints.
                rowNumber = 1;
                foreach (XmlElement element6 in globalCache.doc_temp.SelectNodes(@"/DataSet/Table7[@PARENTID='" + element5.GetAttribute("ZYSXMXID") + @"']"))
                {
                    AddIndicatorRows(pdfGenerate, element6,isYLXDE);
                    // Only direct Table7 matches marked RightAnswer are summed, whether or not
                    // AddIndicatorRows printed them; nested Table9 children never add to the
                    // total, and an empty attribute counts as 0.
                    if(element6.GetAttribute("ZYNR")=="RightAnswer"){
                        if (isYLXDE)
                            df0 += PdfWriterDialog.GlobalCache.ToDecimal(element6.GetAttribute("ZCSZYZ") == "" ? "0" : element6.GetAttribute("ZCSZYZ"));
                        else
                            df0 += PdfWriterDialog.GlobalCache.ToDecimal(element6.GetAttribute("ZDFSZYZ") == "" ? "0" : element6.GetAttribute("ZDFSZYZ"));
                    }
                }
            }
            #endregion


            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2("总计：");
            pdfGenerate.AddToCell2_Right("", 1, 1);

            // Example: values 1.005 and 2 give df0 = 3.005, which rounds away from zero to 3.01
            // and lands in the fourth column, under the indicator values.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(df0, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);

            pdfGenerate.AddInSection(pdfTable, sec);

            pdfGenerate.NewSectionPage(sec);

        }
        static int rowNumber = 1;
        /// <summary>
        /// Prints a six-cell row only when ZYNR is listed in shownContents, then recurses
        /// depth-first into Table9 children, so each child follows its parent and continues the
        /// shared rowNumber; a child can print even when its parent does not.
        /// </summary>
        static void AddIndicatorRows(PDFGenerate pdf, XmlElement element, bool isYLXDE) {
            string[] shownContents = {"中化规格型物参数"};
            if (Array.IndexOf(shownContents, element.GetAttribute("ZYNR")) >= 0) {
                pdf.SetFont("FT_HT", 9);
                pdf.AddToCell2((rowNumber++).ToString());
                pdf.AddToCell2_Left(element.GetAttribute("ZYSXMC"), 1, 1);
                pdf.AddToCell2_Left("", 1, 1); if (isYLXDE)pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("ZCSZYZ")), 1, 1); else pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("ZDFSZYZ")), 1, 1);
                pdf.AddToCell2_Left("", 1, 1);
                pdf.AddToCell2_Left(element.GetAttribute("ZYNR"), 1, 1);
            }
            foreach (XmlElement element7 in element.SelectNodes(@"Table9"))
            {
                AddIndicatorRows(pdf, element7, isYLXDE);
            }

        }
    }
}
