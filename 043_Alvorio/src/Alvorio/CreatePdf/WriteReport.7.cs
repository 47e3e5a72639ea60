/*
 * Builds one construction project's material and bill-of-quantities tables as iTextSharp sections
 * inside a chapter the caller supplies. Every method follows the same order. It starts a new page,
 * creates a section and adds a centred title. It adds a fixed-font line with the project name and
 * number, builds a PdfPTable whose first row repeats as a header, fills rows from the project's
 * Qtxm or Fbfx lists, optionally appends a total row when report.ReportTableSum.IsPrint is set,
 * then places the table and breaks the page. Fonts and titles come from the Report argument.
 * Number parsing, rounding and money formatting are left to WriteCommon, and cell layout to
 * PdfCommon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using iTextSharp;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace.Model;
using DataBaseInterFace;

namespace Alvorio.CreatePdf
{
  /// <summary>
  /// PDF报表生成
  /// </summary>
  internal class WriteReport
  {

    /// <summary>
    /// 生成发包人提供材料和工程设备一览表
    /// </summary>
    /// <param name="gc">建设工程</param>
    /// <param name="chap">章数对象</param>
    /// <param name="report">报表参数</param>
    /// <param name="pdfCommon">生成pdf通用方法</param>
    public static void WriteFbrcl(Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
    {
      // The page break before the section and the sec1.NewPage() at the end keep each report on
      // pages of its own, whatever the caller wrote before or after it.
      pdfCommon.NewPage(1);
      Section sec1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
      Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
      title.Alignment = Element.ALIGN_CENTER;
      sec1.Add(title);
      Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
      Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
      // The project-name line uses a hard-coded 宋体 9pt black font instead of the Report settings,
      // so changing the report fonts does not affect this line.
      Phrase p1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
      Chunk c1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
      p1.Add(c1);
      sec1.Add(p1);

      // Ten relative widths, one per header cell added below. The material-name column gets the
      // largest share; adding or removing a column means changing this array, the header cells,
      // each data row and the total row together.
      float[] widths = new float[] { 1f, 3f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };

      PdfPTable table1 = pdfCommon.CreatePDFTable(widths);
      // With HeaderRows = 1, iTextSharp repeats the first table row at the top of each page the
      // table spills onto.
      table1.HeaderRows = 1;
      pdfCommon.AddToCell(table1, "序号", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "材料编码", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "材料（工程设备）名称、规格、型号", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "单位", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "数量", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "单价(元)", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "合价(元)", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "交货方式", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "送达地点", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "备注", 1, 1, 1, 5, headerFont);

      decimal sumHj = 0;
      // The row number is generated here and not read from the data. It is post-incremented, so
      // the first matching row shows 1, the next 2, and so on, in list order.
      decimal nXh = 1;
      // Only rows of type FbrclAndSbRow are printed. If none match, the table holds just the
      // header and, if enabled, the total row with a total of 0.
      foreach (QingBiaoData o in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.FbrclAndSbRow))
      {
        pdfCommon.AddToCell(table1, (nXh++).ToString(), 1, 1, 1, 5, contentFont);
        pdfCommon.AddToCell(table1, o.DicData["Bh"], 1, 1, 1, 5, contentFont);

        // Name and specification share one cell joined by a space. An empty Gg therefore leaves a
        // trailing space.
        pdfCommon.AddToCell(table1, o.DicData["Mc"] + " " + o.DicData["Gg"], 1, 1, 0, 5, contentFont);
        pdfCommon.AddToCell(table1, o.DicData["Dw"], 1, 1, 1, 5, contentFont);

        // The total adds each row's Hj value unrounded; rounding to 2 places happens only once,
        // when the total row is written.
        sumHj += WriteCommon.ConvertToDecimal(o.DicData["Hj"]);
        // Quantity and unit price are rounded to 6 places before formatting, while the Hj cell two
        // lines down formats the raw string as stored.
        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(o.DicData["Sl"]), 6).ToString()), 1, 1, 2, 5, contentFont);
        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(o.DicData["Dj"]), 6).ToString()), 1, 1, 2, 5, contentFont);
        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(o.DicData["Hj"]), 1, 1, 2, 5, contentFont);
        pdfCommon.AddToCell(table1, o.DicData["Jhfs"], 1, 1, 0, 5, contentFont);
        pdfCommon.AddToCell(table1, o.DicData["Sddd"], 1, 1, 0, 5, contentFont);
        pdfCommon.AddToCell(table1, o.DicData["Bz"], 1, 1, 0, 5, contentFont);
      }
      if (report.ReportTableSum.IsPrint)
      {
        Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
        // The label cell's 4 plus the six single cells that follow fill all ten columns. That
        // places the total under 合价 (the seventh column); inserting or removing a cell here moves
        // the total into another column.
        pdfCommon.AddToCell(table1, "合计", 1, 4, 1, 5, sumFont);
        pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, contentFont);
        pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, contentFont);
        // Example: row Hj values 10.005 and 2.3 sum to 12.305, which MathRound then takes to 2
        // places before ConvertToJe formats it.
        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(sumHj, 2).ToString()), 1, 1, 2, 5, sumFont);
        pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, contentFont);
        pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, contentFont);
        pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, contentFont);
      }
      // The table is added to the section only after every row is in place, so all rows land in
      // the same section.
      pdfCommon.AddInSection(table1, sec1);
      sec1.NewPage();
    }

    /// <summary>
    /// 生成承包人提供主要材料和工程设备一览表
    /// </summary>
    /// <param name="gc">建设工程</param>
    /// <param name="chap">章数对象</param>
    /// <param name="report">报表参数</param>
    /// <param name="pdfCommon">生成pdf通用方法</param>
    public static void WriteCbrcl(Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
    {
      pdfCommon.NewPage(1);
      Section sec1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
      Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
      title.Alignment = Element.ALIGN_CENTER;
      sec1.Add(title);
      Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
      Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
      Phrase p1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
      Chunk c1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
      p1.Add(c1);
      sec1.Add(p1);

      // Same ten-column layout as the employer-supplied table, but the code column is narrower and
      // the columns after quantity hold risk factor and prices.
      float[] widths = new float[] { 1f, 2f, 4f, 2f, 2f, 2f, 2f, 2f, 2f, 2f };

      PdfPTable table1 = pdfCommon.CreatePDFTable(widths);
      table1.HeaderRows = 1;
      pdfCommon.AddToCell(table1, "序号", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "材料编码", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "名称、规格、型号", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "单位", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "数量", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "风险系数(%)", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "基准单价\n(元)", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "投标单价\n(元)", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "发承包人确认单价(元)", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "备注", 1, 1, 1, 5, headerFont);

      QingBiaoData data = null;
      // The filtered rows are materialised into a list and printed in list order; the sequence
      // number comes from each row's own Xh value, not from a counter.
      List<QingBiaoData> list = gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.CbcllrbzrjRow).ToList();
      for (var i = 0; i < list.Count(); i++)
      {
        data = list[i];
        pdfCommon.AddToCell(table1, data.DicData["Xh"], 1, 1, 1, 5, contentFont);
        pdfCommon.AddToCell(table1, data.DicData["Bh"], 1, 1, 1, 5, contentFont);
        pdfCommon.AddToCell(table1, data.DicData["Mc"] + " " + data.DicData["Gg"], 1, 1, 0, 5, contentFont);
        pdfCommon.AddToCell(table1, data.DicData["Dw"], 1, 1, 1, 5, contentFont);
        // Only the quantity goes through decimal conversion and 6-place rounding. Risk factor,
        // base price and bid price are formatted straight from their stored strings.
        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(data.DicData["Sl"]), 6).ToString()), 1, 1, 2, 5, contentFont);
        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(data.DicData["Fxxs"]), 1, 1, 2, 5, contentFont);
        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(data.DicData["JzDj"]), 1, 1, 2, 5, contentFont);
        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(data.DicData["TbDj"]), 1, 1, 2, 5, contentFont);
        // The confirmed-price column is always written empty for the parties to fill in by hand.
        pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, contentFont);
        pdfCommon.AddToCell(table1, data.DicData["Bz"], 1, 1, 0, 5, contentFont);
      }
      if (report.ReportTableSum.IsPrint)
      {
        Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
        // The label spans four columns and six empty cells complete the ten columns. This table's
        // total row carries only the label, with no computed amounts.
        pdfCommon.AddToCell(table1, "合计", 1, 4, 1, 5, sumFont);
        pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, contentFont);
        pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, contentFont);
        pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, contentFont);
        pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, contentFont);
        pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, contentFont);
        pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, contentFont);
      }

      pdfCommon.AddInSection(table1, sec1);
      sec1.NewPage();
    }

    /// <summary>
    /// 生成发包人提供材料和工程设备一览表（不含材料编码与合价列）
    /// </summary>
    /// <param name="gc">建设工程</param>
    /// <param name="chap">章数对象</param>
    /// <param name="report">报表参数</param>
    /// <param name="pdfCommon">生成pdf通用方法</param>
    public static void WriteFbrcl_LN(Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
    {
      pdfCommon.NewPage(1);
      Section sec1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
      Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
      title.Alignment = Element.ALIGN_CENTER;
      sec1.Add(title);
      Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
      Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
      Phrase p1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
      Chunk c1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
      p1.Add(c1);
      sec1.Add(p1);

      // Eight columns: compared with WriteFbrcl, the material code and total price columns are
      // dropped, and the remaining columns keep the same order.
      float[] widths = new float[] { 1f, 4f, 2f, 2f, 2f, 2f, 2f, 2f };
      PdfPTable table1 = pdfCommon.CreatePDFTable(widths);
      table1.HeaderRows = 1;
      pdfCommon.AddToCell(table1, "序号", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "材料（工程设备）名称、规格、型号", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "单位", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "数量", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "单价(元)", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "交货方式", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "送达地点", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "备注", 1, 1, 1, 5, headerFont);

      decimal sumHj = 0;
      decimal nXh = 1;
      foreach (QingBiaoData o in gc.ListQtxmEx.Where(o => o.DataType == EnumDataType.FbrclAndSbRow))
      {
        // Row numbers are generated by the same 1-based counter as in WriteFbrcl, independent of
        // any Xh in the data.
        pdfCommon.AddToCell(table1, (nXh++).ToString(), 1, 1, 1, 5, contentFont);
        pdfCommon.AddToCell(table1, o.DicData["Mc"] + " " + o.DicData["Gg"], 1, 1, 0, 5, contentFont);
        pdfCommon.AddToCell(table1, o.DicData["Dw"], 1, 1, 1, 5, contentFont);
        sumHj += WriteCommon.ConvertToDecimal(o.DicData["Hj"]);
        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(o.DicData["Sl"]), 6).ToString()), 1, 1, 2, 5, contentFont);
        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(WriteCommon.ConvertToDecimal(o.DicData["Dj"]), 6).ToString()), 1, 1, 2, 5, contentFont);
        // The delivery-method and delivery-place cells are written empty here, even though the
        // same rows carry Jhfs and Sddd values that WriteFbrcl prints.
        pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, contentFont);
        pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, contentFont);
        pdfCommon.AddToCell(table1, o.DicData["Bz"], 1, 1, 0, 5, contentFont);
      }
      if (report.ReportTableSum.IsPrint)
      {
        Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
        // Four columns for the label plus four empty cells make up the eight columns; no amount is
        // printed in this total row.
        pdfCommon.AddToCell(table1, "合计", 1, 4, 1, 5, sumFont);
        pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, contentFont);
        pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, contentFont);
        pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, contentFont);
        pdfCommon.AddToCell(table1, "", 1, 1, 0, 5, contentFont);
      }

      pdfCommon.AddInSection(table1, sec1);
      sec1.NewPage();
    }

    /// <summary>
    /// 生成分部分项工程量清单与计价表
    /// </summary>
    /// <param name="gc">建设工程</param>
    /// <param name="chap">章数对象</param>
    /// <param name="report">报表参数</param>
    /// <param name="pdfCommon">生成pdf通用方法</param>
    public static void WriteFbfx_LN(Dwgc gc, iTextSharp.text.Chapter chap, Report report, PdfCommon pdfCommon)
    {
      pdfCommon.NewPage(1);
      Section sec1 = pdfCommon.CreateSection(report.ReportChapter, 1, chap);
      Paragraph title = new Paragraph(report.ReportTitle.Title, pdfCommon.SetFont(report.ReportTitle.Font, report.ReportTitle.FontSize, report.ReportTitle.FontStyle, report.ReportTitle.FontColor));
      title.Alignment = Element.ALIGN_CENTER;
      sec1.Add(title);
      Font headerFont = pdfCommon.SetFont(report.ReportTableHeader.Font, report.ReportTableHeader.FontSize, report.ReportTableHeader.FontStyle, report.ReportTableHeader.FontColor);
      Phrase p1 = new Phrase("工程名称：", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
      Chunk c1 = new Chunk(gc.Mc + "(" + gc.Bh + ")", pdfCommon.SetFont("宋体", 9, Font.NORMAL, Color.BLACK));
      p1.Add(c1);
      sec1.Add(p1);

      // Nine columns. The first six get header cells directly, and the last three are covered by
      // the nested header table built next.
      float[] widths = new float[] { 1f, 3f, 3f, 4f, 1f, 2f, 2f, 2f, 2f };
      PdfPTable table1 = pdfCommon.CreatePDFTable(widths);
      table1.HeaderRows = 1;
      pdfCommon.AddToCell(table1, "序号", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "项目编码", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "项目名称", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "项目特征描述", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "计量\n单位", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table1, "工程量", 1, 1, 1, 5, headerFont);

      // The nested table has three columns. The first cell spans all three as a money caption.
      // 综合单价 and 合价 span two rows each, so 其中 and then 人工费＋机械费 stack in the third column.
      widths = new float[] { 2f, 2f, 2f };
      PdfPTable table2 = pdfCommon.CreatePDFTable(widths);
      pdfCommon.AddToCell(table2, "金  额(元)", 1, 3, 1, 5, headerFont);
      pdfCommon.AddToCell(table2, "综合单价", 2, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table2, "合价", 2, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table2, "其中", 1, 1, 1, 5, headerFont);
      pdfCommon.AddToCell(table2, "人工费＋机械费", 1, 1, 1, 5, headerFont);
      // The nested table is added as one cell spanning the last three columns, so the whole
      // two-level heading counts as the single repeating header row.
      pdfCommon.AddToCell(table1, table2, 1, 3);

      Font contentFont = pdfCommon.SetFont(report.ReportTableContent.Font, report.ReportTableContent.FontSize, report.ReportTableContent.FontStyle, report.ReportTableContent.FontColor);
      decimal sumCount = 0;
      decimal sumHj = 0;
      decimal sumRgjAndJxf = 0;
      decimal hj = 0;
      decimal dj = 0;
      decimal xSjhj = 0;
      decimal rgjAndjxf = 0;
      decimal rgj = 0;
      decimal jxf = 0;
      // -1 means no collection row exists. Otherwise it holds the Level of the first
      // CbcllrbzrjCollection row and is used to filter plain content rows below. Any() is checked
      // first, so FirstOrDefault cannot return null here.
      int cbcllrbzrjLevel = -1;
      if (gc.ListFbfx.Any(o => o.DataType == EnumDataType.CbcllrbzrjCollection))
      {
        cbcllrbzrjLevel = gc.ListFbfx.FirstOrDefault(o => o.DataType == EnumDataType.CbcllrbzrjCollection).Level;
      }
      // Rows are visited in list order. Collection rows emit a heading, their children and a
      // subtotal; content rows emit one line; rows of any other DataType are skipped.
      foreach (QingBiaoData o in gc.ListFbfx)
      {
        if (o.DataType == EnumDataType.CbcllrbzrjCollection)
        {
          // Group heading row: two empty cells, the group name over two columns, then five empty
          // cells, nine columns in all.
          pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, contentFont);
          pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, contentFont);
          pdfCommon.AddToCell(table1, o.DicData["Mc"], 1, 2, 0, 5, contentFont);
          pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, contentFont);
          pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, contentFont);
          pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, contentFont);
          pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, contentFont);
          pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, contentFont);
          // The subtotal is reset for each collection, so it covers only that collection's
          // children. The grand total, sumHj, keeps accumulating across groups.
          xSjhj = 0;
          foreach (QingBiaoData xQtxmRow in o.Children)
          {
            pdfCommon.AddToCell(table1, xQtxmRow.DicData["Xh"], 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table1, xQtxmRow.DicData["Bh"], 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table1, xQtxmRow.DicData["Mc"], 1, 1, 0, 5, contentFont);
            pdfCommon.AddToCell(table1, xQtxmRow.DicData["Xmtz"], 1, 1, 0, 5, contentFont);
            pdfCommon.AddToCell(table1, xQtxmRow.DicData["Dw"], 1, 1, 1, 5, contentFont);
            // sumCount holds one row's quantity rounded to 6 places, despite its name. It is
            // reused as the multiplier for the labour-plus-machinery amount.
            sumCount = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(xQtxmRow.DicData["Sl"]),6);
            pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(sumCount.ToString()), 1, 1, 2, 5, contentFont);
            dj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(xQtxmRow.DicData["Dj"]),4);
            pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(dj.ToString()), 1, 1, 2, 5, contentFont);
            // Each line amount is rounded to 4 places before it is added to both the group
            // subtotal and the grand total. The totals therefore sum rounded values, not the raw
            // Hj strings.
            hj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(xQtxmRow.DicData["Hj"]),4);
            xSjhj += hj;
            sumHj += hj;
            pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(hj.ToString()), 1, 1, 2, 5, contentFont);
            rgj = WriteCommon.MathRound( WriteCommon.ConvertToDecimal(xQtxmRow.DicData["Rgf"]),4);
            jxf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(xQtxmRow.DicData["Jxf"]),4);
            // Labour and machinery unit costs are multiplied by the quantity. Example: Rgf 12.5,
            // Jxf 3.25 and Sl 10 give (12.5 + 3.25) × 10 = 157.5, shown rounded to 2 places. The
            // running sum keeps the unrounded product.
            rgjAndjxf = (rgj + jxf) * sumCount;
            sumRgjAndJxf += rgjAndjxf;
            pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgjAndjxf,2).ToString()), 1, 1, 2, 5, contentFont);
          }
          // Subtotal row: the label sits in the third column and the group subtotal lands in the
          // eighth column (合价), making nine cells. The subtotal is formatted without rounding to 2
          // places.
          pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, contentFont);
          pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, contentFont);
          pdfCommon.AddToCell(table1, "分部小计", 1, 1, 0, 5, contentFont);
          pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, contentFont);
          pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, contentFont);
          pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, contentFont);
          pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, contentFont);
          pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(xSjhj.ToString()), 1, 1, 2, 5, contentFont);
          pdfCommon.AddToCell(table1, "", 1, 1, 1, 5, contentFont);
        }
        else if (o.DataType == EnumDataType.FbrowContentList)
        {
          // With no collection present, every content row prints. Otherwise only content rows at
          // the same Level as the first collection print. Example: if that collection is at Level
          // 2, a content row at Level 3 is left out of the table and out of both totals.
          if (cbcllrbzrjLevel == -1 || o.Level == cbcllrbzrjLevel)
          {
            pdfCommon.AddToCell(table1, o.DicData["Xh"], 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table1, o.DicData["Bh"], 1, 1, 1, 5, contentFont);
            pdfCommon.AddToCell(table1, o.DicData["Mc"], 1, 1, 0, 5, contentFont);
            pdfCommon.AddToCell(table1, o.DicData["Xmtz"], 1, 1, 0, 5, contentFont);
            pdfCommon.AddToCell(table1, o.DicData["Dw"], 1, 1, 1, 5, contentFont);
            sumCount = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(o.DicData["Sl"]),6);
            pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(sumCount.ToString()), 1, 1, 2, 5, contentFont);
            dj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(o.DicData["Dj"]),4);
            pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(dj.ToString()), 1, 1, 2, 5, contentFont);
            hj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(o.DicData["Hj"]),4);
            sumHj += hj;
            pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(hj.ToString()), 1, 1, 2, 5, contentFont);
            rgj = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(o.DicData["Rgf"]),4);
            jxf = WriteCommon.MathRound(WriteCommon.ConvertToDecimal(o.DicData["Jxf"]),4);
            rgjAndjxf = (rgj + jxf) * sumCount;
            sumRgjAndJxf += rgjAndjxf;
            pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(rgjAndjxf,2).ToString()), 1, 1, 2, 5, contentFont);
          }
        }
      }
      if (report.ReportTableSum.IsPrint)
      {
        Font sumFont = pdfCommon.SetFont(report.ReportTableSum.Font, report.ReportTableSum.FontSize, report.ReportTableSum.FontStyle, report.ReportTableSum.FontColor);
        // The label spans seven columns, so the next two cells fall under 合价 and the
        // labour-plus-machinery column. Both totals are rounded to 2 places only here.
        pdfCommon.AddToCell(table1, "合计", 1, 7, 1, 5, sumFont);
        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(sumHj, 2).ToString()), 1, 1, 2, 5, sumFont);
        pdfCommon.AddToCell(table1, WriteCommon.ConvertToJe(WriteCommon.MathRound(sumRgjAndJxf, 2).ToString()), 1, 1, 1, 5, sumFont);
      }
      pdfCommon.AddInSection(table1, sec1);
      sec1.NewPage();
    }
  }
}
