/*
 * Builds report pages in an iTextSharp PDF through a shared PdfBuilder, in two styles. The four
 * Add…Section methods fetch a List<ReportRecord> through ReportRenderer.InvokeDataDefinedMethod
 * and flow paragraphs into a level-1 Section under the caller's Chapter, handing the table body of
 * each record to ReportRenderer.RenderSection. The four Draw… methods open a chapter and then
 * place text at absolute coordinates on PdfContentByte.DirectContent. A running offset, yushu,
 * pushes every later line down by the height the wrapped project name used. Each method starts
 * with writeCommon.CreatePage(1) and ends with a page break or EndText, so the methods can be
 * called one after another against the same builder.
 */
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ReportRendering;
using System;
using System.Collections.Generic;

namespace PdfReportGeneration
{
  internal partial class PdfReportWriter
    {
        #region 总平图纸
      /// <summary>
      /// Writes one block per record: a centred value from the 图号 key, a "图名:" line, the rendered
      /// table body, then the 比例 and 图幅 values. MethodImplOptions.NoInlining keeps the JIT from
      /// inlining this method into its callers. The same attribute is on every method below.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static void AddRecordSection(ReportSourceData dwgcObj, Chapter p, ReportBlock Mode, PdfBuilder writeCommon)
      {
          // InvokeDataDefinedMethod must return a List<ReportRecord>. With any other result, the
          // as-cast yields null and the foreach below throws. An empty list produces only the
          // title and the trailing page break.
          List<ReportRecord> zpmzList = ReportRenderer.InvokeDataDefinedMethod(dwgcObj, Mode) as List<ReportRecord>;
          writeCommon.CreatePage(1);
          // The section is created at depth 1 under the caller's chapter p. Every paragraph below
          // is added to this section, not to the document directly.
          Section section = writeCommon.NewChaper(Mode.ReportChapter, 1, p);
          Paragraph phraseTitle = new Paragraph(Mode.ReportTitle.Title,
              writeCommon.SetCustomFont(Mode.ReportTitle.Font, Mode.ReportTitle.FontSize, Mode.ReportTitle.FontStyle, Mode.ReportTitle.FontColor));
          // An Alignment of 1 is iText's Element.ALIGN_CENTER. 2, used further down, is
          // ALIGN_RIGHT.
          phraseTitle.Alignment = 1;
          section.Add(phraseTitle);
          Font fonttjwz = writeCommon.SetCustomFont(Mode.ReportSmallTitle.Font, Mode.ReportSmallTitle.FontSize, Mode.ReportSmallTitle.FontStyle, Mode.ReportSmallTitle.FontColor);
          Font fontz = writeCommon.SetCustomFont(Mode.ReportTableHeader.Font, Mode.ReportTableHeader.FontSize, Mode.ReportTableHeader.FontStyle, Mode.ReportTableHeader.FontColor);
          Font content = writeCommon.SetCustomFont(Mode.ReportTableContent.Font, Mode.ReportTableContent.FontSize, Mode.ReportTableContent.FontStyle, Mode.ReportTableContent.FontColor);
          // HPData is indexed with no ContainsKey check, so each record must carry the 图号, 图名, 比例
          // and 图幅 keys.
          foreach (ReportRecord item in zpmzList)
          {
              phraseTitle = new Paragraph(item.HPData[DwgcDataBase.图号], fonttjwz);
              phraseTitle.Alignment = 1;
              section.Add(phraseTitle);
              Phrase phraseNeiesheji = new Phrase("图名:", fonttjwz);
              Chunk chunkNeiesheji = new Chunk(item.HPData[DwgcDataBase.图名], fonttjwz);
              phraseNeiesheji.Add(chunkNeiesheji);
              section.Add(phraseNeiesheji);
              // RenderSection draws this record's table into the same section between the name
              // line and the scale line. Moving it changes where the table sits in each block.
              ReportRenderer.RenderSection(Mode, writeCommon, item, section);
              section.Add(new Paragraph("比例：" + item.HPData[DwgcDataBase.比例].ToString(), fonttjwz));
              section.Add(new Paragraph(item.HPData[DwgcDataBase.图幅], fonttjwz));
          }
          // There is one page break after all records, so consecutive records flow together on
          // shared pages.
          section.NewPage();
      }

