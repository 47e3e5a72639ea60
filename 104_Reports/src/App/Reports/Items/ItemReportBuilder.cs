/*
 * Builds a PDF section that lists each /LastResult/MainText/Content element of cache.doc_temp as a
 * row of a five-column table, then closes it with a rounded total row. Both public methods run the
 * same steps: open a section under cache.chap, add an 18-size heading and a 9-size unit line,
 * create the table with CreateScoreTable, append one row per element, add the total row, place the
 * table and call NewSectionPage. SetFont takes no target, so each later call relies on the size
 * set just before it.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Xml;

namespace App.Reports.Items
{
    internal class ItemReportBuilder
    {
        /// <summary>
        /// Relative widths 1:4:2:2:3 give the second column 4/12 of the table width. HeaderRows = 1
        /// makes iTextSharp repeat the first row on each page the table spans.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static PdfPTable CreateScoreTable(PDFGenerate pdf)
        {

            pdf.SetFont("楷体_GB2312", 9);
            float[] widths = new float[5]
            {
                1.0f,
                4.0f,
                2.0f,
                2.0f,
                3.0f
            };
            PdfPTable table = pdf.CreatePDFTable(5, widths);
            table.HeaderRows = 1;
            {
                // The header cells are added through pdf rather than table, so every later row
                // must make exactly five cell calls in this column order.
                pdf.AddToCell2("序号");
                pdf.AddToCell2("评价事项");
                pdf.AddToCell2("标准分值");
                pdf.AddToCell2("评分");
                pdf.AddToCell2("评分理由");
            }
            return table;
        }

        /// <summary>
        /// Reads cache.strXMMC, strDwgcMC, chap and doc_temp; a null doc_temp throws at
        /// SelectNodes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildTotalledSection(PDFGenerate pdf, ElvaLio.GlobalCache cache)
        {
            Section section = pdf.CreateSection("经审查，施工组织设计（技术标）得分情况如下：", 1, cache.chap);
            pdf.SetFont("楷体_GB2312", 18, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, "施工组织设计（技术标）得分情况如下："), section);
            pdf.SetFont("楷体_GB2312", 9);
            Phrase unitPhrase = pdf.CreatePhrase("(单位：分)");
            // strXMMC appears on both sides of the parenthesised strDwgcMC, so values A and B give
            // A（B）A.
            Chunk titleChunk = pdf.CreateChunk(cache.strXMMC + "（" + cache.strDwgcMC + "）" + cache.strXMMC);
            pdf.AddInSection(pdf.AddChunk(unitPhrase, titleChunk), section);
            PdfPTable table = CreateScoreTable(pdf);
            // If nothing matches, the loop is skipped and the table holds only the header and a
            // total row built from 0.
            XmlNodeList nodes = cache.doc_temp.SelectNodes("/LastResult/MainText/Content");
            decimal total = 0;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes[i];
                XmlElement element = (XmlElement)node;
                pdf.AddToCell2(element.GetAttribute("ProItemOrderID"));
                pdf.AddToCell2_Left(element.GetAttribute("ProItemContent"), 1, 1);
                // A JudegResult containing 扣分, such as 扣分优, is left out of the total while its
                // score is still printed. An empty Score counts as 0, and a non-numeric one makes
                // Convert.ToDecimal throw. Example: rows 优 with 10, 扣分优 with 5 and 良 with "" give
                // a total of 10.
                if (element.GetAttribute("JudegResult").IndexOf("扣分") < 0)
                {
                    total += Convert.ToDecimal(element.GetAttribute("Score") == "" ? "0" : element.GetAttribute("Score"));
                }
                // 不否决 rows show a blank score cell, yet their Score was still added above because
                // that text lacks 扣分.
                if (element.GetAttribute("JudegResult").Equals("不否决"))
                {
                    pdf.AddToCell2_Right("", 1, 1);
                }
                else
                {
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Score")), 1, 1);
                }
                // The score from the branch above lands in the third column (标准分值), and this empty
                // cell fills the fourth (评分).
                pdf.AddToCell2("");
                // The reason depends on an exact JudegResult match. Any other value, including an
                // empty one, gets a blank cell so the row still has five cells.
                if (element.GetAttribute("JudegResult").Equals("优"))
                {
                    pdf.AddToCell2_Left("施工组织设计内容非常全面，充分考虑了项目的特殊性，提出了完善的施工技术措施和技术管理措施及总体施工部署，完全理解和掌握了项目的设计与技术要求，充分体现了投标单位的技术管理力量、施工经验和施工技术力量。", 1, 1);
                }
                else if (element.GetAttribute("JudegResult").Equals("不否决"))
                {
                    pdf.AddToCell2_Left("无", 1, 1);
                }
                else if (element.GetAttribute("JudegResult").Equals("扣分优"))
                {
                    pdf.AddToCell2_Left("施工组织设计基本全面，符合项目的特殊性，提出了完善的施工技术措施和技术管理措施及总体施工部署，基本理解和掌握了项目的设计与技术要求，较充分体现了投标单位的技术管理力量、施工经验和施工技术力量。", 1, 1);
                }
                else if (element.GetAttribute("JudegResult").Equals("良"))
                {
                    pdf.AddToCell2_Left("施工组织设计较为全面，基本符合项目的特殊性，提出了比较完善的施工技术措施和技术管理措施及总体施工部署，基本理解掌握了项目的设计与技术要求，基本体现了投标单位的技术管理力量、施工经验和施工技术力量。", 1, 1);
                }
                else if (element.GetAttribute("JudegResult").Equals("中"))
                {
                    pdf.AddToCell2_Left("施工组织设计基本完成整性全面，提出了一般性的、基本满足项目的特殊性的施工技术措施和技术管理措施及总体施工部署，借本上理解和掌握了项目的设计与技术要求，较基本体现了投标单位的技术管理力量、施工经验和施工技术力量。", 1, 1);
                }
                else
                {
                    pdf.AddToCell2_Left("", 1, 1);
                }
            }
            // With the 1, 2 arguments the label covers two columns, so it, the total and two blank
            // cells fill all five.
            pdf.AddToCell2("合计得分", 1, 2);
            // Midpoints round away from zero before ConvertJE formats the value, so 12.345 becomes
            // 12.35, not the 12.34 that default banker's rounding gives.
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddInSection(table, section);
            pdf.NewSectionPage(section);
        }

        /// <summary>
        /// Runs the same steps as BuildTotalledSection and produces the same section, so a change
        /// to either must be copied to the other to keep their output alike.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildTotalledSectionCopy(PDFGenerate pdf, ElvaLio.GlobalCache cache)
        {
            Section section = pdf.CreateSection("经审查，施工组织设计（技术标）得分情况如下：", 1, cache.chap);
            pdf.SetFont("楷体_GB2312", 18, 1);
            pdf.AddInSection(pdf.CreateParagraph(1, "施工组织设计（技术标）得分情况如下："), section);
            pdf.SetFont("楷体_GB2312", 9);
            Phrase unitPhrase = pdf.CreatePhrase("(单位：分)");
            Chunk titleChunk = pdf.CreateChunk(cache.strXMMC + "（" + cache.strDwgcMC + "）" + cache.strXMMC);
            pdf.AddInSection(pdf.AddChunk(unitPhrase, titleChunk), section);
            PdfPTable table = CreateScoreTable(pdf);
            XmlNodeList nodes = cache.doc_temp.SelectNodes("/LastResult/MainText/Content");
            decimal total = 0;
            for (int i = 0; i < nodes.Count; i++)
            {
                XmlNode node = nodes[i];
                XmlElement element = (XmlElement)node;
                pdf.AddToCell2(element.GetAttribute("ProItemOrderID"));
                pdf.AddToCell2_Left(element.GetAttribute("ProItemContent"), 1, 1);
                if (element.GetAttribute("JudegResult").IndexOf("扣分") < 0)
                {
                    total += Convert.ToDecimal(element.GetAttribute("Score") == "" ? "0" : element.GetAttribute("Score"));
                }
                if (element.GetAttribute("JudegResult").Equals("不否决"))
                {
                    pdf.AddToCell2_Right("", 1, 1);
                }
                else
                {
                    pdf.AddToCell2_Right(PDFGenerate.ConvertJE(element.GetAttribute("Score")), 1, 1);
                }
                pdf.AddToCell2("");
                if (element.GetAttribute("JudegResult").Equals("优"))
                {
                    pdf.AddToCell2_Left("施工组织设计内容非常全面，充分考虑了项目的特殊性，提出了完善的施工技术措施和技术管理措施及总体施工部署，完全理解和掌握了项目的设计与技术要求，充分体现了投标单位的技术管理力量、施工经验和施工技术力量。", 1, 1);
                }
                else if (element.GetAttribute("JudegResult").Equals("不否决"))
                {
                    pdf.AddToCell2_Left("无", 1, 1);
                }
                else if (element.GetAttribute("JudegResult").Equals("扣分优"))
                {
                    pdf.AddToCell2_Left("施工组织设计基本全面，符合项目的特殊性，提出了完善的施工技术措施和技术管理措施及总体施工部署，基本理解和掌握了项目的设计与技术要求，较充分体现了投标单位的技术管理力量、施工经验和施工技术力量。", 1, 1);
                }
                else if (element.GetAttribute("JudegResult").Equals("良"))
                {
                    pdf.AddToCell2_Left("施工组织设计较为全面，基本符合项目的特殊性，提出了比较完善的施工技术措施和技术管理措施及总体施工部署，基本理解掌握了项目的设计与技术要求，基本体现了投标单位的技术管理力量、施工经验和施工技术力量。", 1, 1);
                }
                else if (element.GetAttribute("JudegResult").Equals("中"))
                {
                    pdf.AddToCell2_Left("施工组织设计基本完成整性全面，提出了一般性的、基本满足项目的特殊性的施工技术措施和技术管理措施及总体施工部署，借本上理解和掌握了项目的设计与技术要求，较基本体现了投标单位的技术管理力量、施工经验和施工技术力量。", 1, 1);
                }
                else
                {
                    pdf.AddToCell2_Left("", 1, 1);
                }
            }
            pdf.AddToCell2("合计得分", 1, 2);
            pdf.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(total, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdf.AddToCell2("");
            pdf.AddToCell2("");
            pdf.AddInSection(table, section);
            pdf.NewSectionPage(section);
        }
    }
}
