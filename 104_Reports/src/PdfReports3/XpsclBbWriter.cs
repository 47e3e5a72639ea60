/*
 * Builds the 二次补标 review chapter as a PDF section, in two variants. Each variant pairs a table
 * builder with a writer. The writer sets a large font for the heading, writes the project name and
 * number, and then takes the table with its header row from the builder. It appends one row per
 * 投标人 element of globalCache.doc_temp, then a totals row, adds the table to the section and starts
 * a new page. The table must be built before any row cells, because cells go in through
 * pdfGenerate in call order.
 */
using System;
using Alvorio.ZTB.Core;
using PdfWriterDialog2;
using com.alvorio.Library.Function;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Runtime.CompilerServices;
using System.Xml;


namespace PdfReports3
{
    //第二章 二次补标的投标评审
    public class XpsclBbWriter
    {
        /// <summary>
        /// Relative widths total 14, so the second and third columns each get 4/14 of the width.
        /// HeaderRows = 1 repeats the first row on every page the table spans.
        /// </summary>
        private static PdfPTable CreateXpsclTable(PDFGenerate o)
        {
            o.SetFont(CommFunc.GetFontPath(), 9f, 1);
            float[] s = new float[]
            {
                1f,
                4f,
                4f,
                1f,
                2f,
                2f
            };
            PdfPTable pdfPTable = o.CreatePDFTable(6, s);
            pdfPTable.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("投标文件递交时间");
            o.AddToCell2("回复开标时间");
            o.AddToCell2("资格条件符合性检查情况");
            o.AddToCell2("文件完整性检查情况");
            o.AddToCell2("其他评审因素响应性检查情况");
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteXpscl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // num numbers the rows. num++ yields its current value before incrementing, so rows
            // read 1, 2, 3 and so on.
            int num = 1;
            Section section = pdfGenerate.CreateSection("第二章二次补标的投标评审", 1, globalCache.chap);
            pdfGenerate.SetFont(CommFunc.GetFontPath(), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "第二章二次补标的投标评审"), section);
            pdfGenerate.SetFont(CommFunc.GetFontPath(), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称");
            Chunk element = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\r\n" + globalCache.strDwgcBH + "-");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, element), section);
            PdfPTable table = CreateXpsclTable(pdfGenerate);
            pdfGenerate.SetFont(CommFunc.GetFontPath(), 9f);
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("//投标人列表/投标人");
            decimal bidTotal = 0m;
            decimal reviewTotal = 0m;
            // Each bidder gives exactly six cells, one per column. The two price cells show the
            // raw attribute text through ConvertJE rather than the parsed decimals.
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlElement xmlElement = (XmlElement)xmlNodeList[i];
                pdfGenerate.AddToCell2(num++.ToString());
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("递交时间"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("开标回复时间"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("资格条件检查"));
                // An empty price counts as 0. A value that is not a decimal makes
                // Convert.ToDecimal throw and stops the whole section.
                decimal bid = Convert.ToDecimal(xmlElement.GetAttribute("投标报价") == "" ? "0" : xmlElement.GetAttribute("投标报价"));
                bidTotal += bid;
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("投标报价")), 1, 1);
                decimal review = Convert.ToDecimal(xmlElement.GetAttribute("评审报价") == "" ? "0" : xmlElement.GetAttribute("评审报价"));
                reviewTotal += review;
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("评审报价")), 1, 1);
            }

            // This totals row is written even when no bidders match, and then the total is 0. It
            // fills six cells, and reviewTotal is rounded to two places away from zero in the last
            // cell, so 12.345 shows as 12.35.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("未唱价");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(reviewTotal, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Builds the eight-column table for WriteBBXpscl. Compared with CreateXpsclTable it adds
        /// 企业名称 and 备注 columns. The widths total 20, so each of columns two to four gets 4/20 of
        /// the width.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        private static PdfPTable CreateBBTable(PDFGenerate o)
        {
            o.SetFont(CommFunc.GetFontPath(), 9f, 1);
            float[] s = new float[]
            {
                1f,
                4f,
                4f,
                4f,
                1f,
                2f,
                2f,
                2f
            };
            PdfPTable pdfPTable = o.CreatePDFTable(8, s);
            pdfPTable.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("企业名称");
            o.AddToCell2("投标文件递交时间");
            o.AddToCell2("回复开标时间");
            o.AddToCell2("资格条件符合性检查情况");
            o.AddToCell2("文件完整性检查情况");
            o.AddToCell2("其他评审因素响应性检查情况");
            o.AddToCell2("备注");
            return pdfPTable;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteBBXpscl(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Writes the same heading and project line as WriteXpscl, so only the table and the
            // attributes read differ.
            int num = 1;
            Section section = pdfGenerate.CreateSection("第二章二次补标的投标评审", 1, globalCache.chap);
            pdfGenerate.SetFont(CommFunc.GetFontPath(), 18f, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "第二章二次补标的投标评审"), section);
            pdfGenerate.SetFont(CommFunc.GetFontPath(), 9f);
            Phrase phrase = pdfGenerate.CreatePhrase("项目名称");
            Chunk element = pdfGenerate.CreateChunk(globalCache.strDwgcMC + "\r\n" + globalCache.strDwgcBH + "-");
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(phrase, element), section);
            PdfPTable table = CreateBBTable(pdfGenerate);
            pdfGenerate.SetFont(CommFunc.GetFontPath(), 9f);
            decimal num2 = 0m;
            XmlNodeList xmlNodeList = globalCache.doc_temp.SelectNodes("//投标人列表/投标人");
            // Each bidder gives eight cells in header order. 开标报价 is shown as text in the last
            // column and summed into num2, with an empty value counted as 0.
            for (int i = 0; i < xmlNodeList.Count; i++)
            {
                XmlNode xmlNode = xmlNodeList[i];
                XmlElement xmlElement = (XmlElement)xmlNode;
                pdfGenerate.AddToCell2(num++.ToString());
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("投标人名称"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("递交时间"), 1, 1);
                pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("开标时间"), 1, 1);
                pdfGenerate.AddToCell2(xmlElement.GetAttribute("资格审查情况1"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("文件完整性检查")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("其他评审因素检查")), 1, 1);
                decimal d = Convert.ToDecimal(xmlElement.GetAttribute("开标报价") == "" ? "0" : xmlElement.GetAttribute("开标报价"));
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xmlElement.GetAttribute("开标报价")), 1, 1);
                num2 += d;
            }

            // The totals row has eight cells, with 未唱价 in the third and the sum in the eighth,
            // rounded to two places away from zero. It is written even for an empty bidder list.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("未唱价");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right("", 1, 1);
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(num2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            // The table is added only after all rows are complete, and the section then moves to a
            // new page.
            pdfGenerate.AddInSection(table, section);
            pdfGenerate.NewSectionPage(section);
        }
    }
}
