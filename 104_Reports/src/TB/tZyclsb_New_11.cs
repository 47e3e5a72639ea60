/*
 * Builds one PDF section that lists the 设备备案 elements from the shared XML document as a
 * nine-column table. WriteZyclsb writes the title and the intro text, gets the header row from
 * CreateHeaderTable, and then sorts each element into a group. The group is the element's 备注
 * value, or 过期 when a matching 标段 element is marked 有效. Only the 第一个标段, 有效 and 过期 groups are
 * written, each under a label row and closed by a total row. Cells are added through pdfGenerate
 * in a fixed order, nine per row, between creating the table and adding it to the section.
 */
namespace TB
{
    using System;
    using System.Xml;
    using System.Security.Cryptography;
    using System.Collections.Generic;
    using Alvorio.ZTB.Core;
    using iTextSharp.text;
    using iTextSharp.text.pdf;

    using Microsoft.Practices.EnterpriseLibrary.Data;

    public class tZyclsb_New_11
    {
        /// <summary>
        /// Returns a fresh table whose first row holds the nine column titles; later cells follow
        /// it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateHeaderTable(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            pdfGenerate.SetFont("宋体", 9, 1);
            // The widths array must keep exactly nine entries, one for each of the nine columns
            // passed beside it.
            float[] values = new float[9] { 1, 2, 3, 3, 1, 2, 2, 2, 2 };
            PdfPTable table = pdfGenerate.CreatePDFTable(9, values);
            // The first row is marked as a header, so iTextSharp repeats it on each page the table
            // breaks onto.
            table.HeaderRows = 1;

            pdfGenerate.AddToCell2("编号");
            pdfGenerate.AddToCell2("货币设备");
            pdfGenerate.AddToCell2("工程项目名称");
            pdfGenerate.AddToCell2("供应商");
            pdfGenerate.AddToCell2("数量");
            pdfGenerate.AddToCell2("使用非金融机构支付业务许可证编码");
            pdfGenerate.AddToCell2("支付机构法定代表人");
            pdfGenerate.AddToCell2("支付机构法定代表人身份证");
            pdfGenerate.AddToCell2("备注");
            return table;
        }

