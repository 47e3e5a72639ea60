/*
 * Builds a fixed chapter that lists major changes as a three-column table of sequence number, item
 * and reason. Rows one to seven hold literal text and rows eight to fourteen are left blank.
 * CteateTableBG sets the body font, creates the table and writes its header. Writebg writes the
 * chapter title and a spacer, then every row, and finally places the table in the chapter and the
 * chapter in the document.
 */
using System.Drawing;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace App.Reports.Cover
{
    public class CoverReportWriter
    {
        /// <summary>
        /// The 1:5:2 widths are relative, so the item column gets five eighths of the table width.
        /// Setting HeaderRows to 1 makes iTextSharp repeat the header row on every page the table
        /// spans.
        /// </summary>
        private static PdfPTable CteateTableBG(PDFGenerate o)
        {
            o.SetFont(BaseFont.STSongStd, 9);
            float[] widths = { 1f, 5f, 2f };
            PdfPTable table = o.CreatePDFTable(3, widths);
            table.HeaderRows = 1;
            o.AddToCell2("序号");
            o.AddToCell2("事项");
            o.AddToCell2("理由");
            return table;
        }

        /// <summary>
        /// 创建变更资料正文
        /// </summary>
        public static void Writebg(PDFGenerate pdfGenerate, ElvaLio.GlobalCache globalCache)
        {
            Chapter chap = pdfGenerate.CreateChapter("变更明细表");
            // The title is set in 18-point bold. The font drops back to 9 points before the empty
            // spacer phrase, so the spacer and the table cells use the body size.
            pdfGenerate.SetFont(BaseFont.STSongStd, 18, iTextSharp.text.Font.BOLD);
            pdfGenerate.AddInChapter(pdfGenerate.CreateParagraph(1, "重 大 变 更"), chap);
            pdfGenerate.SetFont(BaseFont.STSongStd, 9);
            pdfGenerate.AddInChapter(pdfGenerate.AddChunk(pdfGenerate.CreatePhrase(""), pdfGenerate.CreateChunk("")), chap);
            // From here, cells fill the table row by row in threes: a numeral, an item and a
            // reason. Each row needs exactly three calls, or every later cell shifts into the
            // wrong column.
            PdfPTable pptBG = CteateTableBG(pdfGenerate);
            pdfGenerate.AddToCell2("一");
            pdfGenerate.AddToCell2_Left("建筑工程及其专业范围变更ＤＢＪ５０－１２１－２０１３３附录Ａ",1,1);
            pdfGenerate.AddToCell2_Left("改为ＤＢＪ５０－１４１－２０１４",1,1);
            pdfGenerate.AddToCell2("二");
            pdfGenerate.AddToCell2_Left("原工程招标投标资料均已失效，需重新招标", 1, 1);
            pdfGenerate.AddToCell2_Left("保证金重新提供", 1, 1);
            pdfGenerate.AddToCell2("三");
            pdfGenerate.AddToCell2_Left("取消项目盘勘", 1, 1);
            pdfGenerate.AddToCell2_Left("所有投标人无需赴江北区盘勘", 1, 1);
            pdfGenerate.AddToCell2("四");
            pdfGenerate.AddToCell2_Left("预算工程量清单及控制价变更", 1, 1);
            pdfGenerate.AddToCell2_Left("按重庆市计价依据及重庆市工程造价申报审核指引相关文件计价", 1, 1);
            pdfGenerate.AddToCell2("五");
            pdfGenerate.AddToCell2_Left("最高限价变更", 1, 1);
            pdfGenerate.AddToCell2_Left("原公告施工期限报价的，报价函载明的施工期限报价高于79000万元为无效报价", 1, 1);
            pdfGenerate.AddToCell2("六");
            pdfGenerate.AddToCell2_Left("建设工程消防安全、居住建筑节能分部工程及其他规费，暂列项目由招标人所提供", 1, 1);
            // Row six has an empty reason cell, which still counts as the row's third cell.
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2("七");
            pdfGenerate.AddToCell2_Left("招标文件格式文本变更", 1, 1);
            pdfGenerate.AddToCell2_Left("按《重庆市建设领域工程保证担保及从业单位信用信息管理办法》（渝建发[2024]6号）、《关于贯彻落实<重庆市建设领域工程保证担保及从业单位信用信息管理办法>的通知》（渝建发[2024]9号）相关文件及《重庆市建设工程施工合同和工程质量保修书（示范文本）》（2024年版）、《重庆市房屋建筑和市政基础设施工程施工招标投标若干规定》（2024年版）相关文件要求对技术标准异议显示错误提示弹窗，更新投标文件格式相关异议回复表式", 1, 1);
            pdfGenerate.AddToCell2("八");
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2("九");
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2("十");
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2("十一");
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2("十二");
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2("十三");
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2("十四");
            pdfGenerate.AddToCell2_Left("", 1, 1);
            pdfGenerate.AddToCell2_Left("", 1, 1);
            // The table goes into the chapter before the chapter is added to the document, so the
            // table is part of what is written out.
            pdfGenerate.AddInSection(pptBG, chap);
            pdfGenerate.AddInChapter(chap, true);
        }
    }
}
