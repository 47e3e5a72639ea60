/*
 * Lays out a two-column cover page by drawing text at fixed coordinates on the PDF's direct
 * content. The title comes from Covers_18/base_info. The field values come from
 * Covers_18/constructor_info, and the code requires both nodes to exist as elements. The title
 * wraps into underlined rows. Each extra title row moves everything after it down 20 points. Each
 * field value is passed to writeMultirow, which centres its chunks on x and stacks them upward
 * from a baseline. Long values switch to a smaller font and wider rows, and the font is reset to
 * 15 points before each label because SetFontAndSize persists.
 */
using System;
using System.Xml;
using System.Data.OleDb;
using System.Data.SqlClient;
using iTextSharp.text.pdf; 
using iTextSharp.text;
using Alvorio.ZTB.Core;

namespace PdfReports2
{
    /// <summary>
    /// 2013新标封面
    /// </summary>
    public class Cover_New_18
    {
        #region 封面
        /// <summary>
        /// 封面
        /// </summary>
        /// <param name="pdfGenerate"></param>
        /// <param name="globalCache"></param>
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {
            
            //写封面source
            string strTemp = String.Empty;
            Chapter chapterFengmian = pdfGenerate.CreateChapter("");
            pdfGenerate.AddInChapter(chapterFengmian, true);

            XmlNode xn = globalCache.ReadNode("Covers_18/base_info");
            XmlElement xe = (XmlElement)xn;

            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;    
            cb.BeginText();
            //标题
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            strTemp = xe.GetAttribute("name");
            int perLine = 35;
            // Titles over 140 characters switch to 10 points and 55 characters per row: a
            // 150-character title gives 3 rows of 55, 55 and 40 instead of 5 rows of 35.
            if (strTemp.Length > 140)
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);//ps:根据需求，高速路段分行输出文字2014年1月8日1,2,3标段
                perLine = 55;
            }
            int lines = 0;
            int zlength0;

            // Ceiling division of the title length; an empty name gives zero rows, no underline
            // and lines = 0.
            zlength0 = (strTemp.Length % perLine == 0 ? strTemp.Length / perLine : (strTemp.Length / perLine) + 1); //文字段还有多少行
            // The underline has twice as many underscores as the row width, 70 or 110, and each
            // copy sits 2 points below its row.
            string strBottomline = "".PadLeft(perLine*2, '_');


            for (int yj = 0; yj < zlength0; yj++)
            {
                string temp2 = "";
                if (yj == zlength0-1)
                {
                    temp2 = strTemp.Substring(yj * perLine,(strTemp.Length % perLine != 0 ? (strTemp.Length % perLine) : perLine) );    
                    strBottomline = "" + strBottomline + "";
                }
                else
                {

                    temp2 = strTemp.Substring(yj * perLine, perLine);
                    // Each non-last row adds 20, so the 150-character example gives lines = 40,
                    // and every later y subtracts it.
                    lines += 20;
                }
                //标题
                cb.ShowTextAligned(Element.ALIGN_CENTER, temp2, pdfGenerate.GetPageSize().Width / 2, 762 - yj * 20, 0);
                //下划线
                cb.ShowTextAligned(Element.ALIGN_CENTER,  strBottomline, pdfGenerate.GetPageSize().Width / 2, 760 - yj * 20, 0);
            }

