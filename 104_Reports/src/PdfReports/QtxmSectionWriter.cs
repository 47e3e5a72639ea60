/*
 * Builds one section of the PDF report: a heading, a scope sentence naming the project from
 * globalCache, and a five-column table of the gclTzhz nodes in globalCache.doc_temp whose SFSLZB
 * is '1'. WriteQtxm gets the header-only table from GetQTXM2, adds one row per node plus a total
 * row, then puts the table in the section and calls NewSectionPage. Cells are added through the
 * PDFGenerate instance rather than through the table object.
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
    public class QtxmSectionWriter
    {
        #region 其他项目
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable GetQTXM2(PDFGenerate pdfWriter)
        {
            pdfWriter.SetFont("宋体", 9);
            float[] columnWidths = new float[] { 1f, 4f, 2f, 2f, 3f };
            iTextSharp.text.pdf.PdfPTable table2 = pdfWriter.CreatePDFTable(5, columnWidths);
            // HeaderRows = 1 makes iTextSharp repeat the first row, the five header cells below,
            // at the top of each page the table spans.
            table2.HeaderRows = 1;
            pdfWriter.AddToCell2("序号");
            pdfWriter.AddToCell2("项目名称");
            pdfWriter.AddToCell2("计算基数(万元)");
            pdfWriter.AddToCell2("费率（%）");
            pdfWriter.AddToCell2("费用(元)");
            return table2;
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sec2_0 = pdfGenerate.CreateSection("2氏?其他项目费?", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "2氏?其他项目费?"), sec2_0);
            pdfGenerate.SetFont("宋体", 9);
            Phrase p3_5 = pdfGenerate.CreatePhrase("招标范围：");
            Chunk c3_5 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "，项目编码" + globalCache.strDwgcBH + "相应的工程量清单及招标控制价投标范围内的全部工作内容。");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p3_5, c3_5), sec2_0);
            iTextSharp.text.pdf.PdfPTable table2 = GetQTXM2(pdfGenerate);
            XmlNodeList qtxmSummarys = globalCache.doc_temp.SelectNodes("/tb_content/gclTzhz/tb_node[@SFSLZB='1']");
            decimal dec2 = 0;
            for (int i4 = 0; i4 < qtxmSummarys.Count; i4++)
            {
                XmlElement e4_6 = (XmlElement)qtxmSummarys[i4];
                pdfGenerate.AddToCell2(e4_6.GetAttribute("XXH"));
                pdfGenerate.AddToCell2_Left(e4_6.GetAttribute("DWGCMC"), 1, 1); //项目名称
                // IndexOf < 0 means JSXMFL does not contain 安全文明施工费, so only such rows add to the
                // total. An empty JSJE counts as zero, and a non-numeric one makes
                // Convert.ToDecimal throw. Example: JSJE 100 and 200, with the second tagged
                // 安全文明施工费, gives a total of 100.
                if (e4_6.GetAttribute("JSXMFL").IndexOf("安全文明施工费") < 0)
                {
                    dec2 += Convert.ToDecimal(e4_6.GetAttribute("JSJE") == "" ? "0" : e4_6.GetAttribute("JSJE"));
                }
                // Rows whose JSXMFL is exactly 人工费 show a blank base, yet their JSJE was still
                // added to the total above.
                if (e4_6.GetAttribute("JSXMFL") == "人工费") pdfGenerate.AddToCell2_Right("", 1, 1); //计算基数
                else pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(e4_6.GetAttribute("JSJE")), 1, 1); //计算基数
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(e4_6.GetAttribute("BZXX"), 1, 1); //标准
            }
            pdfGenerate.AddToCell2("合计", 1, 2); //序号(合并单元格)
            // With the label spanning two columns, the total lands in the third column, under
            // 计算基数. AwayFromZero turns 12.345 into 12.35 before ConvertJE formats it.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table2, sec2_0);

            pdfGenerate.NewSectionPage(sec2_0);
        }



        #endregion
    }
}
