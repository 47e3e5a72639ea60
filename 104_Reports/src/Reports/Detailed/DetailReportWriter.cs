/*
 * Writes the project total estimate section: a ten-column table with a header built by getBySc,
 * followed by rows from a recursive walk of the tree returned by globalCache.ReadNode. Plain unit
 * rows leave the middle quantity columns blank. unit_jn rows fill every column and compute their
 * total as quantity times unit price. The header is built just before GenDate runs, because rows
 * are added through o in call order.
 */
using System;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using System.Collections;
using System.Xml;
using ElvaLio;

namespace Reports.Detailed
{
    class DetailReportWriter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static PdfPTable getBySc(PDFGenerate o)
        {
            o.SetFont("宋体", 10, 1);
            PdfPTable table = o.CreatePDFTable(10, new float[] { 1, 3f, 3f, 2f, 2f, 2f, 2f, 2f, 2f, 2f });
            // HeaderRows = 1 makes iText repeat the first row at the top of every page the table
            // spans.
            table.HeaderRows = 1;//头部行数
            o.AddToCell2("序号");
            o.AddToCell2("工作内容");
            o.AddToCell2("法定计量单位");
            o.AddToCell2("");
            o.AddToCell2("");
            PdfPTable t;
            // Each nested two-column table stacks a label spanning both columns over two
            // sub-labels. Counting each nested table as two columns, the row is 5 + 2 + 2 + 1 = 10
            // cells, matching the table's ten columns.
            t = o.CreatePDFTable(new float[] { 2, 2 });
            t.AddCell(o.CreateCell2("定额工程量", 1, 2));
            t.AddCell(o.CreateCell2("调整后工程量"));
            t.AddCell(o.CreateCell2("下浮率(%)"));
            o.AddToCell2(t, 1, 2);
            t = o.CreatePDFTable(new float[] { 2, 2 });
            t.AddCell(o.CreateCell2("定额工程量", 1, 2));
            t.AddCell(o.CreateCell2("综合单价"));
            t.AddCell(o.CreateCell2("下浮率(%)"));
            o.AddToCell2(t, 1, 2);
            o.AddToCell2("总价(元)");
            return table;
        }
        /// <summary>
        /// 输出工程总概算表
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDetailReport(PDFGenerate o, GlobalCache globalCache)
        {
            Section section = o.CreateSection("工程总概算表", 1, globalCache.chap);

            o.SetFont("宋体", 18, 1);
            o.AddInSection(o.CreateParagraph(1, "工程总概算表"), section);

            o.SetFont("宋体", 9);

            o.AddInSection(o.CreateParagraph(0, "\n"), section);
            o.AddInSection(o.CreateParagraph(0, "工程名称:"+globalCache.strDwgcMC), section);
            o.AddInSection(o.CreateParagraph(0, "\n"), section);

            PdfPTable table = getBySc(o);
            o.SetFont("宋体", 9);
            
            XmlNode node0 = globalCache.ReadNode("<unit type='xm' name='' dm='' content=''>" +
                "<unit type='dwgc' name='' dm='' content='' companyname=''>" +
                "<unit type='dwnr' name='' dm='' content='' fldw='' gczl='0' sgzjsr='0' sgbtzzcsj='0' txfhsgc='0' txfhsl='0' txfhzj='0' wgmgsr='0' wjthfy='0' sj_bl='0' jq_bl='0' dwdm='' dwmc='' zbh=''>" +
                "<unit type='fbgc' name='' dm='' content='' fldw='' gczl='0' sgzjsr='0' sgbtzzcsj='0' txfhsgc='0' txfhsl='0' txfhzj='0' wgmgsr='0' wjthfy='0' sj_bl='0' jq_bl='0' dwdm='' dwmc='' zbh='' rowcode=''>" +
                "</unit>" +
                "</unit>" +
                "</unit>" +
                "</unit>");
            ArrayList gclb = new ArrayList();
            GenDate(o, globalCache, gclb, node0);
            o.AddInSection(table, section);

            o.NewSectionPage(section);
        }
        /// <summary>
        /// 输出造价分布表xml中的数据
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void GenDate(PDFGenerate o, GlobalCache globalCache, ArrayList gclb, XmlNode tmpNode)
        {
            // Each unit row writes exactly ten cells so the columns stay aligned. The recursion
            // comes right after the parent's row, so a unit's subtree is listed directly beneath
            // it.
            foreach (XmlNode node in tmpNode.SelectNodes("unit"))
            {
                XmlElement element = (XmlElement)node;
                o.AddToCell2(element.GetAttribute("name"));
                o.AddToCell2(element.GetAttribute("content"));
                o.AddToCell2_Left(element.GetAttribute("fldw"), 1, 1);
                o.AddToCell2("");
                o.AddToCell2("");
                o.AddToCell2("");
                o.AddToCell2("");
                o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("zjmy")), 1, 1);
                o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("jn_dege_gczl")), 1, 1);
                o.AddToCell2_Right(element.GetAttribute("wbbz"), 1, 1);
                GenDate(o, globalCache, gclb, node);
            }
            // unit_jn rows at this level come after all unit children and their subtrees, and they
            // are not recursed into. With units A and B and one unit_jn J, the order is A, A's
            // subtree, B, B's subtree, then J.
            foreach (XmlNode node in tmpNode.SelectNodes("unit_jn"))
            {
                XmlElement element = (XmlElement)node;

                o.AddToCell2(element.GetAttribute("name"));
                o.AddToCell2(element.GetAttribute("content"));
                o.AddToCell2_Left(element.GetAttribute("fldw"), 1, 1);
                //定额工程量
                o.AddToCell2(element.GetAttribute("jn_dege_gczl"));
                //调整后工程量
                o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("jn_txhgczl")), 1, 1);

                //下浮率(%)
                o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("jn_xfl")), 1, 1);

                //定额工程量
                o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("jn_dege_gczl")), 1, 1);
                //综合单价
                o.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("jn_zhdj")), 1, 1);

                // Empty attributes are read as zero so the product can still be computed. Any
                // other non-numeric text makes Convert.ToDecimal throw a FormatException, which
                // stops the report.
                decimal jn_dege = Convert.ToDecimal(element.GetAttribute("jn_dege_gczl") == "" ? "0" : element.GetAttribute("jn_dege_gczl"));
                decimal jn_zhdj = Convert.ToDecimal(element.GetAttribute("jn_zhdj") == "" ? "0" : element.GetAttribute("jn_zhdj"));

                // Rounds to two places with midpoints going away from zero. For example, 2.5 ×
                // 3.21 = 8.025 gives 8.03, where the default banker's rounding would give 8.02.
                o.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round((jn_dege * jn_zhdj), 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

                o.AddToCell2_Right(element.GetAttribute("wbbz"), 1, 1);
            }
        }
    }
}
