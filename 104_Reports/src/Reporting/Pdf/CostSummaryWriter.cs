/*
 * Renders a measure-item section of a PDF report from the QD_GCLQD_INFO element of the cached XML
 * document. The output is a four-column table of order number, code or description, unit and
 * amount, ending in a total row. WriteCsxm1 writes the heading, resets the shared csxmTotalSum and
 * then lets the recursive WriteMeasureRows add the rows and add amounts into that total. The total
 * row is written after the walk, so the reset has to come first.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace Reporting.Pdf
{
    /// <summary>
    /// 注释:《招标工程量清单计价费率书格式(安徽省建设工程计价依据（2012）)》中的安全文明措施费工程量与金额需要手工填写到QD03_CSXMQD表中。(目前公用程序不区分专业，这里不考虑)
    /// </summary>
    public class CostSummaryWriter
    {
        private const string BaseFont_GB = "BaseFont_GB";

        /// <summary>
        /// Running total shared by WriteCsxm1 and WriteMeasureRows. Because it is static, one value
        /// serves all calls, and it is only meaningful between the reset in WriteCsxm1 and the
        /// total row written after the walk.
        /// </summary>
        private static decimal csxmTotalSum = 0;

        /// <summary>
        /// 措施项目表格(Table)
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        private static PdfPTable CreateCsxmTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(BaseFont_GB, 9);
            float[] widths = new float[] { 2f, 5f, 3f, 4f };
            PdfPTable table = pdfGenerate.CreatePDFTable(4, widths);
            // In iTextSharp, a HeaderRows of 1 repeats the column-title row at the top of each
            // page the table spills onto.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目编码及名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("金额");
            return table;
        }

        /// <summary>
        /// 措施项目1
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteCsxm1(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section sectcsxm = pdfGenerate.CreateSection("措施项目", 1, globalCache.chap);
            pdfGenerate.SetFont(BaseFont_GB, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施项目"), sectcsxm);

            pdfGenerate.SetFont(BaseFont_GB, 9);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "                            "), sectcsxm);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工程编号：" + globalCache.strDwgcBH), sectcsxm);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "工 程 名 称：" + globalCache.strDwgcMC), sectcsxm);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "                            "), sectcsxm);

            PdfPTable table = CreateCsxmTable(pdfGenerate);

            pdfGenerate.SetFont(BaseFont_GB, 9);

            csxmTotalSum = 0;
            XmlNode xn1 = globalCache.doc_temp.SelectSingleNode("QD_GCLQD_INFO");

            WriteMeasureRows(pdfGenerate, globalCache, xn1);

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合    计", 1, 2);//[合并]
            // The total is rounded half away from zero to two places before it is formatted, so
            // 12.345 becomes 12.35 rather than the banker's 12.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(csxmTotalSum, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            pdfGenerate.AddInSection(table, sectcsxm);
            pdfGenerate.NewSectionPage(sectcsxm);
        }

        /// <summary>
        /// 招标文件里的措施项目
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <param name="xn1"></param>
        private static void WriteMeasureRows(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, XmlNode xn1)
        {
            foreach (XmlElement xep in xn1.ChildNodes)
            {
                if ("QD_CSXMQD".Equals(xep.LocalName))
                {
                    pdfGenerate.AddToCell2(xep.GetAttribute("ORDERNUM"));
                    pdfGenerate.AddToCell2_Left(xep.GetAttribute("OUTLINECODE"), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("AMOUNT"), 1, 1);

                    // Only a QD_CSXMQD with no child nodes adds its own AMOUNT. A parent's amount
                    // is shown but left out of the sum, because its children are walked next and
                    // add their own amounts, so nothing is counted twice. An empty AMOUNT counts
                    // as 0.
                    if (xep.ChildNodes.Count == 0)
                        csxmTotalSum += Convert.ToDecimal(xep.GetAttribute("AMOUNT") == "" ? "0" : xep.GetAttribute("AMOUNT"));

                    WriteMeasureRows(pdfGenerate, globalCache, xep);
                }
                else
                {
                    // The description joins PROJANAME with an optional base and rate, and each
                    // part is dropped when empty: PROJANAME A, QUNIT B and FACTOR 2.5 give
                    // "A;基数:B;费率:2.5".
                    String rowShuoMing = xep.GetAttribute("PROJANAME");
                    String QUNIT = xep.GetAttribute("QUNIT");
                    String FACTOR = xep.GetAttribute("FACTOR");

                    if (QUNIT != "")
                    {
                        rowShuoMing = rowShuoMing + ";基数:" + QUNIT;
                    }
                    if (FACTOR != "")
                    {
                        rowShuoMing = rowShuoMing + ";费率:" + FACTOR;
                    }

                    pdfGenerate.AddToCell2(xep.GetAttribute("ORDERNUM"));
                    pdfGenerate.AddToCell2_Left(rowShuoMing, 1, 1);
                    pdfGenerate.AddToCell2(xep.GetAttribute("UNIT"));
                    pdfGenerate.AddToCell2_Right(xep.GetAttribute("AMOUNT"), 1, 1);

                    // An element other than QD_CSXMQD always adds its AMOUNT and is not descended
                    // into, so its own children are neither printed nor summed.
                    csxmTotalSum += Convert.ToDecimal(xep.GetAttribute("AMOUNT") == "" ? "0" : xep.GetAttribute("AMOUNT"));
                }
            }
        }
    }
}
