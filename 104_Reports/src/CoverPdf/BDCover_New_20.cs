/*
 * Draws a fixed-layout bid cover page into a PDF. WriteCover opens a cover chapter and reads the
 * project element and the tenderer element from the GlobalCache XML. It then places labels and
 * attribute values at absolute coordinates on the writer's direct content, between one BeginText
 * and one EndText. A running Top coordinate moves down the page, and its starting offset depends
 * on how many lines the project name needs. Long values go through writeMultirow, which cuts them
 * into fixed-width chunks stacked upward from a baseline.
 */
using System;
using System.Runtime.CompilerServices;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;
namespace CoverPdf
{
    /// <summary>
    /// Holds only static members and keeps no state between calls.
    /// </summary>
    public class BDCover_New_20
    {
        /// <summary>
        /// 写入封面.
        /// </summary>
        /// <param name="pdfGenerate"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate,GlobalCache globalCache)
        {
            // Sum is reused as the scratch value for every tenderer attribute drawn below.
            string Sum = string.Empty;

            Chapter chCover = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chCover, true);

            // If the node is missing, the cast yields null and the first GetAttribute call throws;
            // a missing attribute, by contrast, reads as an empty string.
            XmlNode noProjectInfo = globalCache.ReadNode("/root/datainfo/projectinfo");
            XmlElement elementProject = (XmlElement)noProjectInfo;

            PdfContentByte cbUnder = pdfGenerate.Pdfwriter.DirectContent;
            // Every ShowTextAligned and SetFontAndSize call below must come before the EndText at
            // the end of this method.
            cbUnder.BeginText();

            // PDF Y coordinates count up from the bottom of the page, so lowering Top moves text
            // down.
            float Top = 760f; //起始坐标（Y轴）

            cbUnder.SetFontAndSize(pdfGenerate.SetBaseFont(), 15); //项目名称。

            //项目名称截取 开始
            string proname = elementProject.GetAttribute("ProjectName");
            int strlen = 35;   //要分页每行截取字符数
            int hang = 0;  //总共分几行
            // Ceiling division: an 80-character name gives 80/35+1 = 3 lines, a 70-character name
            // gives exactly 2, and an empty name gives 0, so nothing is drawn.
            if (proname.Length % strlen == 0)
            {
                hang = proname.Length / strlen;
            }
            else
            {
                hang = proname.Length / strlen + 1;
            }
            // Seventy underscores, drawn under every name line whatever its length.
            string xian = "".PadLeft(strlen * 2, '_');//划线
            for (int j = 0; j < hang; j++)
            {
                string strTemp = "";
                if (j == hang - 1)
                {
                    // The last chunk takes the remainder, or a full 35 characters when the length
                    // divides evenly; for 80 characters it starts at index 70 and takes 10.
                    strTemp = proname.Substring(j * strlen, proname.Length % strlen != 0 ? proname.Length % strlen : strlen);//每行内容

                    xian = "" + xian + "";//划线
                }
                else
                {

                    strTemp = proname.Substring(j * strlen, strlen);
                }

                // Each line sits 25 units below the previous one, with the text raised 2 units
                // above its underline.
                cbUnder.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTemp, pdfGenerate.GetPageSize().Width / 2, Top + 2 - (j * 25), 0);
                cbUnder.ShowTextAligned(PdfContentByte.ALIGN_CENTER, xian, pdfGenerate.GetPageSize().Width / 2, Top - (j * 25), 0);
            }
            //项目名称截取 完毕

