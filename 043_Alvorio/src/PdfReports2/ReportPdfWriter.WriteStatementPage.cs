/*
 * Builds three kinds of report pages, each taking a ReportEntry for titles and fonts and a
 * PdfReportWriter helper for fonts, tables, chapters and the writer. Each starts with
 * CreateRptNumber(1). WriteStatementPage adds a section to the chapter it is given. The section
 * gets a centred title, a report-name line and a six-column table of the entries whose source
 * table is "清表", followed by a remaining-quantity row and an optional total row, and then a page
 * break. The two certificate writers add their own chapter to the document, then draw every label
 * and value straight onto the writer's direct content at absolute coordinates between BeginText
 * and EndText. Long strings wrap into fixed-length rows, and later lines are pushed down by
 * running offsets.
 */
using System;
using System.Linq;
using DataBaseInterFace.Model;
using iTextSharp.text.pdf;
using iTextSharp.text;
using Color = Alvorio.CreatePdf.Color;
using PdfWriting;
using ReportModels;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// 报表清单
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteStatementPage(ReportData model, Chapter chapter, ReportEntry ex, PdfReportWriter create)
        {
            create.CreateRptNumber(1);
            // Everything below is added to this section, so the title, name line and table all end
            // up inside the chapter passed in.
            Section nsection = create.AddSection2(ex.ReportChapter, 1, chapter);

            //写标题Title
            Paragraph p = new Paragraph(ex.ReportTitle.Title,
                create.CreateChineseFont(ex.ReportTitle.Font,
                                      ex.ReportTitle.FontSize,
                                      ex.ReportTitle.FontStyle,
                                      ex.ReportTitle.FontColor));
            // In iTextSharp an alignment of 1 centres the paragraph.
            p.Alignment = 1;
            nsection.Add(p);



            //写表头
            Font _newFontTdHeader = create.CreateChineseFont(ex.ReportTableHeader.Font,
                                      ex.ReportTableHeader.FontSize,
                                      ex.ReportTableHeader.FontStyle,
                                      ex.ReportTableHeader.FontColor);

            //写具体内容
            Font _newFontTdContent = create.CreateChineseFont(ex.ReportTableContent.Font,
                                      ex.ReportTableContent.FontSize,
                                      ex.ReportTableContent.FontStyle,
                                      ex.ReportTableContent.FontColor);
            //写报表名称
            if (true)
            {
                // The report-name line uses a fixed 宋体 9pt black font rather than any configured
                // font. For example, Mc "A" and Bh "01" give "报表名称: A(01)".
                Phrase phrase = new Phrase("报表名称: ",
                              create.CreateChineseFont("宋体",
                                                    9,
                                                    0,
                                                    Color.BLACK));
                Chunk chunk = new Chunk(model.Mc + "(" + model.Bh + ")",
                              create.CreateChineseFont("宋体",
                                                    9,
                                                    0,
                                                    Color.BLACK));
                phrase.Add(chunk);
                nsection.Add(phrase);
            }
            // The relative widths total 13, so the name column gets 4/13 of the table width. There
            // are six widths because each header row and data row adds exactly six cells; a
            // different count would shift cells into the wrong columns.
            float[] widths = { 1, 4, 2, 2, 2, 2 };
            PdfPTable cTable = create.CreateTable(widths);

            // With HeaderRows set to 1, iText repeats the first row at the top of every page the
            // table runs onto.
            cTable.HeaderRows = 1;

            #region  表头
            create.AddTableCell(cTable, "序号", 1, 1, 1, 5, _newFontTdHeader);
            create.AddTableCell(cTable, "子项名称", 1, 1, 1, 5,
                                         _newFontTdHeader);
            create.AddTableCell(cTable, "计量单位", 1, 1, 1, 5,
                                         _newFontTdHeader);
            create.AddTableCell(cTable, "工程数量", 1, 1, 1, 5,
                                       _newFontTdHeader);
            create.AddTableCell(cTable, "分部百分比", 1, 1, 1, 5,
                                     _newFontTdHeader);
            create.AddTableCell(cTable, "该分部工程量", 1, 1, 1, 5,
                                    _newFontTdHeader);
            #endregion

            #region 内容 遍历清表数据
            // data only holds the current item of the loop below.
            QingBiaoData data = null;
            // dBfbNT collects the sum of F_要乘的百分比 over all 清表 rows, which later gives the default
            // remaining share.
            decimal dBfbNT = 0;
            // Only entries whose source-table field equals "清表" become rows; all other entries in
            // ListQtxmEx are skipped.
            foreach (var item in model.ListQtxmEx.Where(q => q.DicData[KeyWord_CommonTable.SourceTableName]=="清表"))
            {
                data = item;
                // An empty share counts as 0, while any other non-numeric text makes
                // Convert.ToDecimal throw. Shares of "0.3", "" and "0.25" sum to 0.55.
                dBfbNT += Convert.ToDecimal(data.DicData["F_要乘的百分比"] == "" ? "0" : data.DicData["F_要乘的百分比"]);
                // Within each data row, cells go in column order: the sort-number text built from
                // two fields joined by "-" first, then name, then unit, quantity, share and section
                // quantity.
                create.InsertTableUseChineseFontContent(cTable, data.DicData["F_单个字符排序"] + "-"
                    + data.DicData["F_分部分项名称排序"],
                    1, 1, 0, 5, _newFontTdContent, "1");
                // Name, unit, quantity and share are drawn from the entry's DicData as raw strings
                // with no formatting.
                create.AddTableCell(cTable, data.DicData["F_名称"], 1, 1, 1, 5, _newFontTdContent);
                create.AddTableCell(cTable, data.DicData["F_计量单位"], 1, 1, 2, 5, _newFontTdContent);
                create.AddTableCell(cTable, data.DicData["F_工程数量"], 1, 1, 2, 5, _newFontTdContent);
                create.AddTableCell(cTable, data.DicData["F_要乘的百分比"], 1, 1, 2, 5, _newFontTdContent);
                // The section quantity is added through the same InsertTableUseChineseFontContent
                // call as the sort number, so these two cells differ from the four AddTableCell
                // cells between them.
                create.InsertTableUseChineseFontContent(cTable, data.DicData["F_该分部工程量"], 1, 1, 0, 5, _newFontTdContent, "1");
            }

            //成本工程量，假如清表后的剩余的百分比
            string dSource = "0";
            // TryGetValue replaces the initial "0" whether or not the key exists. A missing key
            // leaves dSource at its default, and the empty check below then applies.
            model.DicData.TryGetValue("sy_xmbfb1", out dSource);
            if (string.IsNullOrEmpty(dSource))
            {
                // When no stored value is available, the remaining share is 1 minus the summed
                // shares. For a sum of 0.55 the cell shows "0.45"; a sum above 1 gives a negative
                // value.
                dSource = (Decimal.One - dBfbNT).ToString();
            }
            //插入剩余工作
            create.AddTableCell(cTable, "", 1, 1, 1, 5, _newFontTdContent);
            // The remaining-work row is also six cells: blank, label, value, then three blanks,
            // which keeps it aligned with the header.
            create.AddTableCell(cTable, "成本工程量", 1, 1, 1, 5, _newFontTdContent);
            create.AddTableCell(cTable, dSource, 1, 1, 2, 5, _newFontTdContent);
            create.AddTableCell(cTable, "", 1, 1, 1, 5, _newFontTdContent);
            create.AddTableCell(cTable, "", 1, 1, 1, 5, _newFontTdContent);
            create.AddTableCell(cTable, "", 1, 1, 0, 5, _newFontTdContent);

            // The total row is written only when the report entry enables it. Only the "合计" label
            // uses the sum font, and the cells after it are blank.
            if (ex.ReportTableSum.IsPrint)
            {
                Font _sumfontFontTdContent = create.CreateChineseFont(ex.ReportTableSum.Font,
                                     ex.ReportTableSum.FontSize,
                                     ex.ReportTableSum.FontStyle,
                                     ex.ReportTableSum.FontColor);



                create.AddTableCell(cTable, "合计", 1, 2, 1, 5, _sumfontFontTdContent);
                create.AddTableCell(cTable, "", 1, 1, 2, 5, _newFontTdContent);
                create.AddTableCell(cTable, "", 1, 1, 1, 5, _newFontTdContent);
                create.AddTableCell(cTable, "", 1, 1, 1, 5, _newFontTdContent);
                create.AddTableCell(cTable, "", 1, 1, 0, 5, _newFontTdContent);
            }
            #endregion
            // The table is added to the section only after every row is in place.
            create.AddElementToSection(cTable, nsection);
            //让新的从新的页开始
            nsection.NewPage();
        }

        #region 非离散型封面的
        /// <summary>
        /// 工程证书封面
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteCoverPage8(XmData m, ReportEntry r, PdfReportWriter c)
        {
            c.CreateRptNumber(1);
            // The chapter is created and added to the PdfDocument here. The direct-content text
            // below therefore goes onto the document's current page after that chapter.
            Chapter gczsChapter = c.CreateChapter(r.ReportChapter, true);
            c.PdfDocument.Add(gczsChapter);
            // DirectContent takes absolute coordinates with the origin at the bottom-left, so
            // PageSize.Height - 130 is 130 points below the top edge.
            PdfContentByte cb = c.Writer.DirectContent;

            ///写标题
            cb.BeginText();
            // Long strings are cut into rows of this many characters.
            int single_lenth = 25;
            var j = 0;
            int _CurrentPoint_Y = 800 - j;
            cb.SetFontAndSize(c.LoadBaseFont(), (float)r.ReportTitle.FontSize);
            // Alignment 1 centres the title on half the page width. The value 0 used in later
            // calls left-aligns text at the given x.
            cb.ShowTextAligned(1, r.ReportTitle.Title, c.PdfDocument.PageSize.Width / 2, _CurrentPoint_Y, 0);

            cb.SetFontAndSize(c.LoadBaseFont(), 16);
            var titlestr = m.Ztbxx.DicData["jsdw"];
            // A builder name under 25 characters fits on one line. A longer one is split into
            // halves, the second half goes 20 points lower, and j becomes 20 so every later line
            // moves down too. A 30-character name gives two lines of 15.
            if (titlestr.Length < 25)
            {
                cb.ShowTextAligned(0, "建设单位:", 50, c.PdfDocument.PageSize.Height - 130, 0);
                // Values sit a few points above their label's baseline, at x 130 against the
                // label's x 50.
                cb.ShowTextAligned(0, titlestr, 130, c.PdfDocument.PageSize.Height - 127, 0);
            }
            else
            {
                cb.ShowTextAligned(0, "建设单位:", 50, c.PdfDocument.PageSize.Height - 130, 0);
                cb.ShowTextAligned(0, titlestr.Substring(0, titlestr.Length / 2), 130, c.PdfDocument.PageSize.Height - 128, 0);
                j = 20;
                // Full-width spaces fill the label column on the continuation line.
                cb.ShowTextAligned(0, "　　　　",
                                       50, c.PdfDocument.PageSize.Height - 130 - j,
                                       0);
                cb.ShowTextAligned(0,
                                       titlestr.Substring(titlestr.Length / 2),
                                       130,
                                       c.PdfDocument.PageSize.Height - 128 - j,
                                       0);

            }
            titlestr = m.Xmxx.Mc;
            // row_num is the ceiling of Length / 25. For example, 60 characters give 3 rows (25,
            // 25, 10), 50 give 2 rows of 25, and an empty name gives 0 rows and no "施工方:" label.
            int row_num = titlestr.Length % single_lenth == 0 ? titlestr.Length / single_lenth : titlestr.Length / single_lenth + 1;
            for (int i = 0; i < row_num; i++)
            {
                string temp = "";
                if (i == row_num - 1)
                {
                    temp = titlestr.Substring(i * single_lenth, titlestr.Length % single_lenth != 0 ? titlestr.Length % single_lenth : single_lenth);
                    // Every row, including the first, adds 20 to j. The first row already lands 20
                    // points below the base, and j afterwards carries the full height into the
                    // lines that follow.
                    j += 20;
                }
                else
                {
                    temp = titlestr.Substring(i * single_lenth, single_lenth);
                    j += 20;
                }
                if (i == 0)
                {
                    // Only the first row gets the label; continuation rows get a blank
                    // placeholder.
                    cb.ShowTextAligned(0, "施工方:", 50, c.PdfDocument.PageSize.Height - 160 - j, 0);
                }
                else
                {
                    cb.ShowTextAligned(0, "　　　　", 50, c.PdfDocument.PageSize.Height - 160 - j, 0);
                }
                cb.ShowTextAligned(0, temp, 130, c.PdfDocument.PageSize.Height - 158 - j, 0);
            }

            titlestr = m.Ztbxx.DicData["jldw"];
            cb.ShowTextAligned(0, "监理方:", 50, c.PdfDocument.PageSize.Height - 190 - j, 0);
            cb.ShowTextAligned(0, titlestr, 180, c.PdfDocument.PageSize.Height - 188 - j, 0);
            cb.ShowTextAligned(0, "总价$:", 50, c.PdfDocument.PageSize.Height - 210 - j, 0);
            // The decimal parsed from titlestr is formatted by MoneyChange; text that is not a
            // number makes Convert.ToDecimal throw.
            titlestr = Alvorio.CreatePdf.WriteCommon.MoneyChange(Convert.ToDecimal(titlestr));
            cb.ShowTextAligned(0, titlestr, 180, c.PdfDocument.PageSize.Height - 208 - j, 0);
            titlestr = m.Ztbxx.DicData["jckszt"];
            // This uses the same half-split as the builder name, but j is increased rather than
            // set, so both extra lines add up.
            if (titlestr.Length < 25)
            {

                cb.ShowTextAligned(0, "开竣工状态:", 50, c.PdfDocument.PageSize.Height - 330 - j, 0);
                cb.ShowTextAligned(0, titlestr, 180, c.PdfDocument.PageSize.Height - 328 - j, 0);

            }
            else
            {
                cb.ShowTextAligned(0, "开竣工状态:", 50, c.PdfDocument.PageSize.Height - 330 - j, 0);
                cb.ShowTextAligned(0, titlestr.Substring(0, titlestr.Length / 2), 180, c.PdfDocument.PageSize.Height - 328 - j, 0);
                j += 20;
                cb.ShowTextAligned(0, "　　　　　　", 50, c.PdfDocument.PageSize.Height - 330 - j, 0);
                cb.ShowTextAligned(0, titlestr.Substring(titlestr.Length / 2), 180, c.PdfDocument.PageSize.Height - 328 - j, 0);
            }
            titlestr = m.Ztbxx.DicData["djgcdysl"];
            cb.ShowTextAligned(0, "单价工程", 50, c.PdfDocument.PageSize.Height - 450 - j, 0);
            cb.ShowTextAligned(0, "　　　　", 50, c.PdfDocument.PageSize.Height - 470 - j, 0);
            cb.ShowTextAligned(0, titlestr, 180, c.PdfDocument.PageSize.Height - 468 - j, 0);

            titlestr = m.Ztbxx.DicData["create_time"];
            // An empty create_time leaves the date blank after the label. Any other value is
            // parsed and shown as yyyy-MM-dd, and text that cannot be parsed throws.
            if (titlestr != "")
            {
                titlestr = System.Convert.ToDateTime(titlestr).ToString("yyyy-MM-dd");
            }
            var tq = "证书编发日期：" + titlestr;
            cb.ShowTextAligned(0, tq, 50, c.PdfDocument.PageSize.Height - 710 - j, 0);

            // The seal labels use 10pt and start 20 points left of the page centre, shifted down
            // by the same j as the fields.
            cb.SetFontAndSize(c.LoadBaseFont(), 10);
            cb.ShowTextAligned(0, "建设单位（章）:", c.PdfDocument.PageSize.Width / 2 - 20, c.PdfDocument.PageSize.Height - 350 - j, 0);
            cb.ShowTextAligned(0, "施工单位（章）:", c.PdfDocument.PageSize.Width / 2 - 20, c.PdfDocument.PageSize.Height - 490 - j, 0);

            // Every ShowTextAligned call above must fall between BeginText and this EndText.
            cb.EndText();
        }
        #endregion

        #region 带下划线的封面
        /// <summary>
        /// 工程证书封面（带下划线）
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WriteDetailPage2(XmData m, ReportEntry r, PdfReportWriter c)
        {
            c.CreateRptNumber(1);
            Chapter gczsChapter = c.CreateChapter(r.ReportChapter, true);
            c.PdfDocument.Add(gczsChapter);
            PdfContentByte cb = c.Writer.DirectContent;

            cb.BeginText();
            //写项目名称
            cb.SetFontAndSize(c.LoadBaseFont(), 18);
            string titlestr = m.Xmxx.Mc;
            int single_lenth = 25;
            int j = 0;
            // The project name wraps at 25 characters in 18pt. Each row is drawn at the same point
            // as an underline string of 50 underscores, and rows are spaced 30 points apart.
            int row_num = titlestr.Length % single_lenth == 0 ? titlestr.Length / single_lenth : titlestr.Length / single_lenth + 1;
            string line = "".PadLeft(single_lenth * 2, '_');
            int jsdwHeight, xmmcHeight;
            for (int i = 0; i < row_num; i++)
            {
                string temp = "";
                if (i == row_num - 1)
                {
                    temp = titlestr.Substring(i * single_lenth, titlestr.Length % single_lenth != 0 ? titlestr.Length % single_lenth : single_lenth);
                    line = Resources.NativeCryptoHelper.DecryptPayloadText(14446) + line + Resources.NativeCryptoHelper.DecryptPayloadText(14458);
                }
                else
                {
                    temp = titlestr.Substring(i * single_lenth, single_lenth);
                    // Only rows before the last add 20 to j. A one-row name leaves j at 0, while a
                    // 60-character name (3 rows) gives j = 40, which pushes the title and all
                    // later fields down.
                    j += 20;
                }
                cb.ShowTextAligned(1, temp, c.PdfDocument.PageSize.Width / 2 + 18, c.PdfDocument.PageSize.Height - 50 - i * 30, 0);
                cb.ShowTextAligned(1, line, c.PdfDocument.PageSize.Width / 2 + 18, c.PdfDocument.PageSize.Height - 50 - i * 30, 0);
            }

            //写标题
            single_lenth = 25;
            cb.SetFontAndSize(c.LoadBaseFont(), 23);
            // The configured title size replaces the 23 set just above, so the title is shown at
            // ReportTitle.FontSize.
            cb.SetFontAndSize(c.LoadBaseFont(), (float)r.ReportTitle.FontSize);
            cb.ShowTextAligned(1, r.ReportTitle.Title, c.PdfDocument.PageSize.Width / 2, c.PdfDocument.PageSize.Height - 120 - j, 0);

            //建设单位
            cb.SetFontAndSize(c.LoadBaseFont(), 16);
            titlestr = m.Ztbxx.DicData["jsdw"];
            jsdwHeight = 0;
            cb.ShowTextAligned(0, "建设单位:", 50, c.PdfDocument.PageSize.Height - 160 - j, 0);
            single_lenth = 26;
            row_num = titlestr.Length % single_lenth == 0 ? titlestr.Length / single_lenth : titlestr.Length / single_lenth + 1;
            line = "".PadLeft(single_lenth * 2, '_');
            for (int i = 0; i < row_num; i++)
            {
                string temp = "";
                if (i == row_num - 1)
                {
                    temp = titlestr.Substring(i * single_lenth, titlestr.Length % single_lenth != 0 ? titlestr.Length % single_lenth : single_lenth);
                }
                else
                {
                    temp = titlestr.Substring(i * single_lenth, single_lenth);
                    // jsdwHeight grows by 20 for each non-last row. Every later field subtracts
                    // it, so a two-row builder name moves everything below down 20 points.
                    jsdwHeight += 20;
                }
                cb.ShowTextAligned(0, temp, 130, c.PdfDocument.PageSize.Height - 158 - i * 20 - j, 0);
                cb.ShowTextAligned(0, line, 130, c.PdfDocument.PageSize.Height - 160 - i * 20 - j, 0);
            }

            //施工方
            titlestr = m.Xmxx.Mc;
            xmmcHeight = 0;
            // The 施工方 field is placed after the builder rows by subtracting j and jsdwHeight.
            cb.ShowTextAligned(0, "施工方:", 50, c.PdfDocument.PageSize.Height - 190 - j - jsdwHeight, 0);
            // single_lenth is still 26 here, so the project name wraps the same way as the builder
            // name, and xmmcHeight adds a second running offset.
            row_num = titlestr.Length % single_lenth == 0 ? titlestr.Length / single_lenth : titlestr.Length / single_lenth + 1;
            line = "".PadLeft(single_lenth * 2, '_');
            for (int i = 0; i < row_num; i++)
            {
                string temp = "";
                if (i == row_num - 1)
                {
                    temp = titlestr.Substring(i * single_lenth, titlestr.Length % single_lenth != 0 ? titlestr.Length % single_lenth : single_lenth);
                }
                else
                {
                    temp = titlestr.Substring(i * single_lenth, single_lenth);
                    xmmcHeight += 20;
                }
                cb.ShowTextAligned(0, temp, 130, c.PdfDocument.PageSize.Height - 188 - i * 20 - j - jsdwHeight, 0);
                cb.ShowTextAligned(0, line, 130, c.PdfDocument.PageSize.Height - 190 - i * 20 - j - jsdwHeight, 0);
            }

            //监理方及总价
            titlestr = m.Ztbxx.DicData["jldw"];
            // From here on, each y position subtracts all three offsets so nothing overlaps the
            // wrapped fields above.
            cb.ShowTextAligned(0, "监理方:", 50, c.PdfDocument.PageSize.Height - 220 - j - jsdwHeight - xmmcHeight, 0);
            cb.ShowTextAligned(0, titlestr, 180, c.PdfDocument.PageSize.Height - 218 - j - jsdwHeight - xmmcHeight, 0);
            cb.ShowTextAligned(0, "总价$:", 50, c.PdfDocument.PageSize.Height - 240 - j - jsdwHeight - xmmcHeight, 0);
            titlestr = Alvorio.CreatePdf.WriteCommon.MoneyChange(Convert.ToDecimal(titlestr));
            // Money text over 20 characters is split in halves. j grows by 20 so the lines below
            // the split clear the second half.
            if (titlestr.Length <= 20)
            {
                cb.ShowTextAligned(0, titlestr, 180, c.PdfDocument.PageSize.Height - 238 - j - jsdwHeight - xmmcHeight, 0);
            }
            else
            {
                cb.ShowTextAligned(0, titlestr.Substring(0, titlestr.Length / 2), 180, c.PdfDocument.PageSize.Height - 238 - j - jsdwHeight - xmmcHeight, 0);
                j += 20;
                cb.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(35628), 50, c.PdfDocument.PageSize.Height - 240 - j - jsdwHeight - xmmcHeight, 0);
                cb.ShowTextAligned(0, titlestr.Substring(titlestr.Length / 2), 180, c.PdfDocument.PageSize.Height - 238 - j - jsdwHeight - xmmcHeight, 0);
            }

            //开竣工状态
            titlestr = m.Ztbxx.DicData["jckszt"];
            cb.ShowTextAligned(0, "开竣工状态:", 50, c.PdfDocument.PageSize.Height - 330 - j - jsdwHeight - xmmcHeight, 0);
            // The wrap length goes back to 25 for the remaining fields.
            single_lenth = 25;
            row_num = titlestr.Length % single_lenth == 0 ? titlestr.Length / single_lenth : titlestr.Length / single_lenth + 1;
            for (int i = 0; i < row_num; i++)
            {
                string temp = "";
                if (i == row_num - 1)
                {
                    temp = titlestr.Substring(i * single_lenth, titlestr.Length % single_lenth != 0 ? titlestr.Length % single_lenth : single_lenth);
                }
                else
                {
                    temp = titlestr.Substring(i * single_lenth, single_lenth);
                }
                // The first row is raised by (row_num - 1) * 20, so the last row always lands 2
                // points above the label baseline and the text grows upward. For 3 rows the rows
                // sit at Height-288, -308 and -328, before offsets. These rows add nothing to j,
                // so fields below stay put.
                cb.ShowTextAligned(0, temp, 140, c.PdfDocument.PageSize.Height - 328 + (row_num - 1) * 20 - i * 20 - j - jsdwHeight - xmmcHeight, 0);
            }

            //单价工程
            titlestr = m.Ztbxx.DicData["djgcdysl"];
            cb.ShowTextAligned(0, "单价工程", 50, c.PdfDocument.PageSize.Height - 420 - j - jsdwHeight - xmmcHeight, 0);
            cb.ShowTextAligned(0, "　　　　", 50, c.PdfDocument.PageSize.Height - 440 - j - jsdwHeight - xmmcHeight, 0);
            row_num = titlestr.Length % single_lenth == 0 ? titlestr.Length / single_lenth : titlestr.Length / single_lenth + 1;
            for (int i = 0; i < row_num; i++)
            {
                string temp = "";
                if (i == row_num - 1)
                {
                    temp = titlestr.Substring(i * single_lenth, titlestr.Length % single_lenth != 0 ? titlestr.Length % single_lenth : single_lenth);
                }
                else
                {
                    temp = titlestr.Substring(i * single_lenth, single_lenth);
                }
                // Same upward-growing layout as the status field, ending just above the 单价工程 label
                // line.
                cb.ShowTextAligned(0, temp, 140, c.PdfDocument.PageSize.Height - 438 + (row_num - 1) * 20 - i * 20 - j - jsdwHeight - xmmcHeight, 0);
            }

            titlestr = m.Ztbxx.DicData[Resources.NativeCryptoHelper.DecryptPayloadText(33434)];
            cb.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(34640), 50, c.PdfDocument.PageSize.Height - 530 - j - jsdwHeight - xmmcHeight, 0);
            row_num = titlestr.Length % single_lenth == 0 ? titlestr.Length / single_lenth : titlestr.Length / single_lenth + 1;
            for (int i = 0; i < row_num; i++)
            {
                string temp = "";
                if (i == row_num - 1)
                {
                    temp = titlestr.Substring(i * single_lenth, titlestr.Length % single_lenth != 0 ? titlestr.Length % single_lenth : single_lenth);
                }
                else
                {
                    temp = titlestr.Substring(i * single_lenth, single_lenth);
                }
                // Same upward-growing layout, anchored 528 points below the top and shifted by the
                // same offsets.
                cb.ShowTextAligned(0, temp, 140, c.PdfDocument.PageSize.Height - 528 + (row_num - 1) * 20 - i * 20 - j - jsdwHeight - xmmcHeight, 0);
            }

            //盖章处
            cb.SetFontAndSize(c.LoadBaseFont(), 10);
            // The three seal labels sit 100 points apart, at 350, 450 and 550 below the top plus
            // all offsets, at 10pt.
            cb.ShowTextAligned(0, "建设单位（章）:", c.PdfDocument.PageSize.Width / 2 - 20, c.PdfDocument.PageSize.Height - 350 - j - jsdwHeight - xmmcHeight, 0);
            cb.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(20498), c.PdfDocument.PageSize.Width / 2 - 20, c.PdfDocument.PageSize.Height - 450 - j - jsdwHeight - xmmcHeight, 0);
            cb.ShowTextAligned(0, Resources.NativeCryptoHelper.DecryptPayloadText(38368), c.PdfDocument.PageSize.Width / 2 - 20, c.PdfDocument.PageSize.Height - 550 - j - jsdwHeight - xmmcHeight, 0);
            // This closes the text block opened at BeginText; all drawing on this page happens
            // between the two calls.
            cb.EndText();
        }
        #endregion
    }
}
