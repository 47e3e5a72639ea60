/*
 * Builds the PDF section for the 工程项目主机设备清单 from the JBinfo child elements of the given XML
 * element, and also converts digit strings into Chinese uppercase amount words. WriteCostSection
 * writes a title, the project number and name from globalCache, and then a four-column table. The
 * table gets one row per JBinfo element, with the 合计 element kept back for a closing total row.
 * PDFGenerate holds the current font and receives cells without being passed a table, so each
 * SetFont call and each cell write only works in the order shown.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace Reports.Tables
{
    /// <summary>
    /// 工程项目主机设备清单
    /// </summary>
    public class CostSectionWriter
    {
        /// <summary>
        /// Sets the bold header font and creates a four-column table with relative widths 2:3:6:3.
        /// The header cells are then written straight after CreatePDFTable so that they form its
        /// first row.
        /// </summary>
        static PdfPTable CreatePDFTableGcxmzjb(PDFGenerate pdfGenerate)
        {
            // 表格字体。
            pdfGenerate.SetFont("SimHei", 10, Font.BOLD);
            // 表格列宽
            float[] widths = { 2f, 3f, 6f, 3f };
            // 创建一个带表头的Table
            PdfPTable table1 = pdfGenerate.CreatePDFTable(4, widths);
            pdfGenerate.AddToCell2("序号");
            pdfGenerate.AddToCell2("发包单位名称");
            pdfGenerate.AddToCell2("预算单位名称");
            pdfGenerate.AddToCell2("合计（元）");
            return table1;
        }

        /// <summary>
        /// 写入“工程项目主机设备清单”。
        /// </summary>
        public static void WriteCostSection(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache, XmlElement element)
        {
            // 创建“工程项目主机设备清单”章节
            Section sec = pdfGenerate.CreateSection("工程项目主机设备清单", 1, globalCache.chap);
            pdfGenerate.SetFont("SimHei", 18, Font.BOLD);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_CENTER, "工程项目主机设备清单"), sec);
            pdfGenerate.SetFont("SimHei", 9);
            // The empty paragraphs put space between the title, the project lines and the table.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, ""), sec);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, "项目编号：" + globalCache.strDwgcBH), sec);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, "项目名称：" + globalCache.strDwgcMC), sec);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(Element.ALIGN_LEFT, ""), sec);

            // The header builder leaves the bold font set, so the 9-point regular font is set
            // again below before any data cell is written.
            PdfPTable table0 = CreatePDFTableGcxmzjb(pdfGenerate);

            // 数据。
            pdfGenerate.SetFont("SimHei", 9);

            XmlNodeList nodeList = element.SelectNodes("JBinfo");
            decimal dHJ;
            dHJ = 0;
            for (int iLoop = 0; iLoop < nodeList.Count; iLoop++)
            {
                XmlElement Node = (XmlElement)nodeList[iLoop];
                // A 序号 element writes no cells.
                if (Node.GetAttribute("cell_x_name") == "序号")
                {
                }
                else if (Node.GetAttribute("cell_x_name") == "合计")
                {
                    // The total comes from CELL_VALUE, and an empty value is read as 0. If several
                    // 合计 elements appear, the last one wins. A non-numeric value throws
                    // FormatException, which nothing here catches.
                    dHJ = Convert.ToDecimal((Node.GetAttribute("CELL_VALUE")) == "" ? "0" : Node.GetAttribute("CELL_VALUE"));
                    
                }
                else if (Node.GetAttribute("cell_x_name") != "合计")
                {
                    // The first column shows 壹 or 贰 for the two unit-name rows, and the element's
                    // own name for any other row.
                    if (Node.GetAttribute("cell_x_name") == "发包单位名称")
                        pdfGenerate.AddToCell2("壹"); 
                    else if (Node.GetAttribute("cell_x_name") == "预算单位名称")
                        pdfGenerate.AddToCell2("贰");
                    else
                        pdfGenerate.AddToCell2(Node.GetAttribute("cell_x_name"));
                    
                    pdfGenerate.AddToCell2(Node.GetAttribute("cell_x_name"));
                    pdfGenerate.AddToCell2_Left(Node.GetAttribute("Fill_tip"), 1, 1);
                    pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Node.GetAttribute("CELL_VALUE")), 1, 1);
                    
                }
            }
            // Two blanks, 合计 and the amount make a four-cell total row. When no 合计 element exists,
            // the row shows 0.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("合计");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(dHJ.ToString()), 1, 1);
            
            // The table is added to the section only after every row, including the total, has
            // been written.
            pdfGenerate.AddInSection(table0, sec);
            pdfGenerate.NewSectionPage(sec);
        }

        /// <summary>
        /// 金额中文函数
        /// </summary>
        public static string NumberToChinese(string number)
        {
            // Leading and trailing "零" are trimmed once each; numberToChinese writes a run of zeros
            // as one 零, so once is enough.
            string s = numberToChinese(number);
            // For example, "05" converts to "零伍" and is trimmed to "伍".
            if (s.StartsWith("零"))
            {
                s = s.Substring(1, s.Length - 1);
            }
            if (s.EndsWith("零"))
            {
                s = s.Substring(0, s.Length - 1);
            }
            return s;
        }

        /// <summary>
        /// Reads the string digit by digit, adding a numeral and a place unit from the right. A zero
        /// takes no unit and a run of zeros gives one 零, so "305" gives "叁佰零伍".
        /// </summary>
        static string numberToChinese(string number)
        {
            // An input of more than nine characters indexes past ls_rmb2. A non-digit such as '.'
            // gives a negative index into ls_rmb1. Either exception returns the input unchanged,
            // so "12.5" comes back as "12.5".
            try
            {
                string[] ls_rmb1 = new string[] { "零", "壹", "贰", "叁", "肆", "伍", "陆", "柒", "捌", "玖" };
                // Units are indexed by place counted from the right, and the nine entries reach 亿.
                string[] ls_rmb2 = new string[] { "", "拾", "佰", "仟", "万", "拾", "佰", "仟", "亿" };
                char[] c = number.ToCharArray();
                string s = "";
                for (int i = 0; i < c.Length; i++)
                {
                    // pos is the number of digits to the right of this one, which is also the
                    // index of its unit.
                    int pos = c.Length - 1 - i;
                    if (c[i] == '0')
                    {
                        // The 万 of a zero ten-thousands place is kept, as in 壹拾万.
                        string trimmed = s.TrimEnd('零');
                        // Tracing "100000": 壹拾, then the zero at pos 4 gives 壹拾万, and the last
                        // four zeros add one 零 that the caller trims. The 亿 check keeps
                        // "100000000" as 壹亿 rather than 壹亿万.
                        if (pos == 4 && trimmed.Length > 0 && !trimmed.EndsWith("亿"))
                        {
                            s = trimmed + ls_rmb2[pos];
                        }
                        else if (!s.EndsWith("零"))
                        {
                            // Only the first zero of a run appends 零.
                            s += ls_rmb1[0];
                        }
                        continue;
                    }
                    s += ls_rmb1[c[i] - '0'];
                    s += ls_rmb2[pos];
                }
                return s;
            }
            catch
            {
                return number;
            }
        }
    }
}
