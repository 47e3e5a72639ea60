/*
 * Writes a PDF report section with a title, a party-name line and a nine-column table of material
 * and equipment items from globalCache.doc_temp. WriteZyclsb first groups the selected Cell
 * elements by FlagValue. It then emits the 甲供材料 group and the 甲定乙购材料设备表 group, in that order, each
 * with a heading row, numbered rows and a subtotal. All cells are appended through pdfGenerate to
 * the table tableTitle created, so each row must add exactly nine cells.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.Xml;

namespace ZB
{
    public class Zyclsb_New_11
    {
        /// <summary>
        /// Makes the nine-column table and its header row. Cells added afterwards through
        /// pdfGenerate go into this table, so this must run first.
        /// </summary>
        private static PdfPTable tableTitle(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.SetFont(Econst.XMHT_ZT, 9f, 1);
            // One width per column; the count must stay equal to the column count 9.
            var widths = new float[]{
                    1f,2f,3f,3f,1f,2f,2f,2f,2f
                };
            var table = pdfGenerate.CreatePDFTable(9, widths);
            // Makes iTextSharp repeat the header row on every page the table spans.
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
            // One chunk carries both party names, separated and followed by padding spaces.
            var chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "                        投标人（或乙方）名称：" + globalCache.strDwgcBH + "                        ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);
            var table = tableTitle(pdfGenerate, globalCache);

            pdfGenerate.SetFont(Econst.XMHT_ZT, 9f);
            // Only Cell elements with Code M050drawings2 and Flag 1 are read, so the XmlElement
            // cast below cannot fail.
            var nodes = globalCache.doc_temp.SelectNodes("/ROOT/Cell[@Code='M050drawings2' and @Flag='1']");
            // Document order is kept inside each FlagValue group. Elements without FlagValue fall
            // under the empty key, which is never printed.
            Dictionary<string, List<XmlNode>> dy = new Dictionary<string, List<XmlNode>>();
            foreach (XmlNode item in nodes)
            {
                var element = (XmlElement)item;
                if (!dy.ContainsKey(element.GetAttribute("FlagValue")))
                    dy.Add(element.GetAttribute("FlagValue"), new List<XmlNode>());
                dy[element.GetAttribute("FlagValue")].Add(item);

            }
            // The running total is shared by both groups but reset at the start of each.
            decimal subtotal = 0;
            // This loop prints only 甲供材料, and the later loop prints only 甲定乙购材料设备表. This fixes
            // their order regardless of key order. Other FlagValue groups are not printed.
            foreach (string valueString in dy.Keys)
            {
                switch (valueString)
                {
                    case "甲供材料":
                        // Group heading row; the empty cells keep the row at nine columns.
                        pdfGenerate.AddToCell2("甲供材料");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("甲供材料小计");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        // Row labels restart at 1 for each group: 甲供材料1, 甲供材料2.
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
                            // Adds the Drawingnum6 text from the eighth column, where empty counts
                            // as 0. Other non-numeric text throws FormatException from
                            // Convert.ToDecimal, parsed with the current culture.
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
                                // Two-place rounding with halves away from zero: 100.5 plus 20.125
                                // is 120.625, which is printed from 120.63.
                                pdfGenerate.AddToCell2_Right( PDFGenerate.ConvertJE(Math.Round(subtotal, 2, MidpointRounding.AwayFromZero).ToString()) , 1, 1);
                                pdfGenerate.AddToCell2("");

                        break;

                    default:
                        break;
                }
            }
            // The second pass emits the 甲定乙购材料设备表 group after the first.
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
            // The finished table goes into the section last; with no matching groups, only the
            // header row appears.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

    }
}