      /// <summary>
      /// Same layout as AddRecordSection, except that the 图号 value has "）" appended before it is
      /// centred. The table-header and table-content fonts are built here but not kept.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static void AddPrefixedRecordSection(ReportSourceData dwgcObj, Chapter p, ReportBlock Mode, PdfBuilder writeCommon)
      {
          List<ReportRecord> recordList = ReportRenderer.InvokeDataDefinedMethod(dwgcObj, Mode) as List<ReportRecord>;
          writeCommon.CreatePage(1);
          Section section = writeCommon.NewChaper(Mode.ReportChapter, 1, p);
          Paragraph phraseTitle = new Paragraph(Mode.ReportTitle.Title,
              writeCommon.SetCustomFont(Mode.ReportTitle.Font, Mode.ReportTitle.FontSize, Mode.ReportTitle.FontStyle, Mode.ReportTitle.FontColor));
          phraseTitle.Alignment = 1;
          section.Add(phraseTitle);
          Font recordFont = writeCommon.SetCustomFont(Mode.ReportSmallTitle.Font, Mode.ReportSmallTitle.FontSize, Mode.ReportSmallTitle.FontStyle, Mode.ReportSmallTitle.FontColor);
          writeCommon.SetCustomFont(Mode.ReportTableHeader.Font, Mode.ReportTableHeader.FontSize, Mode.ReportTableHeader.FontStyle, Mode.ReportTableHeader.FontColor);
          writeCommon.SetCustomFont(Mode.ReportTableContent.Font, Mode.ReportTableContent.FontSize, Mode.ReportTableContent.FontStyle, Mode.ReportTableContent.FontColor);
          foreach (ReportRecord record in recordList)
          {
              // Example: a 图号 value of "A1" prints as "A1）".
              Paragraph numberTitle = new Paragraph(record.HPData[DwgcDataBase.图号] + "）", recordFont);
              numberTitle.Alignment = 1;
              section.Add(numberTitle);
              Phrase namePhrase = new Phrase("图名:", recordFont);
              namePhrase.Add(new Chunk(record.HPData[DwgcDataBase.图名], recordFont));
              section.Add(namePhrase);
              ReportRenderer.RenderSection(Mode, writeCommon, record, section);
              section.Add(new Paragraph("比例：" + record.HPData[DwgcDataBase.比例], recordFont));
              section.Add(new Paragraph(record.HPData[DwgcDataBase.图幅], recordFont));
          }
          // As in AddRecordSection, one page break closes the whole list rather than one per
          // record.
          section.NewPage();
      }

      /// <summary>
      /// For each record, prints the value from the project's Xmxx.DicData under the 接收单位 key and
      /// Xmxx.Mc, each framed by empty paragraphs, then the rendered table. The section title is
      /// printed once, above all records.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static void AddDetailSection(XmData xmDataObj, ReportSourceData dwgcObj, Chapter p, ReportBlock Mode, PdfBuilder writeCommon)
      {
          List<ReportRecord> recordList = ReportRenderer.InvokeDataDefinedMethod(dwgcObj, Mode) as List<ReportRecord>;
          writeCommon.CreatePage(1);
          Section section = writeCommon.NewChaper(Mode.ReportChapter, 1, p);
          Paragraph sectionTitle = new Paragraph(Mode.ReportTitle.Title,
              writeCommon.SetCustomFont(Mode.ReportTitle.Font, Mode.ReportTitle.FontSize, Mode.ReportTitle.FontStyle, Mode.ReportTitle.FontColor));
          sectionTitle.Alignment = 1;
          section.Add(sectionTitle);
          Font detailFont = writeCommon.SetCustomFont(Mode.ReportSmallTitle.Font, Mode.ReportSmallTitle.FontSize, Mode.ReportSmallTitle.FontStyle, Mode.ReportSmallTitle.FontColor);
          writeCommon.SetCustomFont(Mode.ReportTableHeader.Font, Mode.ReportTableHeader.FontSize, Mode.ReportTableHeader.FontStyle, Mode.ReportTableHeader.FontColor);
          writeCommon.SetCustomFont(Mode.ReportTableContent.Font, Mode.ReportTableContent.FontSize, Mode.ReportTableContent.FontStyle, Mode.ReportTableContent.FontColor);
          // The two header lines repeat for every record, so a list of three records prints them
          // three times within the same section.
          foreach (ReportRecord record in recordList)
          {
              // An empty Paragraph in the small-title font serves as a blank spacer line before
              // and after the two header lines.
              section.Add(new Paragraph("", detailFont));
              section.Add(new Paragraph("建设项目名称：" + xmDataObj.Xmxx.DicData[DwgcDataBase.接收单位], detailFont));
              section.Add(new Paragraph("项目代码：" + xmDataObj.Xmxx.Mc, detailFont));
              section.Add(new Paragraph("", detailFont));
              ReportRenderer.RenderSection(Mode, writeCommon, record, section);
          }
          section.NewPage();
      }

