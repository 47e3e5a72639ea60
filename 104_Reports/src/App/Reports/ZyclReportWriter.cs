/*
 * Builds the 主要材料/合回流系数推荐表 chapter: a section with its title and 工程名称/标段 line, then an
 * eight-column table. The table is filled from four row lists of globalCache.doc_temp in turn:
 * ZYCL/QDJS, SBQD/Table1, LGCLF, and SBQD/Table1 again. Each row writes the same eight attributes
 * as raw strings, so nothing is parsed and empty or non-numeric values cannot throw here. One
 * counter numbers the rows across all four lists.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using PdfWriterDialog;

namespace App.Reports
{
    /// <summary>
    /// 主要材料/合回流系数推荐表(表六) 工作总表
    /// </summary>
    public class ZyclReportWriter
    {
        /// <summary>
        /// 创建主要材料表
        /// </summary>        
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        private static PdfPTable CreateZyclTable(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont(CommonEnum.FontTypeEnum.宋体.ToString(), 9, 1);
            float[] widthList1 = { 1, 3, 5, 4, 2, 3, 3, 3 };
            PdfPTable PdfTable = pdfGenerate.CreatePDFTable(8, widthList1);
            // The eight labels below form the single repeated header row. Body rows start after
            // these eight cells.
            PdfTable.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("材料名称");
            pdfGenerate.AddToCell2("规格型号");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价（元）");
            pdfGenerate.AddToCell2("辅材");
            pdfGenerate.AddToCell2("主材");

            return PdfTable;
        }

        /// <summary>
        /// 产生主要材料表
        /// </summary>        
        /// <returns></returns>
        public static void WriteZycl_New(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            #region 写入章节名称
            // The same title string names the section and is written as the heading paragraph
            // inside it.
            iTextSharp.text.Section section = pdfGenerate.CreateSection("主要材料/合回流系数推荐表", 1, globalCache.chap);
            pdfGenerate.SetFont(CommonEnum.FontTypeEnum.宋体.ToString(), 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要材料/合回流系数推荐表"), section);
            #endregion

            #region 写入工程名称字段
            pdfGenerate.SetFont(CommonEnum.FontTypeEnum.宋体.ToString(), 9);
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC +
                "          " + "          " +
                " 标    段： " + globalCache.strDwgcBH + "      ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            #endregion

            #region 表格部分

            PdfPTable PdfTable = CreateZyclTable(pdfGenerate);
            // Switches back to the two-argument 9-point font for body cells, after the header's
            // styled call.
            pdfGenerate.SetFont(CommonEnum.FontTypeEnum.宋体.ToString(), 9);
            // One row number is shared by all four lists. Postfix i++ writes the current value and
            // then advances it. For example, with 3 QDJS rows those are numbered 1 to 3, and the
            // first SBQD row gets 4.
            int i = 1;

            // Each loop must write exactly eight cells per row. The table fills cell by cell, so a
            // missing or extra cell would shift every later value into the wrong column.
            XmlNodeList nodelist = globalCache.doc_temp.SelectNodes("/Params/QDInfo/ZYCL/QDJS/Row");
            foreach (XmlNode xmlNode in nodelist)
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                pdfGenerate.AddToCell2(i++.ToString());
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBMC"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("SBGGXH"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("SBDW"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("SL"));
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("DJ"), 1, 1);
                // The seventh and eighth cells, YT and Remark, fill the 辅材 and 主材 columns.
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("YT"), 1, 1);
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("Remark"), 1, 1);
            }

            // This uses the same row path as WriteSbqd's equipment list. Here the values are
            // copied as stored, without the TrimDouble or ConvertJE formatting used there.
            nodelist = globalCache.doc_temp.SelectNodes("/Params/QDInfo/SBQD/Table1/Row");
            foreach (XmlNode xmlNode in nodelist)
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                pdfGenerate.AddToCell2(i++.ToString());
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBMC"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("SBGGXH"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("SBDW"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("SL"));
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("DJ"), 1, 1);
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("YT"), 1, 1);
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("Remark"), 1, 1);
            }
            
            // LGCLF rows follow, numbered on from the equipment rows.
            nodelist = globalCache.doc_temp.SelectNodes("/Params/QDInfo/LGCLF/Row");
            foreach (XmlNode xmlNode in nodelist)
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                pdfGenerate.AddToCell2(i++.ToString());
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBMC"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("SBGGXH"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("SBDW"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("SL"));
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("DJ"), 1, 1);
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("YT"), 1, 1);
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("Remark"), 1, 1);
            }
            
            // This query repeats the path of the second loop. Every SBQD/Table1 row is therefore
            // written a second time, after the LGCLF rows, with new row numbers.
            nodelist = globalCache.doc_temp.SelectNodes("/Params/QDInfo/SBQD/Table1/Row");
            foreach (XmlNode xmlNode in nodelist)
            {
                XmlElement xmlElement = (XmlElement)xmlNode;
                pdfGenerate.AddToCell2(i++.ToString());
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("SBMC"));
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("SBGGXH"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("SBDW"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("SL"));
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("DJ"), 1, 1);
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("YT"), 1, 1);
                pdfGenerate.AddToCell2_Right(xmlElement.GetAttribute("Remark"), 1, 1);
            }

            // The table is placed in the section only after all four lists have been written.
            pdfGenerate.AddInSection(PdfTable, section);
            #endregion

            pdfGenerate.NewSectionPage(section);
        }
    }
}
