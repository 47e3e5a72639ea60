/*
 * Builds the subcontract summary chapter of a PDF report. WriteDxhz adds a title and the project
 * name from GlobalCache, then gets the six-column table and its header from createSYTAVIOTable. It
 * then appends one row per 分包信息 node, followed by a 总计 row. Each node's amounts are summed from
 * the 合价 attribute of its 清单项 children, grouped by fbfxType, plus two attributes on the node
 * itself. Cells are added through pdfGenerate one by one in reading order, so the order of those
 * calls decides which column each value lands in.
 */
using PdfWriterDialog;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Runtime.CompilerServices;
using System.Xml;

namespace PdfReports
{
    public partial class SummaryReportWriter
    {
        /// <summary>
        /// Sets the 9-point font and creates the six-column table; HeaderRows = 1 makes iTextSharp
        /// repeat the first row on every page the table spans.
        /// </summary>
        private static PdfPTable createSYTAVIOTable(PDFGenerate pdfGenerate)
        {
            //定义基本表格式
            pdfGenerate.SetFont("黑体", 9f);  //黑体

            float[] width1 = { 1f, 5f, 3f, 3f, 3f, 3f };
            PdfPTable m_pdfptable3 = pdfGenerate.CreatePDFTable(6, width1);
            m_pdfptable3.HeaderRows = 1;


            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("分包名称");
            pdfGenerate.AddToCell2("报价");

            // The nested three-column table forms the header over the last three columns: a 其中
            // cell on top and three category titles beneath it.
            width1 = new float[] { 2f, 2f, 2f };
            PdfPTable m_pdfptableContent1 = pdfGenerate.CreatePDFTable(width1);
            m_pdfptableContent1.AddCell(pdfGenerate.CreateCell2("其中", 1, 3));
            m_pdfptableContent1.AddCell(pdfGenerate.CreateCell2("人工费"));
            m_pdfptableContent1.AddCell(pdfGenerate.CreateCell2("材料费"));
            m_pdfptableContent1.AddCell(pdfGenerate.CreateCell2("技术措施费"));

            // With the three single header cells, this nested cell completes the six-column header
            // row.
            pdfGenerate.AddToCell2(m_pdfptableContent1, 1, 3);

            return m_pdfptable3;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteDxhz(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {

            Chapter chapter = pdfGenerate.CreateChapter("分包一览表");
            pdfGenerate.SetFont("黑体", 18, 1);  //小二号，居中，黑体
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "分包一览表"), chapter);
            pdfGenerate.SetFont("黑体", 9f);  //小五号，黑体

            Phrase ph = pdfGenerate.CreatePhrase("工程名称:");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strXMMC);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(ph, chunk), chapter);

            PdfPTable table3 = createSYTAVIOTable(pdfGenerate);

            XmlNodeList fengbaoNodeList = globalCache.ReadNodes("清单导出文件/分包信息");

            decimal baojiaTotal = 0;
            decimal rengongfeiTotal = 0;
            decimal cailiaofeiTotal = 0;
            decimal jishuTotal = 0;
            // The sequence number starts at 1 and rises once per 分包 node.
            int xh = 1;
            for (int fenbaoIndex = 0; fenbaoIndex < fengbaoNodeList.Count; fenbaoIndex++)
            {
                XmlNode fengbaoNode = fengbaoNodeList[fenbaoIndex];
                XmlElement fengbaoElement = (XmlElement)fengbaoNode;
                pdfGenerate.AddToCell2((xh++).ToString());   //序号 
                pdfGenerate.AddToCell2_Left(fengbaoElement.GetAttribute("分包名称"), 1, 1);
                // The per-node sums are reset for each node, so one node's items never reach the
                // next node's row.
                decimal baojia = 0, rengongfei = 0, cailiaofei = 0, jishufei = 0;
                foreach (XmlNode xmlNode2 in fengbaoNode.SelectNodes("清单项"))
                {
                    XmlElement element2 = (XmlElement)xmlNode2;
                    // Only the three listed fbfxType values are counted; items of any other type
                    // are ignored.
                    if (element2.GetAttribute("fbfxType") == "清单计价")
                    {
                        // A missing or empty 合价 reads as "" and is taken as 0; a non-numeric value
                        // makes Convert.ToDecimal throw and stops the report.
                        baojia += Convert.ToDecimal(element2.GetAttribute("合价") == "" ? "0" : element2.GetAttribute("合价"));
                    }
                    else if (element2.GetAttribute("fbfxType") == "计日工人工费")
                    {
                        rengongfei += Convert.ToDecimal(element2.GetAttribute("合价") == "" ? "0" : element2.GetAttribute("合价"));
                    }
                    if (element2.GetAttribute("fbfxType") == "计日工材料费")
                    {
                        cailiaofei += Convert.ToDecimal(element2.GetAttribute("合价") == "" ? "0" : element2.GetAttribute("合价"));
                    }
                }
                // Adds the node's own 技术措施费 and 指定费用, with empty values taken as 0; for example
                // "120.5" and "" give 120.5.
                jishufei = Convert.ToDecimal(fengbaoElement.GetAttribute("技术措施费") == "" ? "0" : fengbaoElement.GetAttribute("技术措施费")) + Convert.ToDecimal(fengbaoElement.GetAttribute("指定费用") == "" ? "0" : fengbaoElement.GetAttribute("指定费用"));
                // Shown values are rounded half away from zero to two places, so 2.345 shows as
                // 2.35. The totals below add the unrounded values, so they can differ from the sum
                // of the shown rows: two rows of 0.005 each show 0.01, yet their total of 0.010
                // also shows 0.01.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(baojia, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jishufei, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rengongfei, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(cailiaofei, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                baojiaTotal += baojia;
                jishuTotal += jishufei;
                rengongfeiTotal += rengongfei;
                cailiaofeiTotal += cailiaofei;
            }
            // This row is always written; with no 分包 nodes it is the only data row and all its
            // amounts show as zero.
            pdfGenerate.AddToCell2("总计", 1, 2);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(baojiaTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jishuTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(rengongfeiTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(cailiaofeiTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is placed in the chapter before the chapter itself is added to the
            // document.
            pdfGenerate.AddInSection(table3, chapter);
            pdfGenerate.AddInChapter(chapter, true);
        }
    }
}
