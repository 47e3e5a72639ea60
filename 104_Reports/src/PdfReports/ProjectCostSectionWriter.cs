/*
 * Builds the PDF section for main materials and service fees. It writes a heading, the
 * single-project name and number line, and a six-column goods table whose rows come from
 * root/rows/row in globalCache.doc_temp. The section follows the same pattern as the other section
 * writers: set the font on pdfGenerate, create the table, append cells in column order, add the
 * table to the section, then start a new page. No sum is computed, so the total row is left blank.
 */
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
	public class ProjectCostSectionWriter
	{
        /// <summary>
        /// Creates the six-column table with a repeating bold header. The weights 1:4:2:2:2:2 give
        /// the name column the most width.
        /// </summary>
        private static PdfPTable Creat_Zcbfwf_Table(PDFGenerate pdfGenerate)
        {

            pdfGenerate.SetFont("宋体", 9f, 1);
            float[] values = new float[6]
            {
                1f,
                4f,
                2f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(6, values);
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("货物名称");
            pdfGenerate.AddToCell2("品牌/型号");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价（元）");
            pdfGenerate.AddToCell2("总价（元）");
            return pdfPTable;
        }

        public static void WriteCostSection(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {

            Section section = pdfGenerate.CreateSection("主材及服务费（请在主材及服务费框架协议金额调整表上体现）", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主材及服务费（请在主材及服务费框架协议金额调整表上体现）"), section);
            pdfGenerate.SetFont("宋体", 9f);
            iTextSharp.text.Phrase element = pdfGenerate.CreatePhrase("单项工程名称:");
            Chunk element2 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                                  编号:" + globalCache.strDwgcBH + "       ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(element, element2), section);
            PdfPTable element3 = Creat_Zcbfwf_Table(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9f);
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("root/rows/row");
            // Each row fills exactly six cells. The c2 value goes through ConvertJE and is
            // right-aligned, c3 is left-aligned, and the last two cells stay empty.
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlElement xmlElement = (XmlElement)xmlNodeList[i];
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("rowno"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("c1"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("c2")), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("c3"), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
            }

            // The label cell with arguments 1, 5 and one empty cell make up the closing row. No
            // amount is written into it.
            pdfGenerate.AddToCell2("合计：", 1, 5);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(element3, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
