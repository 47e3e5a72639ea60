/*
 * Builds one section of a PDF report: a titled summary table whose rows come from XML nodes in
 * globalCache.doc_temp. WriteJrg writes a heading and a compiling-unit line into a new section and
 * gets a six-column table from CreateTable. It then walks the selected nodes, writing a header
 * row, one row per child and a footer with the children's summed rates. Cells are added one after
 * another through pdfGenerate, so each row must fill exactly six column slots. The finished table
 * goes into the section, and NewSectionPage is then called on it.
 */
using System;
using Alvorio.ZTB.Core;

namespace App.Reports2
{
    public class DrawingReportWriter
    {
        /// <summary>
        /// Sets a 9-point font and builds a six-column table with relative widths, so the name
        /// column is four times as wide as the sequence column. HeaderRows = 1 makes the first row
        /// repeat on every page. The six header cells are added through pdfGenerate, not through
        /// mytable.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(PDFGenerate.BF, 9);
            float[] tableWidth = { 1f, 4f, 2f, 3f, 3f, 3f };
            iTextSharp.text.pdf.PdfPTable mytable = pdfGenerate.CreatePDFTable(6, tableWidth);
            mytable.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("费用名称");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("费率");
            pdfGenerate.AddToCell2("单价（元）");
            pdfGenerate.AddToCell2("合计（元）");
            return mytable;
        }

        public static void WriteJrg(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("投标工程项目造价汇总表", 1, globalCache.chap);

            // The title is set in 18-point bold. The font is reset to 9 right after, so the later
            // text and table cells are not drawn at title size.
            pdfGenerate.SetFont(PDFGenerate.BF, 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标工程项目造价汇总表"), section);
            pdfGenerate.SetFont(PDFGenerate.BF, 9);

            iTextSharp.text.Phrase phrase1 = pdfGenerate.CreatePhrase("编制单位:"); 
            // The unit name and unit number are joined by "--" after the label.
            iTextSharp.text.Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "--" + globalCache.strDwgcBH + "(企业公章)");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, chunk1), section);


            iTextSharp.text.pdf.PdfPTable table = CreateTable(pdfGenerate);
            // Selects every element child of the project items whose type attribute is 'yj'. Each
            // selected element's own type attribute picks its row layout below.
            System.Xml.XmlNodeList  NodeList =globalCache.doc_temp.SelectNodes("标段信息/单项工程列表/单项工程[@type='yj']/*");
            decimal total = 0;
            for (int i = 0; i < NodeList.Count; i++)
            {
                // Reset for each node, so each footer shows only the sum of that node's children.
                // Nodes in the else branch leave it at zero.
                decimal amount = 0;
                System.Xml.XmlNode node = NodeList[i];
                System.Xml.XmlElement element = (System.Xml.XmlElement)node;

                if (element.GetAttribute("type").ToString() == "P")
                {
                    pdfGenerate.AddToCell2(element.GetAttribute("xh"));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("mc"),1,1);
                    // Four empty cells fill the node's header row out to six columns.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    foreach (System.Xml.XmlNode childNode in node.ChildNodes)
                    {
                        System.Xml.XmlElement childElement = (System.Xml.XmlElement)childNode;
                        pdfGenerate.AddToCell2(childElement.GetAttribute("xh"));
                        pdfGenerate.AddToCell2_Left(childElement.GetAttribute("费用名称"),1,1);
                        pdfGenerate.AddToCell2(childElement.GetAttribute("单位"));
                        // An empty rate counts as 0 in the sum: rates "10.5", "" and "2" give
                        // 12.5. A non-numeric rate makes Convert.ToDecimal throw a
                        // FormatException. The cell on the next line still shows the raw
                        // attribute.
                        amount += System.Convert.ToDecimal(childElement.GetAttribute("费率") == "" ? "0" : childElement.GetAttribute("费率"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("费率")),1,1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                    }

                    // The label spans five columns and the node's sum fills the sixth, so the row
                    // still totals six columns.
                    pdfGenerate.AddToCell2("合计", 1, 5);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount.ToString()),1,1);
                }
                else if (element.GetAttribute("type").ToString() == "S")
                {
                    pdfGenerate.AddToCell2(element.GetAttribute("xh"));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("mc"),1,1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    foreach (System.Xml.XmlNode childNode in node.ChildNodes)
                    {
                        System.Xml.XmlElement childElement = (System.Xml.XmlElement)childNode;
                        pdfGenerate.AddToCell2(childElement.GetAttribute("xh"));
                        pdfGenerate.AddToCell2_Left(childElement.GetAttribute("费用名称"),1,1);
                        pdfGenerate.AddToCell2(childElement.GetAttribute("单位"));
                        amount += System.Convert.ToDecimal(childElement.GetAttribute("费率") == "" ? "0" : childElement.GetAttribute("费率"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("费率")),1,1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                    }

                    // Same layout as the "P" branch. Only the footer label differs.
                    pdfGenerate.AddToCell2("小计", 1, 5);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount.ToString()),1,1);
                }
                else
                    if (element.GetAttribute("type").ToString() == "H")
                {
                    pdfGenerate.AddToCell2(element.GetAttribute("xh"));
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("mc"),1,1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    foreach (System.Xml.XmlNode childNode in node.ChildNodes)
                    {
                        System.Xml.XmlElement childElement = (System.Xml.XmlElement)childNode;
                        pdfGenerate.AddToCell2(childElement.GetAttribute("xh"));
                        pdfGenerate.AddToCell2_Left(childElement.GetAttribute("费用名称"),1,1);
                        pdfGenerate.AddToCell2(childElement.GetAttribute("单位"));
                        amount += System.Convert.ToDecimal(childElement.GetAttribute("费率") == "" ? "0" : childElement.GetAttribute("费率"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(childElement.GetAttribute("费率")),1,1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                    }

                    // Same layout again, with its own footer label.
                    pdfGenerate.AddToCell2("合计(含甲供)", 1, 5);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(amount.ToString()),1,1);
                }
                else
                {
                    // Any other type gets a single row: sequence and name joined by a dash across
                    // five columns, plus one blank cell. Its amount stays 0.
                    pdfGenerate.AddToCell2_Left(element.GetAttribute("xh") + "-" + element.GetAttribute("mc"),1,5);
                    pdfGenerate.AddToCell2("");
                }
                // The grand total is the sum of the P, S and H footer amounts.
                total += amount;
            }
            pdfGenerate.AddToCell2("总   计", 1, 5);
            // Unlike the other sums, this cell is added with AddToCell2 rather than
            // AddToCell2_Right.
            pdfGenerate.AddToCell2(PDFGenerate.ConvertJE(total.ToString()));
            // The table is added to the section only after every row has been written.
            pdfGenerate.AddInSection(table,section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
