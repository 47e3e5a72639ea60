/*
 * Builds one PDF section for the other project fees of an equipment installation job. It writes a
 * heading, a line with the single-project name and number from globalCache, and a five-column
 * table with one row per root/rows/row element of globalCache.doc_temp. The amounts in those rows
 * are summed into a closing total row. Font settings live on pdfGenerate and apply to whatever is
 * created next, so each SetFont call must come before the text it styles.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Xml;
using Alvorio.PingBiao.QingBiao;
using Alvorio.PingBiao.QingBiao.WinCore;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using log4net;

namespace PdfReports
{
	public partial class AmountSectionWriter
	{
        /// <summary>
        /// Builds the bold header row of the five-column table; the column weights 1:4:2:2:3 set
        /// relative widths.
        /// </summary>
        private static PdfPTable Creat_Zlje_Table(PDFGenerate pdfGenerate)
        {

            pdfGenerate.SetFont("宋体", 9f, 1);
            float[] values = new float[5]
            {
                1f,
                4f,
                2f,
                2f,
                3f
            };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(5, values);
            // HeaderRows = 1 makes iTextSharp repeat the header row at the top of each page the
            // table spans.
            pdfPTable.HeaderRows = 1;
            // The cells are added through pdfGenerate without passing the table, so they must
            // follow CreatePDFTable and come before the body rows.
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("项目");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("金额（元）");
            pdfGenerate.AddToCell2("备注");

            return pdfPTable;
        }

        public static void WriteZlje(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {

            Section section = pdfGenerate.CreateSection("设备安装工程其他项目费（预留金等其他费用，进行项目计算和报价）", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "设备安装工程其他项目费（预留金等其他费用，进行项目计算和报价）"), section);
            pdfGenerate.SetFont("宋体", 9f);
            iTextSharp.text.Phrase element = pdfGenerate.CreatePhrase("单项工程名称:");
            Chunk element2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                                  编号:" + globalCache.strDwgcBH + "       ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(element, element2), section);
            PdfPTable element3 = Creat_Zlje_Table(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9f);
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("root/rows/row");
            decimal num = 0m;
            // Each row writes five cells in order (rowno, c1, c2, c3, c5), which matches the five
            // columns; c4 is not read.
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlElement xmlElement = (XmlElement)xmlNodeList[i];
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("rowno"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("c1"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("c2"));
                // An empty c3 counts as 0.00 in the total. Any other text must parse as a decimal,
                // or Convert.ToDecimal throws and the section is not finished.
                num += Convert.ToDecimal((xmlElement.GetAttribute("c3") == "") ? "0.00" : xmlElement.GetAttribute("c3"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("c3")), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("c5"), 1, 1);
            }
            pdfGenerate.AddToCell2("合计：", 1, 3);
            // AwayFromZero rounds a midpoint upward in size, so a sum of 12.345 becomes 12.35
            // rather than the banker's 12.34.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            // The table is placed only after all its rows are added, and NewSectionPage closes the
            // section.
            pdfGenerate.AddInSection(element3, section);
            pdfGenerate.NewSectionPage(section);
        }

    }
}
