/*
 * Writes a section that lists summary rows from globalCache.doc_temp in a six-column table.
 * WriteRcjhz selects the gclRcjhz nodes that carry a ZJHLXMC attribute and walks that same list
 * three times. Each pass keeps only the nodes whose BMLXMC equals one fixed string, prints them,
 * and follows them with a subtotal row. A running grand total collects all three passes and is
 * printed last; then the table goes into the section and NewSectionPage is called. Nodes whose
 * BMLXMC matches none of the three strings are neither printed nor counted.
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
    public class RcjhzSectionWriter
    {
        #region 人材机汇总
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static iTextSharp.text.pdf.PdfPTable GetCLJ(PDFGenerate pdfWriter)
        {
            pdfWriter.SetFont("宋体", 9);
            // There are six relative widths for six columns, and the name column is twice as wide
            // as each of the others.
            float[] columnWidths = new float[] {2f, 4f, 2f, 2f, 2f, 2f };
            iTextSharp.text.pdf.PdfPTable table2 = pdfWriter.CreatePDFTable(6, columnWidths);
            // HeaderRows = 1 makes iTextSharp repeat the header row on every page the table spans.
            table2.HeaderRows = 1;
            pdfWriter.AddToCell2("工料编码");
            pdfWriter.AddToCell2("名称");
            pdfWriter.AddToCell2("预算价(元)");
            pdfWriter.AddToCell2("市场价(元)");
            pdfWriter.AddToCell2("价差/单价(元)");
            pdfWriter.AddToCell2("备注");
            return table2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteRcjhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            Section sec3_0 = pdfGenerate.CreateSection("3/材料(工程设备)暂估单价汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "3/材料(工程设备)暂估单价汇总表"), sec3_0);
            pdfGenerate.SetFont("宋体", 9);
            Phrase p3_5 = pdfGenerate.CreatePhrase("招标范围：");
            Chunk c3_5 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "，项目编码" + globalCache.strDwgcBH + "相应的工程量清单及招标控制价投标范围内的全部工作内容。");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p3_5, c3_5), sec3_0);
            iTextSharp.text.pdf.PdfPTable table2 = GetCLJ(pdfGenerate);

            // The predicate only requires ZJHLXMC to be present, whatever its value; the split by
            // category happens in the loops below.
            XmlNodeList rcj_summarys = globalCache.doc_temp.SelectNodes("/tb_content/gclRcjhz/tb_node[@ZJHLXMC]");

            // RGF is the grand total fed by all three passes, while CLF, JXF and ZCF each hold the
            // sum of one pass, so before rounding RGF = CLF + JXF + ZCF.
            decimal RGF = 0;
            decimal CLF = 0;
            decimal JXF = 0;
            decimal ZCF = 0;
            for (int i2 = 0; i2 < rcj_summarys.Count; i2++)
            {
                XmlNode rcj_summary2_3 = rcj_summarys[i2];
                XmlElement rcj_summary3_5 = (XmlElement)rcj_summary2_3;
                if (rcj_summary3_5.GetAttribute("BMLXMC") == "人材机抗磨损钻头")
                {
                    // HJSLHJ is read once for the pass subtotal and once for the grand total. An
                    // empty value counts as zero, and a non-numeric one makes Convert.ToDecimal
                    // throw.
                    CLF += Convert.ToDecimal(rcj_summary3_5.GetAttribute("HJSLHJ") == "" ? "0" : rcj_summary3_5.GetAttribute("HJSLHJ"));
                    RGF += Convert.ToDecimal(rcj_summary3_5.GetAttribute("HJSLHJ") == "" ? "0" : rcj_summary3_5.GetAttribute("HJSLHJ"));
                    // Each matching node becomes one six-cell row: the code, a name built as
                    // DWGCMC>XMMC, the unit, the two prices through ConvertJE, and HJSLHJ in the
                    // last column.
                    pdfGenerate.AddToCell2(rcj_summary3_5.GetAttribute("BMMCGG"));
                    pdfGenerate.AddToCell2_Left(rcj_summary3_5.GetAttribute("DWGCMC") + ">" + rcj_summary3_5.GetAttribute("XMMC"), 1, 1); //工料名称
                    pdfGenerate.AddToCell2(rcj_summary3_5.GetAttribute("DW"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcj_summary3_5.GetAttribute("BASEPRICE")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcj_summary3_5.GetAttribute("MARKETPRICE")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcj_summary3_5.GetAttribute("HJSLHJ")), 1, 1);
                }
            }
            // This is the subtotal row for the first pass: a blank cell, the label, the unit 元,
            // two blanks, then CLF rounded half away from zero to two places, six cells in all.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("一、人工费", 1, 1); //项目名称
            pdfGenerate.AddToCell2("元");
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(CLF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The second pass over the same node list keeps only the nodes whose BMLXMC equals 人工;
            // their amounts go into JXF and RGF.
            for (int i2 = 0; i2 < rcj_summarys.Count; i2++)
            {
                XmlNode rcj_summary2_3 = rcj_summarys[i2];
                XmlElement rcj_summary3_5 = (XmlElement)rcj_summary2_3;
                if (rcj_summary3_5.GetAttribute("BMLXMC") == "人工")
                {
                    JXF += Convert.ToDecimal(rcj_summary3_5.GetAttribute("HJSLHJ") == "" ? "0" : rcj_summary3_5.GetAttribute("HJSLHJ"));
                    RGF += Convert.ToDecimal(rcj_summary3_5.GetAttribute("HJSLHJ") == "" ? "0" : rcj_summary3_5.GetAttribute("HJSLHJ"));
                    pdfGenerate.AddToCell2(rcj_summary3_5.GetAttribute("BMMCGG"));
                    pdfGenerate.AddToCell2_Left(rcj_summary3_5.GetAttribute("DWGCMC") + ">" + rcj_summary3_5.GetAttribute("XMMC"), 1, 1); //工料名称
                    pdfGenerate.AddToCell2(rcj_summary3_5.GetAttribute("DW"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcj_summary3_5.GetAttribute("BASEPRICE")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcj_summary3_5.GetAttribute("MARKETPRICE")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcj_summary3_5.GetAttribute("HJSLHJ")), 1, 1);
                }
            }
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("二、暂估材料费合计", 1, 1); //项目名称
            pdfGenerate.AddToCell2("元");
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(JXF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The third pass keeps the nodes whose BMLXMC equals 机械运杂费; their amounts go into ZCF
            // and RGF.
            for (int i2 = 0; i2 < rcj_summarys.Count; i2++)
            {
                XmlNode rcj_summary2_3 = rcj_summarys[i2];
                XmlElement rcj_summary3_5 = (XmlElement)rcj_summary2_3;
                if (rcj_summary3_5.GetAttribute("BMLXMC") == "机械运杂费")
                {
                    ZCF += Convert.ToDecimal(rcj_summary3_5.GetAttribute("HJSLHJ") == "" ? "0" : rcj_summary3_5.GetAttribute("HJSLHJ"));
                    RGF += Convert.ToDecimal(rcj_summary3_5.GetAttribute("HJSLHJ") == "" ? "0" : rcj_summary3_5.GetAttribute("HJSLHJ"));
                    pdfGenerate.AddToCell2(rcj_summary3_5.GetAttribute("BMMCGG"));
                    pdfGenerate.AddToCell2_Left(rcj_summary3_5.GetAttribute("DWGCMC") + ">" + rcj_summary3_5.GetAttribute("XMMC"), 1, 1); //工料名称
                    pdfGenerate.AddToCell2(rcj_summary3_5.GetAttribute("DW"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcj_summary3_5.GetAttribute("BASEPRICE")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcj_summary3_5.GetAttribute("MARKETPRICE")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(rcj_summary3_5.GetAttribute("HJSLHJ")), 1, 1);
                }
            }
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("三、机械运杂费", 1, 1); //项目名称
            pdfGenerate.AddToCell2("元");
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(ZCF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // Each total is rounded on its own, so the grand total can differ from the sum of the
            // printed subtotals. Raw 1.005 and 1.005 print as 1.01 and 1.01, while RGF, at 2.010,
            // prints as 2.01.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("合计", 1, 1); //项目名称
            pdfGenerate.AddToCell2("元");
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(RGF, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(table2, sec3_0);
            pdfGenerate.NewSectionPage(sec3_0);
        }
        #endregion
    }
}
