/*
 * Renders a 清标项目 PDF section by scanning the direct children of the 数据项目 node and picking out four
 * fee elements by local name. Their amounts are written as fixed five-column rows, followed by a
 * total. An empty 金额 attribute counts as 0, and any other non-numeric text makes Convert.ToDecimal
 * throw. The grand total adds only the four top-level fee amounts. The two sub-sums under 安全生产费
 * get rows of their own but are not added into it.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.PingBiao.QingBiao;
using System.Windows.Forms;

namespace PdfReports2
{
    public partial class SummaryReportWriter
    {
        private static PdfPTable CreateTable2(PDFGenerate o)
        {
            o.SetFont(BFFont, 9);
            // Relative widths for the five header columns, 1, 4, 2, 2 and 3 parts out of 12.
            float[] f = new float[] { 1, 4, 2, 2, 3 };

            PdfPTable table2 = o.CreatePDFTable(5, f);
            table2.HeaderRows = 1;
            o.AddToCell2("标项号");
            o.AddToCell2("预算控制项目");
            o.AddToCell2("相对费率(%)");
            o.AddToCell2("控制值");
            o.AddToCell2("备注");
            return table2;
        }

        public static void WriteQtxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section stageSection = pdfGenerate.CreateSection("清标项目", 1, globalCache.chap);
            pdfGenerate.SetFont(BFFont, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "清标项目"), stageSection);
            pdfGenerate.SetFont(BFFont, 9);
            Phrase prase = pdfGenerate.CreatePhrase("单位工程：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(prase, chunk), stageSection);
            PdfPTable tpTable2 = CreateTable2(pdfGenerate);
            // sum adds the amount of every matched element, while each per-fee variable is
            // overwritten. With two 设计费 elements of 10 and 20, sum gets 30 but the 设计费 row shows
            // 20.
            decimal sum = 0;
            decimal sum_jjfy = 0;
            decimal sum_anfy = 0;
            decimal sum_sgfy = 0;
            decimal sum_jgfy = 0;
            decimal sum_qt1 = 0;
            decimal sum_qt2 = 0;
            XmlNode nd_temp = globalCache.ReadNode_Temp("/工程信息文件/其它信息/数据项目");
            foreach (XmlNode rItem in nd_temp.ChildNodes)
            {
                // Every child of 数据项目 is cast to XmlElement, so the node is expected to hold only
                // element children.
                XmlElement bx = (XmlElement)rItem;
                if (bx.LocalName == "设计费")
                {
                    sum += Convert.ToDecimal(bx.GetAttribute("金额") == "" ? "0" : bx.GetAttribute("金额"));
                    sum_jjfy = Convert.ToDecimal(bx.GetAttribute("金额") == "" ? "0" : bx.GetAttribute("金额"));
                }
                else if (bx.LocalName == "安全生产费")
                {
                    // Both sub-sums restart for each 安全生产费 element. The queries below search the
                    // whole document, so each pass recomputes the same totals.
                    sum_qt1 = 0;
                    sum_qt2 = 0;
                    sum += Convert.ToDecimal(bx.GetAttribute("金额") == "" ? "0" : bx.GetAttribute("金额"));
                    sum_anfy = Convert.ToDecimal(bx.GetAttribute("金额") == "" ? "0" : bx.GetAttribute("金额"));
                    // The path starts with '/', so it is evaluated from the document root rather
                    // than from bx. It collects the 其它费用 children of every 安全生产费 element in the
                    // document.
                    XmlNodeList node_temps1 = bx.SelectNodes("/工程信息文件/其它信息/数据项目/安全生产费/安全生产费_其它费用");
                    if (node_temps1 != null)
                    {
                        foreach (XmlNode rd in node_temps1)
                        {
                            XmlElement rd1 = (XmlElement)rd;
                            sum_qt1 += Convert.ToDecimal(rd1.GetAttribute("金额") == "" ? "0" : rd1.GetAttribute("金额"));
                        }
                    }
                    XmlNodeList node_temps2 = bx.SelectNodes("/工程信息文件/其它信息/数据项目/安全生产费/安全生产费_措施项目费");
                    if (node_temps2 != null)
                    {
                        foreach (XmlNode rd in node_temps2)
                        {
                            XmlElement rd1 = (XmlElement)rd;
                            sum_qt2 += Convert.ToDecimal(rd1.GetAttribute("金额") == "" ? "0" : rd1.GetAttribute("金额"));
                        }
                    }

                }
                else if (bx.LocalName == "电力扰民费")
                {
                    sum += Convert.ToDecimal(bx.GetAttribute("金额") == "" ? "0" : bx.GetAttribute("金额"));
                    sum_sgfy = Convert.ToDecimal(bx.GetAttribute("金额") == "" ? "0" : bx.GetAttribute("金额"));
                }
                else if (bx.LocalName == "建设工程价款结算暂行办法规定费")
                {
                    sum += Convert.ToDecimal(bx.GetAttribute("金额") == "" ? "0" : bx.GetAttribute("金额"));
                    sum_jgfy = Convert.ToDecimal(bx.GetAttribute("金额") == "" ? "0" : bx.GetAttribute("金额"));
                }
            }
            // Each row fills the five columns with a label, the fee name, the rounded amount and
            // two blank cells.
            pdfGenerate.AddToCell2("金额(元)");
            pdfGenerate.AddToCell2_Left("设计费", 1, 1);
            // Amounts are rounded to two places with midpoints away from zero before formatting,
            // so 12.345 becomes 12.35 and -12.345 becomes -12.35.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum_jjfy, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("金额(元)");
            pdfGenerate.AddToCell2_Left("安全生产费", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum_anfy, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("（1）其它费用");
            pdfGenerate.AddToCell2_Left("安全生产费措施费", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum_qt1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("（2）措施项目费");
            pdfGenerate.AddToCell2_Left("安全生产费措施费", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum_qt2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("金额(元)");
            pdfGenerate.AddToCell2_Left("电力扰民费", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum_sgfy, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("金额(元)");
            pdfGenerate.AddToCell2_Left("建设工程价款结算暂行办法规定费", 1, 1);

            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum_jgfy, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The span of 2 plus the amount and two blank cells make up the five columns of the
            // total row.
            pdfGenerate.AddToCell2("合计(元)", 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(sum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The table joins the section only after all rows are written, and the section is
            // passed to NewSectionPage last.
            pdfGenerate.AddInSection(tpTable2, stageSection);
            pdfGenerate.NewSectionPage(stageSection);
        }
    }
}
