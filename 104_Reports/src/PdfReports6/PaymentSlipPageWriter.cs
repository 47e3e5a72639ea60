/*
 * Draws a contract cover page onto the PDF by placing text at fixed positions with iTextSharp's
 * direct content instead of the flowing document layout. WritePaymentSlip opens a chapter and
 * writes the title. It then fills the contract number, project name, price and party fields,
 * reading the project name and two amounts from the "JHXX" table in the GlobalCache and the bidder
 * name from cache.strTBDW. Long values are split across two or three lines, and the extra height
 * is carried in offsets that push later rows down the page.
 */
using System;
using System.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using Alvorio.PingBiao.QingBiao;
using Newtonsoft.Json;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace PdfReports6
{
    class PaymentSlipPageWriter
    {
        /// <summary>
        /// Writes the chapter heading, then draws every field inside one BeginText/EndText block.
        /// Instance1 supplies the page size, font and writer, and cache.strXMMC is overwritten with
        /// the project name along the way.
        /// </summary>
        public static void WritePaymentSlip(PDFGenerate Instance1, GlobalCache cache)
        {
            string strHTBJ = string.Empty;
            string strYYJ = string.Empty;

            iTextSharp.text.Chapter chapter = Instance1.CreateChapter("厦门市政府投资项目  政府采购合同");
            Instance1.AddInChapter(chapter, true);
            string eDate = "";//落款日期

            if (eDate != "")
            {
                eDate = Convert.ToDateTime(eDate).ToString("yyyy年MM月dd日");
            }

            string PFF = "";
            string PFYY = "";
            // Coordinates below are in points from the bottom-left corner, so Height minus N puts
            // text N points below the top edge. Each value is drawn 2 or 3 points above its
            // label's baseline.
            PdfContentByte con = Instance1.Pdfwriter.DirectContent;
            // The ShowTextAligned calls are only valid between this BeginText and the EndText at
            // the end of the method.
            con.BeginText();
            con.SetFontAndSize(Instance1.SetBaseFont(), 21);
            con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "厦门市政府投资项目  政府采购合同", Instance1.GetPageSize().Width / 2 - 50, Instance1.GetPageSize().Height - 50, 0);
            con.SetFontAndSize(Instance1.SetBaseFont(), 12);

            //合同编号
            string PFFTemp = "";
            // Extra drop of 0 or 20 points for the project name and price rows, applied when the
            // contract number wraps onto a second line.
            int leftWidth = 0;
            // Under 25 characters fits on one line. From 25 to 49 characters the value is cut in
            // half, so 30 characters give two lines of 15, the second one 20 points lower.
            if (PFFTemp.Length < 25)
            {
                con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "合同编号：", 85, Instance1.GetPageSize().Height - 130, 0);
                con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, PFFTemp, 160, Instance1.GetPageSize().Height - 127, 0);
            }
            else if (PFFTemp.Length < 50)
            {
                con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "合同编号：", 85, Instance1.GetPageSize().Height - 130, 0);
                con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, PFFTemp.Substring(0, PFFTemp.Length / 2), 160, Instance1.GetPageSize().Height - 127, 0);
                leftWidth = 20;
                con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 85, Instance1.GetPageSize().Height - 130 - leftWidth, 0);
                con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, PFFTemp.Substring(PFFTemp.Length / 2), 160, Instance1.GetPageSize().Height - 127 - leftWidth, 0);
            }


            // Every row overwrites the three values, so only the last row counts. With no rows,
            // cache.strXMMC keeps its earlier value and both amounts stay empty.
            DataTable dt = DataAccess.ReportQueries.GetFromCacheByKey(cache, "JHXX");

            //项目名称
            foreach (DataRow dr in dt.Rows)
            {
                cache.strXMMC = dr["PROJECT_NAME"].ToString();  //项目名称
                strHTBJ = dr["DETERMINE_MONEY"].ToString();
                strYYJ = dr["ESTIMATE_MONEY"].ToString();
            }
            string strXMMC = cache.strXMMC;
            // Height taken by the wrapped project-name lines, which is 0, 20 or 40 points and is
            // subtracted from every row below.
            int xmmcWidth = 0;

            if (strXMMC.Length < 25)
            {
                con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称：", 85, Instance1.GetPageSize().Height - 160 - leftWidth, 0);
                con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strXMMC, 160, Instance1.GetPageSize().Height - 158 - leftWidth, 0);
            }
            else if (strXMMC.Length < 50)
            {
                con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称：", 85, Instance1.GetPageSize().Height - 160 - leftWidth, 0);
                con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strXMMC.Substring(0, strXMMC.Length / 2), 160, Instance1.GetPageSize().Height - 158 - leftWidth, 0);
                xmmcWidth = 20;
                con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 85, Instance1.GetPageSize().Height - 160 - xmmcWidth - leftWidth, 0);
                con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strXMMC.Substring(strXMMC.Length / 2), 160, Instance1.GetPageSize().Height - 158 - xmmcWidth - leftWidth, 0);
            }
            else
            {
                con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项目名称：", 85, Instance1.GetPageSize().Height - 160 - leftWidth, 0);
                con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strXMMC.Substring(0, strXMMC.Length / 3), 160, Instance1.GetPageSize().Height - 158 - leftWidth, 0);
                xmmcWidth = 20;
                con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 85, Instance1.GetPageSize().Height - 160 - xmmcWidth - leftWidth, 0);
                con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strXMMC.Substring(strXMMC.Length / 3, strXMMC.Length / 3), 160, Instance1.GetPageSize().Height - 158 - xmmcWidth - leftWidth, 0);
                xmmcWidth += 20;
                con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 85, Instance1.GetPageSize().Height - 160 - xmmcWidth - leftWidth, 0);
                con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strXMMC.Substring((strXMMC.Length / 3) * 2), 160, Instance1.GetPageSize().Height - 158 - xmmcWidth - leftWidth, 0);
            }



            // Empty amounts count as zero, and the price is DETERMINE_MONEY minus ESTIMATE_MONEY,
            // so 1000 and 800 give 200. Text that is not a number makes Convert.ToDecimal throw a
            // FormatException.
            string yyjText = (Convert.ToDecimal(strHTBJ == "" ? "0" : strHTBJ) - Convert.ToDecimal(strYYJ == "" ? "0" : strYYJ)).ToString();
            con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "合同价格：", 85, Instance1.GetPageSize().Height - 190 - xmmcWidth - leftWidth, 0);
            con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, yyjText, 180, Instance1.GetPageSize().Height - 188 - xmmcWidth - leftWidth, 0);
            //大写
            con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "大写：", 85, Instance1.GetPageSize().Height - 210 - xmmcWidth - leftWidth, 0);
            // strXMMC is reused to hold the text PDFCommon.MoneyChange returns for the price,
            // which is drawn beside the 大写 label.
            strXMMC = PDFCommon.MoneyChange(Convert.ToDecimal(yyjText));
            con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strXMMC, 180, Instance1.GetPageSize().Height - 208 - xmmcWidth - leftWidth, 0);
            con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建设单位：（招标人）", 85, Instance1.GetPageSize().Height - 250 - xmmcWidth - leftWidth, 0);
            con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "供货单位：（中标人）", 85, Instance1.GetPageSize().Height - 330 - xmmcWidth, 0);
            // The bidder name is read from cache.strTBDW, which this method does not set.
            strXMMC = cache.strTBDW;  //投标单位
            con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strXMMC, 180, Instance1.GetPageSize().Height - 328 - xmmcWidth, 0);
            con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "法定代表人或授权代表人：", 85, Instance1.GetPageSize().Height - 430 - xmmcWidth, 0);
            con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "联系电话：", 85, Instance1.GetPageSize().Height - 450 - xmmcWidth, 0);
            con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, PFF, 180, Instance1.GetPageSize().Height - 448 - xmmcWidth, 0);
            con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "签订时间：", 85, Instance1.GetPageSize().Height - 570 - xmmcWidth, 0);
            con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, PFYY, 180, Instance1.GetPageSize().Height - 568 - xmmcWidth, 0);
            string strDate = "签订日期：" + eDate;
            con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strDate, 85, Instance1.GetPageSize().Height - 690 - xmmcWidth, 0);


            // A 10-point font is used for the three signature hints. They sit 20 points left of
            // the page centre, each 15 points below the 供货单位, 联系电话 and 签订时间 rows.
            con.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（投标方签字、盖章）", Instance1.GetPageSize().Width / 2 - 20, Instance1.GetPageSize().Height - 345 - xmmcWidth, 0);
            con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（投标方签字、盖章）", Instance1.GetPageSize().Width / 2 - 20, Instance1.GetPageSize().Height - 465 - xmmcWidth, 0);
            con.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（投标方签字、盖章）", Instance1.GetPageSize().Width / 2 - 20, Instance1.GetPageSize().Height - 585 - xmmcWidth, 0);
            // Closes the text block opened above, before the NewPage call on PDFGenerate.Instance.
            con.EndText();
            PDFGenerate.Instance.NewPage();
        }
    }
}
