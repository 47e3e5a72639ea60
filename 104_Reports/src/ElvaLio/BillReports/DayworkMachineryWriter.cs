/*
 * Builds a PDF section for the day-work machinery price table from the cached XML document: a
 * title, the project name and code, then a six-column table of items and their total. TableHeader
 * sets a bold font and writes the header row. WriteJrgjx then walks the children of Dwgcxx/QdXm,
 * writes one row per detail element under the qualifying JrgBt groups, sums their Hj amounts and
 * appends a total row. Fonts and cells are written through pdfGenerate rather than to the table
 * object, so the order of SetFont and AddToCell2 calls decides both styling and column placement.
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
    class DayworkMachineryWriter
    {
        /// <summary>
        /// Bold 9pt is set before the six header cells so they take it. HeaderRows = 1 makes that
        /// row repeat when the table breaks across pages.
        /// </summary>
        static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9F, Font.BOLD);
            float[] widths_p = new float[] { 2, 5, 2, 3, 3, 2 };
            PdfPTable headerTable = pdfGenerate.CreatePDFTable(6, widths_p);

            headerTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("编号");
            pdfGenerate.AddToCell2("子目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("暂定数量(小时)");
            pdfGenerate.AddToCell2("单价(元/小时)");
            pdfGenerate.AddToCell2("合价(元)");

            return headerTable;
        }

        public static void WriteJrgjx(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("计日工施工机械单价表", 1, globalCache.chap);
            //基本信息
            pdfGenerate.SetFont("宋体", 18F, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "计日工施工机械单价表"), section);
            pdfGenerate.SetFont("宋体", 9F);

            Phrase p = pdfGenerate.CreatePhrase("工程名称：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), section);


            //表格
            PdfPTable headerTable = TableHeader(pdfGenerate);

            // Returns to regular weight so the detail rows are not bold.
            pdfGenerate.SetFont("宋体", 9F);

            // Expects Dwgcxx/QdXm to exist and every child of it to be an element, because each
            // child is cast to XmlElement.
            XmlNode Node_node = globalCache.doc_temp.SelectSingleNode("Dwgcxx/QdXm");

            decimal zjj = 0;
            foreach (XmlNode btnode in Node_node.ChildNodes)
            {
                XmlElement node_qdbt = (XmlElement)btnode;
                if (node_qdbt.GetAttribute("Lb") == "4")
                {
                    foreach (XmlElement node_Jrgbt in btnode.SelectNodes("Jrg/JrgBt"))
                    {
                        if (node_Jrgbt.GetAttribute("Lb") == "3")
                        {
                            // Each detail element writes exactly six cells, one per header column;
                            // dropping or adding a call would shift every later cell into the
                            // wrong column.
                            foreach (XmlElement node_Jrgmx in node_Jrgbt.ChildNodes)
                            {
                                pdfGenerate.AddToCell2(node_Jrgmx.GetAttribute("Bh"));
                                pdfGenerate.AddToCell2_Left(node_Jrgmx.GetAttribute("Name"),1,1);
                                pdfGenerate.AddToCell2(node_Jrgmx.GetAttribute("Dw"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_Jrgmx.GetAttribute("Sl")), 1, 1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_Jrgmx.GetAttribute("Dj")), 1, 1);
                                // An empty Hj counts as 0. Any other non-numeric text makes
                                // Convert.ToDecimal throw and stops the report. The sum uses the
                                // raw attribute, not the formatted text shown in the cell.
                                zjj += Convert.ToDecimal(node_Jrgmx.GetAttribute("Hj") == "" ? "0" : node_Jrgmx.GetAttribute("Hj"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_Jrgmx.GetAttribute("Hj")), 1, 1);
                            }

                        }
                    }
                }
            }
            // The label spans five columns so that it and the amount cell together fill one
            // six-column row. Rounding away from zero turns a sum of 12.345 into 12.35, where the
            // default banker's rounding would give 12.34.
            pdfGenerate.AddToCell2("合计",1,5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zjj, 2, MidpointRounding.AwayFromZero).ToString()),1,1);

            // The table is attached only after every row is written. The section then ends with a
            // page break.
            pdfGenerate.AddInSection(headerTable, section);

            //分页
            pdfGenerate.NewSectionPage(section);

        }
    }
}
