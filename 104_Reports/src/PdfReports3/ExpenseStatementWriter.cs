/*
 * Builds the 2.4 section of the report: a nine-column table of itemised unit prices read from two
 * XML subtrees. Rows are grouped under fb elements, with a subtotal row after each group and one
 * overall total row at the end. WriteFbfx is the public entry: it builds the header with
 * CreateHeader, walks content/dwgc/body/dxgc with DoSubNode, then walks content/cshgcs/body/xmqd
 * with DoFbqdSubNode. Both walkers recurse into fb elements and emit rows through pdfGenerate. The
 * walks share the static fields below, so row numbers and running totals carry from the first walk
 * into the second, and WriteFbfx resets them before walking.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace PdfReports3
{
    /// <summary>
    /// 非标分部分项综合单价
    /// </summary>
    public class ExpenseStatementWriter
    {
        /// <summary>
        /// Row number for line items; it is reset to 1 only in WriteFbfx, so numbering continues
        /// from the first walk into the second.
        /// </summary>
        static int count = 1;
        /// <summary>
        /// Number of fbfxgcsl children directly under the most recent fb; a value above zero means
        /// that group still owes a subtotal row, which is written lazily when the next fb starts or
        /// after a walk returns.
        /// </summary>
        static int maxLength = 0;
        /// <summary>
        /// Running sum of every line item's je across both walks, printed in the final total row.
        /// </summary>
        static decimal zhdj = 0;
        /// <summary>
        /// Running sum of every line item's zzbzfje across both walks, printed beside zhdj in the
        /// final total row.
        /// </summary>
        static decimal zhje = 0;
        /// <summary>
        /// Sum of zzbzfje for the line items of the current fb in the second walk only; it is set
        /// to zero whenever DoFbqdSubNode meets an fb.
        /// </summary>
        static decimal zzbzfje = 0;
        /// <summary>
        /// Raw je attribute text of the current fb, shown as the amount in that group's subtotal
        /// row.
        /// </summary>
        static string tzje = "";
        /// <summary>
        /// Raw zzbzfje text from the current fb's jgcsjezzbzf child in the first walk, shown as the
        /// last cell of that group's subtotal row.
        /// </summary>
        static string txtDwgcMc = "";


        /// <summary>
        /// 表头内容
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeader(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.SetFont("宋体", 9f);

            // Nine relative widths, one per column; the item feature column gets the widest share,
            // 4 of 20.
            float[] headerwidths = { 1, 3, 3, 4, 1, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(9, headerwidths);

            //设置标题行重复出现
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");

            pdfGenerate.AddToCell2("项目编码");
            pdfGenerate.AddToCell2("项目名称");
            pdfGenerate.AddToCell2("项目特征");
            pdfGenerate.AddToCell2("单位");

            pdfGenerate.AddToCell2("单价");

            float[] subheaderwidths = { 2, 2, 2 };
            // Nested three-column table for the grouped money headings; it is filled with its own
            // AddCell calls and then placed into the main table as one cell.
            PdfPTable subtable = pdfGenerate.CreatePDFTable(subheaderwidths);
            subtable.AddCell(pdfGenerate.CreateCell2("合价", 1, 3));

            subtable.AddCell(pdfGenerate.CreateCell2("综合单价", 2, 1));
            subtable.AddCell(pdfGenerate.CreateCell2("工料机", 2, 1));
            subtable.AddCell(pdfGenerate.CreateCell2("管理费"));
            subtable.AddCell(pdfGenerate.CreateCell2("利润"));

            // Added with a final argument of 3, so together with the six single cells above, the
            // header row covers all nine columns.
            pdfGenerate.AddToCell2(subtable, 1, 3);

            return table;
        }

        /// <summary>
        /// 分部分项表
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            ///创建一个章节
            ///参数1：文本内容 参数2：层次数 （该参数用来创建章节的序号，比如：【1.0】 用数字1 生成 【2.1】 用数字 2 生成） 
            ///                              参数值定义从1开始      比如：1 会生成【1.0】 的章节序号     2 会生成【2.1】的章节       3 会生成 【2.1.1】 ...
            ///参数3：章节的编号 一般定义 分部序号
            Section section = pdfGenerate.CreateSection("2.4分部分项综合单价", 1, globalCache.chap);
            //创建章节标题
            pdfGenerate.SetFont("宋体", 18, 1);
            Paragraph tableParagraph = pdfGenerate.CreateParagraph(1, "2.4分部分项综合单价");
            pdfGenerate.AddInSection(tableParagraph, section);

            //工程名称
            pdfGenerate.SetFont("宋体", 9f);
            Phrase phr = pdfGenerate.CreatePhrase("招标控制价");
            Chunk phc3 = pdfGenerate.CreateChunk(globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phr, phc3), section);


            //创建表格
            PdfPTable table = CreateHeader(pdfGenerate, globalCache);
            // The static state survives between calls, so it is cleared here; without this, a
            // second report would continue the numbering and totals of the first.
            count = 1;
            zhdj = 0;
            zhje = 0;
            maxLength = 0;
            tzje = "";
            txtDwgcMc = "";
            // First walk: each fb becomes a group header row and each fbfxgcsl becomes a line row.
            // Group subtotals come from the fb's own attributes.
            XmlNode zlnoAZY = globalCache.ReadNode("content/dwgc/body/dxgc");
            DoSubNode(zlnoAZY, pdfGenerate);
            // Closes the last group of the first walk, since DoSubNode only writes a group's
            // subtotal when the next fb begins.
            if (maxLength > 0)
            {
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left("分部小计",1,2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tzje), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(txtDwgcMc), 1, 1);

            }

            //分部清单
            maxLength = 0;
            // maxLength is zeroed just above so that the second walk does not repeat the first
            // walk's last subtotal; tzje and txtDwgcMc are cleared for the same reason.
            tzje = "";
            txtDwgcMc = "";
            // Second walk over the measures list; here the subtotal's last cell is the summed
            // zzbzfje of the group's lines rather than an fb attribute.
            XmlNode zlnoQuanBu = globalCache.ReadNode("content/cshgcs/body/xmqd");
            DoFbqdSubNode(zlnoQuanBu, pdfGenerate);
            // Closes the second walk's last group; zzbzfje is rounded to two places away from
            // zero, so 10.125 prints as 10.13.
            if (maxLength > 0)
            {
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Left("分部小计", 1, 2);
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tzje), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(zzbzfje,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);

            }

            // One total row for the whole table: a label cell with a final argument of 7, then the
            // two running sums, filling nine columns. Example: lines with je 100.5 and 200 and
            // zzbzfje 10.125 and empty give 300.5 and 10.125, rounded to 300.5 and 10.13 before
            // formatting.
            pdfGenerate.AddToCell2("本页小计", 1, 7);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(zhdj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(zhje, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            //将表格添加到章节中
            pdfGenerate.AddInSection(table, section);
            //换页
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// 分部清单节点
        /// </summary>
        /// <param name="subnode">分部结点</param>
        /// <param name="pdfGenerate"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void DoFbqdSubNode(XmlNode subnode, PDFGenerate pdfGenerate)
        {
            // Only direct children named fb or fbfxgcsl produce rows, and any other child, such as
            // jgcsjezzbzf, is skipped. Recursing into each fb lets groups nest to any depth.
            foreach (XmlNode xn in subnode.ChildNodes)
            {
                if (xn.LocalName == "fb")
                {
                    // A pending subtotal from the previous group is flushed before this group's
                    // header row, so each subtotal sits after its own lines.
                    if (maxLength > 0)
                    {
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left("分部小计", 1, 2);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tzje), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(System.Math.Round(zzbzfje,2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    }
                    XmlElement xe = (XmlElement)xn;
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("no") + "  " + xe.GetAttribute("name"), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                    pdfGenerate.AddToCell2_Right("", 1, 1);
                   
                    // Starts a new group: its subtotal amount is the fb's je text, while its zzbzf
                    // subtotal is rebuilt from its lines as they are written.
                    zzbzfje = 0;
                    tzje = xe.GetAttribute("je");

                    // Counts only direct fbfxgcsl children. An fb whose lines all sit inside
                    // nested fb elements gets 0, though the recursive call sets the count again
                    // for the inner groups.
                    maxLength = xn.SelectNodes("fbfxgcsl").Count;
                    DoFbqdSubNode(xn, pdfGenerate);
                }
                else if (xn.LocalName == "fbfxgcsl")
                {
                    XmlElement xe = (XmlElement)xn;
                    // Nine cells per line; the post-increment numbers rows 1, 2, 3 and so on
                    // across both walks.
                    pdfGenerate.AddToCell2((count++).ToString());
                    pdfGenerate.AddToCell2(xe.GetAttribute("no"));
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"), 1, 1);
                    pdfGenerate.AddToCell2(xe.GetAttribute("xmtz"), 0, PDFGenerate.FONTSIZE, 1, 1);
                    pdfGenerate.AddToCell2(xe.GetAttribute("unit"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("fbfxzhdj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("fbfxzhhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("je")), 1, 1);

                    // Each line item needs a jgcsjezzbzf child; when it is missing,
                    // SelectSingleNode returns null and the next GetAttribute call is made on
                    // null.
                    XmlElement zzbzfdj = (XmlElement)xn.SelectSingleNode("jgcsjezzbzf");   //安全文明施工费及专业措施费
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zzbzfdj.GetAttribute("zzbzfje")), 1, 1);

                    // An absent or empty attribute gives "" and is counted as 0, while text that
                    // is not a number makes Convert.ToDecimal throw. zzbzfje feeds both the
                    // overall total and this group's subtotal.
                    zhdj += Convert.ToDecimal(xe.GetAttribute("je") == "" ? "0" : xe.GetAttribute("je"));
                    zhje += Convert.ToDecimal(zzbzfdj.GetAttribute("zzbzfje") == "" ? "0" : zzbzfdj.GetAttribute("zzbzfje"));
                    zzbzfje += Convert.ToDecimal(zzbzfdj.GetAttribute("zzbzfje") == "" ? "0" : zzbzfdj.GetAttribute("zzbzfje"));
                }
            }
        }

        /// <summary>
        /// 分部工程具体
        /// </summary>
        /// <param name="subnode"></param>
        /// <param name="pdfGenerate"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void DoSubNode(XmlNode subnode, PDFGenerate pdfGenerate)
        {
            // Same traversal and row layout as DoFbqdSubNode, but the subtotal row uses strings
            // read from the fb itself, and no per-group sum is kept.
            foreach (XmlNode xn in subnode.ChildNodes)
            {
                if (xn.LocalName == "fb")
                {
                    if (maxLength > 0)
                    {
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Left("分部小计", 1, 2);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(tzje), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(txtDwgcMc), 1, 1);
                    }
                    XmlElement xe = (XmlElement)xn;
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("no") + "  " + xe.GetAttribute("name"), 1, 2);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    // Both subtotal values are stored as raw attribute text and printed when the
                    // group closes; the fb itself must have a jgcsjezzbzf child, or the next call
                    // is made on null.
                    tzje = xe.GetAttribute("je");
                    XmlElement zzbzfdj = (XmlElement)xn.SelectSingleNode("jgcsjezzbzf");
                    txtDwgcMc = zzbzfdj.GetAttribute("zzbzfje");

                    maxLength = xn.SelectNodes("fbfxgcsl").Count;
                    DoSubNode(xn, pdfGenerate);
                }
                else if (xn.LocalName == "fbfxgcsl")
                {
                    XmlElement xe = (XmlElement)xn;
                    pdfGenerate.AddToCell2((count++).ToString());
                    pdfGenerate.AddToCell2(xe.GetAttribute("no"));
                    pdfGenerate.AddToCell2_Left(xe.GetAttribute("name"), 1, 1);

                    pdfGenerate.AddToCell2(xe.GetAttribute("xmtz"),0,PDFGenerate.FONTSIZE, 1, 1);
                    pdfGenerate.AddToCell2(xe.GetAttribute("unit"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("fbfxzhdj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("fbfxzhhj")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("je")), 1, 1);

                    XmlElement zzbzfdj = (XmlElement)xn.SelectSingleNode("jgcsjezzbzf");   //安全文明施工费及专业措施费
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(zzbzfdj.GetAttribute("zzbzfje")), 1, 1);

                    // Adds into the same totals as the second walk, so the final row covers both.
                    zhdj += Convert.ToDecimal(xe.GetAttribute("je") == "" ? "0" : xe.GetAttribute("je"));
                    zhje += Convert.ToDecimal(zzbzfdj.GetAttribute("zzbzfje") == "" ? "0" : zzbzfdj.GetAttribute("zzbzfje"));
                }
            }
        }

    }
}
