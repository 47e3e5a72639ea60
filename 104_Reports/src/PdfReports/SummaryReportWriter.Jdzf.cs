/*
 * Writes the 技术措施项目清单计价汇总表 section: a title and project line, a table with nine cells per row
 * filled from two sources, and a closing 合计 row. Rows come first from the children of JE5_Temp,
 * with Data1 children expanded one level. They then come from JE3 nodes whose 序号 contains 费 after
 * its first character. xh numbers rows continuously across both sources, and jesum accumulates the
 * amounts for the total, which is rounded to two decimals before printing.
 */
using System;
using System.Xml;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using ElvaLio;

namespace PdfReports
{
    /// <summary>
    /// 建筑工程清单计价表-技术措施项目清单计价汇总表1
    /// </summary>
   public partial class SummaryReportWriter
    {
        /// <summary>
        /// 写技术措施项目1
        /// </summary>
        public static void WriteJdzf(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            Section section = pdfGenerate.CreateSection("建筑工程清单计价表-技术措施项目清单计价汇总表", 1, globalCache.chap);
            pdfGenerate.SetFont("黑体", 18, 1);//title size set
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "建筑工程清单计价表-技术措施项目清单计价汇总表"), section);
            pdfGenerate.SetFont("黑体", 9);//title size set
            Phrase phrase = pdfGenerate.CreatePhrase("工程名称：");
            Chunk c = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "      编号:" + globalCache.strDwgcBH + "    ");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, c), section);
            // The table is only added to the section at the end, after every row including the
            // total has been written.
            PdfPTable ptable = CreateTable(pdfGenerate);
            

            // The node must exist; if it is missing, n.ChildNodes throws.
            XmlNode n = globalCache.doc_temp.SelectSingleNode("/Root/DzbConvert5/JE5_Temp");
            decimal jesum;
            jesum = 0;
            int xh = 1;
            foreach (XmlNode i in n.ChildNodes)
            {
                // Every child must be an element, because this cast runs before the Data1 test and
                // throws on text or comment nodes.
                XmlElement x = (XmlElement)i;
                if (i.LocalName == "Data1")
                {
                    foreach (XmlElement x1 in i.ChildNodes)
                    {
                        // Only the exact text "0" is skipped. An empty 合计 still prints a row and
                        // adds 0, and "0.00" prints as well.
                        if (x1.GetAttribute("合计") != "0")
                        {
                            jesum = jesum + Convert.ToDecimal(x1.GetAttribute("合计") == "" ? "0" : x1.GetAttribute("合计"));
                            // Nine cells per row: number, name, amount and six blanks.
                            pdfGenerate.AddToCell2((xh++).ToString());
                            pdfGenerate.AddToCell2_Left(x1.GetAttribute("分部分项工程名称"),1,1);
                            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(x1.GetAttribute("合计")),1,1);
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");
                            pdfGenerate.AddToCell2("");
                        }
                    }

                }
                else
                {
                    if (x.GetAttribute("合计") != "0")
                    {
                        jesum = jesum + Convert.ToDecimal(x.GetAttribute("合计") == "" ? "0" : x.GetAttribute("合计"));
                        pdfGenerate.AddToCell2((xh++).ToString());
                        pdfGenerate.AddToCell2_Left(x.GetAttribute("分部分项工程名称"),1,1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(x.GetAttribute("合计")),1,1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                    }
                }
            }
            XmlNodeList add6Nodes = globalCache.doc_temp.SelectNodes("/Root/DzbConvert3/JE3");
            for (int j = 0; j < add6Nodes.Count; j++)
            {
                XmlNode i = add6Nodes[j];
                XmlElement x = (XmlElement)i;
                // IndexOf returns -1 when 费 is absent and 0 when it is the first character, so
                // only 序号 values with 费 after the start qualify. For example, 规费 gives index 1 and
                // passes.
                if (x.GetAttribute("序号").IndexOf("费") > 0)
                {
                    if (x.GetAttribute("合计") != "0" )
                    {
                        // Rows with an excluded name are still printed below but kept out of
                        // jesum. A 规费 row therefore shows its amount without raising the total.
                        if ((x.GetAttribute("序号") != "规费") && ( x.GetAttribute("序号") != "增值税")
						    && (x.GetAttribute("序号") != "专业工程暂估价")
							   )
						{
							jesum = jesum + Convert.ToDecimal(x.GetAttribute("合计") == "" ? "0" : x.GetAttribute("合计"));
						}
                        pdfGenerate.AddToCell2((xh++).ToString());
                        pdfGenerate.AddToCell2_Left(x.GetAttribute("分部分项工程名称"),1,1);
                        pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(x.GetAttribute("合计")),1,1);
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                        pdfGenerate.AddToCell2("");
                    }
                }
            }
            pdfGenerate.AddToCell2("合计", 1, 2);
            // Rounds half away from zero, so 12.345 becomes 12.35.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(jesum,2,MidpointRounding.AwayFromZero).ToString()),1,1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // After the table joins the section, NewSectionPage starts the next page.
            pdfGenerate.AddInSection(ptable, section);
            pdfGenerate.NewSectionPage(section);
        }
	}
}
