/*
 * Writes a 措施项目 section containing a heading, a line naming the project from
 * globalCache.strDwgcMC, and a six-column table of each 子目 whose Property is 措施, closed by a
 * subtotal row. AddHeadData creates the table and writes its header row. WriteQtxm then appends
 * the data cells in order through the same PDFGenerate, adds the table to the section and starts a
 * new page.
 */
using System;
using System.Xml;
using System.Runtime.CompilerServices;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports
{
    public class QtxmPdfWriter
    {
        #region"数据表头的之外部分"

        /// <summary>
        /// HeaderRows = 1 makes iTextSharp repeat the header row at the top of every page the table
        /// spans.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static PdfPTable AddHeadData(PDFGenerate table_DataTemp)
        {
            table_DataTemp.SetFont("SimSun", 9);

            float[] widths = new float[] { 1, 4, 4, 2, 2, 3 };
            PdfPTable table = table_DataTemp.CreatePDFTable(6, widths);
            table.HeaderRows = 1;
            table_DataTemp.AddToCell2("序号");
            table_DataTemp.AddToCell2("项目编码");
            table_DataTemp.AddToCell2("项目名称");
            table_DataTemp.AddToCell2("计量单位");
            table_DataTemp.AddToCell2("工程量");
            table_DataTemp.AddToCell2("备注");
            return table;
        }
        #endregion

        //注意：一个投标工程量清单中会有一张或多张(如果行数多)，即可以分布在多个单元格
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteQtxm(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section sectionTemp;

            //所有的Section和TABLE必须提前创建好
            //创建清单单位工程1章节(措施项目)
            sectionTemp = pdfGenerate.CreateSection("措施项目", 1, globalCache.chap);
            pdfGenerate.SetFont("SimSun", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "措施项目"), sectionTemp);
            pdfGenerate.SetFont("SimSun", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("单项工程名称：");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), sectionTemp);
            //创建清单单位工程1-2表格(6列) 
            PdfPTable table_Data = AddHeadData(pdfGenerate);

            // Matches 子目 under every 单位工程 and 定额 of doc_temp whose Property attribute equals 措施,
            // in document order.
            XmlNodeList dwgcnodes =  globalCache.doc_temp.SelectNodes("建设项目/单位工程/定额/子目[@Property='措施']");
            decimal HjAll = 0;
            for (int i = 0; i < dwgcnodes.Count; i++) 
            {
                XmlElement zmEle = (XmlElement)dwgcnodes[i];
                pdfGenerate.AddToCell2(zmEle.GetAttribute("BM"));
                pdfGenerate.AddToCell2_Left(zmEle.GetAttribute("MC"), 1, 1);
                pdfGenerate.AddToCell2_Left("", 1, 1);
                // Six cells per 子目 fill one row, with the third cell left blank.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(zmEle.GetAttribute("GCSL")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zmEle.GetAttribute("ZHDJ")), 1, 1);
                pdfGenerate.AddToCell2_Left(zmEle.GetAttribute("MEMO"), 1, 1);
                // Rows with XMLB 一 or 六 are printed but left out of the subtotal, and an empty
                // ZHDJ counts as 0. For example, ZHDJ 100 (XMLB 二), 50 (XMLB 一) and 30 give a
                // subtotal of 130.
                if (zmEle.GetAttribute("XMLB") != "一" && zmEle.GetAttribute("XMLB") != "六")
                {
                    HjAll = HjAll + System.Convert.ToDecimal(zmEle.GetAttribute("ZHDJ") == "" ? "0" : zmEle.GetAttribute("ZHDJ"));
                }

            }
            // The subtotal row has six cells, with the sum in the fifth column under the ZHDJ
            // values, rounded to two places away from zero.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("本页小计", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(HjAll, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddInSection(table_Data, sectionTemp);
            pdfGenerate.NewSectionPage(sectionTemp);
        }
    }
}