      /// <summary>
      /// Like AddDetailSection, but each record gets its own centred title and its own page, with
      /// the 图号 value right-aligned beneath the table. Unlike the earlier methods, HPData is
      /// null-checked and key-checked before use.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      public static void AddTitledDetailSection(XmData xmDataObj, ReportSourceData dwgcObj, Chapter p, ReportBlock Mode, PdfBuilder writeCommon)
      {

          List<ReportRecord> zpmzList = ReportRenderer.InvokeDataDefinedMethod(dwgcObj, Mode) as List<ReportRecord>;
          writeCommon.CreatePage(1);
          //"建筑总平面图"
          Section section = writeCommon.NewChaper(Mode.ReportChapter, 1, p);
          Font fontz = writeCommon.SetCustomFont(Mode.ReportSmallTitle.Font, Mode.ReportSmallTitle.FontSize, Mode.ReportSmallTitle.FontStyle, Mode.ReportSmallTitle.FontColor);
          Font fonttjwz = writeCommon.SetCustomFont(Mode.ReportTableHeader.Font, Mode.ReportTableHeader.FontSize, Mode.ReportTableHeader.FontStyle, Mode.ReportTableHeader.FontColor);
          Font content = writeCommon.SetCustomFont(Mode.ReportTableContent.Font, Mode.ReportTableContent.FontSize, Mode.ReportTableContent.FontStyle, Mode.ReportTableContent.FontColor);
          // The title font comes from Mode.ReportTitle and is rebuilt per record inside the loop.
          // The three fonts above come from the small-title, table-header and table-content
          // settings.
          foreach (ReportRecord item in zpmzList)
          {
              string chapterTitle = Mode.ReportTitle.Title;
              // When HPData has the 图名标题 key, its value is prefixed to the configured title.
              // Example: "X" and a title "Y" give "XY". Otherwise the configured title is used
              // alone.
              if (item.HPData != null && item.HPData.ContainsKey(DwgcDataBase.图名标题))
              {
                  chapterTitle = item.HPData[DwgcDataBase.图名标题] + Mode.ReportTitle.Title;
              }
              Paragraph phraseTitle = new Paragraph(chapterTitle,
                 writeCommon.SetCustomFont(Mode.ReportTitle.Font, Mode.ReportTitle.FontSize, Mode.ReportTitle.FontStyle, Mode.ReportTitle.FontColor));
              phraseTitle.Alignment = 1;
              section.Add(phraseTitle);
              section.Add(new Paragraph("", fontz));
              section.Add(new Paragraph("建设项目名称：" + xmDataObj.Xmxx.DicData[DwgcDataBase.接收单位], fontz));
              section.Add(new Paragraph("项目代码：" + xmDataObj.Xmxx.Mc, fontz));
              section.Add(new Paragraph("", fontz));
              ReportRenderer.RenderSection(Mode, writeCommon, item, section);
              // The 图号 line is printed only when that key exists. With a null HPData, both
              // optional parts are skipped and only the fixed lines and the table appear.
              if (item.HPData != null && item.HPData.ContainsKey(DwgcDataBase.图号))
              {
                  Paragraph phraseHao = new Paragraph("" + item.HPData[DwgcDataBase.图号], fontz);
                  // 2 is right alignment, which sets this line apart from the centred title.
                  phraseHao.Alignment = 2;
                  section.Add(phraseHao);
              }
              // The break is inside the loop, so each record starts on a new page. There is no
              // break after the final record beyond the one this line adds.
              section.NewPage();
          }
      }

      #endregion

