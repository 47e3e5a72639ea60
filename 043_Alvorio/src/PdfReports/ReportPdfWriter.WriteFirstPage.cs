/*
 * Draws two fixed-layout form pages into a PDF report by placing text at absolute coordinates on
 * iTextSharp direct content. Each method opens a chapter through the shared PdfDocumentContext and
 * adds it to the document. It then reads the project name from m.Xmxx and other values from the
 * string dictionary m.Ztbxx.DicData, drawing labels and values inside a single BeginText/EndText
 * block. Long values are cut into fixed-length rows: rows of the leading fields push every later
 * line down through running offsets, while most other fields grow upward from a fixed baseline.
 * Date strings are parsed and reformatted, and WriteSecondPage also renders an amount through
 * WriteCommon.MoneyChange.
 */
using System;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace PdfReports
{
    internal partial class ReportPdfWriter
    {
        // 建设工程招投标投标邀请书
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteFirstPage(XmData m, ReportDefinition o, PdfDocumentContext p)
        {
            // The chapter must be added to the document before its writer's direct content is
            // drawn on, so that the text lands on the page this chapter opens.
            p.PrepareChapter(1);
            Chapter chapter = p.GetToReportChapter(o.ReportChapter, true);
            p.Document.Add(chapter);
            // Direct content ignores document flow and margins: every position below is an
            // absolute point coordinate with the origin at the bottom-left of the page.
            PdfContentByte cb = p.m_chapterWriter.DirectContent;
            // Every ShowTextAligned call in this method must stay between this BeginText and the
            // EndText at the end; SetFontAndSize must also run before the first text is shown.
            cb.BeginText();
            cb.SetFontAndSize(p.GetBaseFont(), 18);

            string strTITLE = m.Xmxx.Mc;

            // non is the number of characters per title row, and strlen collects the extra height
            // taken by wrapped title rows, which every later y coordinate subtracts.
            int non = 24;
            int strlen = 0;
            // Ceiling division gives the row count. For example, a 50-character name gives 50 % 24
            // = 2, so 50 / 24 + 1 = 3 rows; a 48-character name gives exactly 2 rows; an empty
            // name gives 0 rows, so nothing is drawn and strlen stays 0.
            int strRow = strTITLE.Length % non == 0 ? strTITLE.Length / non : (strTITLE.Length / non) + 1;
            // Underline made of 48 underscores, twice the row width, drawn just under each title
            // row.
            string strNull = "".PadLeft((non * 2), '_');


            for (int i = 0; i < strRow; i++)
            {
                string strNew = "";
                if (i == strRow - 1)
                {
                    // The last row takes the remainder, or a full 24 characters when the length
                    // divides evenly; for the 50-character example it takes characters 48 and 49.
                    strNew = strTITLE.Substring(i * non, strTITLE.Length % non == 0 ? non : strTITLE.Length % non);
                    // Only the last row's underline is wrapped in full-width parentheses, because
                    // strNull is changed inside this branch, which runs once.
                    strNull = "（" + strNull + "）";
                }
                else
                {
                    strNew = strTITLE.Substring(i * non, non);
                    // Every row except the last adds 30 points, the row spacing, so for 3 rows
                    // strlen becomes 60 and all content below moves down by 60.
                    strlen += 30;
                }

                int align = 1;
                // Alignment 1 is iText's centre alignment, so each row is centred 18 points right
                // of the page's middle; row i sits 30 points lower than row i - 1.
                cb.ShowTextAligned(align, strNew, p.Document.PageSize.Width / 2 + 18, 762 - i * 30, 0);
                // The underline is drawn 2 points below the text baseline so it sits under the
                // glyphs.
                cb.ShowTextAligned(align, strNull, p.Document.PageSize.Width / 2 + 18, 760 - i * 30, 0);
            }


            // The report title's position depends on strlen, which is why the title rows must be
            // drawn first.
            cb.SetFontAndSize(p.GetBaseFont(), o.ReportTitle.FontSize);
            cb.ShowTextAligned(1, o.ReportTitle.Title, p.Document.PageSize.Width / 2 + 18, 690 - strlen, 0);
            cb.SetFontAndSize(p.GetBaseFont(), 16);

            // A missing key yields an empty string, which gives zero rows, so the value is simply
            // left out instead of throwing.
            string zsr = m.Ztbxx.DicData.ContainsKey("zsr") ? m.Ztbxx.DicData["zsr"] : "";
            cb.ShowTextAligned(0, "致询价采购单位：", p.Document.PageSize.Left + 50, 490 - strlen, 0);
            non = 10;
            strRow = zsr.Length % non == 0 ? zsr.Length / non : (zsr.Length / non) + 1;
            strNull = "".PadLeft((10 * 2), '_');

            for (int i = 0; i < strRow; i++)
            {
                string strNew = "";
                if (i == strRow - 1)
                {
                    strNew = zsr.Substring(i * 10, zsr.Length % 10 == 0 ? 10 : zsr.Length % 10);
                }
                else
                {
                    strNew = zsr.Substring(i * 10, 10);
                }

                // Rows are stacked upward so that the last row always sits at 492 - strlen, beside
                // the label. For example, a 25-character value has 3 rows at 532, 512 and 492 when
                // strlen is 0. A long value therefore grows toward the content above it instead of
                // pushing later lines down.
                cb.ShowTextAligned(0, strNew, p.Document.PageSize.Left + 128, 492 + (strRow - 1) * 20 - i * 20 - strlen, 0);
            }

            zsr = m.Ztbxx.DicData.ContainsKey("zbrdz") ? m.Ztbxx.DicData["zbrdz"] : "";
            cb.ShowTextAligned(0, "地址：", p.Document.PageSize.Left + 300, 490 - strlen, 0);
            non = 10;
            strRow = zsr.Length % non == 0 ? zsr.Length / non : (zsr.Length / non) + 1;
            strNull = "".PadLeft((10 * 2), '_');

            for (int i = 0; i < strRow; i++)
            {
                string strNew = "";
                if (i == strRow - 1)
                {
                    strNew = zsr.Substring(i * 10, zsr.Length % 10 == 0 ? 10 : zsr.Length % 10);
                }
                else
                {
                    strNew = zsr.Substring(i * 10, 10);
                }

                cb.ShowTextAligned(0, strNew, p.Document.PageSize.Left + 390, 492 + (strRow - 1) * 20 - i * 20 - strlen, 0);
            }

            zsr = m.Ztbxx.DicData.ContainsKey("zbrlxtel") ? m.Ztbxx.DicData["zbrlxtel"] : "";
            cb.ShowTextAligned(0, "联系人：", p.Document.PageSize.Left + 29, 390 - strlen, 0);
            cb.ShowTextAligned(0, "联系电话：", p.Document.PageSize.Left + 29, 370 - strlen, 0);
            non = 10;
            strRow = zsr.Length % non == 0 ? zsr.Length / non : (zsr.Length / non) + 1;
            strNull = "".PadLeft((10 * 2), '_');

            for (int i = 0; i < strRow; i++)
            {
                string strNew = "";
                if (i == strRow - 1)
                {
                    strNew = zsr.Substring(i * 10, zsr.Length % 10 == 0 ? 10 : zsr.Length % 10);
                }
                else
                {
                    strNew = zsr.Substring(i * 10, 10);
                }

                cb.ShowTextAligned(0, strNew, p.Document.PageSize.Left + 124, 372 + (strRow - 1) * 20 - i * 20 - strlen, 0);
            }

            zsr = m.Ztbxx.DicData.ContainsKey("zbrxmjl") ? m.Ztbxx.DicData["zbrxmjl"] : "";
            cb.ShowTextAligned(0, "联系人：", p.Document.PageSize.Left + 300, 390 - strlen, 0);
            cb.ShowTextAligned(0, "联系电话：", p.Document.PageSize.Left + 300, 370 - strlen, 0);
            non = 10;
            strRow = zsr.Length % non == 0 ? zsr.Length / non : (zsr.Length / non) + 1;
            strNull = "".PadLeft((10 * 2), '_');

            for (int i = 0; i < strRow; i++)
            {
                string strNew = "";
                if (i == strRow - 1)
                {
                    strNew = zsr.Substring(i * 10, zsr.Length % 10 == 0 ? 10 : zsr.Length % 10);
                }
                else
                {
                    strNew = zsr.Substring(i * 10, 10);
                }

                cb.ShowTextAligned(0, strNew, p.Document.PageSize.Left + 390, 372 + (strRow - 1) * 20 - i * 20 - strlen, 0);
            }

            zsr = m.Ztbxx.DicData.ContainsKey("zbrssnet") ? m.Ztbxx.DicData["zbrssnet"] : "";
            cb.ShowTextAligned(0, "邮编：", p.Document.PageSize.Left + 50, 250 - strlen, 0);
            non = 10;
            strRow = zsr.Length % non == 0 ? zsr.Length / non : (zsr.Length / non) + 1;
            strNull = "".PadLeft((10 * 2), '_');

            for (int i = 0; i < strRow; i++)
            {
                string strNew = "";
                if (i == strRow - 1)
                {
                    strNew = zsr.Substring(i * 10, zsr.Length % 10 == 0 ? 10 : zsr.Length % 10);
                }
                else
                {
                    strNew = zsr.Substring(i * 10, 10);
                }

                cb.ShowTextAligned(0, strNew, p.Document.PageSize.Left + 125, 252 + (strRow - 1) * 20 - i * 20 - strlen, 0);
            }

            zsr = m.Ztbxx.DicData.ContainsKey("zbrdayh") ? m.Ztbxx.DicData["zbrdayh"] : "";
            cb.ShowTextAligned(0, "传真：", p.Document.PageSize.Left + 320, 250 - strlen, 0);
            non = 10;
            strRow = zsr.Length % non == 0 ? zsr.Length / non : (zsr.Length / non) + 1;
            strNull = "".PadLeft((10 * 2), '_');

            for (int i = 0; i < strRow; i++)
            {
                string strNew = "";
                if (i == strRow - 1)
                {
                    strNew = zsr.Substring(i * 10, zsr.Length % 10 == 0 ? 10 : zsr.Length % 10);
                }
                else
                {
                    strNew = zsr.Substring(i * 10, 10);
                }

                cb.ShowTextAligned(0, strNew, p.Document.PageSize.Left + 395, 252 + (strRow - 1) * 20 - i * 20 - strlen, 0);
            }

            zsr = m.Ztbxx.DicData.ContainsKey("zbrdzxyx") ? m.Ztbxx.DicData["zbrdzxyx"] : "";
            cb.ShowTextAligned(0, "电子邮箱：", p.Document.PageSize.Left + 50, 200 - strlen, 0);
            // The e-mail value is drawn as one line with no splitting, so a long value runs on to
            // the right.
            cb.ShowTextAligned(0, zsr, p.Document.PageSize.Left + 142, 200 - strlen, 0);

            zsr = m.Ztbxx.DicData.ContainsKey("fbrq") ? m.Ztbxx.DicData["fbrq"] : "";
            if (zsr != "")
            {
                // Convert.ToDateTime parses with the current culture and throws FormatException
                // for text it cannot read; only a non-empty value reaches this call.
                DateTime dt = System.Convert.ToDateTime(zsr);
                // The date is reformatted as a four-digit year, two-digit month and two-digit day,
                // each followed by its Chinese unit character.
                zsr = dt.ToString("yyyy年MM月dd日");
            }

            cb.ShowTextAligned(0, "发布日期：", p.Document.PageSize.Left + 42, 150 - strlen, 0);
            cb.ShowTextAligned(0, zsr, p.Document.PageSize.Left + 142, 150 - strlen, 0);

            cb.ShowTextAligned(0, "报名截止日期：", p.Document.PageSize.Left + 315, 150 - strlen, 0);
            
            // The value printed after this label is read from the "bmkssj" entry and reformatted
            // in the same way as the date above.
            string bmjzrq = m.Ztbxx.DicData.ContainsKey("bmkssj") ? m.Ztbxx.DicData["bmkssj"] : "";
            if (bmjzrq != "")
            {
                bmjzrq = System.Convert.ToDateTime(bmjzrq).ToString("yyyy年MM月dd日");
            }

            cb.ShowTextAligned(0, bmjzrq, p.Document.PageSize.Left + 415, 150 - strlen, 0);


            // The stamp and signature notes use a 10-point font; their positions shift only with
            // strlen and not with the height of the upward-growing fields.
            cb.SetFontAndSize(p.GetBaseFont(), 10);

            cb.ShowTextAligned(0, "（采购单位盖章）", p.Document.PageSize.Left + 172, 480 - strlen, 0);
            cb.ShowTextAligned(0, "（代理机构盖章）", p.Document.PageSize.Left + 440, 480 - strlen, 0);

            cb.ShowTextAligned(0, "（签字）", p.Document.PageSize.Left + 172, 360 - strlen, 0);
            cb.ShowTextAligned(0, "（签字）", p.Document.PageSize.Left + 440, 360 - strlen, 0);

            cb.EndText();
        }

        // 变更审批表
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WriteSecondPage(XmData m, ReportDefinition o, PdfDocumentContext p)
        {
            // Same chapter setup as WriteFirstPage: the chapter is added first, then text is drawn
            // on the writer's direct content.
            p.PrepareChapter(1);
            Chapter chapter = p.GetToReportChapter(o.ReportChapter, true);
            p.Document.Add(chapter);
            PdfContentByte cb = p.m_chapterWriter.DirectContent;
            cb.BeginText();
            // On this page, strlen collects the height of wrapped rows of the "zsr" value, and
            // strTitleLen does the same for the project name; later lines subtract both.
            int non = 25;
            int strlen = 0;

            cb.SetFontAndSize(p.GetBaseFont(), o.ReportTitle.FontSize);
            // The title is drawn before strlen can change, so it stays at a fixed height of 800.
            cb.ShowTextAligned(1, o.ReportTitle.Title, p.Document.PageSize.Width / 2, 800 - strlen, 0);
            cb.SetFontAndSize(p.GetBaseFont(), 16);

            string strTITLE = m.Ztbxx.DicData.ContainsKey("zsr") ? m.Ztbxx.DicData["zsr"] : "";
            // From this point, y is measured down from the top of the page (Height minus an
            // offset), so the layout follows the page size given by the context.
            cb.ShowTextAligned(0, "询价采购单位：", 50, p.Document.PageSize.Height - 130, 0);
            int strRow = strTITLE.Length % non == 0 ? strTITLE.Length / non : (strTITLE.Length / non) + 1;
            string strNull = "".PadLeft((non * 2), '_');

            for (int i = 0; i < strRow; i++)
            {
                string strNew = "";
                if (i == strRow - 1)
                {
                    strNew = strTITLE.Substring(i * non, strTITLE.Length % non == 0 ? non : strTITLE.Length % non);
                }
                else
                {
                    strNew = strTITLE.Substring(i * non, non);
                    // Each non-final row adds 20 points, the row spacing here; a 60-character
                    // value gives 3 rows, so strlen becomes 40.
                    strlen += 20;
                }

                // Text rows move down 20 points each, with their 50-underscore underline 2 points
                // lower.
                cb.ShowTextAligned(0, strNew, 130, p.Document.PageSize.Height - 128 - i * 20, 0);
                cb.ShowTextAligned(0, strNull, 130, p.Document.PageSize.Height - 130 - i * 20, 0);
            }

            strTITLE = m.Xmxx.Mc;
            strRow = strTITLE.Length % non == 0 ? strTITLE.Length / non : (strTITLE.Length / non) + 1;
            int strTitleLen = 0;

            cb.ShowTextAligned(0, "采购项目名称：", 50, p.Document.PageSize.Height - 160 - strlen, 0);
            // Project-name rows hold 26 characters, and the row count is computed from this width.
            non = 26;
            strRow = strTITLE.Length % non == 0 ? strTITLE.Length / non : (strTITLE.Length / non) + 1;
            strNull = "".PadLeft((non * 2), '_');

            for (int i = 0; i < strRow; i++)
            {
                string strNew = "";
                if (i == strRow - 1)
                {
                    strNew = strTITLE.Substring(i * non, strTITLE.Length % non == 0 ? non : strTITLE.Length % non);
                }
                else
                {
                    strNew = strTITLE.Substring(i * non, non);
                    // Only the project name's extra rows count toward strTitleLen, so the amount
                    // and later lines move down below the last name row.
                    strTitleLen += 20;
                }

                cb.ShowTextAligned(0, strNew, 130, p.Document.PageSize.Height - 158 - i * 20 - strlen, 0);
                cb.ShowTextAligned(0, strNull, 130, p.Document.PageSize.Height - 160 - i * 20 - strlen, 0);
            }

            // A missing "zbhj" falls back to "0.00" so that the decimal conversion below always
            // has a number to parse when the key is absent.
            strTITLE = m.Ztbxx.DicData.ContainsKey("zbhj") ? m.Ztbxx.DicData["zbhj"] : "0.00";

            cb.ShowTextAligned(0, "最高限价：", 50, p.Document.PageSize.Height - 190 - strlen - strTitleLen, 0);
            cb.ShowTextAligned(0, strTITLE, 180, p.Document.PageSize.Height - 188 - strlen - strTitleLen, 0);

            cb.ShowTextAligned(0, "大写：", 50, p.Document.PageSize.Height - 210 - strlen - strTitleLen, 0);

            // Convert.ToDecimal throws on text that is not a number. The string returned by
            // MoneyChange is kept in strNull for the line drawn next.
            strNull = Alvorio.CreatePdf.WriteCommon.MoneyChange(System.Convert.ToDecimal(strTITLE));
            // Text longer than 20 characters is split at half its length over two lines. For
            // example, a 25-character string prints 12 characters and then the remaining 13.
            if (strNull.Length > 20)
            {
                cb.ShowTextAligned(0, strNull.Substring(0, strNull.Length / 2), 180, p.Document.PageSize.Height - 208 - strlen - strTitleLen, 0);
                // Adding 20 to strlen here moves the second half, and every later line on the
                // page, down one row.
                strlen += 20;
                cb.ShowTextAligned(0, "   ", 50, p.Document.PageSize.Height - 210 - strlen - strTitleLen, 0);
                cb.ShowTextAligned(0, strNull.Substring(strNull.Length / 2), 180, p.Document.PageSize.Height - 208 - strlen - strTitleLen, 0);
            }
            else
            {
                cb.ShowTextAligned(0, strNull, 180, p.Document.PageSize.Height - 208 - strlen - strTitleLen, 0);
            }

            strTITLE = m.Ztbxx.DicData.ContainsKey("txdlgyrzb") ? m.Ztbxx.DicData["txdlgyrzb"] : "";
            cb.ShowTextAligned(0, "变更事项：", 50, p.Document.PageSize.Height - 330 - strlen - strTitleLen, 0);
            non = 25;
            strRow = strTITLE.Length % non == 0 ? strTITLE.Length / non : (strTITLE.Length / non) + 1;
            strNull = "".PadLeft((non * 2), '_');
            for (int i = 0; i < strRow; i++)
            {
                string strNew = "";
                if (i == strRow - 1)
                {
                    strNew = strTITLE.Substring(i * non, strTITLE.Length % non == 0 ? non : strTITLE.Length % non);
                }
                else
                {
                    strNew = strTITLE.Substring(i * non, non);
                }

                // As on the first page, the rows grow upward so the last one is level with its
                // label, 2 points above the label's baseline.
                cb.ShowTextAligned(0, strNew, 140, p.Document.PageSize.Height - 328 + (strRow - 1) * 20 - i * 20 - strlen - strTitleLen, 0);
            }

            strTITLE = m.Ztbxx.DicData.ContainsKey("sqbgsm") ? m.Ztbxx.DicData["sqbgsm"] : "";
            cb.ShowTextAligned(0, "联系人：", 50, p.Document.PageSize.Height - 420 - strlen - strTitleLen, 0);
            cb.ShowTextAligned(0, "（采购需求、验收标准等采购文件的变更）", 50, p.Document.PageSize.Height - 440 - strlen - strTitleLen, 0);
            non = 25;
            strRow = strTITLE.Length % non == 0 ? strTITLE.Length / non : (strTITLE.Length / non) + 1;
            strNull = "".PadLeft((non * 2), '_');
            for (int i = 0; i < strRow; i++)
            {
                string strNew = "";
                if (i == strRow - 1)
                {
                    strNew = strTITLE.Substring(i * non, strTITLE.Length % non == 0 ? non : strTITLE.Length % non);
                }
                else
                {
                    strNew = strTITLE.Substring(i * non, non);
                }

                cb.ShowTextAligned(0, strNew, 140, p.Document.PageSize.Height - 438 + (strRow - 1) * 20 - i * 20 - strlen - strTitleLen, 0);
            }

            strTITLE = m.Ztbxx.DicData.ContainsKey("zbrssnet") ? m.Ztbxx.DicData["zbrssnet"] : "";
            cb.ShowTextAligned(0, "变更原因：", 50, p.Document.PageSize.Height - 530 - strlen - strTitleLen, 0);
            non = 25;
            strRow = strTITLE.Length % non == 0 ? strTITLE.Length / non : (strTITLE.Length / non) + 1;
            strNull = "".PadLeft((non * 2), '_');
            for (int i = 0; i < strRow; i++)
            {
                string strNew = "";
                if (i == strRow - 1)
                {
                    strNew = strTITLE.Substring(i * non, strTITLE.Length % non == 0 ? non : strTITLE.Length % non);
                }
                else
                {
                    strNew = strTITLE.Substring(i * non, non);
                }

                cb.ShowTextAligned(0, strNew, 140, p.Document.PageSize.Height - 528 + (strRow - 1) * 20 - i * 20 - strlen - strTitleLen, 0);
            }

            strTITLE = m.Ztbxx.DicData.ContainsKey("zbrdzxyx") ? m.Ztbxx.DicData["zbrdzxyx"] : "";
            cb.ShowTextAligned(0, "变更项目：", p.Document.PageSize.Left + 50, p.Document.PageSize.Height - 570 - strlen - strTitleLen, 0);
            cb.ShowTextAligned(0, strTITLE, p.Document.PageSize.Left + 142, p.Document.PageSize.Height - 570 - strlen - strTitleLen, 0);

            strTITLE = m.Ztbxx.DicData.ContainsKey("fbrq") ? m.Ztbxx.DicData["fbrq"] : "";
            if (strTITLE != "")
            {
                strTITLE = System.Convert.ToDateTime(strTITLE).ToString("yyyy年MM月dd日");
            }

            // The label and date form one string, so a missing "fbrq" prints the label alone.
            string dc = "日期：" + strTITLE;
            cb.ShowTextAligned(0, dc, 50, p.Document.PageSize.Height - 620 - strlen - strTitleLen, 0);


            cb.SetFontAndSize(p.GetBaseFont(), 10);
            // The stamp and signature notes are placed relative to the page's horizontal centre,
            // and move down with both running offsets.
            cb.ShowTextAligned(0, "（采购单位盖章）", p.Document.PageSize.Width / 2 - 20, p.Document.PageSize.Height - 345 - strlen - strTitleLen, 0);
            cb.ShowTextAligned(0, "（签字）", p.Document.PageSize.Width / 2 - 20, p.Document.PageSize.Height - 455 - strlen - strTitleLen, 0);
            // Closes the text block opened after the chapter was added.
            cb.EndText();
        }
    }
}
