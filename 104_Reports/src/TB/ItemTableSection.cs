/*
 * Builds the goods chapter of the report as a seven-column PDF table from the ClientData/商品信息 node
 * of globalCache.doc_temp. WriteCsxm1 opens a section with a title and subtitle and takes its
 * header row from CreateCsxm1Table. It then writes one row per top-level element and passes each
 * element to RecursionPrint2, which writes every deeper element the same way with dotted numbers.
 * Both methods add into one decimal total passed by ref, which ends the table as a rounded total
 * row.
 */
using System;
using Alvorio.ZTB.Core;
using System.Xml;
using Alvorio.ZTB.Core.DAL;
using PdfWriterDialog;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
namespace TB
{
    public class ItemTableSection
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateCsxm1Table(PDFGenerate pdfGenerate)
        {
            pdfGenerate.SetFont("宋体", 9, Font.BOLD);
            // Seven relative column widths match the seven header labels below, and HeaderRows = 1
            // makes iText repeat that label row on each page the table spans.
            float[] widths = { 1.0f, 3.0f, 3.0f, 4.0f, 2.0f, 2.0f, 2.0f };
            PdfPTable pdftblTest = pdfGenerate.CreatePDFTable(7, widths);
            pdftblTest.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("商品编码");
            pdfGenerate.AddToCell2("商品名称");
            pdfGenerate.AddToCell2("品牌");
            pdfGenerate.AddToCell2("价格（元）");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("合价（元）");
            return pdftblTest;
        }

        /// <summary>
        /// 商品信息
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //创建章节
            Section section = pdfGenerate.CreateSection("商品信息", 1, globalCache.chap);
            //创建主标题
            pdfGenerate.SetFont("宋体", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "商品信息"), section);
            //创建副标题
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("\n");
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "          " + globalCache.strDwgcBH + "                  第2章");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            //创建表格
            PdfPTable pdftbl1 = CreateCsxm1Table(pdfGenerate);
            pdfGenerate.SetFont("宋体", 9);

            // The path must exist and every child must be an element, since a missing node or a
            // text or comment child makes the loop or the cast throw.
            XmlNode node = globalCache.doc_temp.SelectSingleNode("ClientData/商品信息");
            decimal dsumall = 0;
            int icout = 0;
            foreach (XmlNode mgnode in node.ChildNodes)
            {
                XmlElement xeele = (XmlElement)mgnode;

                pdfGenerate.AddToCell2((++icout).ToString());
                pdfGenerate.AddToCell2(xeele.GetAttribute("序列号"));
                pdfGenerate.AddToCell2_Left(xeele.GetAttribute("商品名称"), 1, 1);
                pdfGenerate.AddToCell2_Left(xeele.GetAttribute("品牌"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeele.GetAttribute("价格")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeele.GetAttribute("数量")), 1, 1);
                pdfGenerate.AddToCell2("");

                String strzt = xeele.GetAttribute("终止");
                // Rows whose 终止 value is one of these seven states are still printed but add
                // nothing to the total; an empty or any other value is counted.
                if (strzt != "确定开标结果" && strzt != "启动评审" && strzt != "计算评审结果" && strzt != "定标" && strzt != "其他" && strzt != "生成结果通知书" && strzt != "符合性审查")
                {
                    // Price times quantity is summed; an empty price or quantity counts as 0, and
                    // any other non-numeric value throws.
                    dsumall = dsumall + Convert.ToDecimal(xeele.GetAttribute("价格") == "" ? "0" : xeele.GetAttribute("价格")) * Convert.ToDecimal(xeele.GetAttribute("数量") == "" ? "0" : xeele.GetAttribute("数量"));
                }

                string lbdhIndext = icout.ToString();
                RecursionPrint2(pdfGenerate, mgnode, ref dsumall, ref lbdhIndext);
            }

            // The label takes five columns, so together with the amount cell and the blank cell
            // after it the total row fills all seven columns.
            pdfGenerate.AddToCell2("合计金额（小写）", 1, 5);
            // Rounds half away from zero, so a total of 12.345 becomes 12.35 rather than the 12.34
            // that the default banker's rounding would give.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dsumall, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddInSection(pdftbl1, section);
            //添加章节
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Each child of nodeTop becomes a row numbered prefix.n and is then recursed into with
        /// prefix.n as its new prefix, so every descendant element is printed at any depth.
        /// lbdhIndext is never reassigned, so all siblings build their prefixes from the same
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RecursionPrint2(PDFGenerate pdfGenerate, XmlNode nodeTop, ref decimal dsumall, ref String lbdhIndext)
        {
            int icout = 0;
            foreach (XmlNode mgnode in nodeTop.ChildNodes)
            {
                XmlElement xeele = (XmlElement)mgnode;
                pdfGenerate.AddToCell2(lbdhIndext + "." + (++icout).ToString());
                pdfGenerate.AddToCell2(xeele.GetAttribute("序列号"));
                pdfGenerate.AddToCell2_Left(xeele.GetAttribute("商品名称"), 1, 1);
                pdfGenerate.AddToCell2_Left(xeele.GetAttribute("品牌"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeele.GetAttribute("价格")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xeele.GetAttribute("数量")), 1, 1);
                pdfGenerate.AddToCell2("");

                String strzt = xeele.GetAttribute("终止");
                if (strzt != "确定开标结果" && strzt != "启动评审" && strzt != "计算评审结果" && strzt != "定标" && strzt != "其他" && strzt != "生成结果通知书" && strzt != "符合性审查")
                {
                    dsumall = dsumall + Convert.ToDecimal(xeele.GetAttribute("价格") == "" ? "0" : xeele.GetAttribute("价格")) * Convert.ToDecimal(xeele.GetAttribute("数量") == "" ? "0" : xeele.GetAttribute("数量"));
                }

                // Example: with prefix 2.2, the third child gets 2.2.3, and that string becomes
                // the prefix for its own children.
                string lbdhIndext2 = lbdhIndext + "." + icout;
                RecursionPrint2(pdfGenerate, mgnode, ref dsumall, ref lbdhIndext2);
            }
        }

    }
}