            int kongge = 0;
            // Each name line beyond the first pushes everything below it down by 25 units.
            if (hang > 1) { kongge = (hang - 1) * 25; } //项目名称增加 行数*行高
            cbUnder.SetFontAndSize(pdfGenerate.SetBaseFont(), 26); //标题
            int htzwid = 0;
            // The gap above the title shrinks from 100 to 50 once the name takes three or more
            // lines; for 3 lines Top becomes 760 - 50 - 50 = 660.
            if (hang <=2){htzwid=100; } else{htzwid = 50; }
            Top =Top- kongge - htzwid;
            // Centred on half the page width plus 18 units.
            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "开标记录表", pdfGenerate.GetPageSize().Width / 2 + (50 - 32), Top, 0);

            

            XmlNode noTendererInfo = globalCache.ReadNode("/root/datainfo/tendererbaseinfo");
            XmlElement elementTenderer = (XmlElement)noTendererInfo;

            cbUnder.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);

            int height = 14; //行高

            // The raw attribute text is drawn first and then reused for the conversion below.
            Sum = elementTenderer.GetAttribute("QuotedPrice"); //数据 万元

            Top -= 20;
            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人名称：", pdfGenerate.GetPageSize().Left + 50, Top, 0);
            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Sum, pdfGenerate.GetPageSize().Left + 240, Top + 2, 0);//数据 万元

            Top -= 30;
            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标总价(人民币)：", pdfGenerate.GetPageSize().Left + 50, Top, 0);
            // Convert.ToDecimal throws FormatException for empty or non-numeric text, and nothing
            // here catches it; the converted text wraps at 28 characters per line.
            Sum =PDFCommon.MoneyChange(Convert.ToDecimal(Sum)); //数据 中文大写
            writeMultirow(cbUnder, Sum, 28, pdfGenerate.GetPageSize().Left + 240, Top, height);

            // Top is now 190 units below the title baseline; the following rows step down by 142,
            // 142 and 56.
            Top -= 140;
            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人授权代表：", pdfGenerate.GetPageSize().Left + 20, Top, 0);
            //参数输出
            Sum = elementTenderer.GetAttribute("LegalRepresentative");
            strlen = 15; //每行截取字符数
            // Values over 150 characters switch to 10-point text, 20 characters per line and a
            // 10-unit line height; strlen is reset for each field, but height keeps 10 for every
            // later field because nothing sets it back to 14.
            if (Sum.Length > 150)
            {
                cbUnder.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                strlen = 20; //每行截取字符数
                height = 10;
            }

            writeMultirow(cbUnder, Sum, strlen, pdfGenerate.GetPageSize().Left + 87, Top, height);
            // Restores 14 points, since the branch above may have left the size at 10.
            cbUnder.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);


            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "身份证号码(法人)：", pdfGenerate.GetPageSize().Left + 290, Top + 20, 0);
            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "身份证号码(代理人)：", pdfGenerate.GetPageSize().Left + 290, Top, 0);

            Sum = elementTenderer.GetAttribute("ManId"); //数据
            strlen = 15; //截取长度
            if (Sum.Length > 150)
            {
                cbUnder.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                strlen = 20; //每行截取字符数
                height = 10;
            }

            writeMultirow(cbUnder, Sum, strlen, pdfGenerate.GetPageSize().Left + 375, Top, height);

            // Starts the next row of fields; this value also resets the font, because the ManId
            // branch may have set it to 10.
            Top -= 142;
            cbUnder.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "手机(法人)：", pdfGenerate.GetPageSize().Left + 20, Top + 20, 0);
            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "手机(代理人)：", pdfGenerate.GetPageSize().Left + 20, Top, 0);
            Sum = elementTenderer.GetAttribute("TelePhone"); //数据
            strlen = 15; //截取长度
            if (Sum.Length > 150)
            {
                cbUnder.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                strlen = 20; //每行截取字符数
                height = 10;
            }
            writeMultirow(cbUnder, Sum, strlen, pdfGenerate.GetPageSize().Left + 87, Top, height);
            cbUnder.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "身份证号码(法人)：", pdfGenerate.GetPageSize().Left + 290, Top + 20, 0);
            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "身份证号码(代理人)：", pdfGenerate.GetPageSize().Left + 290, Top, 0);
            
            Sum =elementTenderer.GetAttribute("Fax"); //数据
            strlen = 15; //截取长度
            if (Sum.Length > 150)
            {
                cbUnder.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                strlen = 20; //每行截取字符数
                height = 10;
            }
            writeMultirow(cbUnder, Sum, strlen, pdfGenerate.GetPageSize().Left + 375, Top, height);

            Top -= 142;
            cbUnder.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "营业执照注册地(法人)：", pdfGenerate.GetPageSize().Left + 20, Top, 0);
            Sum = elementTenderer.GetAttribute("BusinessLicenceOfCompany"); //数据
            strlen = 15; //截取长度
            if (Sum.Length > 150)
            {
                cbUnder.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                strlen = 20; //每行截取字符数
                height = 10;
            }
            writeMultirow(cbUnder, Sum, strlen, pdfGenerate.GetPageSize().Left + 87, Top, height);

            

            cbUnder.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);


            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "营业执照号(法人)：", pdfGenerate.GetPageSize().Left + 305, Top, 0);
            Sum = elementTenderer.GetAttribute("LicenceNo"); //数据
            strlen = 15; //截取长度
            if (Sum.Length > 150)
            {
                cbUnder.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
                strlen = 20; //每行截取字符数
                height = 10;
            }
            writeMultirow(cbUnder, Sum, strlen, pdfGenerate.GetPageSize().Left + 375, Top, height);

            Top -= 56;
            string bidDate = elementTenderer.GetAttribute("BidDate");
            // An empty date becomes a blank placeholder that leaves space for year, month and day.
            if (bidDate.Length == 0) { bidDate = "                   年        月        日"; }
            else
            {
                try
                {
                    // A parsable date is reformatted with spaced year, month and day markers; text
                    // that fails to parse is drawn exactly as stored in the attribute.
                    bidDate = Convert.ToDateTime(bidDate).ToString("yyyy 年 MM 月 dd 日");
                }
                catch
                {
                    bidDate = elementTenderer.GetAttribute("BidDate");
                }
            }

            cbUnder.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投标日期：" + bidDate, pdfGenerate.GetPageSize().Width / 2, Top, 0);
            cbUnder.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);

            // Recomputed from the title position: 200 units below it, which is 10 below the
            // authorised-representative row, then stepping down 142 per row as the rows above do,
            // in 10-point text.
            Top = 760 - kongge - htzwid - 20 - 30 - 150; //恢复顶部起点位置
            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "截标时间/日期", pdfGenerate.GetPageSize().Left + 160, Top, 0);
                cbUnder.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "截标地点", pdfGenerate.GetPageSize().Left + 160 + 280, Top , 0);
            Top -= 142;
            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标段(包)编号", pdfGenerate.GetPageSize().Left + 160 - 30, Top, 0);
            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "截标地点", pdfGenerate.GetPageSize().Left + 160 + 290, Top, 0);
            
            Top -= 142;
            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标段(包)名称", pdfGenerate.GetPageSize().Left + 160 - 30, Top, 0);
            cbUnder.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程类别", pdfGenerate.GetPageSize().Left + 160 + 265, Top, 0);

            // Closes the text block opened just after the chapter was added.
            cbUnder.EndText();

        }
        /// <summary>
        /// 多行写入数据
        /// </summary>
        /// <param name="cb"></param>
        /// <param name="strTemp">要输入的数据</param>
        /// <param name="num">每行啊输出字数</param>
        /// <param name="x">起始x坐标</param>
        /// <param name="y">起始y坐标</param>
        /// <param name="lineheight">行高</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y,int lineheight)
        {
            // Ceiling of length over num; a zero num makes the modulo throw DivideByZeroException,
            // and an empty string draws nothing.
            int hang = 0;  //总共分几行
            if (strTemp.Length % num == 0)
            {
                hang = strTemp.Length / num;
            }
            else
            {
                hang = strTemp.Length / num + 1;
            }

            // Chunks are stacked upward: chunk j lands at y + 2 + lineheight*(hang-1-j), so the
            // first chunk is highest and the last sits at y + 2. With 40 characters, num 15 and
            // lineheight 14, chunks of 15, 15 and 10 land at y+30, y+16 and y+2.
            for (int j = 0; j < hang; j++)
            {
                string strTemp2 = "";
                if (j == hang - 1)
                {
                    // Same remainder rule as the project-name split: the last chunk is the
                    // leftover characters, or a full num when the length divides evenly.
                    strTemp2 = strTemp.Substring(j * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strTemp2 = strTemp.Substring(j * num, num);
                }
                //写内容
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTemp2, x, y + 2 + (lineheight * (hang - 1 - j)), 0);
            }

        }
    }

}