        /// <summary>
        /// Draws a fixed-layout cover entirely with absolute text. It wraps Xmxx.Mc into lines of
        /// 18 characters, then places the title, the 接收单位 value, the 填写代码 value, the 建设单位 value and
        /// a formatted 批准日期 value. Labels sit at fixed points and every later y is lowered by
        /// yushu.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DrawCoverPage(XmData xmDataObj, ReportBlock Mode, PdfBuilder writeCommon)
        {
            writeCommon.CreatePage(1);
            // The chapter is added to the document before any DirectContent drawing. The absolute
            // text below is then placed on the page that chapter occupies.
            Chapter chapter = writeCommon.NewChapter(Mode.ReportChapter, true);
            writeCommon.mDocument.Add(chapter);

            // DirectContent coordinates are in points from the page's bottom-left corner and
            // ignore the document's flowing layout. All text operations must sit between BeginText
            // and EndText.
            PdfContentByte cb = writeCommon.writer.DirectContent;
          
            cb.BeginText();

            // The Song font is recreated at each size change. Every following ShowTextAligned call
            // uses the most recent SetFontAndSize.
            cb.SetFontAndSize(writeCommon.CreateSongFont(), 23);
            string xmMc = xmDataObj.Xmxx.Mc;//项目名称
            int charNum = 18;//一行多少个字符
            int yushu = 0;//符号个数和余数
            // number is the ceiling of Length / charNum. Example: a 40-character name gives 40 /
            // 18 = 2 with a remainder of 4, so number is 3. An empty name gives 0 and skips the
            // loop.
            int number = xmMc.Length % charNum == 0 ? xmMc.Length / charNum : xmMc.Length / charNum + 1;
            // This is a line of 36 underscores, drawn 2 points below each name line as an
            // underline.
            string printStr = "".PadLeft(charNum * 2, '_');
            for (int i = 0; i < number; i++)
            {
                string str1 = "";
                // The last line takes the remainder, or a full charNum when the length divides
                // evenly. Example: 40 characters give lines of 18, 18 and 4 starting at 0, 18 and
                // 36. Only on the last line is the underline wrapped in full-width parentheses,
                // and it is wrapped only once.
                if (i == number - 1)
                {
                    str1 = xmMc.Substring(i * charNum, xmMc.Length % charNum != 0 ? xmMc.Length % charNum : charNum);
                    printStr = "（" + printStr + "）";
                }
                else
                {
                    str1 = xmMc.Substring(i * charNum, charNum);
                    // yushu grows by 10 for each line except the last. With 3 lines it ends at 20,
                    // so the title drops from 610 to 590.
                    yushu += 10;
                }
                // The name lines step down 40 points each from 762: 762, 722, 682 for three lines.
                // They are centred 18 points left of the page's middle.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str1, writeCommon.mDocument.PageSize.Width / 2 - 18, 762 - i * 40, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, printStr, writeCommon.mDocument.PageSize.Width / 2 - 18, 760 - i * 40, 0);
            }


            cb.SetFontAndSize(writeCommon.CreateSongFont(), Mode.ReportTitle.FontSize);
            // From here on, every y is a fixed baseline minus yushu, so a longer project name
            // shifts the whole lower page down together.
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, Mode.ReportTitle.Title, writeCommon.mDocument.PageSize.Width / 2 + 18, 610 - yushu, 0);

