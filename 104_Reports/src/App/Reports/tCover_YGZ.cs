/*
 * Draws a fixed-layout cover page by placing text at absolute coordinates on the writer's direct
 * content rather than as flowing paragraphs. It opens a new chapter, then reads attributes from
 * the Tender/xytsx, Tender/node and Tender/tsxx nodes through globalCache.ReadNode. Two of these
 * values are stored back on globalCache as strTBDW and strXMMC. All text is drawn inside one
 * BeginText/EndText pair, with y measured down from the page top. The extra offset iHz pushes
 * everything below the name block further down when the name wraps onto more lines.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using iTextSharp.text;
using iTextSharp.text.pdf;
using Alvorio.ZTB.Core;
using PdfWriterDialog;

namespace App.Reports
{
    public class tCover_YGZ
    {
        public static void WriteCover(PDFGenerate pdfGenerate, GlobalCache globalCache)
        {
            //封面
            string strYz = string.Empty; //预总价
            Chapter chap = pdfGenerate.CreateChapter("制作工程量清单的软件名称，版本号");
            pdfGenerate.AddInChapter(chap, true);
            XmlNode xmlNodeTend_XYTSX = globalCache.ReadNode("Tender/xytsx");
            XmlElement xeTend_XYTSX = (XmlElement)xmlNodeTend_XYTSX;
            globalCache.strTBDW = xeTend_XYTSX.GetAttribute("MS0894");


            string zbdbxm = xeTend_XYTSX.GetAttribute("MS1988");

                //读取标段（包）名称
            XmlNode xmlNodeTend_Node = globalCache.ReadNode("Tender/node");
            XmlElement xeTend_Node = (XmlElement)xmlNodeTend_Node;
            string strBDBH = xeTend_Node.GetAttribute("MS1552"); //标段编号:MS1552

            //读取工程名称
            XmlNode xmlNodeTend_Ts = globalCache.ReadNode("Tender/tsxx");
            XmlElement xeTend_Ts = (XmlElement)xmlNodeTend_Ts;
            strYz = xeTend_Ts.GetAttribute("MS0012"); //预总价:MS0012
            globalCache.strXMMC = xeTend_Ts.GetAttribute("SJHF03"); //项目编号:SJHF03
            string strJzgsj = xeTend_Ts.GetAttribute("SJHF06");//截止时间
            // Only a non-empty value is parsed and reformatted. An empty value stays empty, so the
            // date line then shows only its label.
            if (strJzgsj != "")
            {
                strJzgsj = Convert.ToDateTime(strJzgsj).ToString("yyyy年MM月dd日");
            }
            string strZbassame = xeTend_Ts.GetAttribute("SJHF18");//招标人
            //写入内容
            PdfContentByte cb;
            // DirectContent draws on the current page at fixed positions, independent of the
            // document's flowing content.
            cb = pdfGenerate.Pdfwriter.DirectContent;
            cb.BeginText();
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 26);
            // PDF coordinates start at the bottom-left corner, so Height - 50 lies 50 points below
            // the top edge, and Width / 2 - 50 puts the title's left edge 50 points left of the
            // page centre.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "授权人委托书", pdfGenerate.GetPageSize().Width / 2 - 50, pdfGenerate.GetPageSize().Height - 50, 0);
            cb.SetFontAndSize(pdfGenerate.SetBaseFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "授权委托书：", 50, pdfGenerate.GetPageSize().Height - 130, 0);

            // Each value sits 2 to 3 points above its label's baseline; labels use x 50 and values
            // x 180 throughout.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strBDBH, 180, pdfGenerate.GetPageSize().Height - 127, 0);

            string strtemp = globalCache.strXMMC;
            int iHz = 0;
            // The name is split by length: under 25 characters it goes on one line, under 50 on
            // two halves, and otherwise on three thirds. For example, a 31-character name becomes
            // 15 and 16 characters.
            if (strtemp.Length < 25)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标段（包）名称：", 50, pdfGenerate.GetPageSize().Height - 160, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strtemp, 180, pdfGenerate.GetPageSize().Height - 158, 0);
            }
            else
                if (strtemp.Length < 50)
                {
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标段（包）名称：", 50, pdfGenerate.GetPageSize().Height - 160, 0);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strtemp.Substring(0, strtemp.Length / 2), 180, pdfGenerate.GetPageSize().Height - 158, 0);
                    // iHz adds 20 points for each extra name line, and every later line subtracts
                    // it, so the rest of the page moves down.
                    iHz = 20;
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称：", 98, pdfGenerate.GetPageSize().Height - 160 - iHz, 0);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strtemp.Substring(strtemp.Length / 2), 180, pdfGenerate.GetPageSize().Height - 158 - iHz, 0);
                }
                else
                {
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "标段（包）名称：", 50, pdfGenerate.GetPageSize().Height - 160, 0);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strtemp.Substring(0, strtemp.Length / 3), 180, pdfGenerate.GetPageSize().Height - 158, 0);
                    iHz = 20;
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称：", 98, pdfGenerate.GetPageSize().Height - 160 - iHz, 0);
                    // A 61-character name gives Substring(0,20) and Substring(20,20), then
                    // Substring(40) takes the remaining 21 characters, so the last line absorbs
                    // any remainder.
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strtemp.Substring(strtemp.Length / 3, strtemp.Length / 3), 180, pdfGenerate.GetPageSize().Height - 158 - iHz, 0);
                    iHz += 20;
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程名称：", 98, pdfGenerate.GetPageSize().Height - 160 - iHz, 0);
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strtemp.Substring((strtemp.Length / 3) * 2), 180, pdfGenerate.GetPageSize().Height - 158 - iHz, 0);

                }
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "合同包下预估价：", 50, pdfGenerate.GetPageSize().Height - 190 - iHz, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strYz + "   万元", 180, pdfGenerate.GetPageSize().Height - 188 - iHz, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "大写金额（元）：", 50, pdfGenerate.GetPageSize().Height - 210 - iHz, 0);
            // The amount is parsed as a decimal and converted by MoneyChange, and the result
            // replaces strtemp for the value column.
            strtemp = PDFCommon.MoneyChange(Convert.ToDecimal(strYz));
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strtemp, 180, pdfGenerate.GetPageSize().Height - 208 - iHz, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "委托事项：合同包采购经办人参与报价工作。", 50, pdfGenerate.GetPageSize().Height - 330 - iHz, 0);
            strtemp = globalCache.strTBDW;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strtemp, 180, pdfGenerate.GetPageSize().Height - 328 - iHz, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "本资格文件价格确认无误。", 50, pdfGenerate.GetPageSize().Height - 450 - iHz, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "代理人签字（签章）：", 50, pdfGenerate.GetPageSize().Height - 470 - iHz, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, zbdbxm, 180, pdfGenerate.GetPageSize().Height - 468 - iHz, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "工程报价文件制作单位（盖章）：", 50, pdfGenerate.GetPageSize().Height - 590 - iHz, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strZbassame, 180, pdfGenerate.GetPageSize().Height - 588 - iHz, 0);
            strtemp = "日期：" + strJzgsj;

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, strtemp, 190, pdfGenerate.GetPageSize().Height - 650 - iHz, 0);

            // A smaller 10-point font is used for the three labels, which are placed 20 points
            // left of the page centre at separate heights.
            cb.SetFontAndSize(PDFGenerate.Instance.SetBaseFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "姓名", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 350 - iHz, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "性别", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 490 - iHz, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "身份证号", pdfGenerate.GetPageSize().Width / 2 - 20, pdfGenerate.GetPageSize().Height - 610 - iHz, 0);
            // The text block is closed before NewPage, so the following content starts on a fresh
            // page after the cover.
            cb.EndText();
            PDFGenerate.Instance.NewPage();

        }
    }
}
