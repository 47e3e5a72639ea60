/*
 * Builds the 设备清单 chapter of a PDF report. WriteSbqd opens a section, writes the title and the
 * 工程名称/标段 line, then asks CreateSbqdTable for an eight-column table and appends one row per
 * SBQD/Table1/Row element of globalCache.doc_temp. Cells are written through pdfGenerate rather
 * than onto the returned table, so the font set before each call and the order of the calls decide
 * how each value looks and which column it lands in.
 */
using System;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using PdfWriterDialog;

namespace App.Reports
{
    /// <summary>
    /// 设备清单(⑤) 工作总表
    /// </summary>
    public class SbqdReportWriter
    {


        /// <summary>
        /// 创建设备清单表
        /// </summary>        
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        private static PdfPTable CreateSbqdTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, 1);
            // Eight relative widths. The last two (2, 2) match the nested table's own widths, so
            // its two sub-columns line up with the body columns below.
            float[] widthList1 = { 1, 3, 5, 4, 2, 3, 2, 2 };
            PdfPTable PdfTable = pdfGenerate.CreatePDFTable(8, widthList1);
            // With HeaderRows = 1, iTextSharp repeats the first row at the top of each page the
            // table spans.
            PdfTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("设备名称");
            pdfGenerate.AddToCell2("规格型号");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价（元）");
            float[] widthList2 = { 2, 2 };
            // The header row gets only six plain labels, so this nested table supplies the last
            // two header cells: 折合价（元） on top, with 辅材 and 主材 beneath it.
            PdfPTable subtable = pdfGenerate.CreatePDFTable(widthList2);
            subtable.AddCell(pdfGenerate.CreateCell2("折合价（元）", 1, 2));
            subtable.AddCell(pdfGenerate.CreateCell2("辅材"));
            subtable.AddCell(pdfGenerate.CreateCell2("主材"));
            pdfGenerate.AddToCell2(subtable, 1, 2);
            return PdfTable;
        }
        
        /// <summary>
        /// 产生设备清单表(表8)
        /// </summary>        
        /// <returns></returns>
        public static void WriteSbqd(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            #region 写入章节名称
            iTextSharp.text.Section section = pdfGenerate.CreateSection("设备清单", 1, globalCache.chap);
            pdfGenerate.SetFont(CommonEnum.FontTypeEnum.宋体.ToString(), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "设备清单"), section);
            #endregion

            #region 写入设备名称字段
            pdfGenerate.SetFont(CommonEnum.FontTypeEnum.宋体.ToString(), 9);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC +
                "          " + "          " +
                " 标    段： " + globalCache.strDwgcBH + "      ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            #endregion

            #region 表格部分

            PdfPTable PdfTable = CreateSbqdTable(pdfGenerate);
            // Resets the font after the header so the header's style doesn't carry into the data
            // rows.
            pdfGenerate.SetFont(CommonEnum.FontTypeEnum.宋体.ToString(), 9);
            int i = 1;
            XmlNodeList sbqds = globalCache.doc_temp.SelectNodes("/Params/QDInfo/SBQD/Table1/Row");
            decimal sl, dj;
            sl = dj = 0;
            foreach (XmlNode xmlNode in sbqds)
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                pdfGenerate.AddToCell2(i.ToString());
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBMC"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("SBGGXH"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("SBDW"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("SL"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.TrimDouble(xmlElement.GetAttribute("DJ")), 1, 1);
                // An empty SL counts as 0 for the computed total, and a non-numeric value makes
                // Convert.ToDecimal throw. The quantity cell itself shows the raw attribute.
                sl = Convert.ToDecimal(xmlElement.GetAttribute("SL") == "" ? "0" : xmlElement.GetAttribute("SL"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE((xmlElement.GetAttribute("YT"))), 1, 1);
                dj = Convert.ToDecimal(xmlElement.GetAttribute("DJ") == "" ? "0" : xmlElement.GetAttribute("DJ"));
                // This is a decimal product rounded with Math.Round's default to-even rule. For
                // example, SL 2.5 and DJ 1.25 give 3.125, which becomes 3.12. This eighth cell
                // falls under 主材, and the YT cell before it falls under 辅材.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((sl * dj), 2).ToString()), 1, 1);
                i++;
            }
            pdfGenerate.AddInSection(PdfTable, section);
            #endregion

            pdfGenerate.NewSectionPage(section);
        }
    }
}
