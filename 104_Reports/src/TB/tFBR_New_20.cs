/*
 * Builds a bill-of-quantities section in a PDF from the XML in globalCache.doc_temp, as an
 * 11-column table of priced items. WriteFbrCl selects the summary DataNode elements, groups them
 * by their compid attribute and writes only groups "A" and "B", in that order. Each group gets a
 * heading row, one row per item and a subtotal row, and the report ends with a grand-total row.
 * Cells go in through pdfGenerate one at a time, so every row must take exactly eleven cell calls
 * or the later columns shift.
 */
using iTextSharp;
using iTextSharp.text;
using Alvorio;
using Alvorio.ZTB;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
using System;
using System.Collections.Generic;
using System.Xml;

namespace TB
{
    /// <summary>
    /// Static helper class with no state of its own; all shared state lives in the PDFGenerate and
    /// GlobalCache instances passed in.
    /// </summary>
    public class tFBR_New_20
    {
        /// <summary>
        /// Creates the table and fills its header row; the caller adds every later row through
        /// pdfGenerate.
        /// </summary>
        private static iTextSharp.text.pdf.PdfPTable CreateFbrTable(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            pdfGenerate.SetFont("微软雅黑", 9, 1);
            // Relative widths: the name column gets 4 parts, the index and unit columns 1 part
            // each, and the other eight columns 2 parts each.
            iTextSharp.text.pdf.PdfPTable table = pdfGenerate.CreatePDFTable(11, new float[] { 1f, 4f, 2f,1f ,2f,2f,2f,2f,2f,2f,2f});
            // Marks the first row as a header so iTextSharp repeats it at the top of each page the
            // table spans.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("分部分项工程名称(或名称代号)");
            pdfGenerate.AddToCell2("项目特征描述");
            pdfGenerate.AddToCell2("计量单位");
            pdfGenerate.AddToCell2("工程量");
            pdfGenerate.AddToCell2("金额（元）");
            // These four blank header cells fill out the eleven columns after the amount caption,
            // so the header has as many cells as each body row.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("备注");
            return table;
        }

        /// <summary>
        /// Writes the whole bill-of-quantities section: title, project line, item table, then a
        /// page break after the section.
        /// </summary>
        public static void WriteFbrCl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The section is created under the chapter held in globalCache.chap with section
            // number 1.
            Section s2 = pdfGenerate.CreateSection("工程量清单", 1, globalCache.chap);

