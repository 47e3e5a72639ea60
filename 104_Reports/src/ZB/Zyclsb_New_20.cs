/*
 * Builds the main supplier list section of a PDF report from the cached XML quantities document.
 * It groups selected 单位工程量 elements by their raw 材料类型 value, with no remapping. It then prints a
 * teaching-equipment block followed by an other-materials block, each with a heading row, numbered
 * item rows and a closing row holding the rounded 复价2 total. Cells go through pdfGenerate in
 * strict order after the table is created, nine per row. Groups under any other type, 设备材料
 * included, are collected but never printed.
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
    public class Zyclsb_New_20
    {
        /// <summary>
        /// Creates the nine-column table and writes its bold header cells. The caller's data cells
        /// must follow directly after this call.
        /// </summary>
        private static PdfPTable GetTable_Title(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalData)
        {
            pdfGenerate.SetFont(ChineseFont.FontPath, 9, Font.BOLD);

            // The nine entries match the nine columns. As relative widths they total 18, giving
            // the third and fourth columns the widest share.
            float[] widths = new float[] { 1.0f, 2.0f, 3.0f, 3.0f, 1.0f, 2.0f, 2.0f, 2.0f, 2.0f };
            PdfPTable table = pdfGenerate.CreatePDFTable(9, widths);
            // One header row, which iTextSharp repeats on each page the table spans.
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
        /// Writes the title, the unit-project line and the table into a new section, then calls
        /// NewSectionPage to finish it.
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
            // The page text is a constant, so it does not follow the real page number.
            Chunk content = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "    " + globalCache.strDwgcBH + "            第1页");

            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, content), section);

            PdfPTable table = GetTable_Title(pdfGenerate, globalCache);
            // Drops the bold flag set for the header before data rows are written.
            pdfGenerate.SetFont(ChineseFont.FontPath, 9);
            // Keeps only elements whose 所属工段 attribute exists and is non-empty. In XPath 1.0, a
            // missing attribute makes the != test false.
            System.Xml.XmlNodeList gclList = globalCache.doc_temp.SelectNodes("//单位工程量[@所属工段!='']");
            Dictionary<string, List<System.Xml.XmlNode>> dicGclList = new Dictionary<string, List<XmlNode>>();
            foreach (XmlNode node in gclList)
            {
                XmlElement ele = (XmlElement)node;
                // The key is the raw attribute value, so 设备材料 and even an empty type each form
                // their own group.
                if (!dicGclList.ContainsKey(ele.GetAttribute("材料类型")))
                    dicGclList.Add(ele.GetAttribute("材料类型"), new List<XmlNode>());
                dicGclList[ele.GetAttribute("材料类型")].Add(node);
            }


            //设备
            foreach (string xflx in dicGclList.Keys)
            {
                if (xflx == "教学设备")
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

                    // Numbering restarts at 1 per block: PREFIX1-1, PREFIX1-2 and so on.
                    int csbh_sb = 1;
                    decimal dsbj_sbxj = 0M;
                    foreach (XmlNode node in dicGclList[xflx])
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
                        // An empty 复价2 is read as 0.00. Text that is not a decimal throws
                        // FormatException and stops the section.
                        dsbj_sbxj += Convert.ToDecimal(ele.GetAttribute("复价2") == "" ? "0.00" : ele.GetAttribute("复价2"));
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("备注"), 1, 1);
                        csbh_sb++;
                    }
                    // The closing row leaves every cell blank except the label in the third column
                    // and the total in the eighth.
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("设备工程小计");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Rounds half away from zero: a sum of 7.005 prints as 7.01.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dsbj_sbxj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
            }

            //其他材料
            foreach (string xflx in dicGclList.Keys)
            {
                if (xflx == "其他材料")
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
                    // Every element in this group was keyed by 材料类型 equal to 其他材料, so all of their
                    // 复价2 values enter the total.
                    foreach (XmlNode node in dicGclList[xflx])
                    {
                        XmlElement ele = (XmlElement)node;


                        // A separate counter and prefix keep this block's numbering independent of
                        // the equipment block.
                        pdfGenerate.AddToCell2("PREFIX2-" + csbh_sb.ToString());
                        pdfGenerate.AddToCell2(ele.GetAttribute("材料名称"));
                        pdfGenerate.AddToCell2_Left(ele.GetAttribute("规格型号"), 1, 1);
                        pdfGenerate.AddToCell2(ele.GetAttribute("规格"));
                        pdfGenerate.AddToCell2(ele.GetAttribute("数量"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("单价")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("复价")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(ele.GetAttribute("复价2")), 1, 1);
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
                    // Uses the same rounding as the equipment total, two places, half away from
                    // zero.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dsbj_sbxj, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
            }

            // Adds the table to the section only once all rows are complete.
            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }
    }
}
