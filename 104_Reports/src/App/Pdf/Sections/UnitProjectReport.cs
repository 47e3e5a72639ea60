/*
 * Builds the 进入估算表 PDF section: a title, the unit project's number and name, and a five-column
 * table listing each 作业项 unit under a 单项工程 node with 专业 0, together with that unit's child items.
 * WriteJrg writes every row cell by cell through the shared PDFGenerate object, five cells per
 * row. Each unit therefore yields a heading row, one row per child element and a closing 汇总 row.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.SQLite;
using System.Windows.Forms;
using System.Xml;

namespace App.Pdf.Sections
{
    /// <summary>
    /// 进入估算表
    /// </summary>
    public class UnitProjectReport
    {
        /// <summary>
        /// Creates the five-column table with relative widths 1:4:2:2:2 and writes its heading
        /// cells in column order; HeaderRows is left unset here.
        /// </summary>
        private static PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            pdf.SetFont("华文仿宋", 9f, 1);
            float[] widths = new float[]
            {
                1f,
                4f,
                2f,
                2f,
                2f
            };
            PdfPTable result = pdf.CreatePDFTable(5, widths);
            pdf.AddToCell2("项目编码");
            pdf.AddToCell2("专业名称");
            pdf.AddToCell2("工程量");
            pdf.AddToCell2("单位");
            pdf.AddToCell2("备注");
            return result;
        }

        public static void WriteJrg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("进入估算表", 1, globalCache.chap);
            pdfGenerate.SetFont("华文仿宋", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "进入估算表"), section);
            pdfGenerate.SetFont("华文仿宋", 9f);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位工程编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "单位工程名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, ""), section);
            PdfPTable pdfPTable = UnitProjectReport.CreateHeaderTable(pdfGenerate);
            pdfGenerate.SetFont("华文仿宋", 9f);
            // The // prefix matches 单项工程 nodes anywhere in the document, and only their direct 作业项
            // children are taken; when nothing matches, no body rows are written.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("//单位工程[@类别='单项工程'and @专业='0']/单位工程[@类别='作业项']");
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlElement xmlElement = (XmlElement)xmlNodeList[i];
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("项目编码"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("专业名称"), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // The loop variable is typed XmlElement, so the foreach casts each child and
                // throws InvalidCastException on a text or comment node.
                foreach (XmlElement xmlElement2 in xmlElement.ChildNodes)
                {
                    pdfGenerate.AddToCell2(xmlElement2.GetAttribute("项目编码"));
                    pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("专业名称"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("工程量"), 1, 1);
                    pdfGenerate.AddToCell2(xmlElement2.GetAttribute("单位"));
                    pdfGenerate.AddToCell2_Left(xmlElement2.GetAttribute("备注"), 1, 1);
                }
                // The closing row carries only the unit name with 汇总 appended; no quantity is
                // totalled.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("专业名称") + "汇总", 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
            }
            pdfGenerate.AddInSection(pdfPTable, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
