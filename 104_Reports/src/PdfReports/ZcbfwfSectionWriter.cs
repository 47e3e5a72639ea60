/*
 * Writes a section with the same heading and scope-sentence layout as the other section writers,
 * followed by a seven-column table of the qtfy nodes in globalCache.doc_temp that carry an
 * FLD_DATE2 attribute. GetQTXM builds the header row, and WriteZcbfwfSection adds one seven-cell
 * row per node and then a total row holding the JSJE sum in the last column. It finishes by
 * placing the table in the section and calling NewSectionPage.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;
using Alvorio.ZTB.Core;
using System.Xml.XPath;
using Alvorio.PingBiao.QingBiao;
using System.Xml.Xsl;
using System.Runtime.CompilerServices;
using ElvaLio;

namespace PdfReports
{
    public class ZcbfwfSectionWriter
    {
        #region 其他项目费-暂列金额、总承包服务费
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable GetQTXM(PDFGenerate pdfWriter)
        {
            pdfWriter.SetFont("宋体", 9);
            float[] columnWidths = new float[] { 1, 4, 2, 2, 2, 2, 2 };
            iTextSharp.text.pdf.PdfPTable table2 = pdfWriter.CreatePDFTable(7, columnWidths);
            // HeaderRows = 1 repeats the header row on each page the table spans.
            table2.HeaderRows = 1;
            pdfWriter.AddToCell2("序号");
            pdfWriter.AddToCell2("项目名称");
            pdfWriter.AddToCell2("单位");
            pdfWriter.AddToCell2("暂定金额（元）");
            pdfWriter.AddToCell2("招标人部位供应的材料（设备）");
            pdfWriter.AddToCell2("服务费比例");
            pdfWriter.AddToCell2("计算基数(万元)");
            return table2;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteZcbfwfSection(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sec2_0 = pdfGenerate.CreateSection("4氏?暂列金额、总承包服务费", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "4氏?暂列金额、总承包服务费"), sec2_0);
            pdfGenerate.SetFont("宋体", 9);
            Phrase p3_5 = pdfGenerate.CreatePhrase("招标范围：");
            Chunk c3_5 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "，项目编码" + globalCache.strDwgcBH + "相应的工程量清单及招标控制价投标范围内的全部工作内容。");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p3_5, c3_5), sec2_0);

            iTextSharp.text.pdf.PdfPTable table2 = GetQTXM(pdfGenerate);
            // Only the presence of FLD_DATE2 is tested, not its value.
            XmlNodeList qtxmSummarys = globalCache.doc_temp.SelectNodes("/tb_content/qtfy/tb_node[@FLD_DATE2]");
            decimal dec2 = 0;
            for (int i4 = 0; i4 < qtxmSummarys.Count; i4++)
            {
                XmlElement e4_6 = (XmlElement)qtxmSummarys[i4];
                pdfGenerate.AddToCell2(e4_6.GetAttribute("XXH"));
                pdfGenerate.AddToCell2_Left(e4_6.GetAttribute("DWGCMC"), 1, 1); //项目名称
                // Each node yields seven cells in this order: XXH, DWGCMC, FYS, BZ, FLD_DATE58,
                // FLD_DATE59 through ConvertFl, and JSJE, one per column.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e4_6.GetAttribute("FYS")), 1, 1);
                pdfGenerate.AddToCell2_Left(e4_6.GetAttribute("BZ"), 1, 1);
                pdfGenerate.AddToCell2_Left(e4_6.GetAttribute("FLD_DATE58"), 1, 1);
                // An empty JSJE counts as zero, and a non-numeric value makes Convert.ToDecimal
                // throw. The same attribute fills the last cell of the row, so the total below
                // sums that column.
                dec2 += Convert.ToDecimal(e4_6.GetAttribute("JSJE") == "" ? "0" : e4_6.GetAttribute("JSJE"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(e4_6.GetAttribute("FLD_DATE59")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e4_6.GetAttribute("JSJE")), 1, 1);
            }
            // The total row also issues seven cells: the label goes second and the rounded sum
            // last, under the same column as each row's JSJE. For example, JSJE 10.125 and 5 give
            // 15.125, which prints as 15.13.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(table2, sec2_0);
            pdfGenerate.NewSectionPage(sec2_0);
        }
        #endregion
    }
}