            //标题
            pdfGenerate.SetFont("微软雅黑", 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "工程量清单"), s2);
            //工程名称
            pdfGenerate.SetFont("微软雅黑", 9);
            iTextSharp.text.Phrase bidPhrase = pdfGenerate.CreatePhrase("工程名称：");
            // The project name and the section code are joined into one chunk after the "工程名称："
            // label, with fixed runs of spaces between them.
            Chunk bidChunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                  标段名称" + globalCache.strDwgcBH + "   ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(bidPhrase, bidChunk), s2);

            //表格
            iTextSharp.text.pdf.PdfPTable table = CreateFbrTable(pdfGenerate, globalCache);
            // Switches back to 9pt after CreateFbrTable set the bold style, so body cells use this
            // font rather than the header's.
            pdfGenerate.SetFont("微软雅黑", 9);


            XmlNodeList list;
            // Only DataNode elements whose title_ch attribute is '汇总' are read, so the cast to
            // XmlElement below always holds.
            list = globalCache.doc_temp.SelectNodes("BQRootNode/DatablockNode/RuleDataNode/RowNode/DataNode[@title_ch='汇总']");


            //根据compid进行分组，根节点下每个不同的compid表示一种分部分项工程名称
            Dictionary<string, List<XmlNode>> dictionary = new Dictionary<string, List<XmlNode>>();
            // Nodes keep their document order inside each group; an element with no compid
            // attribute goes under the empty-string key, because GetAttribute returns "" for a
            // missing attribute.
            foreach (XmlNode node in list)
            {
                XmlElement element = (XmlElement)node;
                if (!dictionary.ContainsKey(element.GetAttribute("compid")))
                {
                    dictionary.Add(element.GetAttribute("compid"), new List<XmlNode>());
                }
                dictionary[element.GetAttribute("compid")].Add(node);
            }

            decimal total = 0;
            // A loop that only acts on key "A" writes that group first, whatever the key order;
            // keys other than "A" and "B" are never written.
            foreach (string compId in dictionary.Keys)
            {
                // The heading row is the code cell, the name cell and nine blank cells, which
                // makes eleven.
                if (compId == "A")
                {
                    //分部分项工程名称
                    pdfGenerate.AddToCell2("A");
                    pdfGenerate.AddToCell2_Left("一.房屋建筑与装饰工程", 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    int i = 1;
                    decimal amountOfABWork = 0;
                    //遍历所有综合单价node
                    foreach (XmlNode node in dictionary[compId])
                    {
                        // Item row columns: rowindex, xmmc, xmte, jldw, gcl, zhdj, hj, qite, zgj,
                        // aqwmf, remark. An empty hj is summed as 0, but a non-empty value that
                        // Convert.ToDecimal cannot parse throws.
                        XmlElement ele = (XmlElement)node;

                        //序号
                        pdfGenerate.AddToCell2(ele.GetAttribute("rowindex"));
                        //名称
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("xmmc"), 1, 1);
                        //特征
                        pdfGenerate.AddToCell2(ele.GetAttribute("xmte"));
                        //单位
                        pdfGenerate.AddToCell2(ele.GetAttribute("jldw"));
                        //工程量
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("gcl")), 1, 1);
                        //单价
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("zhdj")), 1, 1);
                        //小计
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("hj")), 1, 1);
                        //求和总价
                        amountOfABWork = amountOfABWork + Convert.ToDecimal(ele.GetAttribute("hj") == "" ? "0" : ele.GetAttribute("hj"));
                        //其中
                        pdfGenerate.AddToCell2(ele.GetAttribute("qite"));
                        //暂估价
                        pdfGenerate.AddToCell2(ele.GetAttribute("zgj"));
                        //安文费
                        pdfGenerate.AddToCell2(ele.GetAttribute("aqwmf"));
                        //备注
                        pdfGenerate.AddToCell2(ele.GetAttribute("remark"));
                        i = i + 1;
                    }
                    // The subtotal row puts its amount in the seventh cell, the same column as
                    // each item's hj.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("本页小计");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Rounds to two places with midpoints going away from zero, so 12.345 prints
                    // as 12.35.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amountOfABWork, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // The unrounded subtotal is added to the total, so rounding happens only at
                    // display time.
                    total = total + amountOfABWork;
                }
            }
            foreach (string compId in dictionary.Keys)
            {
                // Same layout as group "A", so a change to one block has to be made in the other
                // too.
                if (compId == "B")
                {
                    //分部分项工程名称
                    pdfGenerate.AddToCell2("B");
                    pdfGenerate.AddToCell2_Left("二.房屋建筑与装饰工程", 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    int i = 1;
                    decimal amountOfABWork = 0;
                    //遍历所有综合单价node
                    foreach (XmlNode node in dictionary[compId])
                    {
                        // Same eleven-cell item row as group "A", and the hj sum follows the same
                        // parse rules.
                        XmlElement ele = (XmlElement)node;

                        //序号
                        pdfGenerate.AddToCell2(ele.GetAttribute("rowindex"));
                        //名称
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("xmmc"), 1, 1);
                        //特征
                        pdfGenerate.AddToCell2(ele.GetAttribute("xmte"));
                        //单位
                        pdfGenerate.AddToCell2(ele.GetAttribute("jldw"));
                        //工程量
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("gcl")), 1, 1);
                        //单价
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("zhdj")), 1, 1);
                        //小计
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("hj")), 1, 1);
                        //求和总价
                        amountOfABWork = amountOfABWork + Convert.ToDecimal(ele.GetAttribute("hj") == "" ? "0" : ele.GetAttribute("hj"));
                        //其中
                        pdfGenerate.AddToCell2(ele.GetAttribute("qite"));
                        //暂估价
                        pdfGenerate.AddToCell2(ele.GetAttribute("zgj"));
                        //安文费
                        pdfGenerate.AddToCell2(ele.GetAttribute("aqwmf"));
                        //备注
                        pdfGenerate.AddToCell2(ele.GetAttribute("remark"));
                        i = i + 1;
                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("本页小计");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // The subtotal is rounded only for display, the same way as in group "A".
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(amountOfABWork, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Adds the unrounded "B" subtotal; if groups A and B each sum to 0.005, both
                    // subtotals show 0.01 but the total 0.010 also shows 0.01.
                    total = total + amountOfABWork;
                }
            }
            // The grand-total row is always written, even when neither group exists, and in that
            // case it shows ConvertJE("0").
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The total is rounded once here, and it can differ from the sum of the displayed
            // subtotals.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // The table is added to the section only after all its rows are filled.
            pdfGenerate.AddInSection(table, s2);
            // Starts a new page after this section so that later content does not continue on the
            // table's page.
            pdfGenerate.NewSectionPage(s2);

        }

    }
}