            // The same node supplies every field below; a missing node makes the first
            // GetAttribute throw.
            xn = globalCache.ReadNode("Covers_18/constructor_info");
            xe = (XmlElement)xn;
            //第一章
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26f);
            cb.ShowTextAligned(Element.ALIGN_CENTER, "", pdfGenerate.GetPageSize().Width / 2 + 18, 706 - lines, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);

            //建设项目名称
            cb.ShowTextAligned(Element.ALIGN_LEFT, " 建设项目名称：", pdfGenerate.GetPageSize().Left + 25, 560 - lines, 0);
            strTemp = xe.GetAttribute("job_name");
            // Up to 130 characters wrap at 13 per row, 14.5 apart: 130 fill 10 rows, so the top
            // row sits at y + 2 + 14.5 × 9 = y + 134.5. At 131 characters the code switches to 19
            // per row, 10 apart, giving 7 rows with the top at y + 62.
            if (strTemp.Length <= 130)
            {
                writeMultirow(cb, strTemp, 13, pdfGenerate.GetPageSize().Left + 203, 560 - lines, 14.5f);
            }
            else
            {
                // The 10-point font set here stays active until the 15-point reset before the next
                // label.
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);//根据需求，高速路段分行输出文字2014年1月27日（上次修改2014年1月8日）
                writeMultirow(cb, strTemp, 19, pdfGenerate.GetPageSize().Left + 203, 560 - lines, 10);
            }
           

            //标段
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            cb.ShowTextAligned(Element.ALIGN_LEFT, " 标 段 名 称：", pdfGenerate.GetPageSize().Left + 300, 560 - lines, 0);
             strTemp = xe.GetAttribute("subject");
             if (strTemp.Length <= 130)
             {
                 // The right-column value is centred at Left + 480, so its rows straddle that x
                 // rather than starting there.
                 writeMultirow(cb, strTemp, 13, pdfGenerate.GetPageSize().Left + 480, 560 - lines, 14.5f);
             }
             else
             {
                 cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);//根据需求，高速路段分行输出文字2014年1月27日（上次修改2014年1月8日）
                 writeMultirow(cb, strTemp, 19, pdfGenerate.GetPageSize().Left + 480, 560 - lines, 10);
             }
          

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
             //施工标段号
            cb.ShowTextAligned(Element.ALIGN_LEFT, "施工标段号：", pdfGenerate.GetPageSize().Left + 25, 423 - lines, 0);
            // The drawn string is a single space, placed at the baseline the value below uses.
            cb.ShowTextAligned(Element.ALIGN_LEFT, " ", pdfGenerate.GetPageSize().Left + 25, 403 - lines, 0);
            strTemp = xe.GetAttribute("subject_no");
            if (strTemp.Length <= 130)
            {
                writeMultirow(cb, strTemp, 13, pdfGenerate.GetPageSize().Left + 203, 403 - lines, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);//根据需求，高速路段分行输出文字2014年1月27日（上次修改2014年1月8日）
                writeMultirow(cb, strTemp, 19, pdfGenerate.GetPageSize().Left + 203, 403 - lines, 10);
            }
           
            //清单报价 标记
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "施工标段号：", pdfGenerate.GetPageSize().Left + 300, 423 - lines, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, " ", pdfGenerate.GetPageSize().Left + 300, 403 - lines, 0);
            strTemp = xe.GetAttribute("zb_singer");
            if (strTemp.Length <= 130)
            {
                // The short case centres at Left + 478 and the long case at Left + 480, so the two
                // layouts differ by 2 points horizontally.
                writeMultirow(cb, strTemp, 13, pdfGenerate.GetPageSize().Left + 478, 403 - lines, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);//根据需求，高速路段分行输出文字2014年1月27日（上次修改2014年1月8日）
                writeMultirow(cb, strTemp, 19, pdfGenerate.GetPageSize().Left + 480, 403 - lines, 10);
            }
           
            //招标人
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招  标  人：", pdfGenerate.GetPageSize().Left + 25, 246 - lines, 0);
            strTemp = xe.GetAttribute("zbr");
            if (strTemp.Length <= 130)
            {
                writeMultirow(cb, strTemp, 13, pdfGenerate.GetPageSize().Left + 203, 246 - lines, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);//根据需求，高速路段分行输出文字2014年1月27日（上次修改2014年1月8日）
                writeMultirow(cb, strTemp, 19, pdfGenerate.GetPageSize().Left + 203, 246 - lines, 10);
            }
          

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            //招标代理人   
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招标代理人：", pdfGenerate.GetPageSize().Left + 300, 246 - lines, 0);
            strTemp = xe.GetAttribute("zbdli");
            if (strTemp.Length <= 130)
            {
                writeMultirow(cb, strTemp, 13, pdfGenerate.GetPageSize().Left + 480, 246 - lines, 14.5f);
            }
            else
            {
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);//根据需求，高速路段分行输出文字2014年1月27日（上次修改2014年1月8日）
                writeMultirow(cb, strTemp, 19, pdfGenerate.GetPageSize().Left + 480, 246 - lines, 10);
            }
           

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15f);
            //日期 拼接fdate时间格式
            String fdate = xe.GetAttribute("fdate");
            // A non-empty fdate is parsed with Convert.ToDateTime under the current culture and
            // printed as year年month月day日; any exception keeps the raw text.
            if (fdate != "")
            {
                try
                {
                    fdate = Convert.ToDateTime(fdate).ToString("yyyy年M月d日");
                }
                catch
                {
                    fdate = xe.GetAttribute("fdate");
                }
            }
            else
            {
                fdate = "";
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, "日  期：	" + fdate, pdfGenerate.GetPageSize().Left + 25, 120 - lines, 0);
            string fzjdwname = xe.GetAttribute("fzjdwname");
            // fzjdwname goes through the same date conversion: a value that parses as a date is
            // reformatted, and any other text is printed unchanged after its label.
            if (fzjdwname != "")
            {
                try
                {
                    fzjdwname = Convert.ToDateTime(fzjdwname).ToString("yyyy年M月d日");
                }
                catch
                {
                    fzjdwname = xe.GetAttribute("fzjdwname");
                }
            }
            else
            {
                fzjdwname = "";
            }
            cb.ShowTextAligned(Element.ALIGN_LEFT, "规格型号：	" + fzjdwname, pdfGenerate.GetPageSize().Left + 300, 120 - lines, 0);
            // The 10-point captions are placed 11 points below each field baseline, under the
            // values above them.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10f);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "招标代理机构：", pdfGenerate.GetPageSize().Left + 172, 549 - lines, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（盖造价咨询资质章）", pdfGenerate.GetPageSize().Left + 440, 549 - lines, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（单位公章）", pdfGenerate.GetPageSize().Left + 172, 392 - lines, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "（单位公章）", pdfGenerate.GetPageSize().Left + 440, 392 - lines, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编制人： （造价员）", pdfGenerate.GetPageSize().Left + 138, 235 - lines, 0);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "审核人： （造价工程师）", pdfGenerate.GetPageSize().Left + 410, 235 - lines, 0);
            
            cb.EndText();
        }
        /// <summary>
        /// 写多行文字 默认单元格位置自左下到右上
        /// </summary>
        /// <param name="cb">PdfContentByte</param>
        /// <param name="strTemp">需要写的文本</param>
        /// <param name="x">自定义起始位置X</param>
        /// <param name="y">自定义起始位置Y</param>
        /// <param name="num">每行写入字符数</param>
        /// <param name="lineheight">行高</param>
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, float lineheight)
        {
            //文字 标记分多行输出
            int lines = (strTemp.Length % num == 0 ? strTemp.Length / num : (strTemp.Length / num) + 1); //文字段还有多少行
            // Row count is a ceiling division; an empty value draws nothing, and num 0 throws
            // DivideByZeroException.
            for (int yj = 0; yj < lines; yj++)
            {
                string temp2 = "";
                //分行输出
                if (yj == lines - 1)
                {
                    // The last chunk is the remainder, or a full num when the length divides
                    // evenly, keeping Substring in range.
                    temp2 = strTemp.Substring(yj * num, (strTemp.Length % num != 0 ? (strTemp.Length % num) : num));
                }
                else
                {
                    temp2 = strTemp.Substring(yj * num, num);
                }               
                // Unlike the left-aligned variant, chunks are centred on x. Row yj sits at y + 2 +
                // lineheight × (lines − yj − 1), so the first chunk is highest and the last is 2
                // above y.
                cb.ShowTextAligned(Element.ALIGN_CENTER, temp2, x, y + 2 + lineheight * (lines - yj - 1), 0);//--文字

            }

        } 
        #endregion
    }
}
