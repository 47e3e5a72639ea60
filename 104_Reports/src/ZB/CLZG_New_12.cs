/*
 * Builds one PDF section holding a title, a one-sentence scale statement taken from globalCache,
 * and a six-column table. CreateClzg starts the table with its header row. WriteClzg then appends
 * three groups: each is a heading row followed by one row per JZGC, AZGC or QTGC element of
 * globalCache.doc_temp. Cells go through pdfGenerate without naming the table, so call order alone
 * places them, six per row. ZJJE values from all three groups are summed into a final total row,
 * and only then is the table added to the section.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Xml;
using Alvorio.ZTB.Core;

namespace ZB
{
    /// <summary>
    /// 可研投资估算
    /// </summary>
    public class CLZG_New_12
    {
        /// <summary>
        /// 输出
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteClzg(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            // The section is created under globalCache.chap, so that chapter must already be set
            // when this runs.
            Section section = pdfGenerate.CreateSection("可研投资估算",1, globalCache.chap);

            //标题
            pdfGenerate.SetFont("宋体", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "可研投资估算"), section);

            //建设项目
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase1 = pdfGenerate.CreatePhrase("建设规模");
            Chunk c1 = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "。主要建设内容为" + globalCache.strDwgcBH + "；");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase1, c1), section);

            //表格
            PdfPTable table = CreateClzg(pdfGenerate);

            // The cells take whatever font pdfGenerate currently holds. This reset to plain
            // 9-point text stops the body rows from inheriting the style-1 font that CreateClzg
            // set for the header.
            pdfGenerate.SetFont("宋体", 9f);
            //建筑工程
            pdfGenerate.AddToCell2("2.1");
            pdfGenerate.AddToCell2("建筑工程费");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            int index = 1;
            decimal totalJE = 0;
            // The XPath matches JZGC children of any DATAINFOS element, in document order. With no
            // matches, the group shows only its heading row.
            XmlNodeList xnlList = globalCache.doc_temp.SelectNodes("//DATAINFOS/JZGC");
            foreach (XmlElement xnNode1 in xnlList)
            {
                pdfGenerate.AddToCell2(xnNode1.GetAttribute("SNO"));
                pdfGenerate.AddToCell2_Left(xnNode1.GetAttribute("GCMC"),1,1);
                pdfGenerate.AddToCell2(xnNode1.GetAttribute("TZGM"));
                pdfGenerate.AddToCell2(xnNode1.GetAttribute("GCLBH"));
                // ConvertJE receives the raw ZJJE text.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xnNode1.GetAttribute("ZJJE")), 1, 1);
                pdfGenerate.AddToCell2_Left(xnNode1.GetAttribute("BEIZHU"),1,1);
                // GetAttribute returns "" for a missing attribute, and that is mapped to "0". Any
                // other non-numeric text makes Convert.ToDecimal throw. For values "10", "" and
                // "3", the total grows by 13.
                totalJE += Convert.ToDecimal((xnNode1.GetAttribute("ZJJE") == "" ? "0" : xnNode1.GetAttribute("ZJJE")));
                index += 1;
            }
            //安装工程
            pdfGenerate.AddToCell2("2.2");
            pdfGenerate.AddToCell2("安装工程费");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            index = 1;
            // totalJE is not reset here, so the AZGC rows add onto the sum from the JZGC rows.
            xnlList = globalCache.doc_temp.SelectNodes("//DATAINFOS/AZGC");
            foreach (XmlElement xnNode1 in xnlList)
            {
                pdfGenerate.AddToCell2(xnNode1.GetAttribute("SNO"));
                pdfGenerate.AddToCell2_Left(xnNode1.GetAttribute("GCMC"), 1, 1);
                pdfGenerate.AddToCell2(xnNode1.GetAttribute("TZGM"));
                pdfGenerate.AddToCell2(xnNode1.GetAttribute("GCLBH"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xnNode1.GetAttribute("ZJJE")), 1, 1);
                pdfGenerate.AddToCell2_Left(xnNode1.GetAttribute("BEIZHU"), 1, 1);
                totalJE += Convert.ToDecimal((xnNode1.GetAttribute("ZJJE") == "" ? "0" : xnNode1.GetAttribute("ZJJE")));
                index += 1;
            }
            //其他工程
            pdfGenerate.AddToCell2("2.3");
            pdfGenerate.AddToCell2("其他工程费");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            index = 1;
            xnlList = globalCache.doc_temp.SelectNodes("//DATAINFOS/QTGC");
            foreach (XmlElement xnNode1 in xnlList)
            {
                // These rows ignore SNO and are numbered by the counter instead: the first QTGC
                // element prints as "3.1", the second as "3.2".
                pdfGenerate.AddToCell2(3 + "." + (index++).ToString());
                pdfGenerate.AddToCell2_Left(xnNode1.GetAttribute("GCMC"), 1, 1);
                pdfGenerate.AddToCell2(xnNode1.GetAttribute("TZGM"));
                pdfGenerate.AddToCell2(xnNode1.GetAttribute("GCLBH"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xnNode1.GetAttribute("ZJJE")), 1, 1);
                pdfGenerate.AddToCell2_Left(xnNode1.GetAttribute("BEIZHU"), 1, 1);
                totalJE += Convert.ToDecimal((xnNode1.GetAttribute("ZJJE") == "" ? "0" : xnNode1.GetAttribute("ZJJE")));
            }
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("工程费用");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounds to two places with midpoints away from zero, so 15.125 becomes 15.13 instead
            // of the banker's 15.12.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalJE, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// 创建工程总概算表格
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <returns></returns>
        private static PdfPTable CreateClzg(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, 1);
            float[] widths = new float[] { 1f,4f,5f,2f,2f,2f};
            PdfPTable table = pdfGenerate.CreatePDFTable(6, widths);
            // iText repeats this single header row at the top of each page the table runs onto.
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("工程或费用名称");
            pdfGenerate.AddToCell2("主要技术经济指标");
            pdfGenerate.AddToCell2("估算价值（万元）");
            pdfGenerate.AddToCell2("占总投资比例(%)");
            pdfGenerate.AddToCell2("备注");

            return table;
        }
    }
}
