/*
 * Produces the day-work summary section: a title, the project name and code, then a three-column
 * table with one row per day-work group and a final total. Unlike the detail tables, WriteJrg does
 * not filter JrgBt groups by Lb. Every group under a QdXm child whose Lb is "4" gets a row with
 * its name, its Je amount and its Bz remark. The Je values are summed as decimals and rounded for
 * the total row.
 */
using System;
using System.Data.SqlClient;
using iTextSharp.text;
using System.Xml;
using System.Windows.Forms;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;

namespace ElvaLio.BillReports
{
    class tJRG_New
    {
        /// <summary>
        /// Three columns in proportions 4:2:2, with the bold header row repeated on each page.
        /// </summary>
        static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9F, Font.BOLD);
            float[] widths = new float[] { 4,2,2 };
            PdfPTable headerTable = pdfGenerate.CreatePDFTable(3,widths);

            headerTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("金额");
            pdfGenerate.AddToCell2("备注");
            return headerTable;
        }

        public static void WriteJrg(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("计日工汇总表", 1, globalCache.chap);
            //基本信息
            pdfGenerate.SetFont("宋体", 18F, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "计日工汇总表"), section);
            pdfGenerate.SetFont("宋体", 9F);

            Phrase p = pdfGenerate.CreatePhrase("工程名称：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), section);


            //表格
            PdfPTable headerTable = TableHeader(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9F);

            XmlNode Node_node = globalCache.doc_temp.SelectSingleNode("Dwgcxx/QdXm");

            decimal zjj = 0;
            foreach (XmlNode btnode in Node_node.ChildNodes)
            {
                XmlElement node_qdbt = (XmlElement)btnode;
                if (node_qdbt.GetAttribute("Lb") == "4")
                {
                    foreach (XmlElement node_Jrgbt in btnode.SelectNodes("Jrg/JrgBt"))
                    {
                        // Three cells per group, in the same order as the header columns.
                        pdfGenerate.AddToCell2_Left(node_Jrgbt.GetAttribute("Name"), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_Jrgbt.GetAttribute("Je")), 1, 1);
                        // An empty Je is treated as 0; any other non-numeric text throws. The sum
                        // uses the raw values, not the formatted text shown in the cell.
                        zjj += Convert.ToDecimal(node_Jrgbt.GetAttribute("Je") == "" ? "0" : node_Jrgbt.GetAttribute("Je"));
                        pdfGenerate.AddToCell2_Left(node_Jrgbt.GetAttribute("Bz"), 1, 1);
                    }
                }
            }
            // The total row also needs three cells, so the remark column gets an empty cell.
            // Rounding away from zero makes 100.005 → 100.01.
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zjj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(headerTable, section);

            //分页
            pdfGenerate.NewSectionPage(section);

        }
    }
}
