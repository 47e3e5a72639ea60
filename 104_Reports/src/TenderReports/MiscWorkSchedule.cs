/*
 * Renders a priced table of miscellaneous work items from XML into a PDF section. Rows come from
 * each group node under the Lxgz path: a group heading row, one row per child item, and a subtotal
 * row. The group amounts are summed into a grand total row. The cell calls pass no table, so they
 * rely on state held in the PDFGenerate instance after CreatePDFTable. Every row must supply
 * exactly eight cells to stay aligned with the header.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ElvaLio;
namespace TenderReports
{

    public class MiscWorkSchedule
    {

        /// <summary>
        /// Creates the eight-column table in a bold 10-point font and fills its first row with the
        /// column captions, in the same order the data rows use.
        /// </summary>
        private static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 10, Font.BOLD);
            // Relative widths: the name column is four times the serial-number column, and the
            // other six are twice as wide.
            float[] withs = new float[8] { 1f, 4f, 2f, 2f,2f,2f,2f,2f };
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(8, withs);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("型号规格");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("暂定数量");
            pdfGenerate.AddToCell2("单价（元）");
            pdfGenerate.AddToCell2("合价（元）");
            pdfGenerate.AddToCell2("备注");
            return pdfPTable;
        }

        /// <summary>
        /// Writes the title, the contract number and the project name, then the table, into a new
        /// section under the cached chapter, and then starts a new page.
        /// </summary>
        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("零星工作项目计价表", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph((int)PDFGenerate.ALIGN.CENTER, "零星工作项目计价表"), section);
            pdfGenerate.SetFont("宋体", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph((int)PDFGenerate.ALIGN.LEFT, " "), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph((int)PDFGenerate.ALIGN.LEFT, "合同编号：" + globalCache.strDwgcBH), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph((int)PDFGenerate.ALIGN.LEFT, "工程名称：" + globalCache.strDwgcMC), section);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph((int)PDFGenerate.ALIGN.LEFT, " "), section);
            PdfPTable pdfPTable = MiscWorkSchedule.TableHeader(pdfGenerate);
            // Restores the regular 9-point font after the bold header.
            pdfGenerate.SetFont("宋体", 9);

            XmlNodeList nodeLst = globalCache.ReadNodes("/JingJiBiao/Gcxx/Lxgz/LxgzBt");
            decimal temp = new decimal(0);
            for (int j1 = 0; j1 < nodeLst.Count; j1++)
            {
                XmlNode lxgzNd = nodeLst[j1];

                XmlElement lxgzItem = (XmlElement)lxgzNd;

                pdfGenerate.AddToCell2(lxgzItem.GetAttribute("Xh"));
                pdfGenerate.AddToCell2_Left(lxgzItem.GetAttribute("Mc"), 1, 1);
                // GetAttribute returns an empty string when no such attribute exists, so these six
                // calls pad the group heading row to eight cells.
                pdfGenerate.AddToCell2(lxgzItem.GetAttribute(""));
                pdfGenerate.AddToCell2(lxgzItem.GetAttribute(""));
                pdfGenerate.AddToCell2(lxgzItem.GetAttribute(""));
                pdfGenerate.AddToCell2(lxgzItem.GetAttribute(""));
                pdfGenerate.AddToCell2(lxgzItem.GetAttribute(""));
                pdfGenerate.AddToCell2(lxgzItem.GetAttribute(""));
                // The cast in the foreach requires every child node to be an element.
                foreach (XmlElement lxgzNode in lxgzNd.ChildNodes)
                {


                    pdfGenerate.AddToCell2(lxgzNode.GetAttribute("Xh"));

                    pdfGenerate.AddToCell2_Left(lxgzNode.GetAttribute("Mc"), 1, 1);

                    pdfGenerate.AddToCell2(lxgzNode.GetAttribute("Xhgg"));

                    pdfGenerate.AddToCell2(lxgzNode.GetAttribute("Dw"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(lxgzNode.GetAttribute("Zdsl")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(lxgzNode.GetAttribute("Zhdj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(lxgzNode.GetAttribute("Zhhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(lxgzNode.GetAttribute("Bz"), 1, 1);
                }

                pdfGenerate.AddToCell2("");
                // The subtotal row is an empty cell, the label, four empty cells, the group amount
                // and an empty note, which makes eight cells.
                pdfGenerate.AddToCell2_Left(lxgzItem.GetAttribute("Mc") + "小计", 1, 1);
                pdfGenerate.AddToCell2(lxgzItem.GetAttribute(""));
                pdfGenerate.AddToCell2(lxgzItem.GetAttribute(""));
                pdfGenerate.AddToCell2(lxgzItem.GetAttribute(""));
                pdfGenerate.AddToCell2(lxgzItem.GetAttribute(""));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(lxgzItem.GetAttribute("Je")), 1, 1);
                // An empty amount counts as zero, and non-numeric text makes Convert.ToDecimal
                // throw. For example, amounts "120.5", "" and "30" give a total of 150.5.
                temp += Convert.ToDecimal(lxgzItem.GetAttribute("Je") == "" ? "0" : lxgzItem.GetAttribute("Je"));
                pdfGenerate.AddToCell2(lxgzItem.GetAttribute(""));


            }
            // A six-column span plus the total and the note cells completes the row. Math.Round on
            // decimal rounds half to even, so 1.005 gives 1.00.
            pdfGenerate.AddToCell2("合计", 1, 6);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(temp, 2).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(pdfPTable, section);

            pdfGenerate.NewSectionPage(section);

        }

    }
}
