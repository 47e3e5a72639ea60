/*
 * Builds a bill-of-quantities table inside a PDF section from the XML in GlobalCache.doc_temp, in
 * two layouts: WriteSectionOne makes a 13-column table, and WriteSectionTwo a 12-column one
 * without the 暂估合价 column. Each section writer resets the shared static rowNumber and creates the
 * table with its repeating header. It then writes a group row and walks the 分部工程 tree recursively
 * from /标段信息表, writes a second group row, and writes the 清单项组价 items matched for each 措施项目. Only
 * after that does it add the finished table to the section. Cells are appended one by one through
 * PDFGenerate, with no row object, so every row writer must emit exactly as many cells as its
 * table has columns.
 */
using System;
using System.Collections;
using System.Xml;
using Alvorio.ZTB.Core;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriterDialog;

namespace PdfReports2
{
  public partial class ReportSectionWriter
  {
    /// <summary>
    /// Sequence number printed in the first cell of each 清单项组价 row. It is static and shared by
    /// every writer here. Each section writer sets it to 1, and it keeps counting across both parts
    /// of that section, so numbering is only consecutive when one section is written start to
    /// finish before another begins.
    /// </summary>
    private static int rowNumber = 1;

    /// <summary>
    /// Creates the 13-column table used by WriteSectionOne and fills its single header row. The row
    /// is six plain header cells plus one nested 7-column table in a cell spanning 7 columns,
    /// giving 6 + 7 = 13 cells, which matches the column count.
    /// </summary>
    private static PdfPTable CreateGclQdDlg(PDFGenerate oPDF, GlobalCache oG)
    {
      // Style argument 1 is used for header, group and heading rows throughout; numbered item rows
      // use the two-argument form.
      oPDF.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f, 1);
      // Relative widths: they sum to 31 (2 + 4 + 5 plus ten 2s), so the 名称 column gets 5/31 of the
      // table width and each numeric column gets 2/31.
      float[] columnWidths = new float[13]
      {
        2f,
        4f,
        5f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f
      };
      PdfPTable table = oPDF.CreatePDFTable(13, columnWidths);
      // HeaderRows = 1 makes iTextSharp repeat the first row, the header built below, at the top
      // of every page the table spills onto.
      table.HeaderRows = 1;
      // These cells are added through oPDF rather than to table, so they must come right after
      // CreatePDFTable; their order sets the first six columns from left to right.
      oPDF.AddToCell2("编号");
      oPDF.AddToCell2("编码");
      oPDF.AddToCell2("名称");
      oPDF.AddToCell2("单位");
      oPDF.AddToCell2("工程量");
      oPDF.AddToCell2("备注");
      float[] widths = new float[7]
      {
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f
      };
      // Nested header table: its first row is the 专业 title spanning all 7 of its columns, and its
      // second row holds one sub-heading per remaining outer column, so the titles stack above
      // columns 7 to 13.
      PdfPTable subTable = oPDF.CreatePDFTable(widths);
      subTable.AddCell(oPDF.CreateCell2("专业", 1, 7));
      subTable.AddCell(oPDF.CreateCell2("甲供"));
      subTable.AddCell(oPDF.CreateCell2("乙供"));
      subTable.AddCell(oPDF.CreateCell2("未定"));
      subTable.AddCell(oPDF.CreateCell2("合价"));
      subTable.AddCell(oPDF.CreateCell2("材料费"));
      subTable.AddCell(oPDF.CreateCell2("暂估价"));
      subTable.AddCell(oPDF.CreateCell2("暂估合价"));
      // Placing the nested table in one cell that spans 7 outer columns completes the header row.
      oPDF.AddToCell2((IElement) subTable, 1, 7);
      return table;
    }

