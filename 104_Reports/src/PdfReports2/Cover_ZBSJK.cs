/*
 * Draws a tender-document cover page directly onto the PDF writer's content layer. WriteCover
 * opens a cover chapter and reads the project and project_zbxm nodes from the global cache. It
 * places each label and attribute value at fixed coordinates that step down the page from y=760.
 * Long values are split into fixed-length character chunks: the project name is centered line by
 * line, and the other fields go through writeMultirow, which stacks chunks upward from a baseline.
 * All drawing happens inside one BeginText/EndText block, so each font change must come before the
 * text it applies to.
 */
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;
using System;
using System.Xml;

namespace PdfReports2
{
    public class Cover_ZBSJK
    {
        /// <summary>
        /// Attributes are read by their Chinese names. A missing attribute yields an empty string
        /// from GetAttribute, which leaves that field blank. Both nodes must be present as elements
        /// for the attribute reads to succeed.
        /// </summary>
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string hbTeamName = string.Empty;
            XmlNode xn;
            XmlElement xe;

            Chapter tmpChapter = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(tmpChapter, true);
            xn = globalCache.ReadNode("project");
            xe = (XmlElement)xn;
            PdfContentByte pb = pdfGenerate.Pdfwriter.DirectContent;
            // Every ShowTextAligned below must stay between this BeginText and the EndText at the
            // end, and a font must be set before the first text is shown.
            pb.BeginText();
            float fy = 760;
            pb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            string stmp = xe.GetAttribute("工程名称");
            int isum = 35;
            // Number of 35-character lines for the project name, rounded up: an 80-character name
            // gives 80/35=2 remainder 10, so 3 lines. An empty name gives 0, and nothing is drawn.
            int flag = (stmp.Length % isum) == 0 ? stmp.Length / isum : (stmp.Length / isum) + 1;
            // Underline of 70 underscores drawn under each name line, 2 units below the text.
            string stmp1 = "".PadLeft(isum * 2, '_');
            for (int i = 0; i < flag; i++)
            {
                string sout = "";
                if (i == flag - 1)
                {
                    // The last chunk takes the remainder (10 characters in the 80-character
                    // example), or a full 35 when the length divides evenly.
                    sout = stmp.Substring(i * isum, stmp.Length % isum == 0 ? isum : stmp.Length % isum);

                    // Only the final underline is wrapped in brackets, because stmp1 is changed on
                    // the last pass just before it is drawn.
                    stmp1 = "【" + stmp1 + "】";
                }
                else
                {
                    sout = stmp.Substring(i * isum, isum);
                }
                pb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, sout, pdfGenerate.GetPageSize().Width / 2, fy + 2 - i * 25, 0);
                pb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, stmp1, pdfGenerate.GetPageSize().Width / 2, fy - i * 25, 0);
            }
            // i1 accounts for the extra name lines and i2 for the gap before the title. The title
            // lands at 660 for one line (0+100) or three lines (50+50), but at 635 for two lines
            // (25+100).
            int i1 = 0;
            if (flag > 1)
                i1 = (flag - 1) * 25;
            pb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            int i2 = 0;
            if (flag > 2)
                i2 = 50;
            else
                i2 = 100;
            fy = fy - i1 - i2;
            pb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "工 程 招 标 文 件", pdfGenerate.GetPageSize().Width / 2 + 18, fy, 0);

            // Label rows step down in fixed amounts from the title: 150 here, then 152 per row,
            // then 70 for the dates.
            fy -= 150;
            pb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            // inum is the line height passed to writeMultirow. It is only ever lowered, so once
            // one value exceeds 150 characters, every later field is also stacked 10 units apart.
            int inum = 14;
            pb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标编号：", pdfGenerate.GetPageSize().Left + 20, fy, 0);
            xn = globalCache.ReadNode("project_zbxm");
            xe = (XmlElement)xn;
            stmp = xe.GetAttribute("项目编号");
            isum = 15;
            // Values over 150 characters switch to a 10-point font with 20-character chunks. The
            // font is set back to 14 before each following label.
            if (stmp.Length > 150)
            {
                pb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                isum = 20;
                inum = 10;
            }
            // Passes fy as the baseline, so the value's last chunk lines up with its label and
            // earlier chunks rise above it.
            writeMultirow(pb, stmp, isum, pdfGenerate.GetPageSize().Left + 87, fy, inum);

            pb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            pb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "交易平台项目编号：", pdfGenerate.GetPageSize().Left + 290, fy, 0);

            stmp = xe.GetAttribute("交易平台编号");
            isum = 15;
            if (stmp.Length > 150)
            {
                pb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                isum = 20;
                inum = 10;
            }
            writeMultirow(pb, stmp, isum, pdfGenerate.GetPageSize().Left + 375, fy, inum);

            fy -= 152;
            pb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            pb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称：", pdfGenerate.GetPageSize().Left + 10, fy + 20, 0);
            pb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目编码：", pdfGenerate.GetPageSize().Left + 10, fy, 0);

            stmp = xe.GetAttribute("建设工程编码");
            isum = 15;
            if (stmp.Length > 150)
            {
                pb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                isum = 20;
                inum = 10;
            }
            writeMultirow(pb, stmp, isum, pdfGenerate.GetPageSize().Left + 87, fy, inum);


            pb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            pb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称：", pdfGenerate.GetPageSize().Left + 290, fy + 20, 0);
            pb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标项目名称：", pdfGenerate.GetPageSize().Left + 290, fy, 0);

            stmp = xe.GetAttribute("招标项目名称");
            isum = 15;
            if (stmp.Length > 150)
            {
                pb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                isum = 20;
                inum = 10;
            }
            writeMultirow(pb, stmp, isum, pdfGenerate.GetPageSize().Left + 375, fy, inum);

            fy -= 152;
            pb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            pb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标人：", pdfGenerate.GetPageSize().Left + 20, fy, 0);

            stmp = xe.GetAttribute("招标人");
            isum = 15;
            if (stmp.Length > 150)
            {
                pb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                isum = 20;
                inum = 10;
            }
            writeMultirow(pb, stmp, isum, pdfGenerate.GetPageSize().Left + 87, fy, inum);

            pb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            pb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招标代理机构：", pdfGenerate.GetPageSize().Left + 305, fy, 0);

            stmp = xe.GetAttribute("招标代理机构");
            isum = 15;
            if (stmp.Length > 150)
            {
                pb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                isum = 20;
                inum = 10;
            }
            writeMultirow(pb, stmp, isum, pdfGenerate.GetPageSize().Left + 375, fy, inum);

            pb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            fy -= 70;
            string createtime = xe.GetAttribute("招标文件上传时间");
            if (createtime.Length == 0)
            {
                pb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日期：    年    月    日", pdfGenerate.GetPageSize().Left + 20, fy, 0);
            }
            else
            {
                // Convert.ToDateTime parses with the current culture and throws FormatException
                // for text it cannot read. An empty attribute prints the blank date template
                // instead.
                DateTime ctime = Convert.ToDateTime(createtime);
                string strTime = "日期：" + ctime.ToString("yyyy年MM月dd日");
                pb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTime, pdfGenerate.GetPageSize().Left + 20, fy, 0);
            }

            createtime = xe.GetAttribute("投标文件截止时间");
            if (createtime.Length == 0)
            {
                pb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日期：    年    月    日", pdfGenerate.GetPageSize().Left + 305, fy, 0);
            }
            else
            {
                DateTime ctime = Convert.ToDateTime(createtime);
                string strTime = "日期：" + ctime.ToString("yyyy年MM月dd日");
                pb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTime, pdfGenerate.GetPageSize().Left + 305, fy, 0);
            }


            pb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);

            // Recomputed from the same offsets as the title, which puts the 10-point notes 12
            // units below the first label row. The following 152-unit steps keep them 12 below
            // each later row.
            fy = 760 - i1 - i2 - 162;
            pb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程招标文件范本", pdfGenerate.GetPageSize().Left + 160, fy, 0);
            pb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "第四版（2009年版）", pdfGenerate.GetPageSize().Left + 440, fy, 0);

            fy -= 152;
            pb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（二○○七年版）", pdfGenerate.GetPageSize().Left + 130, fy, 0);
            pb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（二○○七年版）", pdfGenerate.GetPageSize().Left + 450, fy, 0);

            fy -= 152;
            pb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（二○○七年版）", pdfGenerate.GetPageSize().Left + 130, fy, 0);
            pb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（类似合同范本3）", pdfGenerate.GetPageSize().Left + 425, fy, 0);

            pb.EndText();
        }
        /// <summary>
        /// Draws strTemp in chunks of num characters, using whatever font is already set on cb.
        /// Chunk i is placed at y + 2 + lineheight × (writeCount − i − 1), so the last chunk sits
        /// at y + 2 and earlier ones stack upward. For 40 characters with num 15 and lineheight 14,
        /// chunks of 15, 15 and 10 land at y+30, y+16 and y+2. An empty string draws nothing.
        /// </summary>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int writeCount = (strTemp.Length % num) == 0 ? strTemp.Length / num : (strTemp.Length / num) + 1;
            for (int i = 0; i < writeCount; i++)
            {
                string stmp = "";
                if (i == writeCount - 1)
                {
                    stmp = strTemp.Substring(i * num, strTemp.Length % num == 0 ? num : strTemp.Length % num);
                }
                else {
                    stmp = strTemp.Substring(i * num, num);
                }


                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, stmp, x, y + 2 + lineheight * (writeCount - i - 1), 0); 
 
            }
           
        }
    }
}
