/*
 * Builds a five-column table of other items in its own chapter section. WriteQtxm writes the title
 * and project line and takes the header row from GetTable. It then lets ProcNode walk the ITEM
 * tree under 其他项目清单表, writing one row per item and adding 值4 to a total passed by ref. The total
 * row is written last, once the recursion has finished.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using System;
using System.Windows.Forms;
using System.Xml;


namespace App.Reporting
{
    public class QtxmReport
    {
        private static PdfPTable GetTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9);
            //第一个参数代表列数,第二个参数代表列宽
            float[] wideth = { 1,4,2,2,3 };//设置5列的宽度比
            PdfPTable pdfPTable = pdfGenerate.CreatePDFTable(5, wideth);
            pdfPTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("名称");
            pdfGenerate.AddToCell2("金额或费率");
            pdfGenerate.AddToCell2("金额或费率计算公式");
            pdfGenerate.AddToCell2("备注");            
            return pdfPTable;

        }

        public static void WriteQtxm(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("其他项目清单", 1, globalCache.chap);

            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "其他项目清单"), section);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("招标项目名称：");
            Chunk chunk1 = pdfGenerate.CreateChunk(globalCache.strDXGCMC + "-" + globalCache.strDwgcMC);

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk1), section);

            PdfPTable table = GetTable(pdfGenerate);


            decimal total = 0;

            System.Xml.XmlNode node = globalCache.ReadNode_Temp("Resyszxmqdb/ITEM/DATA/其他项目清单表/DATA");
            ProcNode(pdfGenerate, globalCache, table, node, ref total);

                // The label spans three columns, so the total sits in the fourth column, under the
                // 值4 values it sums, and the empty cell completes the row of five.
                pdfGenerate.AddToCell2("评标价汇总", 1, 3);
                // Math.Round with no mode rounds halves to even, so 0.125 becomes 0.12, unlike the
                // AwayFromZero rounding in JrgReport.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
            


            

            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Writes each ITEM child of node, then every child of that item, then recurses into each
        /// child, so nesting levels alternate between the outer and inner loop and every depth is
        /// written.
        /// </summary>
        private static void ProcNode(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache, PdfPTable table, System.Xml.XmlNode node, ref decimal total)
        {
            System.Xml.XmlNodeList nodes = node.SelectNodes("ITEM");
            foreach (System.Xml.XmlNode itemNode in nodes)
            {
                System.Xml.XmlElement row = (System.Xml.XmlElement)itemNode;
                pdfGenerate.AddToCell2(row.GetAttribute("值1"));
                pdfGenerate.AddToCell2_Left(row.GetAttribute("值2"), 1, 1);
                pdfGenerate.AddToCell2(row.GetAttribute("值3"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row.GetAttribute("值4")), 1, 1);
                pdfGenerate.AddToCell2_Left(row.GetAttribute("值5"), 1, 1);
                // An empty 值4 counts as 0; any other text that is not a decimal makes
                // Convert.ToDecimal throw and stops the report.
                total = total + Convert.ToDecimal(row.GetAttribute("值4") == "" ? "0" : row.GetAttribute("值4"));
                foreach (System.Xml.XmlNode itemNode2 in itemNode.ChildNodes)
                {
                    // Every child node, not only ITEM ones, must be an element for this cast, and
                    // each one becomes a row.
                    System.Xml.XmlElement row2 = (System.Xml.XmlElement)itemNode2;
                    pdfGenerate.AddToCell2(row2.GetAttribute("值1"));
                    pdfGenerate.AddToCell2_Left(row2.GetAttribute("值2"), 1, 1);
                    pdfGenerate.AddToCell2(row2.GetAttribute("值3"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(row2.GetAttribute("值4")), 1, 1);
                    pdfGenerate.AddToCell2_Left(row2.GetAttribute("值5"), 1, 1);
                    // Child rows whose 值1 contains 开标方式 are shown but left out of the total; rows
                    // reached by the outer loop are always summed.
                    if (row2.GetAttribute("值1").IndexOf("开标方式") < 0)
                    {
                        total = total + Convert.ToDecimal(row2.GetAttribute("值4") == "" ? "0" : row2.GetAttribute("值4"));
                    }
                    // Items nested below a child row are written after that row.
                    ProcNode(pdfGenerate, globalCache, table, itemNode2, ref total);
                }
            }
        }


    }
}
