/*
 * Builds the PDF section for the 安全文明措施费计算表 from the JBinfo child elements of the given XML
 * element. It writes a title and the project number and name from globalCache, then fills a
 * seven-column table. Each JBinfo element gives one item row, except the one whose CELL_VALUE is
 * "0", which supplies the figure for a closing total row. The font and cells go through
 * PDFGenerate's current state, so each SetFont call and each cell write must stay in the order
 * shown.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace Reports.Tables
{
    /// <summary>
    /// 安全文明措施费计算表
    /// </summary>
    public class DetailSectionWriter
    {
        /// <summary>
        /// Sets the bold header font, creates a seven-column table with relative widths
        /// 2:4:2:2:2:2:3, and writes the header as its first row.
        /// </summary>
        static PdfPTable CreatePDFTableAqwm(PDFGenerate pdfGenerate)
        {
            // 表格字体。
            pdfGenerate.SetFont("SimHei", 10, Font.BOLD);
            // 表格列宽
            float[] widths = { 2f, 4f, 2f, 2f, 2f, 2f, 3f };
            // 创建一个带表头的Table
            PdfPTable table1 = pdfGenerate.CreatePDFTable(7, widths);
            table1.HeaderRows = 1; //设置数据表格头一行为重复条件
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价（元）");
            pdfGenerate.AddToCell2("合价（元）");
            pdfGenerate.AddToCell2("附注");
            return table1;

        }
        /// <summary>
        /// 写入“安全文明措施费计算表”。
        /// </summary>
        public static void WriteDetailSection(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, XmlElement element)
        {
            // 创建“安全文明措施费计算表”章节
            Section sec = pdfGenerate.CreateSection("安全文明措施费计算表", 1, globalCache.chap);

            pdfGenerate.SetFont("SimHei", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "安全文明措施费计算表"), sec);
            pdfGenerate.SetFont("SimHei", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, ""), sec);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, "项目编号：" + globalCache.strDwgcBH), sec);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, "项目名称：" + globalCache.strDwgcMC), sec);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, ""), sec);

            // The header builder leaves the bold font set, so the 9-point regular font is set
            // again below before the data cells.
            PdfPTable table0 = CreatePDFTableAqwm(pdfGenerate);
            // 数据。
            pdfGenerate.SetFont("SimHei", 9);
            XmlNodeList nodeList = element.SelectNodes("JBinfo");
            decimal dHj;
            dHj = 0;
            for (int iLoop = 0; iLoop < nodeList.Count; iLoop++)
            {
                XmlElement Node = (XmlElement)nodeList[iLoop];
                // An element whose CELL_VALUE is "0" writes no cells. Its 合价 becomes the total, an
                // empty value counts as 0, and if several such elements appear the last one wins.
                // A non-numeric value throws FormatException.
                if (Node.GetAttribute("CELL_VALUE") == "0")
                {
                    dHj = Convert.ToDecimal((Node.GetAttribute("合价")) == "" ? "0" : Node.GetAttribute("合价"));
                }
                else
                {
                    // Seven cells are written per element, in the same order as the seven header
                    // columns, so each row stays aligned.
                    pdfGenerate.AddToCell2(Node.GetAttribute("cell_x_name"));
                    pdfGenerate.AddToCell2_Left(Node.GetAttribute("Fill_tip"), 1, 1);
                    pdfGenerate.AddToCell2(Node.GetAttribute("Fill_jldw"));
                    // Quantity, unit price and amount are formatted by ConvertJE and
                    // right-aligned. The remark is left-aligned.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Node.GetAttribute("Fill_sl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Node.GetAttribute("Fill_dj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Node.GetAttribute("合价")), 1, 1);
                    pdfGenerate.AddToCell2_Left(Node.GetAttribute("Fill_fzms"), 1, 1);
                }
            }
            // The total row also has seven cells: 合计 sits under 名称 and the total sits under 合价.
            // When no total element exists, the total shows 0.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dHj.ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

            // The table goes into the section only after every row has been written.
            pdfGenerate.AddInSection(table0, sec);
            pdfGenerate.NewSectionPage(sec);
        }

        
    }
}
