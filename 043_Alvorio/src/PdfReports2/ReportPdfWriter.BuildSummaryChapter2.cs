/*
 * Renders two landscape-independent report chapters into a PDF section by section: each method
 * adds a titled section under the given chapter, writes the project name and number line, builds a
 * PdfPTable whose first row is the header, fills one row per matching QingBiaoData entry,
 * optionally appends a total row, then attaches the table and requests a new page. The summary
 * chapter uses ITEM entries and accumulates the FCCSUMPRICE total while writing rows. The record
 * chapter uses CSF entries and adds a fixed engineering-cost subtotal row from the report-level
 * dictionary. Both depend on the writer helpers for fonts, sections and cells, and on ReportEntry
 * for fonts and the print-total flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text;
using Color = Alvorio.CreatePdf.Color;
using iTextSharp.text.pdf;
using System.Data;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
    partial class ReportPdfWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildSummaryChapter2(ReportData m, Chapter o, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            s.SetPageLayout(1);
            // The section is created under the caller's chapter before any content is added, so
            // the title, phrase and table below all land inside it.
            Section sec = s.AddSection2(p.ReportChapter, 1, o);
            Paragraph p1 = new Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            p1.Alignment = Element.ALIGN_CENTER;
            sec.Add(p1);
            //写表头
            Font headFont = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Font bodyFont = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            // The heading and the name/number line use a fixed font rather than the ReportEntry
            // fonts, so they look the same whatever the report settings.
            Phrase phrase = new Phrase("分部分项工程项目及工程量清单\r\n\r\n", s.CreateFont("华文中宋", 9, 0, Color.BLACK));
            Chunk chunk = new Chunk(m.Mc + "（" + m.Bh + "）", s.CreateFont("华文中宋", 9, 0, Color.BLACK));
            phrase.Add(chunk);
            sec.Add(phrase);
            // Twelve column widths; every body row below adds exactly twelve cells, so the table
            // fills one row per entry in order.
            float[] headerwidths = { 1f, 5f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };
            PdfPTable table = s.CreateTable(headerwidths);//表头
            // With HeaderRows set to 1, iTextSharp repeats the first row at the top of each page
            // the table spans.
            table.HeaderRows = 1;
            s.AddTableCell(table, "序号", 1, 1, 1, 5, headFont, null);//序号
            s.AddTableCell(table, "项目编码", 1, 1, 1, 5, headFont, null);//项目编码
            s.AddTableCell(table, "项目名称", 1, 1, 1, 5, headFont, null);//项目名称
            headerwidths = new float[] { 2f, 2f };
            // Each two-column sub-table holds a group caption over its two sub-captions, and is
            // then placed into the main header row as a single element cell.
            PdfPTable subTable = s.CreateTable(headerwidths);
            s.AddTableCell(subTable, "项目特征", 1, 2, 1, 5, headFont, null);//项目特征 
            s.AddTableCell(subTable, "计量单位", 1, 1, 1, 5, headFont, null);//计量单位 
            s.AddTableCell(subTable, "工程数量", 1, 1, 1, 5, headFont, null);//工程数量
            s.AddElementCell(table, subTable, 1, 2);
            headerwidths = new float[] { 2f, 2f };
            subTable = s.CreateTable(headerwidths);
            s.AddTableCell(subTable, "金额(元)", 1, 2, 1, 5, headFont, null);//金额(元) 
            s.AddTableCell(subTable, "综合单价", 1, 1, 1, 5, headFont, null);//综合单价 
            s.AddTableCell(subTable, "合价", 1, 1, 1, 5, headFont, null);//合价
            s.AddElementCell(table, subTable, 1, 2);
            headerwidths = new float[] { 2f, 2f };
            subTable = s.CreateTable(headerwidths);
            s.AddTableCell(subTable, "其中(元)", 1, 2, 1, 5, headFont, null);//其中(元) 
            s.AddTableCell(subTable, "综合单价", 1, 1, 1, 5, headFont, null);//综合单价 
            s.AddTableCell(subTable, "合价", 1, 1, 1, 5, headFont, null);//合价
            s.AddElementCell(table, subTable, 1, 2);
            headerwidths = new float[] { 2f, 2f };
            subTable = s.CreateTable(headerwidths);
            s.AddTableCell(subTable, "暂估价(元)", 1, 2, 1, 5, headFont, null);//暂估价(元) 
            s.AddTableCell(subTable, "综合单价", 1, 1, 1, 5, headFont, null);//综合单价 
            s.AddTableCell(subTable, "合价", 1, 1, 1, 5, headFont, null);//合价
            s.AddElementCell(table, subTable, 1, 2);
            s.AddTableCell(table, "备注", 1, 1, 1, 5, headFont, null);//备注
            //写正文          
            decimal clfcontent = 0;                       
            // Only ITEM entries become rows, in the order they appear in ListQtxmEx; with none,
            // the table has just its header and, if enabled, the total row.
            foreach (QingBiaoData qm in m.ListQtxmEx.Where(q => q.QBType == QingBiaoData.QBTYPE.ITEM))
            {
                // An empty SUMPRICE is read as "0", while any other non-numeric text makes
                // Convert.ToDecimal throw; parsing follows the current culture.
                decimal bjtemp = Convert.ToDecimal(qm.DicData["SUMPRICE"] == "" ? "0" : qm.DicData["SUMPRICE"]);
                // The running total is parsed from FCCSUMPRICE, but the row cell below prints that
                // field's raw text, so the total can show digits the rows do not. For example,
                // "12.5", "" and "3.25" add up to 15.75.
                clfcontent += Convert.ToDecimal(qm.DicData["FCCSUMPRICE"] == "" ? "0" : qm.DicData["FCCSUMPRICE"]);
                s.AddTableCell(table, qm.DicData["ORDERNUMBER"], 1, 1, 1, 5, bodyFont, null);//序号
                s.AddAlignedTableCell(table, qm.DicData["CODENUMBER"] + " " + qm.DicData["ENCODING"], 1, 1, 0, 5, bodyFont, ElementTags.ALIGN_LEFT, null);//项目编码
                s.AddAlignedTableCell(table, qm.DicData["TRADENAME"], 1, 1, 1, 5, bodyFont, ElementTags.ALIGN_LEFT, null);//项目名称
                // The fourth cell shows SUMPRICE rounded to six decimals through MathRound, not
                // the raw text.
                s.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(bjtemp, 6).ToString(), 1, 1, 2, 5, bodyFont, null);//项目特征
                s.AddTableCell(table, "", 1, 1, 1, 5, bodyFont, null);//计量单位
                s.AddTableCell(table, qm.DicData["AMOUNT"].ToString(), 1, 1, 2, 5, bodyFont, null);//工程数量
                s.AddTableCell(table, qm.DicData["FCCSUMPRICE"].ToString(), 1, 1, 2, 5, bodyFont, null);//金额贰元
                s.AddTableCell(table, "", 1, 1, 1, 5, bodyFont, null);//综合单价
                s.AddTableCell(table, "", 1, 1, 1, 5, bodyFont, null);//合价
                s.AddTableCell(table, "", 1, 1, 1, 5, bodyFont, null);//暂估价
                s.AddTableCell(table, "", 1, 1, 1, 5, bodyFont, null);//合价
                s.AddAlignedTableCell(table, qm.DicData["ENGINEERINGWORK"], 1, 1, 0, 5, bodyFont, ElementTags.ALIGN_LEFT, null);//备注
            }
            // The total row is written only when the report entry asks for it; otherwise the
            // accumulated clfcontent goes unused.
            if (p.ReportTableSum.IsPrint)
            {
                //加合计
                Font sumFont = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                // The caption cell is followed by nine more cells, so the total sits in the same
                // cell position as each row's FCCSUMPRICE value.
                s.AddTableCell(table, "钢筋制安工程费合计", 1, 3, 1, 5, sumFont, null);//钢筋制安工程费合计                               
                s.AddTableCell(table, "", 1, 1, 1, 5, sumFont, null);//其中综合单价合计
                s.AddTableCell(table, "", 1, 1, 1, 5, sumFont, null);//其中综合单价合计
                s.AddTableCell(table, "", 1, 1, 1, 5, sumFont, null);//其中综合单价合计
                // The accumulated FCCSUMPRICE total is shown rounded to two decimals through
                // MathRound.
                s.AddTableCell(table, Alvorio.CreatePdf.WriteCommon.MathRound(clfcontent, 2).ToString(), 1, 1, 2, 5, sumFont, null);//金额合计
                s.AddTableCell(table, "", 1, 1, 1, 5, sumFont, null);//综合单价合计
                s.AddTableCell(table, "", 1, 1, 1, 5, sumFont, null);//合价合计
                s.AddTableCell(table, "", 1, 1, 1, 5, sumFont, null);//暂估价合计
                s.AddTableCell(table, "", 1, 1, 1, 5, sumFont, null);//合价合计
                s.AddTableCell(table, "", 1, 1, 1, 5, sumFont, null);//备注合计
                
            }
            // The table is attached only after all rows are added, so an exception while filling
            // rows leaves the section without a table.
            s.AddElementToSection(table, sec);
            // This requests a page break after the section, so whatever is written next starts on
            // a fresh page.
            sec.NewPage();
        }

        /// <summary>
        /// Writes the chapter for CSF entries as a six-column table (number, name, calculation
        /// base, rate, amount, remark), followed by an engineering-cost subtotal row and an
        /// optional total row.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildRecordChapter(ReportData m, Chapter o, ReportModels.ReportEntry p, PdfWriting.PdfReportWriter s)
        {
            s.SetPageLayout(1);
            Section sec = s.AddSection2(p.ReportChapter, 1, o);
            Paragraph p1 = new Paragraph(p.ReportTitle.Title, s.CreateFont(p.ReportTitle.Font, p.ReportTitle.FontSize, p.ReportTitle.FontStyle, p.ReportTitle.FontColor));
            p1.Alignment = Element.ALIGN_CENTER;
            sec.Add(p1);
            //写表头
            Font headFont = s.CreateFont(p.ReportTableHeader.Font, p.ReportTableHeader.FontSize, p.ReportTableHeader.FontStyle, p.ReportTableHeader.FontColor);
            Font bodyFont = s.CreateFont(p.ReportTableContent.Font, p.ReportTableContent.FontSize, p.ReportTableContent.FontStyle, p.ReportTableContent.FontColor);
            Phrase phrase = new Phrase("分部分项工程项目及工程量清单\r\n\r\n", s.CreateFont("华文中宋", 9, 0, Color.BLACK));
            Chunk chunk = new Chunk(m.Mc + "（" + m.Bh + "）", s.CreateFont("华文中宋", 9, 0, Color.BLACK));
            phrase.Add(chunk);
            sec.Add(phrase);

            //写表头
            float[] headerwidths = { 1f, 4f, 2f, 2f, 2f, 2f };// 六列
            PdfPTable table = s.CreateTable(headerwidths);//表头
            table.HeaderRows = 1;
            s.AddTableCell(table, "序号", 1, 1, 1, 5, headFont, null);//序号
            s.AddTableCell(table, "项目名称", 1, 1, 1, 5, headFont, null);//项目名称
            s.AddTableCell(table, "计算基础", 1, 1, 1, 5, headFont, null);//计算基础
            s.AddTableCell(table, "费率（%）", 1, 1, 1, 5, headFont, null);//费率（%） 
            s.AddTableCell(table, "金额(元)", 1, 1, 1, 5, headFont, null);//金额(元) 
            s.AddTableCell(table, "备注", 1, 1, 1, 5, headFont, null);//备注
            //写正文   
            QingBiaoData qm = null;
            // The CSF entries are materialised into a list first so the loop can index them; an
            // empty list leaves only the subtotal and optional total rows under the header.
            List<QingBiaoData> qlist = m.ListQtxmEx.Where(q => q.QBType == QingBiaoData.QBTYPE.CSF).ToList();
            for (int i = 0; i < qlist.Count(); i++)
            {
                qm = qlist[i];                      
                s.AddTableCell(table, qm.DicData["ORDERNUMBER"], 1, 1, 1, 5, bodyFont, null);//序号
                s.AddAlignedTableCell(table, qm.DicData["CODENUMBER"] + " " + qm.DicData["ENCODING"], 1, 1, 0, 5, bodyFont, ElementTags.ALIGN_LEFT, null);//项目编码
                // PEMARK, ORIGINALUNITPRICE and SUMPRICE are printed as raw strings with no
                // parsing or rounding, unlike the summary chapter.
                s.AddTableCell(table, qm.DicData["PEMARK"], 1, 1, 2, 5, bodyFont, null);//计算基础
                s.AddTableCell(table, qm.DicData["ORIGINALUNITPRICE"], 1, 1, 2, 5, bodyFont, null);//费率                 
                s.AddTableCell(table, qm.DicData["SUMPRICE"], 1, 1, 2, 5, bodyFont, null);//金额           
                s.AddAlignedTableCell(table, qm.DicData["ENGINEERINGWORK"], 1, 1, 0, 5, bodyFont, ElementTags.ALIGN_LEFT, null);//备注
            }
            string gcfxiaoji = "0";
            // When the key is missing, TryGetValue sets the out variable to null and overwrites
            // the "0" it was initialised with. The check below restores "0" in that case, and also
            // when the stored value is empty.
            m.DicData.TryGetValue("GCFEIXIAOJI", out gcfxiaoji);
            if (string.IsNullOrEmpty(gcfxiaoji))
            {
                gcfxiaoji = "0";
            }
            //加上工程费小计
            s.AddTableCell(table, "", 1, 1, 1, 5, bodyFont, null);//序号
            // The subtotal row shows the GCFEIXIAOJI value in the calculation-base column and
            // fixed unit text in the rate and amount columns.
            s.AddTableCell(table, "一、工程费", 1, 1, 1, 5, bodyFont, null);
            s.AddTableCell(table, gcfxiaoji, 1, 1, 2, 5, bodyFont, null);
            s.AddTableCell(table, "元", 1, 1, 1, 5, bodyFont, null);
            s.AddTableCell(table, "元", 1, 1, 1, 5, bodyFont, null);
            s.AddTableCell(table, "", 1, 1, 0, 5, bodyFont, null);//备注
            //写合计
            if (p.ReportTableSum.IsPrint)
            {
                Font sumFont = s.CreateFont(p.ReportTableSum.Font, p.ReportTableSum.FontSize, p.ReportTableSum.FontStyle, p.ReportTableSum.FontColor);
                s.AddTableCell(table, "钢筋制安工程费合计", 1, 2, 1, 5, sumFont, null);
                s.AddTableCell(table, "元", 1, 1, 2, 5, bodyFont, null);
                s.AddTableCell(table, "元", 1, 1, 1, 5, bodyFont, null);
                s.AddTableCell(table, "元", 1, 1, 1, 5, bodyFont, null);
                s.AddTableCell(table, "", 1, 1, 0, 5, bodyFont, null);//备注
            }
            //写入表格
            s.AddElementToSection(table, sec);
            sec.NewPage();
        }
               
    }
}
