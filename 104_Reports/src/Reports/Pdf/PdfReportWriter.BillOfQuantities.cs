/*
 * Builds the PDF page for the 分部分项工程量清单 from the cached XML. WriteFbfx adds a titled section with
 * header paragraphs, CreateTable opens a nine-column table, and AddCellContent1 walks the XML
 * recursively, writing one nine-cell row per heading or item. The static total is reset by
 * WriteFbfx, added to by AddCellContent1 at every recursion level, and then printed in a closing
 * row, so these steps must run in that order and not concurrently.
 */
using System;
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp;

namespace Reports.Pdf
{
    /// <summary>
    /// 工程量清单
    /// </summary>
    public partial class PdfReportWriter
    {
        /// <summary>
        /// Running sum of 合价 values for the table being written; it is static so every recursive
        /// AddCellContent1 call adds to the same value.
        /// </summary>
        private static decimal total;

        /// <summary>
        /// Header cells are written through o, not tb, so each group of nine AddToCell2 calls fills
        /// one row; the widths array gives relative column widths and must stay nine long to match
        /// the column count.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable CreateTable(PDFGenerate o)
        {
            o.SetFont("仿宋_GB2312", 9);
            float[] widths = { 3f, 3f, 5f, 2f, 2f, 2f, 2f, 2f, 4f };
            var tb = o.CreatePDFTable(9, widths);
            // One header row, which iTextSharp repeats at the top of every page the table spans.
            tb.HeaderRows = 1;

            o.AddToCell2("序号");
            o.AddToCell2("编号");
            o.AddToCell2("名称");
            o.AddToCell2("单位");
            o.AddToCell2("数量");
            o.AddToCell2("单价");
            o.AddToCell2("金额");
            o.AddToCell2("其中");
            o.AddToCell2("备注");

            return tb;
        }

        public static void WriteFbfx(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section sec_fbfx = pdfGenerate.CreateSection(@"分部分项工程量清单", 1, globalCache.chap);

            pdfGenerate.SetFont("仿宋_GB2312", 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "分部分项工程量清单"), sec_fbfx);

            pdfGenerate.SetFont("仿宋_GB2312", 9);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "招标人："), sec_fbfx);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目类型： " + globalCache.strDwgcBH), sec_fbfx);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "项目名称： " + globalCache.strDwgcMC), sec_fbfx);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "招标人："), sec_fbfx);

            var tb = CreateTable(pdfGenerate);

            //write content
            var node = globalCache.doc_temp.SelectSingleNode("工程量清单/分部分项工程量清单");
            ArrayList arr = new ArrayList();
            // Must be cleared here because total is static and would otherwise carry over the
            // previous report's sum.
            total = 0;
            // AddCellContent1 calls SelectNodes on node, so the 工程量清单/分部分项工程量清单 element has to
            // exist in doc_temp.
            AddCellContent1(pdfGenerate, globalCache, arr, node);

            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("本页合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounded half away from zero to two places, e.g. 12.345 becomes 12.35, and placed in
            // the seventh (金额) column so it lines up under the item amounts.
            pdfGenerate.AddToCell2_Right(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString(), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The table is added to the section only after every row, including the total row, has
            // been written.
            pdfGenerate.AddInSection(tb, sec_fbfx);
            pdfGenerate.NewSectionPage(sec_fbfx);
        }
        private static void AddCellContent1(PDFGenerate o, PdfWriterDialog.GlobalCache s, ArrayList h, XmlNode n)
        {
            o.SetFont("仿宋_GB2312", 9);
            int i = 1;
            // Heading rows: only 单位工程 or 独立费用工程 children are shown, each followed at once by its
            // own nested contents through recursion, so the output is depth-first.
            foreach (XmlNode item in n.SelectNodes("子目"))
            {
                XmlElement el = (XmlElement)item;
                if (el.GetAttribute("类型") == "单位工程" || el.GetAttribute("类型") == "独立费用工程")
                {
                    // Restarts this level's numbering; the recursive call keeps its own i, so two
                    // headings holding three items each print 1 to 3 under each heading, and this
                    // node's own items then start again from 1.
                    i = 1;
                    o.AddToCell2("");
                    o.AddToCell2(el.GetAttribute("编号"));
                    o.AddToCell2_Left(el.GetAttribute("名称"), 1, 1);
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2("");
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("总价")), 1, 1);
                    o.AddToCell2("");
                    o.AddToCell2(el.GetAttribute("备注"));

                    AddCellContent1(o, s, h, item);
                }
            }

            // Item rows come after all heading subtrees of the same node and use the same type
            // filter as the headings.
            foreach (XmlNode item in n.SelectNodes("子目列表/子目"))
            {
                XmlElement el = (XmlElement)item;
                if (el.GetAttribute("类型") == "单位工程" || el.GetAttribute("类型") == "独立费用工程")
                {
                    // An empty 合价 counts as 0; any other non-numeric text makes Convert.ToDecimal
                    // throw and aborts the whole table.
                    total += Convert.ToDecimal(el.GetAttribute("合价") == "" ? "0" : el.GetAttribute("合价"));
                    o.AddToCell2((i++).ToString());
                    o.AddToCell2(el.GetAttribute("编号"));
                    o.AddToCell2_Left(el.GetAttribute("名称"), 1, 1);
                    o.AddToCell2(el.GetAttribute("单位"));
                    o.AddToCell2_Right(el.GetAttribute("数量"), 1, 1);
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("单价")), 1, 1);
                    // The 金额 column and the page total are both taken from 合价, so the
                    // printed sum equals the sum of this column.
                    o.AddToCell2_Right(PDFGenerate.ConvertJE(el.GetAttribute("合价")), 1, 1);
                    o.AddToCell2("");
                    o.AddToCell2(el.GetAttribute("备注"));
                }
            }
        }
    }
}
