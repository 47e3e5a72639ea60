/*
 * Produces the day-work labour price table section: a title, the project name and code, then a
 * six-column table of labour items followed by a total row. TableHeader writes the bold header
 * row. WriteJrglw then scans the children of Dwgcxx/QdXm whose Lb is "4" and reads the JrgBt
 * groups under each one's Jrg element. For every group whose Lb is "1", it writes one row per
 * child element and keeps a running decimal total of the Hj attribute. The total row is written
 * last, and only then is the finished table attached to the section.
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
    class tJRGLW_New
    {
        /// <summary>
        /// The header is written in the bold font set here, and HeaderRows = 1 repeats it on each
        /// page the table spans.
        /// </summary>
        static PdfPTable TableHeader(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9F, Font.BOLD);
            float[] widths_p = new float[] { 2, 5, 2, 2, 2, 2 };
            PdfPTable headerTable = pdfGenerate.CreatePDFTable(6, widths_p);

            headerTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("编号");
            pdfGenerate.AddToCell2("子目名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("暂定数量");
            pdfGenerate.AddToCell2("单价");
            pdfGenerate.AddToCell2("合价");

            return headerTable;
        }

        public static void WriteJrglw(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("计日工劳务单价表", 1, globalCache.chap);
            //基本信息
            pdfGenerate.SetFont("宋体", 18F, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "计日工劳务单价表"), section);
            pdfGenerate.SetFont("宋体", 9F);

            Phrase p = pdfGenerate.CreatePhrase("工程名称：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "(" + globalCache.strDwgcBH + ")");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(p, c), section);


            //表格
            PdfPTable headerTable = TableHeader(pdfGenerate);

            // Regular weight for the data rows that follow the header.
            pdfGenerate.SetFont("宋体", 9F);

            XmlNode Node_node = globalCache.doc_temp.SelectSingleNode("Dwgcxx/QdXm");

            decimal zjj = 0;
            // Every child of QdXm is cast to XmlElement, so a non-element child there would stop
            // the report.
            foreach (XmlNode btnode in Node_node.ChildNodes)
            {
                XmlElement node_qdbt = (XmlElement)btnode;
                if (node_qdbt.GetAttribute("Lb") == "4")
                {
                    foreach (XmlElement node_Jrgbt in btnode.SelectNodes("Jrg/JrgBt"))
                    {
                        if (node_Jrgbt.GetAttribute("Lb") == "1")
                        {
                            // Six cells per labour item, matching the six header columns in order.
                            foreach (XmlElement node_Jrgmx in node_Jrgbt.ChildNodes)
                            {
                                pdfGenerate.AddToCell2(node_Jrgmx.GetAttribute("Bh"));
                                pdfGenerate.AddToCell2_Left(node_Jrgmx.GetAttribute("Name"),1,1);
                                pdfGenerate.AddToCell2(node_Jrgmx.GetAttribute("Dw"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_Jrgmx.GetAttribute("Sl")),1,1);
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_Jrgmx.GetAttribute("Dj")), 1, 1);
                                // An empty Hj adds 0; non-numeric text makes Convert.ToDecimal
                                // throw. The running total is built from the raw attribute values.
                                zjj += Convert.ToDecimal(node_Jrgmx.GetAttribute("Hj") == "" ? "0" : node_Jrgmx.GetAttribute("Hj"));
                                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(node_Jrgmx.GetAttribute("Hj")), 1, 1);
                            }

                        }
                    }
                }
            }
            // A label spanning five columns plus one amount cell make up the six-column total row.
            // Rounding to two places away from zero gives 7.125 → 7.13 rather than the 7.12 of
            // banker's rounding.
            pdfGenerate.AddToCell2("合计",1,5);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(zjj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            // Attaching after the total row means the section receives the complete table; the
            // page break then closes the section.
            pdfGenerate.AddInSection(headerTable, section);

            //分页
            pdfGenerate.NewSectionPage(section);

        }
    }
}
