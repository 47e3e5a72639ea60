/*
 * Draws the bid letter appendix cover page directly onto the PDF content layer. WriteCover opens a
 * chapter and reads the project name and the bidder task with id 1 from the global cache's XML,
 * storing them in strXMMC and strTBDW. It then writes the wrapped title, the heading, the wrapped
 * bidder name and the date at fixed coordinates, and starts a new page. Every line below the title
 * moves down by the height the title rows took.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Alvorio.ZTB.Core;
using Alvorio.PingBiao.QingBiao;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Microsoft.Practices.EnterpriseLibrary.Data;

namespace Reports
{
	public class tCover_FM_BH
	{

		#region 投标方式1

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
		{
            string Alltbdw = string.Empty;
            XmlNode node;
            XmlElement ele;

            Chapter coverChapter = pdfGenerate.CreateChapter("投标函附录");
            pdfGenerate.AddInChapter(coverChapter, true);


            node = globalCache.ReadNode("projectinfo");
            ele = (XmlElement)node;
            //工程名称

            globalCache.strXMMC = ele.GetAttribute("projectname");
            // If no task with id 1 exists, ele still holds the projectinfo element, so the date
            // below is read from projectinfo instead.
            node = globalCache.ReadNode("BIDBuilderTasks/BIDBuilderTask[BIDBuilderTaskId=" + 1 + "]");
            if (node != null)
            {
                //投标单位名称
                ele = (XmlElement)node;
                globalCache.strTBDW = ele.GetAttribute("bidderName");
            }
            //日期
            string d = ele.GetAttribute("userCreateDate");
            // A missing attribute gives an empty string, which skips parsing and prints a blank
            // date.
            if (d != "")
            {
                d = Convert.ToDateTime(d).ToString("yyyy年MM月dd日");
            }
            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            // Every ShowTextAligned call has to sit between BeginText and the EndText call at the
            // end.
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 17);

            string outputTitle = globalCache.strXMMC;
            int everyLengTitle = 24; ;//一行多少个字符
            int titleRow = 0;//行
            // Ceiling division: a 50-character title gives 50/24 = 2 with remainder 2, so 3 rows.
            // An empty title gives 0 rows, draws nothing and leaves titleRow at 0.
            int titleRowCount = outputTitle.Length % everyLengTitle == 0 ? outputTitle.Length / everyLengTitle : outputTitle.Length / everyLengTitle + 1;
            string titleline = "".PadLeft(everyLengTitle * 2, '_');//下划线
            for (int i = 0; i < titleRowCount; i++)
            {
                string outString = "";
                if (i == titleRowCount - 1)
                {
                    // The last row takes only the leftover characters, or a full 24 when the
                    // length divides evenly. For 50 characters this is Substring(48, 2).
                    outString = outputTitle.Substring(i * everyLengTitle, outputTitle.Length % everyLengTitle != 0 ? outputTitle.Length % everyLengTitle : everyLengTitle);
                    // Only the last row's underline is wrapped in full-width parentheses.
                    titleline = "（" + titleline + "）";
                }
                else
                {
                    outString = outputTitle.Substring(i * everyLengTitle, everyLengTitle);
                }
                // Each row sits 50 points below the previous one, with its underline 2 points
                // lower than the text.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, outString, pdfGenerate.GetPageSize().Width / 2 - 15, pdfGenerate.GetPageSize().Height - 48 - (i * 50), 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, titleline, pdfGenerate.GetPageSize().Width / 2 - 15, pdfGenerate.GetPageSize().Height - 50 - (i * 50), 0);
                // titleRow gathers 50 points per title row and is subtracted from every later y
                // coordinate.
                titleRow += 50;
            }




            //以下="投标函附录"
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "投 标 函 附 录", pdfGenerate.GetPageSize().Width / 2 + 18, pdfGenerate.GetPageSize().Height - 100 - titleRow, 0);

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 12);

            //开始位置
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人（单位公章）：", 85, pdfGenerate.GetPageSize().Height - 360 - titleRow, 0);


            string output = globalCache.strTBDW;
            int everyLeng = 20; ;//一行多少个字符
            // Same ceiling-division wrap as the title, at 20 characters per row.
            int rowCount = output.Length % everyLeng == 0 ? output.Length / everyLeng : output.Length / everyLeng + 1;
            string line = "".PadLeft(everyLeng * 2, '_');//下划线
            for (int i = 0; i < rowCount; i++)
            {
                string outString = "";
                if (i == rowCount - 1)
                {
                    outString = output.Substring(i * everyLeng, output.Length % everyLeng != 0 ? output.Length % everyLeng : everyLeng);
                }
                else
                {
                    outString = output.Substring(i * everyLeng, everyLeng);
                }

                // Rows are laid out so that the last one always lands at Height-358-titleRow. For
                // 45 characters (3 rows), y is Height-318, then -338, then -358, each minus
                // titleRow.
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, outString, 180, pdfGenerate.GetPageSize().Height - 358 + ((rowCount - 1) * 20) - (i * 20) - titleRow, 0);

            }

            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, d, pdfGenerate.GetPageSize().Width / 2 - 15, pdfGenerate.GetPageSize().Height - 450 - titleRow, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日   期：", 85, pdfGenerate.GetPageSize().Height - 450 - titleRow, 0);

            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            // Draws a blank year/month/day template in a smaller font, slightly below the bidder
            // name.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "      年        月        日           ", pdfGenerate.GetPageSize().Width / 2 - 15, pdfGenerate.GetPageSize().Height - 375 - titleRow, 0);
            cb.EndText();
            PDFGenerate.Instance.NewPage();
		}
		#endregion
	}
}