            cb.SetFontAndSize(writeCommon.CreateSongFont(), 12);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "发   文   机   关", writeCommon.mDocument.PageSize.Width / 2 - 18, 550 - yushu, 0);
            xmMc = xmDataObj.Xmxx.DicData[DwgcDataBase.接收单位];
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, xmMc, writeCommon.mDocument.PageSize.Left + 325, 552 - yushu, 0);

            cb.SetFontAndSize(writeCommon.CreateSongFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT,"许        可        证        编        号", writeCommon.mDocument.PageSize.Left + 35, 460 - yushu, 0);
            xmMc = xmDataObj.Ztbxx.DicData[DwgcDataBase.填写代码];//许可证编号
            // Up to 10 characters fit on one line at 462 - yushu. Longer values are split after
            // character 10, with the head printed 20 points higher. Example: 14 characters give 10
            // at 482 and 4 at 462.
            if (xmMc.Length <= 10)
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc, writeCommon.mDocument.PageSize.Left + 150, 462 - yushu, 0);
            }
            else
            {
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc.Substring(0,10), writeCommon.mDocument.PageSize.Left + 150, 482 - yushu, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc.Substring(10), writeCommon.mDocument.PageSize.Left + 150, 462 - yushu, 0);
              }

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "用    地    单    位", writeCommon.mDocument.PageSize.Left + 35, 380 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(姓名或单位名称)", writeCommon.mDocument.PageSize.Left + 29, 360 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmDataObj.Ztbxx.DicData[DwgcDataBase.建设单位], writeCommon.mDocument.PageSize.Left + 200, 362 - yushu, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建   设   项   目   名   称", writeCommon.mDocument.PageSize.Left + 35, 250 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(详细地名、园区名称)", writeCommon.mDocument.PageSize.Left + 29, 230 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", writeCommon.mDocument.PageSize.Left + 200, 232 - yushu, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "批   准   用   地   机   关", writeCommon.mDocument.PageSize.Left + 35, 130 - yushu, 0);
            string text = xmDataObj.Ztbxx.DicData[DwgcDataBase.批准日期];
            // The dash-separated parts arr[0], arr[1] and arr[2] fill the three slots; a slot with
            // no part, or an empty value, is left blank.
            string[] arr = text.Split('-');
            // Split on an empty string yields a single empty element. Both branches therefore
            // print the same template with all three slots blank.
            if (text.Length == 0)
            {
                string arrText = string.Format("省（市、自治区）{0}市{1}区（县）{2}", "", "", "");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, arrText, writeCommon.mDocument.PageSize.Left + 35, 50 - yushu, 0);
            }
            else
            {
                // Example: "A-B" gives arr {"A","B"}, so the first two slots are filled and the
                // third is blank. Parts beyond the third are dropped.
                string arrText = string.Format("省（市、自治区）{0}市{1}区（县）{2}", arr[0], arr.Length > 1 ? arr[1] : "", arr.Length > 2 ? arr[2] : "");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, arrText, writeCommon.mDocument.PageSize.Left + 35, 50 - yushu, 0);
            }          

            cb.SetFontAndSize(writeCommon.CreateSongFont(), 10);
            // The 10-point captions share the y baselines of the 16-point labels to their left:
            // 460, 360, 230 and 130, each minus yushu.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（市、县人民政府城乡规划算章）", writeCommon.mDocument.PageSize.Left + 380, 460 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（规划主管部门算章）", writeCommon.mDocument.PageSize.Left + 380, 360 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（规划主管部门算章）", writeCommon.mDocument.PageSize.Left + 380, 230 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（准予用地机关算章）", writeCommon.mDocument.PageSize.Left + 370, 130 - yushu, 0);
            cb.EndText();
      
        }

        /// <summary>
        /// Draws a second cover variant. The name wraps at 18 characters and is centred 18 points
        /// right of middle. yushu steps by 20 per extra line and gains a flat 30 after the title.
        /// The 金额大写 value is wrapped at 15 characters as a block whose last line sits on a fixed
        /// baseline.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DrawAlternateCoverPage(XmData xmDataObj, ReportBlock Mode, PdfBuilder writeCommon)
        {
            writeCommon.CreatePage(1);
            Chapter chapter = writeCommon.NewChapter(Mode.ReportChapter, true);
            writeCommon.mDocument.Add(chapter);
       
            PdfContentByte cb = writeCommon.writer.DirectContent;
            cb.BeginText();

            cb.SetFontAndSize(writeCommon.CreateSongFont(), 23);
            string xmMc = xmDataObj.Xmxx.Mc;//项目名称
            int charNum = 18;//一行多少个字符
            int yushu = 0;//符号个数和余数
            int number = xmMc.Length % charNum == 0 ? xmMc.Length / charNum : xmMc.Length / charNum + 1;
            string printStr = "".PadLeft(charNum * 2, '_');
            for (int i = 0; i < number; i++)
            {
                string str1 = "";
                if (i == number - 1)
                {
                    str1 = xmMc.Substring(i * charNum, xmMc.Length % charNum != 0 ? xmMc.Length % charNum : charNum);
                    printStr = "（" +printStr + "）";
                }
                else
                {
                    str1 = xmMc.Substring(i * charNum, charNum);
                    // The step here is 20, not 10 as on the first cover. A three-line name
                    // therefore lowers the title by 40, placing it at 540.
                    yushu += 20;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str1, writeCommon.mDocument.PageSize.Width / 2 + 18, 762 - i * 40, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, printStr, writeCommon.mDocument.PageSize.Width / 2 + 18, 760 - i * 40, 0);
            }

            cb.SetFontAndSize(writeCommon.CreateSongFont(), Mode.ReportTitle.FontSize);
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, Mode.ReportTitle.Title, writeCommon.mDocument.PageSize.Width / 2 + 18, 580 - yushu, 0);

            cb.SetFontAndSize(writeCommon.CreateSongFont(), 12);
            // This fixed 30 is added after the title is drawn, so it lowers only the lines that
            // follow. With a one-line name, the 550 label lands at 520.
            yushu += 30;
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, "文   件   类   别", writeCommon.mDocument.PageSize.Width / 2 - 18, 550 - yushu, 0);
            xmMc = xmDataObj.Xmxx.DicData[DwgcDataBase.接收单位];
            cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, xmMc, writeCommon.mDocument.PageSize.Left + 315, 552 - yushu, 0);

            cb.SetFontAndSize(writeCommon.CreateSongFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "核        定        编        号", writeCommon.mDocument.PageSize.Left + 35, 460 - yushu, 0);
            xmMc = xmDataObj.Ztbxx.DicData[DwgcDataBase.金额大写];
            // charNum and number are reused for the second wrap. Example: 32 characters give
            // number 3, with lines of 15, 15 and 2.
            charNum = 15;
            number = xmMc.Length % charNum == 0 ? xmMc.Length / charNum : xmMc.Length / charNum + 1;
            for (int i = 0; i < number; i++)
            {
                string str1 = "";
                if (i == number - 1)
                {
                    str1 = xmMc.Substring(i * charNum, xmMc.Length % charNum != 0 ? xmMc.Length % charNum : charNum);
                }
                else
                {
                    str1 = xmMc.Substring(i * charNum, charNum);
                }
                // Each line is placed at Height - 378 + (number - 1 - i) * 20 - yushu, so the
                // block grows upward from its last line. For 3 lines the offsets are +40, +20 and
                // 0. A long value lengthens upward instead of pushing later fields down.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str1, writeCommon.mDocument.PageSize.Width / 2 - 15, writeCommon.mDocument.PageSize.Height - 378 + (number - 1) * 20 - i * 20 - yushu, 0);
            }

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "申   请    单   位", writeCommon.mDocument.PageSize.Left + 35, 380 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(姓名或单位名)", writeCommon.mDocument.PageSize.Left + 29, 360 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmDataObj.Ztbxx.DicData[DwgcDataBase.建设单位], writeCommon.mDocument.PageSize.Left + 180, 362 - yushu, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日         期", writeCommon.mDocument.PageSize.Left + 35, 250 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, " 年   月   日", writeCommon.mDocument.PageSize.Left + 35, 230 - yushu, 0);
            string text = xmDataObj.Ztbxx.DicData[DwgcDataBase.批准日期];
            string[] arr = text.Split('-');
            // As on the first cover, an empty 批准日期 value and the split result print the same blank
            // template, here at baseline 120.
            if (text.Length == 0)
            {
                string arrText = string.Format("省（市、自治区）{0}市{1}区（县）{2}", "", "", "");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, arrText, writeCommon.mDocument.PageSize.Left + 35, 120 - yushu, 0);
            }
            else
            {
                string arrText = string.Format("省（市、自治区）{0}市{1}区（县）{2}", arr[0], arr.Length > 1 ? arr[1] : "", arr.Length > 2 ? arr[2] : "");
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, arrText, writeCommon.mDocument.PageSize.Left + 35, 120 - yushu, 0);
            }        

            cb.SetFontAndSize(writeCommon.CreateSongFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（市、县人民政府城乡规划算章）", writeCommon.mDocument.PageSize.Left + 430, 460 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（规划主管部门算章）", writeCommon.mDocument.PageSize.Left + 440, 345 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（准予用地机关算章）", writeCommon.mDocument.PageSize.Left + 380, 230 - yushu, 0);
            cb.EndText();
    
        }

        /// <summary>
        /// Draws a receipt-style page with y positions measured down from the page height. The name
        /// wraps at 25 characters with yushu rising 20 per line, including the last. Fields follow
        /// in a fixed order, and the 批准单位 value is converted to decimal and passed to MoneyChange.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DrawReceiptPage(XmData xmDataObj, ReportBlock Mode, PdfBuilder writeCommon)
        {
            writeCommon.CreatePage(1);
            Chapter chapter = writeCommon.NewChapter(Mode.ReportChapter, true);
            writeCommon.mDocument.Add(chapter);
       
            PdfContentByte cb = writeCommon.writer.DirectContent;
            cb.BeginText();

            cb.SetFontAndSize(writeCommon.CreateSongFont(), Mode.ReportTitle.FontSize);
            // Left alignment at Width / 2 - 50 starts the title 50 points left of centre rather
            // than centring it.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Mode.ReportTitle.Title, writeCommon.mDocument.PageSize.Width / 2 - 50, writeCommon.mDocument.PageSize.Height - 50, 0);
            
            cb.SetFontAndSize(writeCommon.CreateSongFont(), 16);
            string xmMc = xmDataObj.Xmxx.Mc;//项目名称
            int yushu = 0;//符号个数和余数
            // Example: 30 characters give number 2 and lines of 25 and 5.
            int charNum = 25;
            int number = xmMc.Length % charNum == 0 ? xmMc.Length / charNum : xmMc.Length / charNum + 1;
            for (int i = 0; i < number; i++)
            {
                string str1 = "";
                if (i == number - 1)
                {
                    str1 = xmMc.Substring(i * charNum, xmMc.Length % charNum != 0 ? xmMc.Length % charNum : charNum);
                    // Both branches add 20, so yushu ends at 20 * number. Because the increment
                    // happens before drawing, even the first line sits at Height - 180 rather than
                    // Height - 160.
                    yushu += 20;
                }
                else
                {
                    str1 = xmMc.Substring(i * charNum, charNum);
                    yushu += 20;
                }
                // Only the first line gets the compact label. Later lines get the letter-spaced
                // form at the same x of 50, with the wrapped text at x 130, 2 points higher.
                if (i == 0)
                {
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "文件名称:", 50, writeCommon.mDocument.PageSize.Height - 160 - yushu, 0);
                }
                else
                {
                    cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "文 件 名 称:", 50, writeCommon.mDocument.PageSize.Height - 160 - yushu, 0);
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str1, 130, writeCommon.mDocument.PageSize.Height - 158 - yushu, 0);
            }
            // With a two-line name, yushu is 40, so this label is at Height - 250. Each field
            // below moves with it.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(文号)", 50, writeCommon.mDocument.PageSize.Height - 210 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmDataObj.Xmxx.DicData[DwgcDataBase.接收单位], 180, writeCommon.mDocument.PageSize.Height - 208 - yushu, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "主要内容:", 50, writeCommon.mDocument.PageSize.Height - 310 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmDataObj.Ztbxx.DicData[DwgcDataBase.批准单位], 180, writeCommon.mDocument.PageSize.Height - 308 - yushu, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "核定用地面积和金额:", 50, writeCommon.mDocument.PageSize.Height - 340 - yushu, 0);
            // Convert.ToDecimal must be able to parse the 批准单位 value under the current culture. An
            // empty or non-numeric string throws FormatException and no further text is drawn.
            xmMc = Alvorio.CreatePdf.WriteCommon.MoneyChange(Convert.ToDecimal(xmDataObj.Ztbxx.DicData[DwgcDataBase.批准单位]));
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc, 180, writeCommon.mDocument.PageSize.Height - 338 - yushu, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "附加条件:", 50, writeCommon.mDocument.PageSize.Height - 420 - yushu, 0);
            xmMc = xmDataObj.Ztbxx.DicData[DwgcDataBase.金额大写];
            charNum = 15;
            // Same upward-growing block as on the alternate cover, here anchored at Height - 418 -
            // yushu. The underscore string built below is not drawn on this page.
            number = xmMc.Length % charNum == 0 ? xmMc.Length / charNum : xmMc.Length / charNum + 1;
            string printStr = "".PadLeft(charNum * 2, '_');
            for (int i = 0; i < number; i++)
            {
                string str1 = "";
                if (i == number - 1)
                {
                    str1 = xmMc.Substring(i * charNum, xmMc.Length % charNum != 0 ? xmMc.Length % charNum : charNum);
                }
                else
                {
                    str1 = xmMc.Substring(i * charNum, charNum);
                   
                }
                // Example: 20 characters give number 2 and lines at offsets +20 and 0 from the
                // anchor.
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str1, writeCommon.mDocument.PageSize.Width / 2 - 15, writeCommon.mDocument.PageSize.Height - 418 + (number - 1) * 20 - i * 20 - yushu, 0);
            }

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "用    地    单    位", 50, writeCommon.mDocument.PageSize.Height - 500 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签收人到期)", 50, writeCommon.mDocument.PageSize.Height - 520 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmDataObj.Ztbxx.DicData[DwgcDataBase.建设单位], 180, writeCommon.mDocument.PageSize.Height - 518 - yushu, 0);
            string dateY = xmDataObj.Ztbxx.DicData[DwgcDataBase.批准日期];
            // A non-empty 批准日期 value is parsed by Convert.ToDateTime with the current culture and
            // reformatted as yyyy年MM月dd日. An unparseable value throws FormatException. An empty
            // value leaves only the label.
            if (dateY != "")
            {
                dateY = Convert.ToDateTime(dateY).ToString("yyyy年MM月dd日");
            }
            string str = "签发日期:" + dateY;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 50, writeCommon.mDocument.PageSize.Height - 600 - yushu, 0);
            cb.SetFontAndSize(writeCommon.CreateSongFont(), 10);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（市、县人民政府城乡规划算章）", writeCommon.mDocument.PageSize.Width / 2 + 175, writeCommon.mDocument.PageSize.Height - 422 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "（算章）", writeCommon.mDocument.PageSize.Width / 2 + 175, writeCommon.mDocument.PageSize.Height - 522 - yushu, 0);
      
            cb.EndText();
        }

        /// <summary>
        /// Draws a summary page. The name wraps at 20 characters, centred at the page middle. The
        /// title and the fixed fields are placed relative to the page height less yushu, and the
        /// date handling matches DrawReceiptPage.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void DrawSummaryPage(XmData xmDataObj, ReportBlock Mode, PdfBuilder writeCommon)
        {
            writeCommon.CreatePage(1);
            Chapter chapter = writeCommon.NewChapter(Mode.ReportChapter, true);
            writeCommon.mDocument.Add(chapter);
         
            PdfContentByte cb = writeCommon.writer.DirectContent;
            cb.BeginText();

            cb.SetFontAndSize(writeCommon.CreateSongFont(), 23);
            string xmMc = xmDataObj.Xmxx.Mc;//项目名称
            // Example: 45 characters give number 3, lines of 20, 20 and 5, and a 40-character
            // underscore line.
            int charNum = 20;//一行多少个字符
            int yushu = 0;//符号个数和余数
            int number = xmMc.Length % charNum == 0 ? xmMc.Length / charNum : xmMc.Length / charNum + 1;
            string printStr = "".PadLeft(charNum * 2, '_');
            for (int i = 0; i < number; i++)
            {
                string str1 = "";
                if (i == number - 1)
                {
                    str1 = xmMc.Substring(i * charNum, xmMc.Length % charNum != 0 ? xmMc.Length % charNum : charNum);
                    printStr = "（" + printStr + "）";
                }
                else
                {
                    str1 = xmMc.Substring(i * charNum, charNum);
                    // yushu gains 20 per extra line. A three-line name lowers every later field by
                    // 40.
                    yushu += 20;
                }
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, str1, writeCommon.mDocument.PageSize.Width / 2, 762 - i * 40, 0);
                cb.ShowTextAligned(PdfContentByte.ALIGN_CENTER, printStr, writeCommon.mDocument.PageSize.Width / 2, 760 - i * 40, 0);
            }

            cb.SetFontAndSize(writeCommon.CreateSongFont(), Mode.ReportTitle.FontSize);
            // The title is left-aligned 50 points left of centre at Height - 175 - yushu, not tied
            // to the 762 baseline used for the name.
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, Mode.ReportTitle.Title, writeCommon.mDocument.PageSize.Width / 2 - 50, writeCommon.mDocument.PageSize.Height - 175 - yushu, 0);
            
            cb.SetFontAndSize(writeCommon.CreateSongFont(), 16);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "发  文  机  关", writeCommon.mDocument.PageSize.Width / 2 - 70, writeCommon.mDocument.PageSize.Height - 230 - yushu, 0);
            xmMc = xmDataObj.Xmxx.DicData[DwgcDataBase.接收单位];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc, 300, writeCommon.mDocument.PageSize.Height - 230 - yushu, 0);

            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "划拨决定书编号", 50, writeCommon.mDocument.PageSize.Height - 310 - yushu, 0);
            xmMc = xmDataObj.Ztbxx.DicData[DwgcDataBase.批准单位];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc, 180, writeCommon.mDocument.PageSize.Height - 308 - yushu, 0);
            
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "建设用地土地登记卡载明的金额", 50, writeCommon.mDocument.PageSize.Height - 340 - yushu, 0);
            // The same 批准单位 value printed two lines above is parsed here as a decimal. It must be
            // numeric in the current culture, or Convert.ToDecimal throws FormatException.
            xmMc = Alvorio.CreatePdf.WriteCommon.MoneyChange(Convert.ToDecimal(xmDataObj.Ztbxx.DicData[DwgcDataBase.批准单位]));
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc, 180, writeCommon.mDocument.PageSize.Height - 338 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "项  目  名  称", 50, writeCommon.mDocument.PageSize.Height - 420 - yushu, 0);
            xmMc = xmDataObj.Ztbxx.DicData[DwgcDataBase.金额大写];
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, xmMc, 180, writeCommon.mDocument.PageSize.Height - 418 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "签  发  人", 50, writeCommon.mDocument.PageSize.Height - 520 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 180, writeCommon.mDocument.PageSize.Height - 518 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "(签发人)", 50, writeCommon.mDocument.PageSize.Height - 620 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "", 180, writeCommon.mDocument.PageSize.Height - 618 - yushu, 0);
            string dateY = xmDataObj.Ztbxx.DicData[DwgcDataBase.批准日期];
            // When the 批准日期 value is empty, the prefix is printed alone, 2 points above the "日
            // 期" label.
            if (dateY != "")
            {
                dateY = Convert.ToDateTime(dateY).ToString("yyyy年MM月dd日");
            }
            string str = "签（授权）发日期" + dateY;
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, "日         期", 50, writeCommon.mDocument.PageSize.Height - 700 - yushu, 0);
            cb.ShowTextAligned(PdfContentByte.ALIGN_LEFT, str, 50, writeCommon.mDocument.PageSize.Height - 698 - yushu, 0);
            // EndText closes the text block opened after the chapter was added. Nothing is added
            // to the section flow, so the next method starts with its own CreatePage.
            cb.EndText();
        }
    }
}