    /// <summary>
    /// Writes the 13-column 施工发包项目清单 section: a title, a line with the unit name, then one table
    /// that holds the 分部分项 rows followed by the 措施 rows. The table is filled completely before it
    /// is added to the section.
    /// </summary>
    public static void WriteSectionOne(PDFGenerate pdfGenerate, GlobalCache globalCache)
    {
      // Reset before any row is written, so numbering starts at 1 in this section whatever an
      // earlier section left in the counter.
      ReportSectionWriter.rowNumber = 1;
      Section pdfSection = pdfGenerate.CreateSection("施工发包项目清单", 1, globalCache.chap);
      // Font is state held in pdfGenerate and applies to what is created next, so it is set before
      // each paragraph or row: 18 for the title, 9 for the body.
      pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 18f, 1);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "施工发包项目清单"), pdfSection);
      pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "建设单位名称：" + globalCache.strDwgcMC + "        单位工程名称："), pdfSection);
      // All rows below are written through pdfGenerate without naming table, and table is only
      // passed to AddInSection after the last row, so every row must be written between these two
      // points.
      PdfPTable table = ReportSectionWriter.CreateGclQdDlg(pdfGenerate, globalCache);
      XmlNode rootNode = globalCache.ReadNode_Temp("/标段信息表");
      ArrayList tGroup = new ArrayList();
      // Group row for the 分部分项 part: two blanks, the label left-aligned in the 名称 column, then ten
      // blanks, 13 cells in all, so the next row starts in column one.
      pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f, 1);
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2_Left("分部分项工程项目清单", 1, 1);
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      // Starts the walk at the /标段信息表 node: 分部工程 children become unnumbered heading rows and 清单项组价
      // children become numbered rows, recursing as deep as the 分部工程 nesting goes.
      ReportSectionWriter.WriteGclQdPBFBItem(pdfGenerate, globalCache, tGroup, rootNode);
      // Group row for the 措施 part, with the same 2 + 1 + 10 cell layout as the row above.
      pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f, 1);
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2_Left("施工措施项目清单", 1, 1);
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      // For each 措施项目 under any 标段, its 标段唯一编号 is used as @id to find the matching 标段 and every
      // 清单项组价 directly under it. If two 措施项目 carry the same value, that 标段's items are written
      // twice. If nothing matches, the 措施 part stays empty below its label. An absent attribute
      // reads as an empty string and matches only a 标段 whose id is empty.
      foreach (XmlNode measureNode in globalCache.doc_temp.SelectNodes("/标段信息表/标段/措施项目"))
      {
        // Each matched element is passed as xnBF, so WriteGclQdSDItem reads its children and not
        // the element itself: only 分部工程 and 清单项组价 nested inside it produce rows.
        foreach (XmlElement itemElement in globalCache.doc_temp.SelectNodes("/标段信息表/标段[@id='" + ((XmlElement) measureNode).GetAttribute("标段唯一编号") + "']/清单项组价"))
          ReportSectionWriter.WriteGclQdSDItem(pdfGenerate, globalCache, tGroup, itemElement);
      }
      // Added only after the last row, so the table holds both parts in the order they were
      // written.
      pdfGenerate.AddInSection(table, pdfSection);
      pdfGenerate.NewSectionPage(pdfSection);
    }

    /// <summary>
    /// Writes the rows for one 分部工程 level of the 分部分项 part, depth first. Child 分部工程 come first,
    /// each as a heading row followed at once by everything inside it; the 清单项组价 directly under
    /// xnBF follow them. Example: a node with child A, which holds items a1 and a2, and its own
    /// item b yields the A heading, a1 as 1, a2 as 2, then b as 3.
    /// </summary>
    private static void WriteGclQdPBFBItem(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList tGroup, XmlNode xnBF)
    {
      // These three are reassigned for each sub-item before they are read, so their zero start
      // values never reach the output.
      Decimal ownerPrice = Decimal.Zero;
      Decimal contractorPrice = Decimal.Zero;
      Decimal undecidedPrice = Decimal.Zero;
      foreach (XmlNode childNode in xnBF.SelectNodes("./分部工程"))
      {
        XmlElement xmlElement = (XmlElement) childNode;
        // Heading row: a blank number cell, bh as the code, the name, then ten blanks, 13 cells.
        pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f, 1);
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2(xmlElement.GetAttribute("bh"));
        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("mc"), 1, 1);
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        // Recursing before moving to the next sibling keeps each 分部工程's content directly under its
        // own heading.
        ReportSectionWriter.WriteGclQdPBFBItem(pdfGenerate, globalCache, tGroup, childNode);
      }
      foreach (XmlNode itemNode in xnBF.SelectNodes("./清单项组价"))
      {
        pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f);
        XmlElement xmlElement = (XmlElement) itemNode;
        // Post-increment: this row prints the current value and the next numbered row gets one
        // more. Only 清单项组价 rows take a number; headings and 清单/清单 sub-rows do not.
        int rowNo = ReportSectionWriter.rowNumber++;
        pdfGenerate.AddToCell2(rowNo.ToString());
        pdfGenerate.AddToCell2(xmlElement.GetAttribute("编码"));
        // Name and main_tz are joined with CRLF so both appear in one 名称 cell; when main_tz is
        // absent, GetAttribute returns an empty string and the second line is empty.
        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("mc") + "\r\n" + xmlElement.GetAttribute("main_tz"), 1, 1);
        pdfGenerate.AddToCell2(xmlElement.GetAttribute("单位"));
        pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f);
        // Numeric cells go through ConvertJE and are right-aligned. Their order fills columns 5 to
        // 13: 工程量, 专业, 乙供合计, the computed sum, 总合价, 合价, 材料费, 甲供暂估价格, 暂估合价.
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("工程量"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("专业"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("乙供合计"))), 1, 1);
        // An absent or empty price attribute becomes "0" before conversion, so an item without any
        // of the three prices shows 0 in the sum column.
        Decimal itemOwnerPrice = GlobalCache.ToDecimal(xmlElement.GetAttribute("甲供材料综合单价") == "" ? "0" : xmlElement.GetAttribute("甲供材料综合单价"));
        Decimal itemContractorPrice = GlobalCache.ToDecimal(xmlElement.GetAttribute("乙供材料综合单价") == "" ? "0" : xmlElement.GetAttribute("乙供材料综合单价"));
        Decimal itemUndecidedPrice = GlobalCache.ToDecimal(xmlElement.GetAttribute("未定材料综合单价") == "" ? "0" : xmlElement.GetAttribute("未定材料综合单价"));
        // The three unit prices are added as decimals and rounded to 2 places with midpoints away
        // from zero. For example, 1.005 + 2.1 + 0 = 3.105 gives 3.11, where banker's rounding
        // would give 3.10.
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(Math.Round(itemOwnerPrice + itemContractorPrice + itemUndecidedPrice, 2, MidpointRounding.AwayFromZero).ToString())), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("总合价"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("合价"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("材料费"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("甲供暂估价格"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("暂估合价"))), 1, 1);
        // Sub-items are 清单 elements inside the item's 清单 child. Each gets a row with a blank
        // number cell and the bare name without main_tz, then the same nine numeric cells as its
        // parent, 13 cells.
        foreach (XmlElement subItem in xmlElement.SelectNodes("./清单/清单"))
        {
          XmlElement xeQDQ_Item = subItem;
          pdfGenerate.AddToCell2("");
          pdfGenerate.AddToCell2(xeQDQ_Item.GetAttribute("编码"));
          pdfGenerate.AddToCell2_Left(xeQDQ_Item.GetAttribute("mc"), 1, 1);
          pdfGenerate.AddToCell2(xeQDQ_Item.GetAttribute("单位"));
          pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("工程量"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("专业"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("乙供合计"))), 1, 1);
          // Same empty-as-zero rule and rounding as the parent item. The sum is per sub-item and
          // is not added into the parent's figures.
          contractorPrice = GlobalCache.ToDecimal(xeQDQ_Item.GetAttribute("乙供材料综合单价") == "" ? "0" : xeQDQ_Item.GetAttribute("乙供材料综合单价"));
          ownerPrice = GlobalCache.ToDecimal(xeQDQ_Item.GetAttribute("甲供材料综合单价") == "" ? "0" : xeQDQ_Item.GetAttribute("甲供材料综合单价"));
          undecidedPrice = GlobalCache.ToDecimal(xeQDQ_Item.GetAttribute("未定材料综合单价") == "" ? "0" : xeQDQ_Item.GetAttribute("未定材料综合单价"));
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(Math.Round(ownerPrice + contractorPrice + undecidedPrice, 2, MidpointRounding.AwayFromZero).ToString())), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("总合价"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("合价"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("材料费"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("甲供暂估价格"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("暂估合价"))), 1, 1);
        }
      }
    }

    /// <summary>
    /// Same row layout, numbering and price sum as WriteGclQdPBFBItem, used for the 措施 part, where
    /// xnBF is a 清单项组价 element. Recursion follows 分部工程 nested below xnBF, and heading rows take
    /// their code from 编号 instead of bh.
    /// </summary>
    private static void WriteGclQdSDItem(PDFGenerate pdfGenerate, GlobalCache globalCache, ArrayList tGroup, XmlNode xnBF)
    {
      Decimal ownerPrice = Decimal.Zero;
      Decimal contractorPrice = Decimal.Zero;
      Decimal undecidedPrice = Decimal.Zero;
      foreach (XmlNode childNode in xnBF.SelectNodes("./分部工程"))
      {
        XmlElement xmlElement = (XmlElement) childNode;
        pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f, 1);
        pdfGenerate.AddToCell2("");
        // A 分部工程 that carries only bh shows an empty code cell in this part.
        pdfGenerate.AddToCell2(xmlElement.GetAttribute("编号"));
        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("mc"), 1, 1);
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        ReportSectionWriter.WriteGclQdSDItem(pdfGenerate, globalCache, tGroup, childNode);
      }
      foreach (XmlNode itemNode in xnBF.SelectNodes("./清单项组价"))
      {
        pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f);
        XmlElement xmlElement = (XmlElement) itemNode;
        // Continues from the last number used by the 分部分项 part, since the section writer does not
        // reset the counter between the two parts.
        int rowNo = ReportSectionWriter.rowNumber++;
        pdfGenerate.AddToCell2(rowNo.ToString());
        pdfGenerate.AddToCell2(xmlElement.GetAttribute("编码"));
        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("mc") + "\r\n" + xmlElement.GetAttribute("main_tz"), 1, 1);
        pdfGenerate.AddToCell2(xmlElement.GetAttribute("单位"));
        pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("工程量"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("专业"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("乙供合计"))), 1, 1);
        Decimal itemOwnerPrice = GlobalCache.ToDecimal(xmlElement.GetAttribute("甲供材料综合单价") == "" ? "0" : xmlElement.GetAttribute("甲供材料综合单价"));
        Decimal itemContractorPrice = GlobalCache.ToDecimal(xmlElement.GetAttribute("乙供材料综合单价") == "" ? "0" : xmlElement.GetAttribute("乙供材料综合单价"));
        Decimal itemUndecidedPrice = GlobalCache.ToDecimal(xmlElement.GetAttribute("未定材料综合单价") == "" ? "0" : xmlElement.GetAttribute("未定材料综合单价"));
        // Same decimal sum and away-from-zero rounding as the 分部分项 rows, so one item shows the
        // same figure in either part.
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(Math.Round(itemOwnerPrice + itemContractorPrice + itemUndecidedPrice, 2, MidpointRounding.AwayFromZero).ToString())), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("总合价"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("合价"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("材料费"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("甲供暂估价格"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("暂估合价"))), 1, 1);
        // Sub-item rows here match the 分部分项 ones cell for cell, 13 per row.
        foreach (XmlElement subItem in xmlElement.SelectNodes("./清单/清单"))
        {
          XmlElement xeQDQ_Item = subItem;
          pdfGenerate.AddToCell2("");
          pdfGenerate.AddToCell2(xeQDQ_Item.GetAttribute("编码"));
          pdfGenerate.AddToCell2_Left(xeQDQ_Item.GetAttribute("mc"), 1, 1);
          pdfGenerate.AddToCell2(xeQDQ_Item.GetAttribute("单位"));
          pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("工程量"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("专业"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("乙供合计"))), 1, 1);
          contractorPrice = GlobalCache.ToDecimal(xeQDQ_Item.GetAttribute("乙供材料综合单价") == "" ? "0" : xeQDQ_Item.GetAttribute("乙供材料综合单价"));
          ownerPrice = GlobalCache.ToDecimal(xeQDQ_Item.GetAttribute("甲供材料综合单价") == "" ? "0" : xeQDQ_Item.GetAttribute("甲供材料综合单价"));
          undecidedPrice = GlobalCache.ToDecimal(xeQDQ_Item.GetAttribute("未定材料综合单价") == "" ? "0" : xeQDQ_Item.GetAttribute("未定材料综合单价"));
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(Math.Round(ownerPrice + contractorPrice + undecidedPrice, 2, MidpointRounding.AwayFromZero).ToString())), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("总合价"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("合价"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("材料费"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("甲供暂估价格"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("暂估合价"))), 1, 1);
        }
      }
    }

    /// <summary>
    /// 12-column counterpart of CreateGclQdDlg, used by WriteSectionTwo. Widths sum to 29 (2 + 4 +
    /// 5 plus nine 2s), and the nested header has six sub-columns without 暂估合价, giving 6 + 6 = 12
    /// header cells.
    /// </summary>
    private static PdfPTable CreateGclQdDlg_Zjht(
      PDFGenerate oPDF,
      GlobalCache oG)
    {
      oPDF.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f, 1);
      float[] columnWidths = new float[12]
      {
        2f,
        4f,
        5f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f,
        2f
      };
      PdfPTable table = oPDF.CreatePDFTable(12, columnWidths);
      table.HeaderRows = 1;
      oPDF.AddToCell2("编号");
      oPDF.AddToCell2("编码");
      oPDF.AddToCell2("名称");
      oPDF.AddToCell2("单位");
      oPDF.AddToCell2("工程量");
      oPDF.AddToCell2("备注");
      float[] widths = new float[6]
      {
        2f,
        2f,
        2f,
        2f,
        2f,
        2f
      };
      PdfPTable subTable = oPDF.CreatePDFTable(widths);
      // The 专业 title spans all 6 nested columns, and the nested table sits in a cell that spans 6
      // outer columns.
      subTable.AddCell(oPDF.CreateCell2("专业", 1, 6));
      subTable.AddCell(oPDF.CreateCell2("甲供"));
      subTable.AddCell(oPDF.CreateCell2("乙供"));
      subTable.AddCell(oPDF.CreateCell2("未定"));
      subTable.AddCell(oPDF.CreateCell2("合价"));
      subTable.AddCell(oPDF.CreateCell2("材料费"));
      subTable.AddCell(oPDF.CreateCell2("暂估价"));
      oPDF.AddToCell2((IElement) subTable, 1, 6);
      return table;
    }

    /// <summary>
    /// Same sequence as WriteSectionOne, but with the 12-column table and the _Zjht row writers, so
    /// every row written into it must have 12 cells. It also resets rowNumber, so its numbering
    /// restarts at 1 even when it runs after section one.
    /// </summary>
    public static void WriteSectionTwo(PDFGenerate pdfGenerate, GlobalCache globalCache)
    {
      ReportSectionWriter.rowNumber = 1;
      Section pdfSection = pdfGenerate.CreateSection("施工发包项目清单", 1, globalCache.chap);
      pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 18f, 1);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(1, "施工发包项目清单"), pdfSection);
      pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f);
      pdfGenerate.AddInSection(pdfGenerate.CreateParagraph(0, "建设单位名称：" + globalCache.strDwgcMC + "        单位工程名称："), pdfSection);
      PdfPTable table = ReportSectionWriter.CreateGclQdDlg_Zjht(pdfGenerate, globalCache);
      XmlNode rootNode = globalCache.ReadNode_Temp("/标段信息表");
      ArrayList tGroup = new ArrayList();
      // Group row: 2 blanks, the label, then 9 blanks, 12 cells.
      pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f, 1);
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2_Left("分部分项工程项目清单", 1, 1);
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      ReportSectionWriter.WriteGclQdPBFBItem_Zjht(pdfGenerate, globalCache, tGroup, rootNode);
      pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f, 1);
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2_Left("施工措施项目清单", 1, 1);
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      pdfGenerate.AddToCell2("");
      // Same 措施项目 to 标段 lookup as WriteSectionOne, including repeated output when 标段唯一编号 values
      // repeat.
      foreach (XmlNode measureNode in globalCache.doc_temp.SelectNodes("/标段信息表/标段/措施项目"))
      {
        foreach (XmlElement itemElement in globalCache.doc_temp.SelectNodes("/标段信息表/标段[@id='" + ((XmlElement) measureNode).GetAttribute("标段唯一编号") + "']/清单项组价"))
          ReportSectionWriter.WriteGclQdSDItem_Zjht(pdfGenerate, globalCache, tGroup, itemElement);
      }
      pdfGenerate.AddInSection(table, pdfSection);
      pdfGenerate.NewSectionPage(pdfSection);
    }

    /// <summary>
    /// 12-column counterpart of WriteGclQdPBFBItem, with the same traversal order, numbering and
    /// price sum. Item and sub-item rows stop after 甲供暂估价格, giving eight numeric cells instead of
    /// nine.
    /// </summary>
    private static void WriteGclQdPBFBItem_Zjht(
      PDFGenerate pdfGenerate,
      GlobalCache globalCache,
      ArrayList tGroup,
      XmlNode xnBF)
    {
      Decimal ownerPrice = Decimal.Zero;
      Decimal contractorPrice = Decimal.Zero;
      Decimal undecidedPrice = Decimal.Zero;
      foreach (XmlNode childNode in xnBF.SelectNodes("./分部工程"))
      {
        XmlElement xmlElement = (XmlElement) childNode;
        pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f, 1);
        // Heading row with 9 trailing blanks, 12 cells.
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2(xmlElement.GetAttribute("bh"));
        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("mc"), 1, 1);
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        ReportSectionWriter.WriteGclQdPBFBItem_Zjht(pdfGenerate, globalCache, tGroup, childNode);
      }
      foreach (XmlNode itemNode in xnBF.SelectNodes("./清单项组价"))
      {
        pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f);
        XmlElement xmlElement = (XmlElement) itemNode;
        // Shares the static counter with the 13-column writers, so it depends on WriteSectionTwo
        // having reset it.
        int rowNo = ReportSectionWriter.rowNumber++;
        pdfGenerate.AddToCell2(rowNo.ToString());
        pdfGenerate.AddToCell2(xmlElement.GetAttribute("编码"));
        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("mc") + "\r\n" + xmlElement.GetAttribute("main_tz"), 1, 1);
        pdfGenerate.AddToCell2(xmlElement.GetAttribute("单位"));
        pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("工程量"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("专业"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("乙供合计"))), 1, 1);
        Decimal itemOwnerPrice = GlobalCache.ToDecimal(xmlElement.GetAttribute("甲供材料综合单价") == "" ? "0" : xmlElement.GetAttribute("甲供材料综合单价"));
        Decimal itemContractorPrice = GlobalCache.ToDecimal(xmlElement.GetAttribute("乙供材料综合单价") == "" ? "0" : xmlElement.GetAttribute("乙供材料综合单价"));
        Decimal itemUndecidedPrice = GlobalCache.ToDecimal(xmlElement.GetAttribute("未定材料综合单价") == "" ? "0" : xmlElement.GetAttribute("未定材料综合单价"));
        // Rounded as in the 13-column writer, so both layouts show the same sum for the same item.
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(Math.Round(itemOwnerPrice + itemContractorPrice + itemUndecidedPrice, 2, MidpointRounding.AwayFromZero).ToString())), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("总合价"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("合价"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("材料费"))), 1, 1);
        // Last cell of the row in this layout; an extra cell here without widening the table would
        // push the remaining cells into the next row and shift every later row.
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("甲供暂估价格"))), 1, 1);
        // Sub-item rows: blank number cell, code, name, unit, then the same eight numeric cells,
        // 12 in all.
        foreach (XmlElement subItem in xmlElement.SelectNodes("./清单/清单"))
        {
          XmlElement xeQDQ_Item = subItem;
          pdfGenerate.AddToCell2("");
          pdfGenerate.AddToCell2(xeQDQ_Item.GetAttribute("编码"));
          pdfGenerate.AddToCell2_Left(xeQDQ_Item.GetAttribute("mc"), 1, 1);
          pdfGenerate.AddToCell2(xeQDQ_Item.GetAttribute("单位"));
          pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("工程量"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("专业"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("乙供合计"))), 1, 1);
          contractorPrice = GlobalCache.ToDecimal(xeQDQ_Item.GetAttribute("乙供材料综合单价") == "" ? "0" : xeQDQ_Item.GetAttribute("乙供材料综合单价"));
          ownerPrice = GlobalCache.ToDecimal(xeQDQ_Item.GetAttribute("甲供材料综合单价") == "" ? "0" : xeQDQ_Item.GetAttribute("甲供材料综合单价"));
          undecidedPrice = GlobalCache.ToDecimal(xeQDQ_Item.GetAttribute("未定材料综合单价") == "" ? "0" : xeQDQ_Item.GetAttribute("未定材料综合单价"));
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(Math.Round(ownerPrice + contractorPrice + undecidedPrice, 2, MidpointRounding.AwayFromZero).ToString())), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("总合价"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("合价"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("材料费"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("甲供暂估价格"))), 1, 1);
        }
      }
    }

    /// <summary>
    /// 12-column counterpart of WriteGclQdSDItem for the 措施 part of WriteSectionTwo: heading codes
    /// come from 编号, and item and sub-item rows end at 甲供暂估价格.
    /// </summary>
    private static void WriteGclQdSDItem_Zjht(
      PDFGenerate pdfGenerate,
      GlobalCache globalCache,
      ArrayList tGroup,
      XmlNode xnBF)
    {
      Decimal ownerPrice = Decimal.Zero;
      Decimal contractorPrice = Decimal.Zero;
      Decimal undecidedPrice = Decimal.Zero;
      foreach (XmlNode childNode in xnBF.SelectNodes("./分部工程"))
      {
        XmlElement xmlElement = (XmlElement) childNode;
        pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f, 1);
        pdfGenerate.AddToCell2("");
        // As in the 13-column 措施 writer, the heading code is read from 编号, not bh.
        pdfGenerate.AddToCell2(xmlElement.GetAttribute("编号"));
        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("mc"), 1, 1);
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        pdfGenerate.AddToCell2("");
        ReportSectionWriter.WriteGclQdSDItem_Zjht(pdfGenerate, globalCache, tGroup, childNode);
      }
      foreach (XmlNode itemNode in xnBF.SelectNodes("./清单项组价"))
      {
        pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f);
        XmlElement xmlElement = (XmlElement) itemNode;
        // Continues numbering after the 分部分项 rows of WriteSectionTwo.
        int rowNo = ReportSectionWriter.rowNumber++;
        pdfGenerate.AddToCell2(rowNo.ToString());
        pdfGenerate.AddToCell2(xmlElement.GetAttribute("编码"));
        pdfGenerate.AddToCell2_Left(xmlElement.GetAttribute("mc") + "\r\n" + xmlElement.GetAttribute("main_tz"), 1, 1);
        pdfGenerate.AddToCell2(xmlElement.GetAttribute("单位"));
        pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("工程量"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("专业"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("乙供合计"))), 1, 1);
        Decimal itemOwnerPrice = GlobalCache.ToDecimal(xmlElement.GetAttribute("甲供材料综合单价") == "" ? "0" : xmlElement.GetAttribute("甲供材料综合单价"));
        Decimal itemContractorPrice = GlobalCache.ToDecimal(xmlElement.GetAttribute("乙供材料综合单价") == "" ? "0" : xmlElement.GetAttribute("乙供材料综合单价"));
        Decimal itemUndecidedPrice = GlobalCache.ToDecimal(xmlElement.GetAttribute("未定材料综合单价") == "" ? "0" : xmlElement.GetAttribute("未定材料综合单价"));
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(Math.Round(itemOwnerPrice + itemContractorPrice + itemUndecidedPrice, 2, MidpointRounding.AwayFromZero).ToString())), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("总合价"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("合价"))), 1, 1);
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("材料费"))), 1, 1);
        // Twelfth and last cell of the item row.
        pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xmlElement.GetAttribute("甲供暂估价格"))), 1, 1);
        foreach (XmlElement subItem in xmlElement.SelectNodes("./清单/清单"))
        {
          XmlElement xeQDQ_Item = subItem;
          pdfGenerate.AddToCell2("");
          pdfGenerate.AddToCell2(xeQDQ_Item.GetAttribute("编码"));
          pdfGenerate.AddToCell2_Left(xeQDQ_Item.GetAttribute("mc"), 1, 1);
          pdfGenerate.AddToCell2(xeQDQ_Item.GetAttribute("单位"));
          pdfGenerate.SetFont(Alvorio.ZTB.Core.PDFUtils.STSongFont, 9f);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("工程量"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("专业"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("乙供合计"))), 1, 1);
          contractorPrice = GlobalCache.ToDecimal(xeQDQ_Item.GetAttribute("乙供材料综合单价") == "" ? "0" : xeQDQ_Item.GetAttribute("乙供材料综合单价"));
          ownerPrice = GlobalCache.ToDecimal(xeQDQ_Item.GetAttribute("甲供材料综合单价") == "" ? "0" : xeQDQ_Item.GetAttribute("甲供材料综合单价"));
          undecidedPrice = GlobalCache.ToDecimal(xeQDQ_Item.GetAttribute("未定材料综合单价") == "" ? "0" : xeQDQ_Item.GetAttribute("未定材料综合单价"));
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(Math.Round(ownerPrice + contractorPrice + undecidedPrice, 2, MidpointRounding.AwayFromZero).ToString())), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("总合价"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("合价"))), 1, 1);
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("材料费"))), 1, 1);
          // Twelfth and last cell of the sub-item row; the next sub-item or item starts a fresh
          // row.
          pdfGenerate.AddToCell2_Right((PDFGenerate.ConvertJE(xeQDQ_Item.GetAttribute("甲供暂估价格"))), 1, 1);
        }
      }
    }
  }
}
