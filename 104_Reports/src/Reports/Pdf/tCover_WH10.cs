/*
 * Draws the tender-document cover page directly onto the writer's content at fixed coordinates,
 * after opening a chapter for it. WriteCover reads the projectbj node for the title and the jsdw
 * node for the file number, names and opening date, and writeMultirow does the fixed-width
 * wrapping for those fields. All text calls sit between one BeginText and EndText pair.
 */
using System;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;

namespace Reports.Pdf
{
    public class tCover_WH10
    {
        public static void WriteCover(PDFGenerate pdfGenerate, PdfWriterDialog.GlobalCache globalCache)
        {

            string PdfStr = string.Empty;

            // 创建章节
            Chapter chap = pdfGenerate.CreateChapter("投标文件");


            // 添加文件夹结构事件
            pdfGenerate.AddInChapter(chap, true);

            #region 封面

            XmlNode node;
            XmlElement element;

            node = globalCache.ReadNode("/business/projectbj");
            element = (XmlElement)node;
            


            // Stored on the shared cache, so code reading strTBDW or strXMMC from the same cache
            // sees these values after this call.
            globalCache.strTBDW = element.GetAttribute("bidderName");
            globalCache.strXMMC = element.GetAttribute("projectName");


            PdfContentByte cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16f);

            string strTemp = element.GetAttribute("projectName") + "投标文件";


            //自动换行实现

            int pi_Num = 35; //每行长度
            // Ceiling division: a 40-character title gives 40/35+1 = 2 rows, the last holding
            // 40%35 = 5 characters; a 70-character title gives exactly 2 full rows.
            int pi_Rows = strTemp.Length % pi_Num == 0 ? strTemp.Length / pi_Num : strTemp.Length / pi_Num + 1; //计算行数
            int fi_counter = 0;//计数器

            for (fi_counter = 0; fi_counter < pi_Rows; fi_counter++)
            {
                string strTempSize = "";
                if (fi_counter == pi_Rows - 1)
                {
                    //最后一行采用剩余长度
                    strTempSize = strTemp.Substring(fi_counter * pi_Num, (strTemp.Length % pi_Num != 0) ? strTemp.Length % pi_Num : pi_Num);
                }
                else
                {
                    strTempSize = strTemp.Substring(fi_counter * pi_Num, pi_Num);
                }

                // Each title row is centred 14 points right of the page middle, starting at 762
                // and dropping 20 points per row.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, strTempSize, (pdfGenerate.GetPageSize().Width / 2)+14, (762 - fi_counter * 20), 0);
            }

            node = globalCache.ReadNode("/business/jsdw");
            element = (XmlElement)node;

            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 14f);


            strTemp = "";
            if (node != null)
                strTemp="招标文件编号：" + element.GetAttribute("ZBWJBH")+"    ";
            // After the loop fi_counter equals the title's row count, so every later y moves down
            // 20 points per title row; the empty position string selects centred text.
            writeMultirow(cb,strTemp,29,(pdfGenerate.GetPageSize().Width / 2) + 18, 670 - fi_counter * 20,"");

            //投标人
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "投标人：", (pdfGenerate.GetPageSize().Width / 2) - 50, 655-fi_counter * 20, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "1户",70, 490 - fi_counter * 20, 0);
            // When jsdw is missing, strTemp keeps the empty string set above, and an empty string
            // gives zero rows, so nothing is drawn.
            if (node != null)
                strTemp = element.GetAttribute("JSDWMC");
            writeMultirow(cb, strTemp, 29, 125, 490 - fi_counter * 20, "default");

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "企业法定",70, 320 - fi_counter * 20, 0);
            if (node != null)
                strTemp = element.GetAttribute("SDF");
            writeMultirow(cb, strTemp, 29, 125, 320 - fi_counter * 20, "default");
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "代表人或其签约代理人",70, 280 - fi_counter * 20, 0);
            // Reset to empty, so this call draws nothing and only the label appears.
            strTemp = "";
            writeMultirow(cb, strTemp, 29, 150, 280 - fi_counter * 20, "default");
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "技术负责人",70, 260 - fi_counter * 20, 0);

            #region 时间表达式计算

            string kbrq ="";
            if (node != null)
                kbrq = element.GetAttribute("kbrq");

            if (kbrq != "")
            {
                // Convert.ToDateTime parses with the current culture, so kbrq must be in a form
                // that culture accepts; otherwise it throws FormatException.
                kbrq = Convert.ToDateTime(kbrq).ToString("yyyy年MM月dd日");
            }
            strTemp = kbrq;

            #endregion

            writeMultirow(cb, strTemp, 29, 150, 260-fi_counter*20, "default");
            cb.EndText();


            #endregion
                        
        }

        public static void writeMultirow( PdfContentByte cb,string strTemp,int num,float x,float y, string position)
        {
            //自动换行实现
            int pi_Num = num; //每行长度
            // Same ceiling division as the title, with a caller-chosen width: 60 characters at num
            // 29 give rows of 29, 29 and 2.
            int pi_Rows = strTemp.Length % pi_Num == 0 ? strTemp.Length / pi_Num : strTemp.Length / pi_Num + 1; //计算行数
            int fi_counter = 0;//计数器

            for (fi_counter = 0; fi_counter < pi_Rows; fi_counter++)
            {
                string strTempSize = "";
                if (fi_counter == pi_Rows - 1)
                {
                    //最后一行采用剩余长度
                    strTempSize = strTemp.Substring(fi_counter * pi_Num, (strTemp.Length % pi_Num != 0) ? strTemp.Length % pi_Num : pi_Num);
                }
                else
                {
                    strTempSize = strTemp.Substring(fi_counter * pi_Num, pi_Num);
                }
                // Rows stack upward from y: the last chunk sits at y+2 and each earlier one 18
                // points higher, so 3 rows land at +38, +20 and +2. "default" left-aligns; any
                // other value centres.
                cb.ShowTextAligned(position == "default" ? PdfContentByte.ALIGN_LEFT : PdfContentByte.ALIGN_CENTER
                    , strTempSize,
                    x,
                    y + 2 + 18 * (pi_Rows - fi_counter-1), 0);
            }
        }
    }
}
