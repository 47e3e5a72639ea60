/*
 * Builds a PDF section listing issue items from the cached XML as a five-column table with a
 * closing total. WriteQtxm picks the section title from Jsfs and writes an intro line naming the
 * project. It then takes the header-only table from CreateQbhzTable. Each wt node under
 * /tbbjb/other becomes a top-level row, a sub-row numbered under the latest top-level row, or
 * nothing, depending on its wtlb attribute. Only some top-level rows add their xrts value to the
 * total, which is written last before the table is placed in the section.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace PdfReports2
{
    /// <summary>
    /// 开标结论【清标汇总】
    /// </summary>
    public class ItemListReportWriter
    {
        /// <summary>
        /// wtlb value whose nodes are left out of the table entirely, neither numbered nor
        /// totalled.
        /// </summary>
        private const string HiddenCategory = "hidden";

        /// <summary>
        /// Sets a regular 9pt font that is never changed afterwards, so headers, data and total
        /// rows all share it. The widths 1:4:2:2:3 give the second column a third of the table
        /// width.
        /// </summary>
        private static PdfPTable CreateQbhzTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("微软雅黑", 9f);
            //数据表格
            float[] widths = { 1f, 4f, 2f, 2f, 3f };
            PdfPTable table = pdfGenerate.CreatePDFTable(5, widths);//表格样式

            table.HeaderRows = 1;//表头重复

            //表头,表格内容水平垂直居中
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("问题项");
            pdfGenerate.AddToCell2("是否涉及整改");
            pdfGenerate.AddToCell2("是否否决投标");
            pdfGenerate.AddToCell2("备注");

            return table;
        }
        /// <summary>
        /// 清标汇总
        /// </summary>
        /// <param name="pdfGenerate">PDF生成类</param>
        public static void WriteQtxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, string Jsfs)
        {
            XmlNodeList lstCompany;
            Section section = null;
            // Jsfs equal to "1" selects the first titles; any other value, null included, takes
            // the else branch, which passes one title to CreateSection and prints another as the
            // heading.
            if (Jsfs == "1")
            {
                section = pdfGenerate.CreateSection("其他问题", 1, globalCache.chap);
                pdfGenerate.SetFont("微软雅黑", 18f, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其他问题"), section);
            }
            else
            {
                section = pdfGenerate.CreateSection("其他与技术漏（错）项的问题", 1, globalCache.chap);
                pdfGenerate.SetFont("微软雅黑", 18f, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其他细微偏差项"), section);
            }

            pdfGenerate.SetFont("微软雅黑", 9f);
            iTextSharp.text.Phrase phrase1 = pdfGenerate.CreatePhrase("");
            iTextSharp.text.Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "项目的相关投标人情况如下：");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section);

            PdfPTable table = CreateQbhzTable(pdfGenerate);

            //填充数据
            lstCompany = globalCache.doc_temp.SelectNodes("/tbbjb/other/wt");

            // i numbers top-level rows and j numbers sub-rows under the latest of them; both start
            // at 1.
            decimal total = 0;
            int i = 1;
            int j = 1;
            for (int num = 0; num < lstCompany.Count; num++)
            {
                XmlNode node = lstCompany[num];
                XmlElement xmlEmt = (XmlElement)node;
                string attr_wtlb = xmlEmt.GetAttribute("wtlb");
                // Example: wtlb values 1, 3, 3, 2, hidden, 7 give rows numbered 1, 1.1, 1.2, 2,
                // none, 3, and the total row gets 4. Only the rows numbered 1 and 2 add to the
                // total.
                switch (attr_wtlb)
                {
                    case "1":
                    case "2":
                    case "21":
                        {
                            // Restarting j makes the next sub-row under this item number from .1
                            // again.
                            j = 1;
                            pdfGenerate.AddToCell2((i++).ToString());

                            pdfGenerate.AddToCell2_Left(xmlEmt.GetAttribute("Content"), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEmt.GetAttribute("xrts")), 1, 1);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Left(xmlEmt.GetAttribute("bz"), 1, 1);
                            // An empty or missing xrts counts as 0, and non-numeric text throws
                            // FormatException.
                            total += System.Convert.ToDecimal((xmlEmt.GetAttribute("xrts") == "" ? "0" : xmlEmt.GetAttribute("xrts")));
                            break;
                        }
                    case "3":
                    case "23":
                        {
                            // i was already advanced past the parent, so i - 1 is the parent's
                            // number; a sub-row that comes before any top-level row prints as 0.1.
                            pdfGenerate.AddToCell2((i - 1) + "." + (j++));

                            pdfGenerate.AddToCell2_Left(xmlEmt.GetAttribute("Content"), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEmt.GetAttribute("xrts")), 1, 1);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Left(xmlEmt.GetAttribute("bz"), 1, 1);
                            break;
                        }
                    case HiddenCategory:
                        {
                            break;
                        }
                    default:
                        {
                            // Any other wtlb, including an empty or missing one, is numbered like
                            // a top-level row but is not added to the total.
                            j = 1;
                            pdfGenerate.AddToCell2((i++).ToString());

                            pdfGenerate.AddToCell2_Left(xmlEmt.GetAttribute("Content"), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlEmt.GetAttribute("xrts")), 1, 1);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2_Left(xmlEmt.GetAttribute("bz"), 1, 1);
                            break;
                        }
                }
            }
            // The total row continues the top-level sequence and writes five cells to complete the
            // five-column row.
            pdfGenerate.AddToCell2((i++).ToString());
            pdfGenerate.AddToCell2_Left("合计", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(total.ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            //加表格
            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }
    }
}
