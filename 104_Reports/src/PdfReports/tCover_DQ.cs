/*
 * Builds a cover page and a priced bill table into a PDF from XML held in GlobalCache. WriteCover
 * reads the ALLSET and CONTRACT nodes and copies the project name and bidder into the cache fields
 * strXMMC and strTBDW. It then places text at absolute coordinates on the writer's direct content,
 * stepping a vertical cursor down the page, and uses writeMultirow to wrap long values into
 * fixed-length chunks. WriteCsxm1 reads strXMMC for its heading, so it shows the name only once
 * WriteCover or other code has set that field. It then sums amounts from the QDXM1 and QDXM2 temp
 * nodes and fills a seven-column table from CreateHeaderTable, one AddToCell2 call per column in
 * order.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;

using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using ElvaLio;

using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace PdfReports
{
    public class tCover_DQ
    {
        /// <summary>
        /// Renders the cover in one text block between BeginText and EndText, then starts a new
        /// page. Every y position comes from the running cursor x minus fixed gaps, so moving one
        /// block shifts every block below it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // Holds the CONTRACT TBJG value, which is drawn raw and later passed to
            // Convert.ToDecimal, so it must be a decimal string or the cover throws a
            // FormatException.
            string strTBJG = String.Empty;
            Chapter chap = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chap, true);

            //生成封面内容。
            XmlNode xnAccessInfo = globalCache.ReadNode("ALLSET");
            // The cast assumes ReadNode returns an element; any other node type throws
            // InvalidCastException here.
            XmlElement xeAccessInfo = (XmlElement)xnAccessInfo;
            // Stored on the shared cache so WriteCsxm1 can reuse the project name in its table
            // heading.
            globalCache.strXMMC = xeAccessInfo.GetAttribute("XMMC");

            //生成封面内容。
            xnAccessInfo = globalCache.ReadNode("CONTRACT");
            xeAccessInfo = (XmlElement)xnAccessInfo;
            strTBJG = xeAccessInfo.GetAttribute("TBJG");
            globalCache.strTBDW = xeAccessInfo.GetAttribute("TBDW");

            string strZJZT = xeAccessInfo.GetAttribute("DXRQ_ZJZT");
            string strZJZZ = xeAccessInfo.GetAttribute("QDRQ_ZJZZ");
            // Only a non-empty QDRQ_ZJZZ is parsed with current-culture rules and reformatted as
            // year, month and day with Chinese unit characters; an unparseable value throws.
            if (strZJZZ != "") //对时间格式进行修改
            {
                strZJZZ = Convert.ToDateTime(strZJZZ).ToString("yyyy年MM月dd日");
            }
            string strZJXS = xeAccessInfo.GetAttribute("CSH_EMP_NAME");
            string strZJLX = xeAccessInfo.GetAttribute("CSH_EMP_NAME_S");

            int i;
            int cub;

            int widthpercentage;
            int fontsize = 0;


            //封面页背景
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // Each ShowTextAligned call below must stay between BeginText and EndText, because
            // they all write into the same open text object.
            cb.BeginText();
            // Despite its name, x is the vertical baseline in points measured from the bottom of
            // the page. Horizontal positions are passed separately.
            float x = 760;//x,y为左下角位置
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            string s = globalCache.strXMMC;
            int linenumber = 35;
            // Ceiling division that gives the number of 35-character lines in the project name.
            // For example, 80 characters gives 80 % 35 = 10, so there are 3 rows. An empty name
            // gives 0 rows, and then neither the name nor the underline is drawn.
            int row = s.Length % linenumber == 0 ? s.Length / linenumber : s.Length / linenumber + 1;
            // 70 underscores, drawn under each name line. Only the last line's underline gets
            // parentheses.
            string writeline = "".PadLeft(linenumber * 2, '_');

            for (i = 0; i < row; i++)
            {
                string temp = "";
                if (i == row - 1)
                {
                    // The last row takes the remainder, or a full 35 characters when the length
                    // divides evenly. For 80 characters, it takes Substring(70, 10).
                    temp = s.Substring(i * linenumber, s.Length % linenumber != 0 ? s.Length % linenumber : linenumber);
                    writeline = "(" + writeline + ")";

                }
                else
                {
                    temp = s.Substring(i * linenumber, linenumber);
                }
                // Each name row sits 25 points below the previous one, and the text is 2 points
                // above its underline so the two do not overlap.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, temp, (pdfGenerate.GetPageSize().Width / 2), x + 2 - i * 25, -0);

                //生成下划线
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, writeline, (pdfGenerate.GetPageSize().Width / 2), x - i * 25, -0);
               
            }


            // cub is the extra drop caused by additional name rows. For example, 3 rows give (3 -
            // 1) * 25 = 50.
            cub = 0;
            if(row > 1)
                cub = (row - 1) * 25;

             cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);

            //c实际打印项目名称为三行，此处需要调整本行（工程量清单）和下行（招标）的高度，方法如下
            int intsx = 0;
            // intsx offsets the title gap against the name height. With 1 row, 760 - 0 - 100 =
            // 660. With 3 rows, 760 - 50 - 50 = 660. With 2 rows, 760 - 25 - 100 = 635.
            if (row <= 2)
                intsx = 100;
            else
                intsx = 50;

         x= x-cub-intsx;
                 

            
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标价格分析报告", (pdfGenerate.GetPageSize().Width / 2) - 15, x, -0);

            //设置投标文件字号
            widthpercentage = 14;
           x = x - 95;

             
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标单位全称：", 35, x, -0);
            s = strZJZT;
            linenumber = 28;
            // A value longer than 150 characters switches to 10-point type, 40 characters per line
            // and a 10-point line step. widthpercentage is never reset, so every later
            // writeMultirow call in this method also uses the 10-point step.
            if (s.Length > 150)
            {
                fontsize = 10;
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), fontsize);
                linenumber = 40;
                widthpercentage = 10;

            }

            // Draws the value at horizontal position 125 on the label's baseline. Extra wrapped
            // lines stack upward from there, as writeMultirow explains.
            writeMultirow(cb, s, linenumber, 125, x, widthpercentage);
            // Restores 15-point type after a possible switch to 10 points, so the next label is
            // not drawn small.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            //在下一行写入工程名称
            x = x - 105;
            s = globalCache.strXMMC;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "招 标 项 目：", 35, x, -0);
            linenumber = 28;
            if (s.Length > 150)
            {
                fontsize = 10;
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), fontsize);
                linenumber = 40;
                widthpercentage = 10;

            }

            writeMultirow(cb, s, linenumber, 125, x, widthpercentage);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);


            //生成日期
            x = x - 30;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "编 制 时 间：", pdfGenerate.GetPageSize().Left + 35, x, -0);
            // Drawn 2 points above the label's baseline, and 190 points to the right of the label.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strTBJG, pdfGenerate.GetPageSize().Left + 225, x + 2, -0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            //开标时间。
            x = x - 30;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "开 标 时 间：", pdfGenerate.GetPageSize().Left + 35, x, -0);

            // The same TBJG value, converted to decimal and passed through PDFCommon.MoneyChange,
            // is wrapped at 28 characters per line.
            s = PDFCommon.MoneyChange(Convert.ToDecimal(strTBJG));
            writeMultirow(cb, s, 28, pdfGenerate.GetPageSize().Left + 225, x, widthpercentage);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            //投标单位名称
            x = x - 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人全称：", 35, x, -0);
            s = globalCache.strTBDW;

            linenumber = 28;
            if (s.Length > 150)
            {
                fontsize = 10;
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), fontsize);
                linenumber = 40;
                widthpercentage = 10;

            }

            writeMultirow(cb, s, linenumber, 125, x, widthpercentage);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);


            //签约联系人
            x = x - 105;
            // Two identical labels are drawn 20 points apart; only the lower one has a value
            // written beside it.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人代表：", 35, x + 20, -0);


            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人代表：", 35, x, -0);
            s = strZJXS;
            linenumber = 28;
            if (s.Length > 150)
            {
                fontsize = 10;
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), fontsize);
                linenumber = 40;
                widthpercentage = 10;

            }

            writeMultirow(cb, s, linenumber, 125, x, widthpercentage);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            //联系电话
            x = x - 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投 标 人：", 35, x, -0);
            s = strZJLX;
            linenumber = 28;
            if (s.Length > 150)
            {
                fontsize = 10;
                cb.SetFontAndSize(pdfGenerate.SetBaseFont(), fontsize);
                linenumber = 40;
                widthpercentage = 10;

            }

            writeMultirow(cb, s, linenumber, 125, x, widthpercentage);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 15);

            //编制时间

            x = x - 80;
            // strZJZZ is either empty or already reformatted above, so this line may show only the
            // label.
            s = "日   期:" + strZJZZ;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, s, 35, x, -0);

            // Resets the cursor to a fixed baseline that is independent of the blocks above, while
            // still applying the same name-height offsets. For example, 1 row gives 382 - 0 - 100
            // = 282.
            x = 382 - cub - intsx;

            //签约责任人上边距
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            // These signature labels start 20 points left of the page centre, and each is 105
            // points lower than the previous one.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人代表（签字并盖单位章）", (pdfGenerate.GetPageSize().Width / 2) - 20, x, -0);


            x = x - 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人代表（手写签字）", (pdfGenerate.GetPageSize().Width / 2) - 20, x, -0);


            //编制人上下
            x = x - 105;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日期（手写）", (pdfGenerate.GetPageSize().Width / 2) - 35, x, -0);




            cb.EndText();
            // The page break comes after EndText so the cover text object is closed before the
            // next page starts.
            PDFGenerate.Instance.NewPage();
        }

        /// <summary>
        /// Splits strTemp into chunks of num characters and draws each one left-aligned at x. The
        /// first chunk is placed highest and the last at y + 2, so text grows upward from the given
        /// baseline. For example, 60 characters with num 28 gives 3 rows: chunk 0 at y + 2 + 2 *
        /// lineheight and chunk 2 at y + 2. An empty string draws nothing, and num 0 throws
        /// DivideByZeroException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int i;
            // Same ceiling division as the cover title: the row count is the length divided by
            // num, rounded up.
            int row = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;


            for (i = 0; i < row; i++)
            {
                string temp = "";
                if (i == row - 1)//最後一行
                {
                    temp = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    temp = strTemp.Substring(i * num, num);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, temp, x, y + 2 + (lineheight * (row - i - 1)), -0);//投标单位名称
            }
        }
    }


    public partial class DetailPageWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        static PdfPTable CreateHeaderTable(PDFGenerate pdf)
        {
            // The font is set before the header cells are added, so the header uses 9-point Song.
            pdf.SetFont("宋体", 9);
            // Relative column widths summing to 19. The sequence column gets 1/19 of the table
            // width and each text column gets 4/19.
            float[] widths = new float[] { 1, 4, 4, 4, 2, 2, 2, };
            PdfPTable table = pdf.CreatePDFTable(7, widths);
            // HeaderRows = 1 makes iTextSharp repeat the first row at the top of every page the
            // table breaks onto.
            table.HeaderRows = 1;
            pdf.AddToCell2("序号");
            pdf.AddToCell2("项目编码");
            pdf.AddToCell2("项目名称");
            pdf.AddToCell2("计量单位");
            pdf.AddToCell2("工程量");
            pdf.AddToCell2("综合单价");
            pdf.AddToCell2("合价");
            return table;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            // The section is nested under globalCache.chap, so that chapter must already exist on
            // the cache.
            Section xcSection1 = pdfGenerate.CreateSection("清单综合单价和总价及工程量", 1, globalCache.chap);
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "投标价格表"), xcSection1);
            pdfGenerate.SetFont("宋体", 9);

            Phrase ph = pdfGenerate.CreatePhrase("工程名称：");
            Chunk ck = pdfGenerate.CreateChunk(globalCache.strXMMC + "            分标段名称：" + globalCache.strDwgcMC);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(ph, ck), xcSection1);

            PdfPTable dPT = CreateHeaderTable(pdfGenerate);

            // dec is the grand total. decQd1 is group one, decQd2 the imported group, decJcxm the
            // provisional-sum total and decCs the domestic group. All of them are summed before
            // any cell is written.
            decimal dec, decQd1, decQd2, decJcxm, decCs;
            dec = 0;
            decQd1 = 0;
            decQd2 = 0;
            decJcxm = 0;
            decCs = 0;


            // Every child is cast to XmlElement, so QDXM1 is expected to contain element children
            // only.
            XmlNode xn1 = globalCache.ReadNode_Temp("QDXM1");
            foreach (XmlNode xn2 in xn1.ChildNodes)
            {
                XmlElement xe2_2 = (XmlElement)xn2;
                if (xn2.LocalName == "清单项目" || xn2.LocalName == "工程量清单项目")
                {
                    // An empty Temp01 counts as 0, and a non-numeric value throws. Each matching
                    // child adds to both group one and the grand total.
                    decQd1 += Convert.ToDecimal(xe2_2.GetAttribute("Temp01") == "" ? "0" : xe2_2.GetAttribute("Temp01"));
                    dec += Convert.ToDecimal(xe2_2.GetAttribute("Temp01") == "" ? "0" : xe2_2.GetAttribute("Temp01"));
                }
                else
                {
                    // Every child of QDXM1 that is not named 清单项目 or 工程量清单项目 adds its ZZH to
                    // both group one and the provisional-sum total.
                    decQd1 += Convert.ToDecimal(xe2_2.GetAttribute("ZZH") == "" ? "0" : xe2_2.GetAttribute("ZZH"));
                    decJcxm += Convert.ToDecimal(xe2_2.GetAttribute("ZZH") == "" ? "0" : xe2_2.GetAttribute("ZZH"));
                    dec += Convert.ToDecimal(xe2_2.GetAttribute("ZZH") == "" ? "0" : xe2_2.GetAttribute("ZZH"));
                }
            }

            xn1 = globalCache.ReadNode_Temp("QDXM2");
            foreach (XmlNode xn2 in xn1.ChildNodes)
            {
                XmlElement xe2_2 = (XmlElement)xn2;
                // Only the 进口 and 国产 children are summed, one level down; any other child of QDXM2
                // is ignored.
                if (xn2.LocalName == "进口")
                {
                    foreach (XmlNode xn3 in xn2.ChildNodes)
                    {
                        XmlElement xe2_3 = (XmlElement)xn3;
                        decQd2 += Convert.ToDecimal(xe2_3.GetAttribute("Temp01") == "" ? "0" : xe2_3.GetAttribute("Temp01"));
                        dec += Convert.ToDecimal(xe2_3.GetAttribute("Temp01") == "" ? "0" : xe2_3.GetAttribute("Temp01"));
                    }
                }
                else if (xn2.LocalName == "国产")
                {
                    foreach (XmlNode xn3 in xn2.ChildNodes)
                    {
                        XmlElement xe2_3 = (XmlElement)xn3;
                        decCs += Convert.ToDecimal(xe2_3.GetAttribute("Temp01") == "" ? "0" : xe2_3.GetAttribute("Temp01"));
                        dec += Convert.ToDecimal(xe2_3.GetAttribute("Temp01") == "" ? "0" : xe2_3.GetAttribute("Temp01"));
                    }
                }
            }

            //开始打印表格
            pdfGenerate.AddToCell2("一");
            // Group-one summary row: seven cells in column order, with the rounded amount in the
            // sixth cell.
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("工程量清单项目计价合计额", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            // Rounded to 2 places with midpoint away from zero, so 12.345 becomes 12.35 and
            // -12.345 becomes -12.35.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decQd1, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            int CellInt = 1;
            // Detail rows list only 工程量清单项目 elements, while decQd1 above also counted 清单项目 and
            // other children. The listed rows may therefore not add up to the group total.
            XmlNodeList xnList = globalCache.doc_temp.SelectNodes("XSGCL/QDBQ/QDXM1/工程量清单项目");
            for (int i = 0; i < xnList.Count; i++)
            {
                XmlNode xn = xnList[i];
                XmlElement xe = (XmlElement)xn;
                pdfGenerate.AddToCell2((CellInt++).ToString());
                pdfGenerate.AddToCell2(xe.GetAttribute("KCMSXBM"));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("KCMSXMC"), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("JLDW"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xe.GetAttribute("GCL")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("Temp01")), 1, 1);

                // The seventh column is filled from BZ.
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("BZ"), 1, 1);

            }
            // Numbering continues from the detail rows. With 3 items numbered 1 to 3, the
            // provisional-sum row is numbered 4.
            pdfGenerate.AddToCell2((CellInt++).ToString());
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("暂估价合计", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decJcxm, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

            pdfGenerate.AddToCell2("二");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("进口材料、设备计价合计额", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decQd2, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");
            // Numbering restarts at 1 for the imported group's detail rows.
            CellInt = 1;
            xnList = globalCache.doc_temp.SelectNodes("XSGCL/QDBQ/QDXM2/进口/清单项目");
            for (int i = 0; i < xnList.Count; i++)
            {
                XmlNode xn = xnList[i];
                XmlElement xe = (XmlElement)xn;
                pdfGenerate.AddToCell2((CellInt++).ToString());
                pdfGenerate.AddToCell2(xe.GetAttribute("KCMSXBM"));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("KCMSXMC"), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("JLDW"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xe.GetAttribute("GCL")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("Temp01")), 1, 1);

                pdfGenerate.AddToCell2_Left(xe.GetAttribute("BZ"), 1, 1);
            }
            pdfGenerate.AddToCell2("三");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Left("国产材料、工程设备计价合计额", 1, 1);
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2("");
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(decCs, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2("");

            // Numbering restarts at 1 again for the domestic group.
            CellInt = 1;
            xnList = globalCache.doc_temp.SelectNodes("XSGCL/QDBQ/QDXM2/国产/清单项目");
            for (int i = 0; i < xnList.Count; i++)
            {
                XmlNode xn = xnList[i];
                XmlElement xe = (XmlElement)xn;

                pdfGenerate.AddToCell2((CellInt++).ToString());
                pdfGenerate.AddToCell2(xe.GetAttribute("KCMSXBM"));
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("KCMSXMC"), 1, 1);
                pdfGenerate.AddToCell2_Left(xe.GetAttribute("JLDW"), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertFl(xe.GetAttribute("GCL")), 1, 1);
                pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("Temp01")), 1, 1);

                pdfGenerate.AddToCell2_Left(xe.GetAttribute("BZ"), 1, 1);
            }
            pdfGenerate.AddToCell2("合  计", 1, 5);
            // The grand total is rounded the same way as the group amounts and placed after the
            // merged "合  计" label cell.
            pdfGenerate.AddToCell2_Right(PDFGenerate.ConvertJE(Math.Round(dec, 2, MidpointRounding.AwayFromZero).ToString()), 1, 1);
            pdfGenerate.AddToCell2_Right("", 1, 1);
            // The table is added to the section only after every cell has been written, and the
            // section page break follows.
            pdfGenerate.AddInSection(dPT, xcSection1);
            pdfGenerate.NewSectionPage(xcSection1);
        }
    }

}
