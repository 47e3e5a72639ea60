/*
 * Renders a PDF section for the 总承包服务费 entries of the temp document. The section has a title, a
 * line naming the unit project, and a seven-column table. WriteDetailList gets the header from
 * CreateTable2, then writes one seven-cell row per matching element and a closing total row
 * through the same PDFGenerate instance.
 */
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.PingBiao.QingBiao;
using System.Windows.Forms;

namespace PdfReports2
{
    public partial class DetailListReportWriter
    {
        private static PdfPTable CreateTable2(PDFGenerate o)
        {
            o.SetFont(BFFont, 9);
            // These are relative widths, one per column, so the project-item column gets 4 of 15
            // parts and the number column gets 1.
            float[] f = new float[] { 1, 4, 2, 2, 2, 2, 2 };

            PdfPTable table2 = o.CreatePDFTable(7, f);
            // Marks the first row as the header, which iTextSharp repeats on each page the table
            // spans.
            table2.HeaderRows = 1;
            o.AddToCell2("标项号");
            o.AddToCell2("预算控制项目");
            o.AddToCell2("总工程量");
            o.AddToCell2("自带材料工程量");
            o.AddToCell2("总价(元)");
            o.AddToCell2("自带材料费(%)");
            o.AddToCell2("相对费率(%)");
            return table2;
        }

        public static void WriteDetailList(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section stageSection = pdfGenerate.CreateSection("总承包服务费", 1, globalCache.chap);
            pdfGenerate.SetFont(BFFont, 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "总承包服务费"), stageSection);
            // The font is set on the generator before each element is created, so the title is
            // built at size 18 and the size drops back to 9 before the unit line and the table.
            pdfGenerate.SetFont(BFFont, 9);
            Phrase prase = pdfGenerate.CreatePhrase("单位工程：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "（" + globalCache.strDwgcBH + "）");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(prase, chunk), stageSection);
            PdfPTable tpTable2 = CreateTable2(pdfGenerate);
            // When nothing matches, the table holds only the header and the total row.
            XmlNodeList node_temps = globalCache.doc_temp.SelectNodes("/工程信息文件/其它信息/数据项目/总承包服务费");
            for (int i = 0; i < node_temps.Count; ++i)
            {
                XmlNode rItem = node_temps[i];
                XmlElement bx = (XmlElement)rItem;
                pdfGenerate.AddToCell2(bx.GetAttribute("标项号"));
                pdfGenerate.AddToCell2_Left(bx.GetAttribute("预算控制项目"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(bx.GetAttribute("总工程量")), 1, 1);
                pdfGenerate.AddToCell2_Left(bx.GetAttribute("自带材料工程量"), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
                pdfGenerate.AddToCell2_Right("", 1, 1);
            }


            // The span of 6 plus the one cell after it fill all seven columns of the total row.
            pdfGenerate.AddToCell2("合计(元)", 1, 6);

            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddInSection(tpTable2, stageSection);
            pdfGenerate.NewSectionPage(stageSection);
        }
    }
}
