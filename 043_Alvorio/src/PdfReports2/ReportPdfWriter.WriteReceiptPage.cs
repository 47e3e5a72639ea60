/*
 * Renders registration pages into a PDF through a shared PdfReportWriter, taking values from the
 * string dictionaries of an XmData record. WriteReceiptPage and WriteReceiptPageV2023 add the
 * report's chapter and then open one text object on the writer's direct content. They draw every
 * label and field at absolute coordinates, splitting long values into fixed-width rows, and extra
 * rows push later content down. ZongSMwrite and ZongSMwrite_GXV202306 instead build a flowing
 * chapter of a title, a number line and a one-column table, and add it to the document only after
 * all of its content is attached. Every method starts with SetPageStyle(1), and all four are
 * static and keep no state between calls.
 */
using System;
using System.Windows.Forms;

using DataBaseInterFace.Common;
using DataBaseInterFace.Model;

using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;

using Alvorio.CreatePdf;

using ReportModels;
using PdfWriting;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        /// <summary>
        /// Draws the older receipt layout. The number rows at the top use y values measured from
        /// the page bottom. Everything below the title uses PageSize.Height minus an offset, minus
        /// i_blank, i_zomeHeight1 and i_zomeHeight2, so each extra wrapped row pushes later content
        /// down. Each field block repeats the same split: rows of i_maxCount characters, with the
        /// last row taking the remainder.
        /// </summary>
        public static void WriteReceiptPage(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            pdfCommon.SetPageStyle(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            // The chapter is added before any drawing, so the direct-content text lands on
            // whatever page is current after this add.
            pdfCommon.PdfDocument.Add(chapter);
            // DirectContent places text in absolute page coordinates, independent of the
            // document's flowing layout and margins.
            PdfContentByte pdfContentByte = pdfCommon.Writer.DirectContent;
            // The text object opened here stays open for the whole method; every ShowTextAligned
            // below needs it, and the EndText at the end must close it.
            pdfContentByte.BeginText();
            // A font has to be set inside the text object before the first ShowTextAligned call.
            pdfContentByte.SetFontAndSize(pdfCommon.LoadBaseFont(), 18);

            //填写文号            
            string strWz = xm.Xmxx.DicData.ContainsKey("wh") ? xm.Xmxx.Mc : "";


            //先计算被分割成几行
            int i_maxCount = 25;//一行的最大显示字数
            // Grows by 20 for each number row beyond the last one and is subtracted from every y
            // from the title down.
            int i_blank = 0;//空格占了很多行，去掉上边那部分空白

            // Ceiling division of the length by the row width. With 25, 60 characters give 60 % 25
            // = 10, so 60 / 25 + 1 = 3 rows, and 50 characters give exactly 2 rows. An empty
            // string gives 0 rows, so the loop draws nothing, not even the underline.
            int num = strWz.Length % i_maxCount == 0 ? strWz.Length / i_maxCount : strWz.Length / i_maxCount + 1;



            string str = "".PadLeft(i_maxCount * 2, '_');  //默认应在号字符串数量 自动取数据文字长度              

            for (int i = 0; i < num; i++)
            {
                string strWz_push = "";

                if (i == num - 1)//最后一行
                {
                    // The row starts at i * i_maxCount and takes the remainder, or a full row when
                    // the length divides evenly. For 60 characters the third row starts at 50 and
                    // takes 10.
                    strWz_push = strWz.Substring(i * i_maxCount, strWz.Length % i_maxCount != 0 ? strWz.Length % i_maxCount : i_maxCount);//最后一行只保留最后的
                    // Only the last row gets the prefix and suffix around the underline; str is
                    // not reset because no row follows it.
                    str = "第" + str + "号";//最后一行一定有第几号
                }
                else
                {
                    strWz_push = strWz.Substring(i * i_maxCount, i_maxCount);
                    // A one-row value leaves i_blank at 0, while three rows give 40.
                    i_blank += 20;//只要不为最后一行,都算多行
                }

                // Text is drawn at 802 - i*30 and its underline at 800 - i*30, two points lower.
                // Both are centered 18 points right of the page middle, so rows step down 30
                // points.
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strWz_push, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 802 - i * 30, 0);
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfCommon.PdfDocument.PageSize.Width / 2 + 18, 800 - i * 30, 0);
            }

            //标题
            pdfContentByte.SetFontAndSize(pdfCommon.LoadBaseFont(), 21);

            //作此修改时 默认使用report从Data中读取
            pdfContentByte.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);

            // The title baseline is 125 below the top edge, less i_blank; it is left-aligned from
            // 50 points left of the middle.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2 - 50, pdfCommon.PdfDocument.PageSize.Height - i_blank - 125, 0);

            pdfContentByte.SetFontAndSize(pdfCommon.LoadBaseFont(), 12);
            // This label and the blocks below all measure down from Height - i_blank - 140.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "同意收养登记", 85, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140, 0);

            strWz = xm.Ztbxx.DicData.ContainsKey("zt1") ? xm.Ztbxx.DicData["zt1"] : "";  //登记内容

            i_maxCount = 26;

            //以下部分算下拉格子后部的数据
            int i_zomeHeight1 = 0;

            // i_zomeHeight1, declared above, gains 20 for each non-last row here and later 20 for
            // every row of the amount in words. Every y after this point subtracts it.
            num = strWz.Length % i_maxCount == 0 ? strWz.Length / i_maxCount : strWz.Length / i_maxCount + 1;
            str = "".PadLeft(i_maxCount * 2, '_');  //默认应在号字符串数量 自动取数据文字长度              
            for (int i = 0; i < num; i++)//收养人
            {
                string strWz_push = "";

                if (i == num - 1)//最后一行
                {
                    strWz_push = strWz.Substring(i * i_maxCount, strWz.Length % i_maxCount != 0 ? strWz.Length % i_maxCount : i_maxCount);//最后一行只保留最后的                    
                }
                else
                {
                    strWz_push = strWz.Substring(i * i_maxCount, i_maxCount);
                    i_zomeHeight1 += 20;//只要不为最后一行,都算多行
                }

                // Rows step 20 points; text sits 13 below the title baseline and its underline 2
                // points lower still.
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strWz_push, 180, pdfCommon.PdfDocument.PageSize.Height - i_blank - 125 - 13 - i * 20, 0);
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 180, pdfCommon.PdfDocument.PageSize.Height - i_blank - 125 - 15 - i * 20, 0);
            }


            // Reads the same Mc value as the top of the page, again only when the "wh" key exists.
            strWz = xm.Xmxx.DicData.ContainsKey("wh") ? xm.Xmxx.Mc : "";  //文号                       
            // Placed 25 points below the previous label plus the extra height of that block's
            // wrapped rows.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "给被收养人", 85, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - i_zomeHeight1 - 25, 0);

            //本级文号
            int i_zomeHeight2 = 0;
            i_maxCount = 26;
            num = strWz.Length % i_maxCount == 0 ? strWz.Length / i_maxCount : strWz.Length / i_maxCount + 1;
            str = "".PadLeft(i_maxCount * 2, '_');  //默认应在号字符串数量 自动取数据文字长度              
            // Unlike the earlier blocks, i_zomeHeight2 grows by 20 for every row including the
            // last. One row adds 20, and an empty value adds 0.
            for (int i = 0; i < num; i++)//文号
            {
                string strWz_push = "";

                if (i == num - 1)//最后一行
                {
                    strWz_push = strWz.Substring(i * i_maxCount, strWz.Length % i_maxCount != 0 ? strWz.Length % i_maxCount : i_maxCount);//最后一行只保留最后的                    
                }
                else
                {
                    strWz_push = strWz.Substring(i * i_maxCount, i_maxCount);
                }

                // Offsets 168 and 170 from the top place these rows under the label above;
                // i_zomeHeight1 folds in the previous block's extra rows.
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strWz_push, 180, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - 28 - i_zomeHeight1 - i * 20, 0);
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 180, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - 30 - i_zomeHeight1 - i * 20, 0);

                i_zomeHeight2 += 20;
            }


            ////现金
            strWz = xm.Ztbxx.DicData.ContainsKey("ztje1") ? xm.Ztbxx.DicData["ztje1"] : "";
                       
            // The label sits at offset 180 plus both accumulated heights; the value at 178 is 2
            // points above the label's baseline.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "现金:", 85, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - 40 - i_zomeHeight1 - i_zomeHeight2, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strWz, 180, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - 38 - i_zomeHeight1 - i_zomeHeight2, 0);
            
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "大写:", 85, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - 60 - i_zomeHeight1 - i_zomeHeight2, 0);

            // Empty input is converted as "0". Any other text must parse as a decimal under the
            // current culture, or Convert.ToDecimal throws FormatException and the rest of the
            // page is not drawn. MoneyChange's string result is then split into rows below.
            strWz = WriteCommon.MoneyChange(Convert.ToDecimal(strWz != "" ? strWz : "0"));

            i_maxCount = 26;
            num = strWz.Length % i_maxCount == 0 ? strWz.Length / i_maxCount : strWz.Length / i_maxCount + 1;
            // The underline row carries one extra character after the underscores.
            str = "".PadLeft(i_maxCount * 2, '_')+"圆";  //默认应在号字符串数量 自动取数据文字长度              
            // Every row uses the same y, with no i term. After drawing each row, the loop adds 20
            // to i_zomeHeight1, so the blocks below move down 20 points per row of amount words.
            for (int i = 0; i < num; i++)
            {
                string strWz_push = "";

                if (i == num - 1)//最后一行
                {
                    strWz_push = strWz.Substring(i * i_maxCount, strWz.Length % i_maxCount != 0 ? strWz.Length % i_maxCount : i_maxCount);//最后一行只保留最后的                    
                }
                else
                {
                    strWz_push = strWz.Substring(i * i_maxCount, i_maxCount);
                }

                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strWz_push, 180, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - 58 - i_zomeHeight1 - i_zomeHeight2, 0);
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 180, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - 60 - i_zomeHeight1 - i_zomeHeight2, 0);

                i_zomeHeight1 += 20;
            }


            ////以上部分算下拉格子后部的数据,完==================          

            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "物品:", 85, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - 160 - i_zomeHeight1 - i_zomeHeight2, 0);

            
            // The item text grows upward from a fixed baseline instead of downward.
            strWz = xm.Ztbxx.DicData.ContainsKey("ztwp1") ? xm.Ztbxx.DicData["ztwp1"] : "";
            i_maxCount = 25;
            num = strWz.Length % i_maxCount == 0 ? strWz.Length / i_maxCount : strWz.Length / i_maxCount + 1;
            str = "".PadLeft(i_maxCount * 2, '_');  //默认应在号字符串数量 自动取数据文字长度
            for (int i = 0; i < num; i++)
            {
                string strWz_push = "";

                if (i == num - 1)//最后一行
                {
                    strWz_push = strWz.Substring(i * i_maxCount, strWz.Length % i_maxCount != 0 ? strWz.Length % i_maxCount : i_maxCount);//最后一行只保留最后的                    
                }
                else
                {
                    strWz_push = strWz.Substring(i * i_maxCount, i_maxCount);
                }

                // The (num - 1) * 20 term lifts the first row so the last row always lands at
                // offset 298 (140 + 158). With 3 rows, the rows sit 40, 20 and 0 points above that
                // baseline. No underline is drawn in this block.
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strWz_push, 180, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - 158 + (num - 1) * 20 - i * 20 - i_zomeHeight1 - i_zomeHeight2, 0);
            }

            // The two-part label is split over two rows 20 points apart, at offsets 370 and 390.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "以上东", 85, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - 230 - i_zomeHeight1 - i_zomeHeight2, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "西都没有", 85, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - 250 - i_zomeHeight1 - i_zomeHeight2, 0);

            strWz = xm.Ztbxx.DicData.ContainsKey("ztwp2") ? xm.Ztbxx.DicData["ztwp2"] : "";

            i_maxCount = 25;
            num = strWz.Length % i_maxCount == 0 ? strWz.Length / i_maxCount : strWz.Length / i_maxCount + 1;
            str = "".PadLeft(i_maxCount * 2, '_');  //默认应在号字符串数量 自动取数据文字长度
            for (int i = 0; i < num; i++)
            {
                string strWz_push = "";

                if (i == num - 1)//最后一行
                {
                    strWz_push = strWz.Substring(i * i_maxCount, strWz.Length % i_maxCount != 0 ? strWz.Length % i_maxCount : i_maxCount);//最后一行只保留最后的                    
                }
                else
                {
                    strWz_push = strWz.Substring(i * i_maxCount, i_maxCount);
                }

                // Uses the same upward layout as the items block, with its last row at offset 388
                // (140 + 248).
                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strWz_push, 180, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - 248 + (num - 1) * 20 - i * 20 - i_zomeHeight1 - i_zomeHeight2, 0);
            }


            // The label sits at offset 480, and the text below ends on offset 478.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "儿童 ", 85, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - 340 - i_zomeHeight1 - i_zomeHeight2, 0);

            strWz = xm.Ztbxx.DicData.ContainsKey("ztxx2") ? xm.Ztbxx.DicData["ztxx2"] : "";

            i_maxCount = 25;
            num = strWz.Length % i_maxCount == 0 ? strWz.Length / i_maxCount : strWz.Length / i_maxCount + 1;
            str = "".PadLeft(i_maxCount * 2, '_');  //默认应在号字符串数量 自动取数据文字长度
            for (int i = 0; i < num; i++)
            {
                string strWz_push = "";

                if (i == num - 1)//最后一行
                {
                    strWz_push = strWz.Substring(i * i_maxCount, strWz.Length % i_maxCount != 0 ? strWz.Length % i_maxCount : i_maxCount);//最后一行只保留最后的                    
                }
                else
                {
                    strWz_push = strWz.Substring(i * i_maxCount, i_maxCount);
                }

                pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strWz_push, 180, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - 338 + (num - 1) * 20 - i * 20 - i_zomeHeight1 - i_zomeHeight2, 0);
            }


            // An absent key leaves the date part empty, so only the fixed prefix is printed.
            strWz = xm.Ztbxx.DicData.ContainsKey("zthfrq") ? xm.Ztbxx.DicData["zthfrq"] : "";
            if (strWz != "")
            {
                // A non-empty value must parse with Convert.ToDateTime or a FormatException is
                // thrown. The custom format keeps the literal characters between the year, month
                // and day.
                strWz = Convert.ToDateTime(strWz).ToString("yyyy年MM月dd日");
            }
            string wz_date = "中华人民共和国民政部" + strWz;
            // Offset 510, below both accumulated heights.
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, wz_date, 85, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - 370 - i_zomeHeight1 - i_zomeHeight2, 0);


            // The three signature labels are drawn at 10 points, left-aligned 20 points left of
            // the middle, at offsets 315, 405 and 490.
            pdfContentByte.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "抚   养   人：", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - 175 - i_zomeHeight1 - i_zomeHeight2, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "监   护   人：", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - 265 - i_zomeHeight1 - i_zomeHeight2, 0);
            pdfContentByte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "民 政 部 门 盖 章", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, pdfCommon.PdfDocument.PageSize.Height - i_blank - 140 - 350 - i_zomeHeight1 - i_zomeHeight2, 0);
            

            // Closes the text object opened after the chapter was added; an exception above skips
            // this call.
            pdfContentByte.EndText();
        }

        //重新排版格式:20230306
        public static void WriteReceiptPageV2023(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            // Draws the newer receipt layout with one running baseline, hengxiayige, which starts
            // at 760 and is lowered by fixed steps after each section. Only the number block at
            // the top changes how far the content below moves. The wrapped field blocks use fixed
            // gaps, so their row counts never shift later sections. The signature column is placed
            // last, from a baseline recomputed from the same constants.
            pdfCommon.SetPageStyle(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            pdfCommon.PdfDocument.Add(chapter);
            PdfContentByte pdfcontentbyte = pdfCommon.Writer.DirectContent;
            pdfcontentbyte.BeginText();



            // The running y position, in points from the page bottom.
            float hengxiayige = 760f;

            //开始写
            pdfcontentbyte.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            //填写文号            
            string strWz = xm.Xmxx.DicData.ContainsKey("wh") ? xm.Xmxx.Mc : "";



            //先计算被分割成几行
            int i_maxCount = 35;//一行的最大显示字数

            // Same ceiling division with 35 per row: 70 characters give 2 rows, and 71 give 3.
            int num = strWz.Length % i_maxCount == 0 ? strWz.Length / i_maxCount : strWz.Length / i_maxCount + 1;



            string str = "".PadLeft(i_maxCount * 2, '_');  //默认应在号字符串数量 自动取数据文字长度              

            for (int i = 0; i < num; i++)
            {
                string strWz_push = "";

                if (i == num - 1)//最后一行
                {
                    strWz_push = strWz.Substring(i * i_maxCount, strWz.Length % i_maxCount != 0 ? strWz.Length % i_maxCount : i_maxCount);//最后一行只保留最后的
                    str = "第" + str + "号";//最后一行一定有第几号
                }
                else
                {
                    strWz_push = strWz.Substring(i * i_maxCount, i_maxCount);
                }

                // Rows are 25 points apart, with the text 2 points above its underline, centered
                // on the page middle.
                pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strWz_push, pdfCommon.PdfDocument.PageSize.Width / 2, hengxiayige + 2 - i * 25, 0);
                pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str, pdfCommon.PdfDocument.PageSize.Width / 2, hengxiayige - i * 25, 0);
            }

            // Extra height of the number block: each row beyond the first adds 25, so 3 rows give
            // 50 and 0 or 1 row gives 0.
            int i_zomeHeight1 = 0;
            if (num > 1)
            {
                i_zomeHeight1 = (num - 1) * 25;//多了
            }

            pdfcontentbyte.SetFontAndSize(pdfCommon.LoadBaseFont(), 26);

            int i_dsize_addnull;
            // Short numbers get a larger gap above the title. One row puts the title at 760 - 0 -
            // 80 = 680, two rows at 760 - 25 - 80 = 655, and three rows at 760 - 50 - 30 = 680.
            if (num <= 2)//两行左左右，，，，文号下移许多
            {
                i_dsize_addnull = 80;
            }
            else
            {
                i_dsize_addnull = 30;
            }
            //标题
            hengxiayige = hengxiayige - i_zomeHeight1 - i_dsize_addnull;


            //作此修改时 默认使用report从Data中读取
            pdfcontentbyte.SetFontAndSize(pdfCommon.LoadBaseFont(), report.ReportTitle.FontSize);
            // The title is left-aligned from 15 points left of the page middle, on the baseline
            // just computed.
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, report.ReportTitle.Title, pdfCommon.PdfDocument.PageSize.Width / 2 - 15, hengxiayige, 0);



            // Each section below lowers the baseline by a constant: 80, 80, 30, 30, 90, 90, 90,
            // then 30 for the date line.
            hengxiayige -= 80;
            //在   
            pdfcontentbyte.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "在", pdfCommon.PdfDocument.PageSize.Left + 35, hengxiayige, 0);

            strWz = xm.Ztbxx.DicData.ContainsKey("zt1") ? xm.Ztbxx.DicData["zt1"] : "";  //登记内容
            // Over 140 characters, the value is drawn at 10 points and the call passes 43 and 10
            // instead of 29 and 14. Otherwise the font stays at the 15 set just above.
            if (strWz.Length > 140)  //超出140小字号
            {
                pdfcontentbyte.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                // Starting at Left + 110 keeps the field text to the right of its label at Left +
                // 35.
                WriteWrappedTextLines(pdfcontentbyte, strWz, 43, pdfCommon.PdfDocument.PageSize.Left + 110, hengxiayige, 10);
            }
            else
            {
                WriteWrappedTextLines(pdfcontentbyte, strWz, 29, pdfCommon.PdfDocument.PageSize.Left + 110, hengxiayige, 14);
            }

            hengxiayige -= 80;
            //给   
            pdfcontentbyte.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "给", pdfCommon.PdfDocument.PageSize.Left + 35, hengxiayige, 0);


            // Same Mc value as the number block, present only when the "wh" key exists.
            strWz = xm.Xmxx.DicData.ContainsKey("wh") ? xm.Xmxx.Mc : "";  //文号
            if (strWz.Length > 140)  //超出140小字号
            {
                pdfcontentbyte.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(pdfcontentbyte, strWz, 43, pdfCommon.PdfDocument.PageSize.Left + 110, hengxiayige, 10);
            }
            else
            {
                WriteWrappedTextLines(pdfcontentbyte, strWz, 29, pdfCommon.PdfDocument.PageSize.Left + 110, hengxiayige, 14);
            }


            hengxiayige -= 30;
            pdfcontentbyte.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "现金:", pdfCommon.PdfDocument.PageSize.Left + 35, hengxiayige, 0);

            ////现金
            strWz = xm.Ztbxx.DicData.ContainsKey("ztje1") ? xm.Ztbxx.DicData["ztje1"] : "";

            // The amount is drawn as given, 115 points right of its label and 2 points higher.
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strWz, pdfCommon.PdfDocument.PageSize.Left + 150, hengxiayige + 2, 0);


            hengxiayige -= 30;
            pdfcontentbyte.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "大写:", pdfCommon.PdfDocument.PageSize.Left + 35, hengxiayige, 0);

            // Same conversion rule as the older layout: empty means zero, and other text must
            // parse as a decimal.
            strWz = WriteCommon.MoneyChange(Convert.ToDecimal(strWz != "" ? strWz : "0"));
            // Wrapped without the 140-character size switch, at the label's font.
            WriteWrappedTextLines(pdfcontentbyte, strWz, 26, pdfCommon.PdfDocument.PageSize.Left + 150, hengxiayige, 14);
            

            hengxiayige -= 90;
            pdfcontentbyte.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            // This label and the ones below use a literal x of 35 instead of Left + 35, with the
            // field text at Left + 125.
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "物品:", 35, hengxiayige, 0);

            strWz = xm.Ztbxx.DicData.ContainsKey("ztwp1") ? xm.Ztbxx.DicData["ztwp1"] : "";
            if (strWz.Length > 140)  //超出140小字号
            {
                pdfcontentbyte.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(pdfcontentbyte, strWz, 42, pdfCommon.PdfDocument.PageSize.Left + 125, hengxiayige, 10);
            }
            else
            {
                WriteWrappedTextLines(pdfcontentbyte, strWz, 28, pdfCommon.PdfDocument.PageSize.Left + 125, hengxiayige, 14);
            }

            hengxiayige -= 90;
            pdfcontentbyte.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            // The first half of the two-part label sits 20 points above the section baseline.
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "以上东", 35, hengxiayige + 20, 0);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "西都没有", 35, hengxiayige, 0);

            strWz = xm.Ztbxx.DicData.ContainsKey("ztwp2") ? xm.Ztbxx.DicData["ztwp2"] : "";
            if (strWz.Length > 140)  //超出140小字号
            {
                pdfcontentbyte.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(pdfcontentbyte, strWz, 42, pdfCommon.PdfDocument.PageSize.Left + 125, hengxiayige, 10);
            }
            else
            {
                WriteWrappedTextLines(pdfcontentbyte, strWz, 28, pdfCommon.PdfDocument.PageSize.Left + 125, hengxiayige, 14);
            }


            hengxiayige -= 90;
            pdfcontentbyte.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "儿童 ", 35, hengxiayige, 0);

            strWz = xm.Ztbxx.DicData.ContainsKey("ztxx2") ? xm.Ztbxx.DicData["ztxx2"] : "";
            if (strWz.Length > 140)  //超出140小字号
            {
                pdfcontentbyte.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
                WriteWrappedTextLines(pdfcontentbyte, strWz, 42, pdfCommon.PdfDocument.PageSize.Left + 125, hengxiayige, 10);
            }
            else
            {
                WriteWrappedTextLines(pdfcontentbyte, strWz, 28, pdfCommon.PdfDocument.PageSize.Left + 125, hengxiayige, 14);
            }


            hengxiayige -= 30;
            pdfcontentbyte.SetFontAndSize(pdfCommon.LoadBaseFont(), 15);

            strWz = xm.Ztbxx.DicData.ContainsKey("zthfrq") ? xm.Ztbxx.DicData["zthfrq"] : "";
            // An empty or absent date prints only the prefix; a non-empty one must parse, or
            // Convert.ToDateTime throws.
            if (strWz != "")
            {
                strWz = Convert.ToDateTime(strWz).ToString("yyyy年MM月dd日");
            }
            string wz_date = "中华人民" + strWz;
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, wz_date, 35, hengxiayige, 0);
           
            // Recomputes the baseline from the same constants instead of reusing the running
            // value. This puts the first signature label 12 points below the items row. With a
            // one-row number: 760 - 0 - 80 - 322 = 358.
            hengxiayige = 760 - i_zomeHeight1 - i_dsize_addnull - 80 - 80 - 30 - 30 - 90 - 12;
              
            //签名
            pdfcontentbyte.SetFontAndSize(pdfCommon.LoadBaseFont(), 10);
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "抚   养   人：", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, hengxiayige, 0);
            // Steps of 90 match the gaps before the next two left-column sections, so each label
            // stays 12 points below its row.
            hengxiayige -= 90;
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "监   护   人：", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, hengxiayige, 0);
            hengxiayige -= 90;
            pdfcontentbyte.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "民 政 部 门 盖 章", pdfCommon.PdfDocument.PageSize.Width / 2 - 20, hengxiayige, 0);
            

            // Closes the text object begun at the start of the method.
            pdfcontentbyte.EndText();
        }





        //省略硬解析，直接写入总数据表内容
        public static void ZongSMwrite(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            // Builds a flowing page instead of drawing at absolute positions: a centered title, a
            // number line and a one-column table of selected list entries. All of it is attached
            // to the chapter before the chapter is added to the document.
            pdfCommon.SetPageStyle(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            //添加标题
            Paragraph paragraphTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            // Table cells use the report's table-content font settings, separate from the title
            // font.
            Font fontdc = pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            // 1 is iTextSharp's centered alignment value.
            paragraphTitle.Alignment = 1;
            chapter.Add(paragraphTitle);

            //添加  收养登记  文号
            Phrase table_Wz = new Phrase("收养登记  文号：", pdfCommon.CreateFont("宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            // The label and the Mc value share one 9-point black phrase, so they flow as a single
            // line. Unlike the receipt pages, Mc is printed whether or not a "wh" key exists.
            Chunk table_Dz = new Chunk(xm.Xmxx.Mc, pdfCommon.CreateFont("宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            table_Wz.Add(table_Dz);
            chapter.Add(table_Wz);


            // A single width entry gives a table with one column.
            float[] f_GK = { 10f };//创建table表格,只有一列全包围
            PdfPTable pptable = pdfCommon.CreateTable(f_GK);


            // Only entries whose "ziduan" value equals "ztxx7" are kept, and each one adds its
            // "zj_xh" value as one cell, in list order. An empty list, or no match, leaves the
            // table with no cells.
            foreach (QingBiaoData data in xm.QtxxList)
            {
                if (data.DicData["ziduan"] == "ztxx7")//1行中所有标记件材料附档
                {
                    pdfCommon.AddTableCell(pptable, data.DicData["zj_xh"], 1, 1, 0, 5, fontdc, null);
                }
            }




            chapter.Add(pptable);
            // Adds a page break after the table, so later content starts on a new page.
            chapter.NewPage();
            // A chapter is written when it is added to the document, so the table and page break
            // must be attached before this call.
            pdfCommon.PdfDocument.Add(chapter);
        }

        //省略硬解析，直接写入总数据表内容
        public static void ZongSMwrite_GXV202306(XmData xm, ReportEntry report, PdfReportWriter pdfCommon)
        {
            // Produces the same title, number line and table as ZongSMwrite, from the same fields
            // and in the same order.
            pdfCommon.SetPageStyle(1);
            Chapter chapter = pdfCommon.CreateChapter(report.ReportChapter, true);
            //添加标题
            Paragraph paragraphTitle = new Paragraph(report.ReportTitle.Title, pdfCommon.CreateFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
            Font fontdc = pdfCommon.CreateFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);


            paragraphTitle.Alignment = 1;
            chapter.Add(paragraphTitle);

            //添加  收养登记  文号
            Phrase table_Wz = new Phrase("收养登记  文号：", pdfCommon.CreateFont("宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            Chunk table_Dz = new Chunk(xm.Xmxx.Mc, pdfCommon.CreateFont("宋体", 9, 0, Alvorio.CreatePdf.Color.BLACK));
            table_Wz.Add(table_Dz);
            chapter.Add(table_Wz);


            float[] f_GK = { 10f };//创建table表格,只有一列全包围
            PdfPTable pptable = pdfCommon.CreateTable(f_GK);


            // Uses the same filter on "ziduan" and the same "zj_xh" cell per kept entry as
            // ZongSMwrite.
            foreach (QingBiaoData data in xm.QtxxList)
            {
                if (data.DicData["ziduan"] == "ztxx7")//1行中所有标记件材料附档
                {
                    pdfCommon.AddTableCell(pptable, data.DicData["zj_xh"], 1, 1, 0, 5, fontdc, null);
                }
            }




            chapter.Add(pptable);
            chapter.NewPage();
            // The add comes last for the same reason as in ZongSMwrite: the chapter's content must
            // be complete first.
            pdfCommon.PdfDocument.Add(chapter);
        }
    }
}
