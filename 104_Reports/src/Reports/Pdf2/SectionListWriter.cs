/*
 * Writes a section under globalCache.chap listing QDANUMTREE rows from doc_temp whose isprint is
 * "0", with their UNITNAME, UNIT and ENGUNITTOTALQTY, and no total row. WriteSectionListReport
 * handles the first level below each ZB_FLAG "1" row itself and passes deeper rows to
 * RecurWriteEngineer. The static iSort, reset on each call, carries the row number across both
 * methods. Cells go through the generator, four per row, before the table is added to the section.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Collections;
using System.Xml;

namespace Reports.Pdf2
{
    public class SectionListWriter
    {

        static int iSort = 1;
        static PdfPTable CreateZygczgTable(PDFGenerate o)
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
        public static void WriteSectionListReport(PDFGenerate pdfGenerate, PdfWriterDialog2.GlobalCache globalCache)
        {

            Section section = pdfGenerate.CreateSection("2", 1, globalCache.chap);

            //写标题
            pdfGenerate.SetFont("simsun.ttc,0", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "2"), section);

            //写单位工程名称
            pdfGenerate.SetFont("simsun.ttc,0", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("        ");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "            " + globalCache.strDwgcBH + "        ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            //写入无上下边框表格
            PdfPTable table = CreateZygczgTable(pdfGenerate);//每行默认是noborder，默认每个单元格合并大小为1即不合并
            pdfGenerate.SetFont("simsun.ttc,0", 9);
            iSort = 1;//序号

            // Any-depth match: a row_type '0' row nested inside another matching row is selected
            // and walked again on its own.
            XmlNodeList zhangs = globalCache.doc_temp.SelectNodes("//DATA[@NODENAME= 'QDANUMTREE']//ROW[@row_type='0']");
            ArrayList ary_Burg = new ArrayList();
            foreach (XmlNode child_Zhang in zhangs)
            {
                XmlElement infos_Zhang = (XmlElement)child_Zhang;
                if (infos_Zhang.GetAttribute("ZB_FLAG") == "1")//安装工程
                {
                    //找节
                    XmlNodeList jies = child_Zhang.SelectNodes("./DATA[@NODENAME='QDANUMTREE']/ROW[@fkey_pid!='0']");
                    foreach (XmlNode child_Jie in jies)
                    {
                        XmlElement infos_Jie = (XmlElement)child_Jie;
                        if (infos_Jie.GetAttribute("isprint") == "0")//当前节只有一个清单（关联数据选择）
                        {
                            pdfGenerate.AddToCell2((iSort++).ToString());
                            pdfGenerate.AddToCell2_Left(infos_Jie.GetAttribute("UNITNAME"), 1, 1);
                            pdfGenerate.AddToCell2_Left(infos_Jie.GetAttribute("UNIT"), 1, 1);
                            // The quantity is only shown through ConvertJE; nothing is parsed or
                            // summed here.
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(infos_Jie.GetAttribute("ENGUNITTOTALQTY")), 1, 1);
                        }
                        else
                        {
                            // Rows whose isprint is missing or not "0" are descended into rather
                            // than printed.
                            RecurWriteEngineer(pdfGenerate, globalCache, ary_Burg, child_Jie);
                        }
                    }
                }
            }


            // All rows have been written by this point, so the table goes into the section
            // complete, with the header row first.
            pdfGenerate.AddInSection(table, section);
            //设置下次书写的起始位置
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Walks one node's child rows, printing rows with isprint 0 and recursing into
        /// others; a node with no matching rows adds nothing.
        /// </summary>
        static void RecurWriteEngineer(PDFGenerate o, PdfWriterDialog2.GlobalCache globalCache, ArrayList ary_Burg, XmlNode child_Zhang)
        {
            // Rows lacking fkey_pid are skipped, since != against a missing attribute is false in
            // XPath.
            XmlNodeList jies = child_Zhang.SelectNodes("./DATA[@NODENAME='QDANUMTREE']/ROW[@fkey_pid!='0']");
            foreach (XmlNode child_Jie in jies)
            {
                XmlElement infos_Jie = (XmlElement)child_Jie;
                if (infos_Jie.GetAttribute("isprint") == "0")//当前节只有一个清单（关联数据选择）
                {
                    // iSort continues from the caller: if two rows were already written, the first
                    // row here is numbered 3.
                    o.AddToCell2((iSort++).ToString());
                    o.AddToCell2_Left(infos_Jie.GetAttribute("UNITNAME"), 1, 1);
                    o.AddToCell2_Left(infos_Jie.GetAttribute("UNIT"), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(infos_Jie.GetAttribute("ENGUNITTOTALQTY")), 1, 1);
                }
                else
                {
                    RecurWriteEngineer(o, globalCache, ary_Burg, child_Jie);
                }
            }
        }
    }
}
