/*
 * Writes the bill-of-quantities safety and civilized construction cost summary as a PDF section: a
 * title, two unit project lines, then a four-column table filled from the Record elements under
 * QA_QDQTFY_WH_3.0 in the cached XML. SetPdfPHeader creates the table on the shared PDFGenerate
 * object, and WriteQtxm appends one row per record plus a recomputed total row.
 */
using System;
using System.Xml;
using System.Runtime.CompilerServices;

namespace Reports.Pdf2
{
    /// <summary> 
    /// 清单安全文明施工费用汇总表(通用) 的摘要说明
    /// </summary>
    public class FilteredReportWriter
    {

        /// <summary>
        /// 设置表头
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable SetPdfPHeader(Alvorio.ZTB.Core.PDFGenerate o)
        {
            o.SetFont(PdfWriterDialog.ConstanStr.SimSun, 9);
            // One relative width per column, matching the column count of 4 passed below.
            float[] newWidths = new float[] { 4f, 5f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable PdfPHeader = o.CreatePDFTable(4, newWidths);
            // Cell calls take no table argument, so these header cells land in the table
            // CreatePDFTable just made.
            o.AddToCell2("费用名称");
            o.AddToCell2("P_ElementText");
            o.AddToCell2("总额（元）");
            o.AddToCell2("备注");
            return PdfPHeader;
        }

        /// <summary>
        /// 清单安全文明施工费用汇总表(通用)
        /// </summary>
        /// <param name="globalCache">全局缓存</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteQtxm(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("清单安全文明施工费用汇总表(通用)", 1, globalCache.chap);
            //标题
            pdfGenerate.SetFont(PdfWriterDialog.ConstanStr.SimSun, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "清单安全文明施工费用汇总表(通用)"), section);
            // Drops back to 9 pt so the lines and table after the 18 pt title use body size.
            pdfGenerate.SetFont(PdfWriterDialog.ConstanStr.SimSun, 9);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "\n"), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位工程名称：（中文）" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位工程名称：（英文）" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "\n"), section);

            //定义pdf表头
            iTextSharp.text.pdf.PdfPTable PdfPTableItem = SetPdfPHeader(pdfGenerate);//table设置在PDFGenerate类

            double jeTotalx = 0.00;

            XmlNodeList xnlist = globalCache.doc_temp.SelectNodes("QA_QDQTFY_WH_3.0/Record");
            for (int xi = 0; xi < xnlist.Count; xi++)
            {
                XmlNode xn = xnlist[xi];
                XmlElement xe = (XmlElement)xn;
                // Rows already marked 合计 are skipped, so the total row written below is the only
                // one.
                if (xe.GetAttribute("BH") != "合计")
                {
                    // Only records whose 由 attribute equals this exact string add to the total;
                    // every other record is still listed but not summed.
                    if (xe.GetAttribute("由") == "定额文件-3.2-样表样式-清单-安全文明施工费用汇总表(通用)-人工")
                    {
                        jeTotalx += Convert.ToDouble(xe.GetAttribute("Total") == "" ? "0" : xe.GetAttribute("Total"));
                    }
                    pdfGenerate.AddToCell2(xe.GetAttribute("MC"));
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("BH"), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute("Total")), 1, 1);
                    pdfGenerate.AddToCell2(xe.GetAttribute("BZ"));
                }
            }

            pdfGenerate.AddToCell2("合计", 1, 2);
            // AwayFromZero rounds a midpoint up in magnitude, so 0.125 becomes 0.13 rather than
            // the banker's 0.12.
            pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(jeTotalx, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");


            // Added only after every row and the total, so the section receives the finished
            // table.
            pdfGenerate.AddInSection(PdfPTableItem, section);

            pdfGenerate.NewSectionPage(section);
        }
    }
}
