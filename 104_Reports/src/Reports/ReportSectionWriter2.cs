/*
 * Writes the 资格预审公告 section: a heading, the unit-work code and name line, and a seven-column table
 * of sections ending with a contract-price total. WriteReportSection builds the header through
 * ConfigTableBidTitle and walks the 单位工程 children. It hands each 大标段 element to WriteZygczg_1,
 * which recurses through nested bqc and bqb elements. The row number and running total pass by ref
 * through every level, so numbering continues across branches.
 */
using System;

using System.Xml;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.OracleClient;
using BaseObject;
using 
System.Security.Cryptography;
using Utility;
using iTextSharp.text.pdf;
using iTextSharp.text;

using Alvorio.ZTB.Core;
using PdfWriterDialog;
namespace Reports
{
    public class ReportSectionWriter2
    {
       
        #region Private Methods
           

        /// <summary>
        /// Sets the 9-point table font, then creates a 7-column table with widths in the ratio
        /// 1:3:3:2:2:2:2 and adds the seven header cells in column order. HeaderRows = 1 makes
        /// iTextSharp repeat that first row on each page the table spans.
        /// </summary>
        private static PdfPTable ConfigTableBidTitle(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("/font/simkai.ttf,1", 9);
            float[] relativeWidths = new float[] { 1, 3, 3, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, relativeWidths);
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("标段编号");
            pdfGenerate.AddToCell2("标段名称");
            pdfGenerate.AddToCell2("签约合同价（万元）");
            pdfGenerate.AddToCell2("质量");
            pdfGenerate.AddToCell2("工期");
            pdfGenerate.AddToCell2("备注");
            return table;
        }
        

        /// <summary>
        /// 资格预审公告
        /// </summary>
        public static void WriteReportSection(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlDocument xmlDanWeiGCDoc)
            {

            Section section = pdfGenerate.CreateSection("资格预审公告", 1, globalCache.chap);
            pdfGenerate.SetFont("/font/simkai.ttf,1", 18, 1);
                pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "资格预审公告"), section);
                pdfGenerate.SetFont("/font/simkai.ttf,1", 9);
                Phrase phrase = pdfGenerate.CreatePhrase("单位工程编号(标段编号)：");
                // The code and name share one chunk, separated by a run of spaces.
                Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcBH + "           " + globalCache.strDwgcMC + " (单位工程编号(标段编号))");
                pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

                PdfPTable table = ConfigTableBidTitle(pdfGenerate);

                // Only direct children of the 单位工程 element are examined; children whose 内容 is not
                // 大标段 are skipped.
                XmlNodeList nodeList = xmlDanWeiGCDoc.SelectSingleNode("单位工程").ChildNodes;

                decimal total = 0;

                // Row numbers start at 1 and are shared with every recursive call through ref.
                int i = 1;
                foreach (XmlNode node in nodeList)
                {
                    XmlElement xe = (XmlElement)node;

                    if (xe.GetAttribute("内容") == "大标段")
                        WriteZygczg_1(pdfGenerate, globalCache, node, ref i, ref total);
                }

                pdfGenerate.AddToCell2("", 1, 3);
                // The closing row holds the rounded total. AwayFromZero turns 12.345 into 12.35,
                // where the default banker's rounding would give 12.34.
                pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // The table is added to the section only after all rows are written, then the
                // section is closed with a new page.
                pdfGenerate.AddInSection(table, section);
                pdfGenerate.NewSectionPage(section);
            }


            private static void WriteZygczg_1(PDFGenerate pdfGenerate, GlobalCache globalCache, XmlNode n, ref int i, ref decimal total)
            {
                // bqc children are recursed into first, so all their rows are numbered before this
                // node's own bqb rows.
                foreach (XmlNode node in n.SelectNodes("bqc"))
                {
                    WriteZygczg_1(pdfGenerate, globalCache, node, ref i, ref total);
                }

                foreach (XmlNode node in n.SelectNodes("bqb"))
                {
                    XmlElement xe = (XmlElement)node;
                    // Each bqb writes seven cells, one per column, with the quality and duration
                    // cells left blank. i++ posts the current number and then advances it.
                    pdfGenerate.AddToCell2((i++).ToString());
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("标段编号"), 1, 1);
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("标段名称"), 1, 1);
                    pdfGenerate.AddToCell2_Right(Alvorio.ZTB.Core.PDFGenerate.ConvertJE(xe.GetAttribute("合同价（万元）")), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("备注"), 1, 1);

                    // Only rows whose 记合计 is 是 count toward the total, and an empty price counts
                    // as 0. For example, prices 1.5 and 2.25 give 3.75.
                    if (xe.GetAttribute("记合计") == "是")
                        total += Convert.ToDecimal(xe.GetAttribute("合同价（万元）")==""?"0" : xe.GetAttribute("合同价（万元）"));

                    // Recursing into the bqb itself picks up any nested bqc or bqb beneath it,
                    // numbered right after its parent row.
                    WriteZygczg_1(pdfGenerate, globalCache, node, ref i, ref total);
                }
                
            }

        #endregion
    }
}
