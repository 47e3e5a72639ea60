/*
 * Writes a section under globalCache.chap listing every QDANUMTREE row in doc_temp whose row_type
 * and IS_ENG are both "1", with its SELF_PRICE, followed by a total row. It makes a single flat
 * pass in document order with no recursion, so the nesting of rows does not affect which rows
 * appear. The static iSort and totalQty are reset at the start of each call, so a sum from an
 * earlier run does not carry over.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace Reports.Pdf2
{
    public class SectionTotalWriter2020
    {
        static int iSort = 1;
        static decimal totalQty = 0;
        static PdfPTable CreateZygczgTable(PDFGenerate o, PdfWriterDialog2.GlobalCache s)
        {
            o.SetFont("simsun.ttc,0", 9, 1);

            float[] widths = { 2f, 4f, 2f, 2f };//指定每列宽度
            PdfPTable table = o.CreatePDFTable(4, widths);//新建表格并赋予2个参数：列数、每列宽
            //设置第一行变成自动化表头，自动化表头是指当内容超过一页，终止行分页的表头会跳转到下一页并连续显示
            table.HeaderRows = 1;

            //设置单元格默认样式居中
            o.AddToCell2("序号");
            o.AddToCell2("工程名称");
            o.AddToCell2("单位");
            o.AddToCell2("工程量");
            return table;
        }
        /// <summary>
        /// 作业工程量计算表
        /// </summary>
        public static void WriteSectionTotalReport(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {

            Section section = pdfGenerate.CreateSection("2", 1, globalCache.chap);
            //写标题
            pdfGenerate.SetFont("simsun.ttc,0", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "2"), section);

            //写单位工程名称
            pdfGenerate.SetFont("simsun.ttc,0", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("        ");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC);

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            //写入无上下边框表格
            PdfPTable table = CreateZygczgTable(pdfGenerate, globalCache);//每行默认是noborder，默认每个单元格合并大小为1即不合并
            pdfGenerate.SetFont("simsun.ttc,0", 9);
            iSort = 1;//序号
            totalQty = 0m;
            // Selects all rows at any depth; the filter on row_type and IS_ENG is applied in the
            // loop below.
            XmlNodeList zhangs = globalCache.doc_temp.SelectNodes("//DATA[@NODENAME= 'QDANUMTREE']//ROW");
            foreach (XmlNode child_Zhang in zhangs)
            {
                XmlElement infos_Zhang = (XmlElement)child_Zhang;
                // A missing attribute reads as "" and the row is skipped.
                if (infos_Zhang.GetAttribute("row_type") == "1" && infos_Zhang.GetAttribute("IS_ENG") == "1")//安装工程
                {
                    pdfGenerate.AddToCell2((iSort++).ToString());
                    pdfGenerate.AddToCell2_Left(infos_Zhang.GetAttribute("UNITNAME"), 1, 1);
                    pdfGenerate.AddToCell2_Left("", 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(infos_Zhang.GetAttribute("SELF_PRICE")), 1, 1);

                    // An empty SELF_PRICE counts as 0; other non-numeric text makes decimal.Parse
                    // throw.
                    totalQty += decimal.Parse(infos_Zhang.GetAttribute("SELF_PRICE") == "" ? "0" : infos_Zhang.GetAttribute("SELF_PRICE"));
                }

            }

            pdfGenerate.AddToCell2("合计", 1, 3);
            // The total is rounded half away from zero to two places before ConvertJE, so 3.005
            // becomes 3.01.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalQty, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(table, section);
            //设置下次书写的起始位置
            pdfGenerate.NewSectionPage(section);
        }
    }
}
