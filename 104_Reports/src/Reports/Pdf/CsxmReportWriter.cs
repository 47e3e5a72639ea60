/*
 * Builds the construction-project list section of the PDF. It writes a level-1 section with its
 * heading, then an underlined line naming the project and the specific construction project. Next
 * comes a seven-column table: CreateTable supplies the header row, and Write_CsXmN adds the data
 * rows by walking the 建设项目 node of globalCache.doc_temp recursively. Two borderless label rows
 * close the table, one with the bid method and strTBDW and one with a date split from TbrDFSS.
 * tCover_10New.WriteCover stores both of those cache values, so the cover must be written first
 * for them to be filled.
 */
using System;
using System.Xml;
using System.Data.Common;
using PdfWriterDialog;
using iTextSharp.text;
using Alvorio.ZTB.Core;
using iTextSharp.text.pdf;
using iTextSharp.text.html;

namespace Reports.Pdf
{
    public partial class CsxmReportWriter
    {

        /// <summary>
        /// 创建建设项目列表的表头
        /// </summary>
        static PdfPTable CreateTable(PDFGenerate pdfGenerate)
        {
            // Bold 9-point font for the header cells; SetFont affects the cells added after it,
            // which is why WriteCsxm1 sets the regular font again before the data rows.
            pdfGenerate.SetFont("宋体", 9, 1);
            // Relative widths sum to 16, so the name column gets 4/16 of the table width and each
            // of the other six columns gets 2/16.
            float[] width = { 2f, 4f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = pdfGenerate.CreatePDFTable(7, width);
            // The seven header cells below fill exactly one row of the seven-column table, and
            // that is the row iText repeats at the top of each page the table spans.
            table.HeaderRows = 1;//重复第一行             
            // Cells are added through pdfGenerate, not through table; Write_CsXmN adds the data
            // rows the same way, so both depend on this table being the one pdfGenerate fills.
            pdfGenerate.AddToCell2("序号");//序号  
            pdfGenerate.AddToCell2("项目（子项目）名称");//项目（子项目）名称    
            pdfGenerate.AddToCell2("招标方式");//招标方式     
            pdfGenerate.AddToCell2("规定的合理工期(日历天)");//规定的合理工期（日历天）
            pdfGenerate.AddToCell2("\x63D0\x4EA4\x65E5\x671F");
            pdfGenerate.AddToCell2("截止时间");//截止时间   
            pdfGenerate.AddToCell2("备注");//备注   
            return table;
        }

        /// <summary>
        /// Static, so it is shared across calls; WriteCsxm1 sets it back to zero each time it runs.
        /// </summary>
        private static decimal otherAmount;

        /// <summary>
        /// 写建设项目列表
        /// </summary>
        public static void WriteCsxm1(PDFGenerate pdfGenerate, GlobalCache globalCache, string FileType)
        {

            //写标题并生成一级目录结构
            Section section = pdfGenerate.CreateSection("建设项目列表", 1, globalCache.chap);
            //创建标题1
            pdfGenerate.SetFont("宋体", 18, 1);
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "建设项目列表"), section);


            //创建建设项目列表表格
            pdfGenerate.SetFont("宋体", 9);
            // A paragraph holding one space acts as a blank line between the heading and the
            // project line.
            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);


            Paragraph para = new Paragraph();
            para.Add(new Chunk("项\x76EE\x5355\x4F4D\x5DE5\x7A0B\x5EFA\x8BBE\x5DE5\x7A0B\xFF1A", pdfGenerate.SetFont("宋体", 9)));
            // The trailing spaces extend the underline past the name, so a line still shows when
            // strXMMC is empty.
            Chunk ck = new Chunk(globalCache.strXMMC + "          " + "", pdfGenerate.SetFont("宋体", 9));
            // Thickness 0.1 points, drawn 2 points below the baseline.
            ck.SetUnderline(0.1f, -2f);
            para.Add(ck);
            para.Add(new Chunk("                            具体建设工程项目：", pdfGenerate.SetFont("宋体", 9)));
            Chunk ck1 = new Chunk(globalCache.strDwgcMC + "          " + "", pdfGenerate.SetFont("宋体", 9));
            ck1.SetUnderline(0.1f, -2f);
            pdfGenerate.AddInSection(pdfGenerate.AddChunk(para, ck1), section);


            pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, " "), section);


            // The table is created after the heading lines so that it follows them in the section;
            // its header row exists before Write_CsXmN appends any data rows.
            PdfPTable table = CreateTable(pdfGenerate);

            pdfGenerate.SetFont("宋体", 9);
            otherAmount = 0;

            //显示清单节点，及清单相关统计节点
            XmlNode qdNode = globalCache.doc_temp.SelectSingleNode("//建设项目");
            Write_CsXmN(pdfGenerate, globalCache, qdNode);
            string invitationMethod = "";
            // Any FileType other than exactly 公开招标 takes the else branch.
            if (FileType == "公开招标")
            {
                invitationMethod = "邀请方式";
            }
            else
            {
                invitationMethod = "招标方式";
            }

            para = new Paragraph();
            para.Add(new Chunk(invitationMethod, pdfGenerate.SetFont("宋体", 9)));
            // strTBDW is the _Name attribute that WriteCover read for the bidder.
            Chunk ck2 = new Chunk(globalCache.strTBDW + "（", pdfGenerate.SetFont("宋体", 9));
            ck2.SetUnderline(0.1f, -2f);
            para.Add(ck2);
            para.Add(new Chunk("邀请(公开)招标。", pdfGenerate.SetFont("宋体", 9)));
            PdfPCell labelcell4 = new PdfPCell(para);
            labelcell4.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            labelcell4.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            labelcell4.Rowspan = 1;
            labelcell4.Colspan = 8;//合并单元格           
            labelcell4.PaddingTop = 5;
            labelcell4.PaddingBottom = 5;
            // Without a border the row reads as text under the table rather than as a grid row.
            labelcell4.Border = Rectangle.NO_BORDER;
            table.AddCell(labelcell4);

            pdfGenerate.SetFont("宋体", 9);
            para = new Paragraph();
            int index1 = globalCache.TbrDFSS.IndexOf("年");
            int index2 = globalCache.TbrDFSS.IndexOf("月");
            int index3 = globalCache.TbrDFSS.IndexOf("日");
            // This parsing expects TbrDFSS to contain 年, 月 and 日 in that order. A value lacking
            // one, or with them out of order, is written whole in the year part and leaves the
            // other two parts blank.
            bool flag = index1 >= 0 && index2 > index1 && index3 > index2;
            string year = flag ? globalCache.TbrDFSS.Substring(0, index1) : globalCache.TbrDFSS;
            Chunk ck3 = new Chunk("（" + year + "（", pdfGenerate.SetFont("宋体", 9));
            ck3.SetUnderline(0.1f, -2f);
            para.Add(ck3);
            para.Add(new Chunk("年", pdfGenerate.SetFont("宋体", 9)));
            // Month is the text between 年 and 月, starting at index1 + 1 with length index2 -
            // index1 - 1; with 年 at index 4 and 月 at index 6 that is the single character at index
            // 5.
            string month = flag ? globalCache.TbrDFSS.Substring(index1 + 1, index2 - (index1 + 1)) : string.Empty;
            Chunk ck4 = new Chunk("（" + month + "（", pdfGenerate.SetFont("宋体", 9));
            ck4.SetUnderline(0.1f, -2f);
            para.Add(ck4);
            para.Add(new Chunk("月", pdfGenerate.SetFont("宋体", 9)));
            string day = flag ? globalCache.TbrDFSS.Substring(index2 + 1, index3 - (index2 + 1)) : string.Empty;
            Chunk ck5 = new Chunk("（" + day + "（", pdfGenerate.SetFont("宋体", 9));
            ck5.SetUnderline(0.1f, -2f);
            para.Add(ck5);
            para.Add(new Chunk("日", pdfGenerate.SetFont("宋体", 9)));
            PdfPCell labelcell = new PdfPCell(para);
            labelcell.HorizontalAlignment = PdfPCell.ALIGN_RIGHT;
            labelcell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
            labelcell.Rowspan = 1;
            labelcell.Colspan = 8;//合并单元格           
            labelcell.PaddingTop = 5;
            labelcell.PaddingBottom = 5;
            labelcell.Border = Rectangle.NO_BORDER;
            table.AddCell(labelcell);
            // The table goes into the section only after all rows are in it: header, data and both
            // label rows.
            pdfGenerate.AddInSection(table, section);
            // 写到新的页面上
            pdfGenerate.NewSectionPage(section);
        }

        /// <summary>
        /// Depth-first walk: each 工程标段 child adds one row of seven cells, and its own 工程标段 children
        /// follow directly after it, so a nested segment appears below its parent. Children with
        /// any other name are skipped together with everything beneath them.
        /// </summary>
        private static void Write_CsXmN(PDFGenerate lv_PDF, GlobalCache globalCache, XmlNode qdNode)
        {
            XmlElement xe;
            foreach (XmlNode xn in qdNode.ChildNodes)
            {
                // The cast runs before the name check, so every child node must be an element; a
                // text or comment child raises InvalidCastException.
                xe = (XmlElement)xn;
                if (xn.LocalName == "工程标段")
                {
                    // GetAttribute returns an empty string for a missing attribute, so a missing
                    // value gives a blank cell rather than an error.
                    lv_PDF.AddToCell2(xe.GetAttribute("序号"));//序号 
                    lv_PDF.AddToCell2_Left(xe.GetAttribute("项目（子项目）名称"), 1, 1);//项目（子项目）名称    
                    lv_PDF.AddToCell2(xe.GetAttribute("招标方式"));//招标方式    
                    // These three cells pass through PDFGenerate.ConvertJE and are right-aligned;
                    // the fifth and sixth take the ContractDays and ManagerPtoM attributes.
                    lv_PDF.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("规定的合理工期(日历天)")), 1, 1);//规定的合理工期（日历天）
                    lv_PDF.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("ContractDays")), 1, 1);
                    lv_PDF.AddToCell2_Right(PDFGenerate.ConvertJE(xe.GetAttribute("ManagerPtoM")), 1, 1);
                    lv_PDF.AddToCell2_Left(xe.GetAttribute("备注"), 1, 1);//备注   
                    Write_CsXmN(lv_PDF, globalCache, xn);
                }
            }
        }
    }
}
