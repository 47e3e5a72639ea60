/*
 * Writes a section under globalCache.chap that lists rows of the QDANUMTREE tree in doc_temp whose
 * isprint is "0", each with its SELF_PRICE, followed by a total row. The entry method picks rows
 * with ZB_FLAG "1" and hands each one to RecurWriteEngineer, which walks the children depth first.
 * Both methods share the static iSort and totalQty, and the entry method resets them on each call.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections;
using System.Xml;

namespace Reports.Pdf2
{



    public class RecursiveTotalWriter
    {

        /// <summary>
        /// Shared by the entry method and every recursion level, so the numbering and the sum run
        /// across the whole tree.
        /// </summary>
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
        public static void WriteRecursiveTotalReport(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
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
            totalQty = 0;
            // Matches row_type '0' rows at any depth, not only top-level ones, so each matching
            // nested row is also walked on its own.
            XmlNodeList zhangs = globalCache.doc_temp.SelectNodes("//DATA[@NODENAME= 'QDANUMTREE']//ROW[@row_type='0']");
            ArrayList ary_Burg = new ArrayList();
            foreach (XmlNode child_Zhang in zhangs)
            {
                XmlElement infos_Zhang = (XmlElement)child_Zhang;
                if (infos_Zhang.GetAttribute("ZB_FLAG") == "1")//安装工程
                {
                    //找节
                    RecurWriteEngineer(pdfGenerate, globalCache, ary_Burg, child_Zhang);
                }
            }
            pdfGenerate.AddToCell2("合计", 1, 3);
            // Rounds half away from zero to two places, so 12.345 prints as 12.35 rather than
            // 12.34. Unlike the rows, the total does not go through ConvertJE.
            pdfGenerate.AddToCell2_Right(Math.Round(totalQty, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
            pdfGenerate.AddInSection(table, section);
            //设置下次书写的起始位置
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Depth first: a child with isprint "0" becomes a row and adds to the sum, and any other
        /// child is recursed into. For A (isprint 0) and B with children C and D (both 0), the rows
        /// are 1 A, 2 C, 3 D.
        /// </summary>
        static void RecurWriteEngineer(PDFGenerate o, PdfWriterDialog2.GlobalCache globalCache, ArrayList ary_Burg, XmlNode child_Zhang)
        {
            // Selects the direct child rows with a nonzero fkey_pid.
            XmlNodeList jies = child_Zhang.SelectNodes("./DATA[@NODENAME='QDANUMTREE']/ROW[@fkey_pid!='0']");
            foreach (XmlNode child_Jie in jies)
            {
                XmlElement infos_Jie = (XmlElement)child_Jie;
                if (infos_Jie.GetAttribute("isprint") == "0")//当前节只有一个清单（关联数据选择）
                {
                    o.AddToCell2((iSort++).ToString());
                    o.AddToCell2_Left(infos_Jie.GetAttribute("UNITNAME"), 1, 1);
                    o.AddToCell2_Left("", 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(infos_Jie.GetAttribute("SELF_PRICE")), 1, 1);
                    // A missing or empty SELF_PRICE counts as 0; any other text must parse as a
                    // decimal in the current culture, or decimal.Parse throws.
                    totalQty += decimal.Parse(infos_Jie.GetAttribute("SELF_PRICE") == "" ? "0" : infos_Jie.GetAttribute("SELF_PRICE"));
                }
                else
                {
                    // Rows with isprint missing or not "0" land here; a child with no matching
                    // rows adds nothing.
                    RecurWriteEngineer(o, globalCache, ary_Burg, child_Jie);
                }
            }
        }
    }
}
