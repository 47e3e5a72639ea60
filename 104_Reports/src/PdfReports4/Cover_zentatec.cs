/*
 * Draws a cover page straight onto the PDF's direct content at fixed coordinates. WriteCover reads
 * the project title, two optional signer records and a certificate record from globalCache nodes,
 * and stores the title in globalCache.strXMMC. It then lays the title out in centred, underlined
 * rows. Every later label and value is placed relative to the number of title rows, so a longer
 * title moves the rest of the page down. writeMultirow wraps each value into fixed-width rows.
 */
using System;
using System.Xml;
using System.Data.SQLite;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using Alvorio.ZTB.Core;
using System.Windows.Forms;

using System.Data.OleDb;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;


namespace PdfReports4
{
    public class Cover_zentatec
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCover(Alvorio.ZTB.Core.PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            string strJSSID = string.Empty;

            //首先从缓存中读出要写入的数据

            Chapter mychap = pdfGenerate.CreateChapter("");
           // An empty-titled chapter is created and added first. The cover content itself is not
           // put in the chapter but drawn through Pdfwriter.DirectContent below.
           pdfGenerate.AddInChapter(mychap, true);

            XmlNode node = globalCache.ReadNode("工程名称");
           
            XmlElement xel = (XmlElement)node;
            globalCache.strXMMC = xel.GetAttribute("工程名称值");


            // Both signer records are optional. If a node is missing, its name and signing time
            // stay empty, and writeMultirow then draws nothing for them.
            string Projectnamejz="";
            string projectjzsignTime="";
            node = globalCache.ReadNode("项目经理");
            if (node != null)
            {
                xel = (XmlElement)node;
                Projectnamejz = xel.GetAttribute("姓名");
                projectjzsignTime = xel.GetAttribute("签章的时间");
            }

               string yfprojectfzr = "";
               string yfprojectfzrsignTime = "";
               node = globalCache.ReadNode("总工程师");
               if (node != null)
               {
                   xel = (XmlElement)node;
                   yfprojectfzr = xel.GetAttribute("姓名");
                   yfprojectfzrsignTime = xel.GetAttribute("签章的时间");
               }




           
            // This record supplies four values for the lower half of the page: 证书编号, 执业印章号, 时间 and
            // 开始时间.
            node = globalCache.ReadNode("项目经理取证号");


            xel = (XmlElement)node;
            strJSSID =xel.GetAttribute("证书编号");

            string jzzh = xel.GetAttribute("证书编号");
            string jxzh = xel.GetAttribute("执业印章号");
            string qztime=xel.GetAttribute("时间");
            // A time that parses is rewritten as year, month and day marked with 年, 月 and 日. Text
            // that fails to parse is kept as read. An empty value later produces the blank date
            // template.
            if (qztime != "")
            {

                DateTime appDate = new DateTime();
                if (DateTime.TryParse(qztime, out appDate))
                {
                    qztime = appDate.ToString("yyyy年MM月dd日");

                }
            }

           

            string lastTime1ahead = xel.GetAttribute("开始时间");
            if (lastTime1ahead != "")
            {

                DateTime appDate = new DateTime();
                if (DateTime.TryParse(lastTime1ahead, out appDate))
                {
                    lastTime1ahead = appDate.ToString("yyyy年MM月dd日");

                }
            }

            // All cover text goes through this content byte between BeginText and EndText.
            // Coordinates are PDF points measured from the bottom-left corner, and centred items
            // use half the page width as x.
            iTextSharp.text.pdf.PdfContentByte text = pdfGenerate.Pdfwriter.DirectContent;
            text.BeginText();
            text.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 15);
            string strTemp = globalCache.strXMMC;
          

            
            // num is the number of characters per title row: 35 at 15 points, or 55 at 10 points
            // once the title is longer than 140 characters. The underline is num*2 underscores.
            int num = 35;
            if(strTemp.Length>140)
            {
                text.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);//字体-10号
                num = 55;
            }
            // This is the ceiling of length / num. For example, an 80-character title with num 35
            // gives 80 % 35 = 10, so 2 + 1 = 3 rows, while a 70-character title gives exactly 2.
            int line = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            string s = "".PadLeft(num*2, '_');
            int i = 0;
           
            // i is declared outside the loop because it equals line once the loop ends. Every y
            // below subtracts i * 20, which moves the page down 20 points per title row.
            for (i = 0; i < line; i++)
            {
                string strTemp2 = "";
                if (i == line - 1)
                {
                    // The last row takes the remainder, or a full num when the length divides
                    // evenly. With 80 characters and num 35 this is Substring(70, 10).
                    strTemp2 = strTemp.Substring((i * num), strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strTemp2 = strTemp.Substring((i * num), num);
                }

                text.ShowTextAligned(Element.ALIGN_CENTER, strTemp2, pdfGenerate.GetPageSize().Width / 2, 762 - (i * 20), 0);
              
                text.ShowTextAligned(Element.ALIGN_CENTER, s, pdfGenerate.GetPageSize().Width / 2, 760 - (i * 20), 0);
            }
            // Titles of more than two rows get 40 points back. The heading lands at 700 - 20 = 680
            // for one row, 660 for two rows, and 700 + 40 - 60 = 680 for three rows.
            float offset = 0;
            if (line > 2)
                offset = 40;
            text.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 21);
            text.ShowTextAligned(Element.ALIGN_CENTER, "资　　质　　预　　审", pdfGenerate.GetPageSize().Width / 2+18, 700 + offset - i * 20, 0);

            text.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);
          
            // Each value is drawn by writeMultirow at its label's base y. Up to 100 characters it
            // wraps at 10 characters per row with 15-point spacing at 16 points. Longer values
            // wrap at 18 characters with 10-point spacing after a switch to 10 points.
            text.ShowTextAligned(Element.ALIGN_LEFT, "项目负责人：", pdfGenerate.GetPageSize().Left + 30, 545 + offset-i*20, 0);
            if (Projectnamejz.Length <= 100)
            {
                writeMultirow(text, Projectnamejz, 10, pdfGenerate.GetPageSize().Left + 110, 545 + offset  - i * 20, 15);
            }
            else
            {
           
                text.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);//字体-10号
            writeMultirow(text, Projectnamejz, 18, pdfGenerate.GetPageSize().Left + 110, 545 + offset - i * 20, 10);
            }
            // The font is reset to 16 before each label, because a long value in the previous
            // branch left it at 10.
            text.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);
            text.ShowTextAligned(Element.ALIGN_LEFT, "总工程师：", pdfGenerate.GetPageSize().Left + 300, 545 + offset - i * 20, 0);
            if (yfprojectfzr.Length <= 100)
            {
                writeMultirow(text, yfprojectfzr, 10, pdfGenerate.GetPageSize().Left + 398, 545 + offset - i * 20, 15);
            }
            else
            {


                text.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);//字体-10号
            writeMultirow(text, yfprojectfzr, 18, pdfGenerate.GetPageSize().Left +398, 545 + offset - i * 20, 10);
            }


            text.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);
            text.ShowTextAligned(Element.ALIGN_LEFT, "项目经理", pdfGenerate.GetPageSize().Left + 30, 400 + offset - i * 20, 0);
            text.ShowTextAligned(Element.ALIGN_LEFT, "证书编号：", pdfGenerate.GetPageSize().Left + 30, 380 + offset - i * 20, 0);
            if (projectjzsignTime.Length <= 100)
            {
                writeMultirow(text, projectjzsignTime, 10, pdfGenerate.GetPageSize().Left + 120, 380 + offset - i * 20, 15);
            }
            else
            {


                text.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);//字体-10号
            writeMultirow(text, projectjzsignTime, 18, pdfGenerate.GetPageSize().Left + 120, 380 + offset - i * 20, 10);
            }
            text.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);


            text.ShowTextAligned(Element.ALIGN_LEFT, "项目经理", pdfGenerate.GetPageSize().Left + 300, 400 + offset - i * 20, 0);
            text.ShowTextAligned(Element.ALIGN_LEFT, "证书编号：", pdfGenerate.GetPageSize().Left + 300, 380 + offset - i * 20, 0);
            if (yfprojectfzrsignTime.Length <= 100)
            {
                writeMultirow(text, yfprojectfzrsignTime, 10, pdfGenerate.GetPageSize().Left + 398, 380 + offset - i * 20, 15);
            }
            else
            {


                text.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);//字体-10号
            writeMultirow(text, yfprojectfzrsignTime, 18, pdfGenerate.GetPageSize().Left + 398, 380 + offset - i * 20, 10);
            }


            text.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);
            text.ShowTextAligned(Element.ALIGN_LEFT, "项目名称：", pdfGenerate.GetPageSize().Left + 30, 215 + offset - i * 20, 0);
            if (jzzh.Length <= 100)
            {
                writeMultirow(text, jzzh, 10, pdfGenerate.GetPageSize().Left + 110, 215 + offset - i * 20, 15);
            }
            else
            {


                text.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);//字体-10号
            writeMultirow(text, jzzh, 18, pdfGenerate.GetPageSize().Left + 110, 215 + offset - i * 20, 10);
            }


            text.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);
            text.ShowTextAligned(Element.ALIGN_LEFT, "时　　间：", pdfGenerate.GetPageSize().Left + 300, 215 + offset - i * 20, 0);
            if (jxzh.Length <= 100)
            {
                writeMultirow(text, jxzh, 10, pdfGenerate.GetPageSize().Left + 393, 215 + offset - i * 20, 15);
            }
            else
            {


                text.SetFontAndSize(pdfGenerate.SetBaseFont(), 10);//字体-10号
            writeMultirow(text, jxzh, 18, pdfGenerate.GetPageSize().Left + 393, 215 + offset - i * 20, 10);
            }



            text.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 16);
            // An empty date prints a template with gaps left for year, month and day. Otherwise
            // the formatted date follows the label.
            if (qztime.Length == 0)
            {
                text.ShowTextAligned(Element.ALIGN_LEFT, "签署日期：    年   月   日", pdfGenerate.GetPageSize().Left + 30, 90 + offset  - i * 20, 0);
            }
            else
            {
                text.ShowTextAligned(Element.ALIGN_LEFT, "签署日期：" + qztime, pdfGenerate.GetPageSize().Left + 30, 90 + offset - i * 20, 0);
            }
            if (lastTime1ahead.Length == 0)
            {
                text.ShowTextAligned(Element.ALIGN_LEFT, "签署日期：    年   月   日", pdfGenerate.GetPageSize().Left + 300, 90 + offset - i * 20, 0);
            }
            else
            {
                text.ShowTextAligned(Element.ALIGN_LEFT, "签署日期：" + lastTime1ahead, pdfGenerate.GetPageSize().Left + 300, 90 + offset - i * 20, 0);
            }
            // The bracketed captions are drawn at 10 points, 12 points below each label row (533,
            // 368 and 203 against 545, 380 and 215).
            text.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);//字体-10号

            text.ShowTextAligned(Element.ALIGN_LEFT, "（公　章）", pdfGenerate.GetPageSize().Left + 172, 533 + offset - i * 20, 0);
            text.ShowTextAligned(Element.ALIGN_LEFT, "（执 业 印 章）", pdfGenerate.GetPageSize().Left + 440, 533 + offset - i * 20, 0);
            text.ShowTextAligned(Element.ALIGN_LEFT, "（签字盖章处）", pdfGenerate.GetPageSize().Left + 172, 368 + offset - i * 20, 0);
            text.ShowTextAligned(Element.ALIGN_LEFT, "（签字盖章处）", pdfGenerate.GetPageSize().Left + 440, 368 + offset - i * 20, 0);
            text.ShowTextAligned(Element.ALIGN_LEFT, "（省住房和城乡建设厅）", pdfGenerate.GetPageSize().Left + 138, 203 + offset - i * 20, 0);
            text.ShowTextAligned(Element.ALIGN_LEFT, "（建设单位）", pdfGenerate.GetPageSize().Left + 410, 203 + offset - i * 20, 0);
            text.EndText();
        }
        /// <summary>
        /// Splits strTemp into rows of num characters and draws them left-aligned at x, with the
        /// first row highest. Row i2 sits at y + 2 + lineheight * (line - i2 - 1), so the last row
        /// is always at y + 2 and extra rows grow upward. For example, 25 characters with num 10
        /// and lineheight 15 give rows at y + 32, y + 17 and y + 2. An empty string draws nothing.
        /// No font is set here, so the caller's font applies.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void writeMultirow(PdfContentByte cb, string strTemp, int num, float x, float y, int lineheight)
        {
            int line = strTemp.Length % num == 0 ? strTemp.Length / num : strTemp.Length / num + 1;
            for (int i2 = 0; i2 < line; i2++)
            {
                string strTemp2 = "";
                if (i2 == line - 1)
                {
                    strTemp2 = strTemp.Substring((i2 * num), strTemp.Length % num != 0 ? strTemp.Length % num : num);
                }
                else
                {
                    strTemp2 = strTemp.Substring((i2 * num), num);
                }
                cb.ShowTextAligned(Element.ALIGN_LEFT, strTemp2, x, y + 2 + (lineheight * (line - i2 - 1)), 0);
            }
        }
    }
}
