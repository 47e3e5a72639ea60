/*
 * Builds one PDF report section: a heading, a line naming the two parties, and a nine-column table
 * of items read from globalCache.doc_temp. WriteZyclsb groups the matching Cell elements by
 * FlagValue and prints two fixed groups in a set order. Each group gets a heading row, numbered
 * item rows and a rounded subtotal row. Cells go through pdfGenerate into the table most recently
 * made by tableTitle, so every row must supply exactly nine cells in column order.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Xml;

namespace ZB
{
    public class Zyclsb_New
    {
        /// <summary>
        /// Creates the table and writes its header row. Later cells added through pdfGenerate land
        /// in this table, so it must be called before any data cell.
        /// </summary>
        private static PdfPTable tableTitle(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.SetFont(Econst.XMHT_ZT, 9f, 1);
            // Relative column widths. There must be one per column, matching the 9 passed to
            // CreatePDFTable.
            var widths = new float[]{
                    1f,2f,3f,3f,1f,2f,2f,2f,2f
                };
            var table = pdfGenerate.CreatePDFTable(9, widths);
            // iTextSharp repeats this first row at the top of each page the table spans.
            table.HeaderRows = 1;
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("主要材料设备名称");
            pdfGenerate.AddToCell2("品牌");
            pdfGenerate.AddToCell2("规格/型号");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("单价（元）");
            pdfGenerate.AddToCell2("暂估价合计（元）");
            pdfGenerate.AddToCell2("备注");
            return table;
        }
       
        /// <summary>
        /// 主要材料设备
        /// </summary>
        public static void WriteZyclsb(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            var section = pdfGenerate.CreateSection("主要材料设备暂估价表", 1, globalCache.chap);
            pdfGenerate.SetFont(Econst.XMHT_ZT, 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要材料设备暂估价表"), section);
            pdfGenerate.SetFont(Econst.XMHT_ZT, 9f);
            var phrase = pdfGenerate.CreatePhrase("发包人（或甲方）名称：");
            // The owner and bidder names share one chunk, padded with runs of spaces between and
            // after them.
            var chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                        投标人（或乙方）名称：" + globalCache.strDwgcBH + "                        ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            var table = tableTitle(pdfGenerate, globalCache);

            pdfGenerate.SetFont(Econst.XMHT_ZT, 9f);
            // The cast to XmlElement below holds because this path selects only Cell elements.
            var nodes = globalCache.doc_temp.SelectNodes("/ROOT/Cell[@Code='M050drawings2' and @Flag='1']");
            // Rows keep document order within each FlagValue group. A missing FlagValue yields the
            // empty-string key, which no case below prints.
            Dictionary<string, List<XmlNode>> dy = new Dictionary<string, List<XmlNode>>();
            foreach (XmlNode item in nodes)
            {
                var element = (XmlElement)item;
                if (!dy.ContainsKey(element.GetAttribute("FlagValue")))
                    dy.Add(element.GetAttribute("FlagValue"), new List<XmlNode>());
                dy[element.GetAttribute("FlagValue")].Add(item);

            }
            // Both groups use this total, and each case resets it to zero, so one group's sum
            // never carries into the other.
            decimal subtotal = 0;
            // Each loop prints only its own key, so 甲供材料 always precedes 甲定乙购材料设备表 whatever the
            // dictionary order. Keys are unique, so each group prints at most once, and any other
            // FlagValue is skipped.
            foreach (string valueString in dy.Keys)
            {
                switch (valueString)
                {
                    case "甲供材料":
                        // The heading row is padded with empty cells to fill all nine columns.
                        pdfGenerate.AddToCell2("甲供材料");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("甲供材料小计");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        // Numbering restarts per group, giving labels 甲供材料1, 甲供材料2 and so on.
                        int rowNo =1;
                        subtotal = 0;
                        foreach (var item in dy[valueString])
                        { 
                            var element= (XmlElement)item;
                            pdfGenerate.AddToCell2("甲供材料"+ rowNo.ToString());
                            pdfGenerate.AddToCell2(element.GetAttribute("Drawingnum1"));
                            pdfGenerate.AddToCell2_Left( element.GetAttribute("Drawingname"), 1, 1);
                            pdfGenerate.AddToCell2(element.GetAttribute("Drawingnum2"));
                            pdfGenerate.AddToCell2(element.GetAttribute("Drawingnum3"));
                             pdfGenerate.AddToCell2_Right( PDFGenerate.ConvertJE(element.GetAttribute("Drawingnum4")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Drawingnum5")), 1, 1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Drawingnum6")), 1, 1);
                            // Sums the raw Drawingnum6 text shown in the eighth column. Empty text
                            // counts as 0, but any other non-numeric text makes Convert.ToDecimal
                            // throw FormatException. Parsing follows the current culture.
                            subtotal += Convert.ToDecimal(element.GetAttribute("Drawingnum6") == "" ? "0" : element.GetAttribute("Drawingnum6"));
                            pdfGenerate.AddToCell2_Left(element.GetAttribute("Drawingnum7"), 1, 1);
                            rowNo+=1;
                        }
                                 pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("小计");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                pdfGenerate.AddToCell2("");
                                // Rounds to two places with halves away from zero: items 100.5 and
                                // 20.125 give 120.625, which becomes 120.63.
                                pdfGenerate.AddToCell2_Right( PDFGenerate.ConvertJE(Math.Round(subtotal, 2, MidpointRounding.AwayFromZero).ToString()) , 1, 1);
                                pdfGenerate.AddToCell2("");

                        break;

                    default:
                        break;
                }
            }
            // A second pass over the same groups places the 甲定乙购材料设备表 block after the first group.
            foreach (string valueString in dy.Keys)
            {
                switch (valueString)
                {
                    case "甲定乙购材料设备表":
                        pdfGenerate.AddToCell2("甲定乙购材料设备表");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("甲定乙购材料小计");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        int rowNo = 1;
                        subtotal = 0;
                        foreach (var item in dy[valueString])
                        {
                            var element = (XmlElement)item;
                                    pdfGenerate.AddToCell2("甲定乙购材料" + rowNo.ToString());
                                    pdfGenerate.AddToCell2(element.GetAttribute("Drawingnum1"));
                                    pdfGenerate.AddToCell2_Left(element.GetAttribute("Drawingname"), 1, 1);
                                    pdfGenerate.AddToCell2(element.GetAttribute("Drawingnum2"));
                                    pdfGenerate.AddToCell2(element.GetAttribute("Drawingnum3"));
                                     pdfGenerate.AddToCell2_Right( PDFGenerate.ConvertJE(element.GetAttribute("Drawingnum4")), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Drawingnum5")), 1, 1);
                                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Drawingnum6")), 1, 1);
                                    subtotal += Convert.ToDecimal(element.GetAttribute("Drawingnum6") == "" ? "0" : element.GetAttribute("Drawingnum6"));
                                    pdfGenerate.AddToCell2_Left(element.GetAttribute("Drawingnum7"), 1, 1);
                                    rowNo += 1;
                        }
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("小计");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2_Right( PDFGenerate.ConvertJE(Math.Round(subtotal, 2, MidpointRounding.AwayFromZero).ToString()) , 1, 1);
                        pdfGenerate.AddToCell2("");
                        break;
                    default:
                        break;
                }
            }
            // The table is added only after every row exists. If neither group was found, it holds
            // just the header row.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

    }
}
