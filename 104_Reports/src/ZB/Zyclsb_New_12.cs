/*
 * Builds the main supplier list section of a PDF report from the cached XML quantities document.
 * It selects 单位工程量 elements and groups them by their 材料类型 attribute, folding 设备材料 into 其他材料. It
 * then writes a nine-column table: a teaching-equipment block, then an other-materials block. Each
 * block has a heading row, one row per element and a closing row holding the rounded total of 复价2.
 * Cells are written through pdfGenerate calls in strict order after the table is created, so every
 * block must emit exactly nine cells per row.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;
using System.Collections.Generic;

namespace ZB
{
    /// <summary>
    /// 主要供货商名录
    /// </summary>
    public class Zyclsb_New_12
    {
        /// <summary>
        /// Creates the nine-column table with bold size-9 header cells and returns it. Callers must
        /// add their rows right after this call, so that their cells follow the header cells.
        /// </summary>
        private static PdfPTable GetTable_Title(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalData)
        {
            pdfGenerate.SetFont(ChineseFont.FontPath, 9, Font.BOLD);

            // The array has nine entries to match the column count. As relative widths they sum to
            // 18, so the third and fourth columns each get three times the serial column's share.
            float[] widths = new float[] { 1.0f, 2.0f, 3.0f, 3.0f, 1.0f, 2.0f, 2.0f, 2.0f, 2.0f };
            PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
            // Marks the first row as a header, so iTextSharp repeats it at the top of each page
            // the table spans.
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("物料名称");
            pdfGenerate.AddToCell2("规格型号");
            pdfGenerate.AddToCell2("主要技术参数及配置要求");
            pdfGenerate.AddToCell2("采购数量");
            pdfGenerate.AddToCell2("单位");
            pdfGenerate.AddToCell2("单价（万元）");
            pdfGenerate.AddToCell2("合价（万元）");
            pdfGenerate.AddToCell2("备注");
            return table;
        }



        /// <summary>
        /// Writes the title, the unit-project line and the grouped table into a new section. It
        /// then finishes the section with NewSectionPage.
        /// </summary>
        public static void WriteZyclsb(
          Alvorio.ZTB.Core.PDFGenerate pdfGenerate,
          PdfWriterDialog.GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("主要供货商名录", 1, globalCache.chap);

            pdfGenerate.SetFont(ChineseFont.FontPath, 18, Font.BOLD);

            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "主要供货商名录"), section);

            pdfGenerate.SetFont(ChineseFont.FontPath, 9);

            Phrase phrase = pdfGenerate.CreatePhrase("单位工程名称：");
            // The page label is fixed text, so it reads page 1 whatever page the section lands on.
            Chunk content = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "    " + globalCache.strDwgcBH + "            第1页");

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, content), section);

            PdfPTable table = GetTable_Title(pdfGenerate, globalCache);
            // Resets the font to size 9 without the bold flag, after the bold header cells, before
            // any data cells are added.
            pdfGenerate.SetFont(ChineseFont.FontPath, 9);
            // Under XPath 1.0, != on a missing attribute compares an empty node-set and yields
            // false. Elements lacking 所属工段 are therefore skipped, as well as those where it is
            // empty.
            System.Xml.XmlNodeList gclList = globalCache.doc_temp.SelectNodes("//单位工程量[@所属工段!='']");
            Dictionary<string, List<System.Xml.XmlNode>> dicGclList = new Dictionary<string, List<XmlNode>>();
            foreach (XmlNode node in gclList)
            {
                XmlElement ele = (XmlElement)node;
                string c_xflx = ele.GetAttribute("材料类型");
                // After this remap, both 设备材料 and 其他材料 elements share one list, in document order.
                if (c_xflx == "设备材料")
                    c_xflx = "其他材料";

                // Any other 材料类型 value, including an empty one, gets its own list, but only the
                // two keys checked below are ever printed.
                if (!dicGclList.ContainsKey(c_xflx))
                    dicGclList.Add(c_xflx, new List<XmlNode>());
                dicGclList[c_xflx].Add(node);
            }


            //设备
            if (dicGclList.ContainsKey("教学设备"))
            {
                pdfGenerate.AddToCell2("教学设备");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("工程设备小计");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");

                // Serial numbers restart at 1 for each block and give cells such as PREFIX1-1 and
                // PREFIX1-2.
                int csbh_sb = 1;
                decimal dsbj_sbxj = 0M;
                foreach (XmlNode node in dicGclList["教学设备"])
                {
                    XmlElement ele = (XmlElement)node;


                    pdfGenerate.AddToCell2("PREFIX1-" + csbh_sb.ToString());
                    pdfGenerate.AddToCell2(ele.GetAttribute("材料名称"));
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("规格型号"), 1, 1);
                    pdfGenerate.AddToCell2(ele.GetAttribute("规格"));
                    pdfGenerate.AddToCell2(ele.GetAttribute("数量"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("单价")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("复价")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("复价2")), 1, 1);
                    // An empty 复价2 counts as zero. A non-numeric value makes Convert.ToDecimal
                    // throw FormatException, which aborts the whole section.
                    dsbj_sbxj += Convert.ToDecimal(ele.GetAttribute("复价2") == "" ? "0.00" : ele.GetAttribute("复价2"));
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("备注"), 1, 1);
                    csbh_sb++;
                }
                // The closing row puts the total in the eighth column, under the header 合价.
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("设备工程小计");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // Rounds half away from zero to two places: 10.1 plus 2.245 gives 12.345, printed
                // as 12.35.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dsbj_sbxj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
            }

            //其他材料
            if (dicGclList.ContainsKey("其他材料"))
            {
                pdfGenerate.AddToCell2("其他材料");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("工程其他材料小计");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");

                int csbh_sb = 1;
                decimal dsbj_sbxj = 0M;
                foreach (XmlNode node in dicGclList["其他材料"])
                {
                    XmlElement ele = (XmlElement)node;


                    pdfGenerate.AddToCell2("PREFIX2-" + csbh_sb.ToString());
                    pdfGenerate.AddToCell2(ele.GetAttribute("材料名称"));
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("规格型号"), 1, 1);
                    pdfGenerate.AddToCell2(ele.GetAttribute("规格"));
                    pdfGenerate.AddToCell2(ele.GetAttribute("数量"));
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("单价")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("复价")), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("复价2")), 1, 1);
                    // Rows remapped from 设备材料 are still listed, but their 复价2 is left out of this
                    // total. Only elements whose own attribute reads 其他材料 are summed.
                    if (ele.GetAttribute("材料类型") == "其他材料")
                        dsbj_sbxj += Convert.ToDecimal(ele.GetAttribute("复价2") == "" ? "0.00" : ele.GetAttribute("复价2"));
                    pdfGenerate.AddToCell2_Left(ele.GetAttribute("备注"), 1, 1);
                    csbh_sb++;
                }
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("其他材料工程小计");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dsbj_sbxj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
            }

            // The table is added only after every row is written, so the section receives the
            // complete table.
            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }
    }
}
