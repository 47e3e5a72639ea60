/*
 * Draws the first cover page as absolute text on the writer's direct content layer. It reads the
 * project name from the 申请人信息 node and the consulting unit and compile date from the 基本信息 node.
 * The project name and unit are saved into globalCache for the second cover to use. A running
 * vertical position, docY, moves down the page while each block is written centered. Long names
 * are split into fixed-width rows: 35 characters for the project name and 25 (via writeMultirow)
 * for the unit. Every text call sits between BeginText and EndText.
 */
using System;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Data.SqlClient;
using PdfWriterDialog;

namespace BD
{
    /// <summary>
    /// 封面
    /// </summary>
    public class BDCover1_24
    {
        /// <summary>
        /// 写入封面
        /// </summary>
        /// <param name="pdfGenerate">生成对象</param>
        /// <param name="globalCache">全局缓存</param>
        #region 写入封面
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string strTemp = string.Empty;
            XmlElement xe;

            Chapter chapter = pdfGenerate.CreateChapter("封面");
            pdfGenerate.AddInChapter(chapter, true);

            xe = (XmlElement)globalCache.ReadNode("申请人信息");
            // BDCover_Zsm_24.WriteCover prints globalCache.strXMMC, so this cover must run before
            // it.
            globalCache.strXMMC = xe.GetAttribute("项目名称");//项目名称

            //写入项目名称
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();

            float docY = 760;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14);
            string xmmc = xe.GetAttribute("项目名称");
            int myRow = 35;

            // This is ceiling division: an 80-character name with 35 per row gives 80/35 = 2 with
            // remainder 10, so 3 rows. An empty name gives 0 rows and skips the loop.
            int nowRow = xmmc.Length % myRow == 0 ? (xmmc.Length / myRow) : (xmmc.Length / myRow) + 1;//适应宽度所需的行数
            // The underline rule is 70 underscores, drawn under every row.
            string strQH = "".PadLeft(myRow * 2, '_');
            #region 写下划线
            for (int i = 0; i < nowRow; i++)
            {
                string strTemp2 = "";
                if (i == (nowRow - 1))
                {
                    // The last row takes only the remainder. For 80 characters it starts at index
                    // 70 and takes 10. For an exact multiple it takes a full 35.
                    strTemp2 = xmmc.Substring(i * myRow, xmmc.Length % myRow != 0 ? xmmc.Length % myRow : myRow);
                }
                else
                    strTemp2 = xmmc.Substring(i * myRow, myRow);

                // The text sits 2 points above its underline, and each further row is 25 points
                // lower.
                cb.ShowTextAligned(Element.ALIGN_CENTER, strTemp2, pdfGenerate.GetPageSize().Width / 2, docY + 2 - i * 25, 0);
                cb.ShowTextAligned(Element.ALIGN_CENTER, strQH, pdfGenerate.GetPageSize().Width / 2, docY - i * 25, 0);
            }
            #endregion
            int q = 0;
            if (nowRow > 1)
            {
                // q is the height used by rows after the first; 3 rows give q = 50.
                q = (nowRow - 1) * 25;
            }
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            int t = 0;
            // The gap before the heading is 100 for one or two rows and 50 otherwise. For 3 rows,
            // docY becomes 760 - 50 - 50 = 660.
            if (nowRow <= 2) { t = 100; }
            else { t = 50; }
            docY = docY - q - t;
            cb.ShowTextAligned(Element.ALIGN_CENTER, "工程造价咨询单位", pdfGenerate.GetPageSize().Width / 2 + 18, docY, 0);

            //写入咨询单位
            xe = (XmlElement)globalCache.ReadNode("基本信息");
            globalCache.strTBDW = xe.GetAttribute("咨询单位");//咨询单位

            // The two steps move down 360 in total, so 660 becomes 300.
            docY = docY - 180;
            docY = docY - 180;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);
            // This 16-point size replaces the 10 set just above.
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(Element.ALIGN_LEFT, "编制单位：", 35, docY, 0);//编制单位

            strTemp = globalCache.strTBDW;
            writeMultirow(cb, strTemp, 25, 130, docY, pdfGenerate);


            docY = docY - 90;
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            // xe now holds the 基本信息 node, not 申请人信息.
            strTemp = xe.GetAttribute("编制时间");
            // An empty attribute prints the label itself as a placeholder. A value that fails to
            // parse as a date is printed raw.
            if (strTemp.Length == 0)
                strTemp = "编制时间";
            else
            {
                try
                {
                    strTemp = Convert.ToDateTime(strTemp).ToString("yyyy年MM月dd日");
                }
                catch
                {
                    strTemp = xe.GetAttribute("编制时间");
                }
            }
            cb.ShowTextAligned(Element.ALIGN_CENTER, strTemp, pdfGenerate.GetPageSize().Width / 2, docY, 0);

            cb.EndText();
        }
        #endregion

        /// <summary>
        /// 格式化写入咨询单位
        /// </summary>
        #region 格式化写入咨询单位
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, PDFGenerate pdfGenerate)
        {
            // Rows are split the same way as the project name, num characters per row.
            int nowRow = strTemp.Length % num == 0 ? (strTemp.Length / num) : (strTemp.Length / num) + 1;//适应宽度所需的行数
            for (int i = 0; i < nowRow; i++)
            {
                string strTemp2 = "";
                if (i == (nowRow - 1))
                    strTemp2 = strTemp.Substring(i * num, strTemp.Length % num != 0 ? strTemp.Length % num : num);
                else
                    strTemp2 = strTemp.Substring(i * num, num);

                // Rows stack upward from y: with 2 rows at y = 300, row 0 is drawn at 320 and row
                // 1 at 302. A longer unit name therefore grows toward the heading above it.
                cb.ShowTextAligned(Element.ALIGN_CENTER, strTemp2, pdfGenerate.GetPageSize().Width / 2, y + 2 + 18 * (nowRow - i - 1), 0);
            }
        }
        #endregion
    }
}