        /// <summary>
        /// Writes the whole section. Before the call, globalCache must hold chap, strDwgcMC,
        /// strDwgcBH and doc_temp.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteZyclsb(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            iTextSharp.text.Section section = pdfGenerate.CreateSection("极速点对点支付机具备案", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "极速点对点支付机具备案"), section);
            pdfGenerate.SetFont("宋体", 9);
            Phrase phrase = pdfGenerate.CreatePhrase("为方便查询手机支付机报名情况，特制定此手机支付机清单。");
            // The project name and number are joined into the sentence as they are, with no check
            // for empty values.
            Chunk chunk = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "项目编号：" + globalCache.strDwgcBH + "，手机支付机登记清单如下：");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, chunk), section);

            PdfPTable table = CreateHeaderTable(pdfGenerate, globalCache);

            // The font is reset after the header so that data rows do not keep the header's style.
            pdfGenerate.SetFont("宋体", 9);

            // The first query gives the rows to list, and the second gives the 标段 records used to
            // reclassify them.
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("/广州公共资源交易中心/招标报名/设备备案");
            XmlNodeList nodeList = globalCache.doc_temp.SelectNodes("/广州公共资源交易中心/标段信息/标段");

            //得到【备注】attribute值
            Dictionary<string, List<XmlNode>> dict = new Dictionary<string, List<XmlNode>>();
            // GetAttribute returns an empty string when 备注 is absent, so such rows land under the
            // key "" and are never printed unless reclassified. For example, a row with 备注="有效"
            // whose bidder also appears in a 标段 marked 有效 ends up under 过期.
            foreach (XmlNode node in xmlNodeList)
            {
                XmlElement element = (XmlElement)node;
                string content = element.GetAttribute("备注");
                foreach (XmlNode xmlNode in nodeList)
                {
                    XmlElement element1 = (XmlElement)xmlNode;
                    // All four conditions must hold. The loop does not stop at the first match,
                    // but the result is the same because a match only ever sets 过期.
                    if (element.GetAttribute("投标人名称") == element1.GetAttribute("投标人名称")
                        && element.GetAttribute("投标人编号") == element1.GetAttribute("投标人编号")
                        && element.GetAttribute("报价") == element1.GetAttribute("报价")
                        && element1.GetAttribute("备注") == "有效")
                    {
                        content = "过期";
                    }
                }

                //创建列表
                if (!dict.ContainsKey(content))
                    dict.Add(content, new List<XmlNode>());

                dict[content].Add(node);
            }

            // Only the key 第一个标段 is written here, so iterating over the keys amounts to a lookup.
            // Any other 备注 value is dropped from the report.
            foreach (string key in dict.Keys)
            {
                if (key == "第一个标段")
                {
                    pdfGenerate.AddToCell2("第一个标段");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("公共资源交易信息网");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");

                    // The row counter and the running total are local to this group, so they start
                    // again at 1 and 0.
                    int number = 1;
                    decimal totalmoney = 0;
                    foreach (XmlNode xmlNode in dict[key])
                    {
                        XmlElement element = (XmlElement)xmlNode;
                        pdfGenerate.AddToCell2("第一个标段" + number);
                        pdfGenerate.AddToCell2(element.GetAttribute("标段名称"));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute("投标人名称"), 1, 1);
                        pdfGenerate.AddToCell2(element.GetAttribute("投标人编号"));
                        pdfGenerate.AddToCell2(element.GetAttribute("报价") );
                        pdfGenerate.AddToCell2_Right( PDFGenerate.ConvertJE( element.GetAttribute("数量")),1,1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("单价")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("合计")), 1, 1);
                        // An empty 合计 counts as 0. Any other text goes through Convert.ToDecimal
                        // with the current culture and throws a FormatException if it is not a
                        // number.
                        totalmoney += Convert.ToDecimal((element.GetAttribute("合计") == "") ? "0" : element.GetAttribute("合计"));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute("备注"), 1, 1);
                        number++;
                    }
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("供应商价格合计");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    pdfGenerate.AddToCell2("");
                    // Midpoints round away from zero, so 12.345 becomes 12.35 rather than the
                    // banker's 12.34.
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalmoney, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                    pdfGenerate.AddToCell2("");
                }
            }
            // The 有效 and 过期 groups share one label row, one counter and one total row. The block
            // is skipped only when both groups are missing.
            if (dict.ContainsKey("有效") || dict.ContainsKey("过期"))
            {
                pdfGenerate.AddToCell2("有效");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("广州公共资源交易信息网标段");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");

                // number is not reset between the two lists. With two 有效 rows and one 过期 row, the
                // rows read 标段1, 标段2, 标段3.
                int number = 1;
                decimal totalmoney = 0;

                if (dict.ContainsKey("有效"))
                {
                    foreach (XmlNode xmlNode in dict["有效"])
                    {
                        XmlElement element = (XmlElement)xmlNode;
                        pdfGenerate.AddToCell2("标段" + number);
                        pdfGenerate.AddToCell2(element.GetAttribute("标段名称"));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute("投标人名称"), 1, 1);
                        pdfGenerate.AddToCell2(element.GetAttribute("投标人编号"));
                        pdfGenerate.AddToCell2(element.GetAttribute("报价"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("数量")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("单价")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("合计")), 1, 1);
                        // An empty 合计 counts as 0, the same rule as in the first group.
                        totalmoney += Convert.ToDecimal((element.GetAttribute("合计") == "") ? "0" : element.GetAttribute("合计"));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute("备注"), 1, 1);
                        number++;
                    }
                }
                // 过期 rows always follow the 有效 rows, whatever their order in the XML.
                if (dict.ContainsKey("过期"))
                {
                    foreach (XmlNode xmlNode in dict["过期"])
                    {
                        XmlElement element = (XmlElement)xmlNode;
                        pdfGenerate.AddToCell2("标段" + number);
                        pdfGenerate.AddToCell2(element.GetAttribute("标段名称"));
                        pdfGenerate.AddToCell2_Left(element.GetAttribute("投标人名称"), 1, 1);
                        pdfGenerate.AddToCell2(element.GetAttribute("投标人编号"));
                        pdfGenerate.AddToCell2(element.GetAttribute("报价"));
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("数量")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("单价")), 1, 1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("合计")), 1, 1);
                        pdfGenerate.AddToCell2_Left(element.GetAttribute("备注"), 1, 1);
                        number++;
                    }
                }
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("供应商价格合计");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                pdfGenerate.AddToCell2("");
                // The total shows the rounded value of totalmoney, formatted through ConvertJE
                // like the row amounts.
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(totalmoney, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
                pdfGenerate.AddToCell2("");
            }

            // The table goes into the section only after all rows are added, and the new page is
            // requested last.
            pdfGenerate.AddInSection(table, section);

            pdfGenerate.NewSectionPage(section);
        }
    }
}
