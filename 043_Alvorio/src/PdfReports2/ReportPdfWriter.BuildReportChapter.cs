/*
 * Builds the summary and detail chapters of a PDF cost report with iTextSharp, each as a section
 * under a chapter the caller supplies. Both methods follow the same path. They reset the writer's
 * page counter, add a section with a centered title and a name line taken from dwgc.Mc, then fill
 * a seven-column table whose first row is the header. Rows come from walking dwgc.ListJjcx and
 * each item's Children: each child gets a heading row followed by the dwgc.ListCsxm entries that
 * match it, while a running decimal total is kept. An optional total row follows when
 * model.ReportTableSum.IsPrint is set, and the table is attached to the section before a page
 * break.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriting;
using ReportModels;
using System.Linq;
using System.Runtime.CompilerServices;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Passed as the last argument of every AddTextCell call in both methods, so changing it
        /// changes all text cells at once.
        /// </summary>
        private const string CellOption = "";
        /// <summary>
        /// Key into each entry's DicData whose value fills the last column of the detail rows in
        /// BuildDetailChapter.
        /// </summary>
        private const string RemarkKey = "";

        /// <summary>
        /// Keeps the JIT from inlining the method. Writes one summary table chosen by
        /// dwgc.DicData["bgzt"]. "0" gives the layout with rate and tax columns and counter
        /// numbering, and "1" gives the adjusted layout with a single amount column. Any other
        /// value adds nothing to zbbgChapter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] 
        public static void BuildReportChapter(XmData xm, ReportData dwgc, Chapter zbbgChapter, ReportEntry model, PdfReportWriter pdfWriter)
        {
            if (dwgc.DicData["bgzt"] == "0")
            {


                #region 招标总造价汇总表

                // The counter is set before AddSection2 runs, so the new section is added with the
                // page number at 1.
                pdfWriter.PageNo = 1;
                Section section = pdfWriter.AddSection2(model.ReportChapter, 1, zbbgChapter);
                Paragraph paraTile = new Paragraph(model.ReportTitle.Title, pdfWriter.CreateFont(model.ReportTitle.Font, model.ReportTitle.FontSize, model.ReportTitle.FontStyle, model.ReportTitle.FontColor));
                paraTile.Alignment = Element.ALIGN_CENTER;
                section.Add(paraTile);

                // Header cells use the header style from model, while heading, entry and total
                // cells use the content style. The name line below uses a fixed 9-point black font
                // regardless of model.
                Font font = pdfWriter.CreateFont(model.ReportTableHeader.Font, model.ReportTableHeader.FontSize, model.ReportTableHeader.FontStyle, model.ReportTableHeader.FontColor);
                Font ctFont = pdfWriter.CreateFont(model.ReportTableContent.Font, model.ReportTableContent.FontSize, model.ReportTableContent.FontStyle, model.ReportTableContent.FontColor);

                // The label and the building name from dwgc.Mc are joined in one phrase and added
                // to the section ahead of the table.
                Phrase pFxjzMc = new Phrase("分项建筑名称：", pdfWriter.CreateFont("宋体", 9, 0, Color.BLACK));
                Chunk cFxjzMc = new Chunk(dwgc.Mc, pdfWriter.CreateFont("宋体", 9, 0, Color.BLACK));
                pFxjzMc.Add(cFxjzMc);
                section.Add(pFxjzMc);

                //表头
                float[] widthCellsmc = { 1, 3, 4, 2, 2, 2, 2 };
                // Seven widths, matching the seven cells each row adds below. Every row must add
                // exactly seven cells, or later cells shift into the wrong columns.
                PdfPTable tableTit = pdfWriter.CreateTable(widthCellsmc);
                // HeaderRows = 1 marks the first seven cells as the header row, which iTextSharp
                // repeats at the top of each page the table spans.
                tableTit.HeaderRows = 1;

                // The literal 1 in the alignment slot has the value of Element.ALIGN_CENTER; other
                // calls pass ALIGN_LEFT or ALIGN_RIGHT in the same position.
                pdfWriter.AddTableCell(tableTit, "序号", 1, 1, 1, Element.ALIGN_MIDDLE, font);
                pdfWriter.AddTableCell(tableTit, "编码", 1, 1, 1, Element.ALIGN_MIDDLE, font);
                pdfWriter.AddTableCell(tableTit, "名称", 1, 1, 1, Element.ALIGN_MIDDLE, font);
                pdfWriter.AddTableCell(tableTit, "单位", 1, 1, 1, Element.ALIGN_MIDDLE, font);
                pdfWriter.AddTableCell(tableTit, "费率(%)", 1, 1, 1, Element.ALIGN_MIDDLE, font);
                pdfWriter.AddTableCell(tableTit, "税额(元)", 1, 1, 1, Element.ALIGN_MIDDLE, font);
                pdfWriter.AddTableCell(tableTit, "合计（元）", 1, 1, 1, Element.ALIGN_MIDDLE, font);

                // Three running totals over every matched entry of all children, used by the total
                // row. They accumulate whether or not that row is printed.
                decimal decCsHj = 0;
                decimal decHsHj = 0;
                decimal decSj = 0;
                //表格内容
                foreach (QingBiaoData item in dwgc.ListJjcx)
                {
                    // Each child of each ListJjcx item opens a group: a heading row with its
                    // FyDm_Desc in the third column and six blank cells.
                    foreach (QingBiaoData child in item.Children)
                    {
                        string fydm = child.Fydm;

                        pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                        pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                        pdfWriter.AddTableCell(tableTit, child.DicData["FyDm_Desc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, ctFont);
                        pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                        pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                        pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                        pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);

                        // Numbering restarts at 1 for each child group. With three matching
                        // entries the rows read 1, 2, 3, and the next group starts again at 1.
                        int no = 1;
                        // Entries are matched to the child by Fydm. An entry whose Fydm matches no
                        // child is never shown or summed, and one matching two children is shown
                        // and summed twice.
                        foreach (QingBiaoData cs in dwgc.ListCsxm.Where(queryFun => queryFun.Fydm == fydm).ToList())
                        {
                            pdfWriter.AddTableCell(tableTit, (no++).ToString(), 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                            pdfWriter.AddTableCell(tableTit, cs.Bh, 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);

                            // Name and the Bz value go into the third and fourth columns as text
                            // cells.
                            pdfWriter.AddTextCell(tableTit, cs.Mc, 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, ctFont, CellOption);
                            pdfWriter.AddTextCell(tableTit, cs.Bz, 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, ctFont, CellOption);

                            // Fl, Sj and HsHj fill the last three columns. CsHj is not shown on
                            // the row, but it is still added to decCsHj below.
                            pdfWriter.AddTableCell(tableTit, WriteCommon.ConvertToFl(cs.Fl.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, ctFont);
                            pdfWriter.AddTableCell(tableTit, WriteCommon.ConvertToJe(cs.Sj.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, ctFont);
                            pdfWriter.AddTableCell(tableTit, WriteCommon.ConvertToJe(cs.HsHj.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, ctFont);


                            decCsHj = decCsHj + cs.CsHj;
                            decHsHj = decHsHj + cs.HsHj;
                            decSj = decSj + cs.Sj;
                        }

                    }
                }

                //合计
                if (model.ReportTableSum.IsPrint)
                {
                    // The sums cover every entry row added above across all groups. decCsHj, decSj
                    // and decHsHj fill the last three columns in that order.
                    pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                    pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                    pdfWriter.AddTableCell(tableTit, "本页小计", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                    pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                    pdfWriter.AddTableCell(tableTit, WriteCommon.ConvertToJe(decCsHj.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, ctFont);
                    pdfWriter.AddTableCell(tableTit, WriteCommon.ConvertToJe(decSj.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, ctFont);
                    pdfWriter.AddTableCell(tableTit, WriteCommon.ConvertToJe(decHsHj.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, ctFont);
                }

                // The table is attached only after all rows are added. NewPage then puts a page
                // break after it in the section, so the next content starts on a fresh page.
                pdfWriter.AddElementToSection(tableTit, section);

                section.NewPage();
                #endregion 招标总造价汇总表
            }
            else if (dwgc.DicData["bgzt"] == "1")
            {

                // Same flow as the "0" layout, but the chapter and title text are fixed strings
                // instead of model.ReportChapter and model.ReportTitle.Title. Only the title font
                // comes from model.
                pdfWriter.PageNo = 1;
                Section section = pdfWriter.AddSection2("（调整后）总造价汇总表", 1, zbbgChapter);
                Paragraph paraTile = new Paragraph("（调整后）总造价汇总表", pdfWriter.CreateFont(model.ReportTitle.Font, model.ReportTitle.FontSize, model.ReportTitle.FontStyle, model.ReportTitle.FontColor));
                paraTile.Alignment = Element.ALIGN_CENTER;
                section.Add(paraTile);

                Font font = pdfWriter.CreateFont(model.ReportTableHeader.Font, model.ReportTableHeader.FontSize, model.ReportTableHeader.FontStyle, model.ReportTableHeader.FontColor);
                Font ctFont = pdfWriter.CreateFont(model.ReportTableContent.Font, model.ReportTableContent.FontSize, model.ReportTableContent.FontStyle, model.ReportTableContent.FontColor);

                Phrase pFxjzMc = new Phrase("分项建筑名称：", pdfWriter.CreateFont("宋体", 9, 0, Color.BLACK));
                Chunk cFxjzMc = new Chunk(dwgc.Mc, pdfWriter.CreateFont("宋体", 9, 0, Color.BLACK));
                pFxjzMc.Add(cFxjzMc);
                section.Add(pFxjzMc);

                //表头
                float[] widthCellsmc = { 1, 3, 4, 2, 2, 2, 2 };
                PdfPTable tableTit = pdfWriter.CreateTable(widthCellsmc);
                tableTit.HeaderRows = 1;

                // The header labels differ from the "0" layout, but the widths and the
                // seven-cells-per-row rule are the same.
                pdfWriter.AddTableCell(tableTit, "序号", 1, 1, 1, Element.ALIGN_MIDDLE, font);
                pdfWriter.AddTableCell(tableTit, "编码", 1, 1, 1, Element.ALIGN_MIDDLE, font);
                pdfWriter.AddTableCell(tableTit, "名称", 1, 1, 1, Element.ALIGN_MIDDLE, font);
                pdfWriter.AddTableCell(tableTit, "单位", 1, 1, 1, Element.ALIGN_MIDDLE, font);
                pdfWriter.AddTableCell(tableTit, "数量", 1, 1, 1, Element.ALIGN_MIDDLE, font);
                pdfWriter.AddTableCell(tableTit, "金额(元)", 1, 1, 1, Element.ALIGN_MIDDLE, font);
                pdfWriter.AddTableCell(tableTit, "备注", 1, 1, 1, Element.ALIGN_MIDDLE, font);

                // A single total, fed only by entries whose Xmlb passes the check below.
                decimal decHsHj = 0;
                //表格内容
                foreach (QingBiaoData item in dwgc.ListJjcx)
                {
                    foreach (QingBiaoData child in item.Children)
                    {
                        pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                        pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                        pdfWriter.AddTableCell(tableTit, child.DicData["FyDm_Desc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, ctFont);
                        pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                        pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                        pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                        pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);

                        // Entries are matched to the child by the FyDm_Desc text in DicData rather
                        // than by Fydm, so two children with the same description both receive the
                        // same entries.
                        foreach (QingBiaoData cs in dwgc.ListCsxm.Where(queryFun => queryFun.DicData["FyDm_Desc"] == child.DicData["FyDm_Desc"]).ToList())
                        {
                            // The first column shows the entry's own Xh value rather than a
                            // counter.
                            pdfWriter.AddTableCell(tableTit, cs.Xh, 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                            pdfWriter.AddTableCell(tableTit, cs.Bh, 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);

                            pdfWriter.AddTextCell(tableTit, cs.Mc, 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, ctFont, CellOption);
                            pdfWriter.AddTextCell(tableTit, cs.DicData["Bz_Desc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, ctFont, CellOption);

                            // Fl and HsHj fill the fifth and sixth columns, and a final text cell
                            // closes the row at seven cells.
                            pdfWriter.AddTableCell(tableTit, WriteCommon.ConvertToFl(cs.Fl.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, ctFont);
                            pdfWriter.AddTableCell(tableTit, WriteCommon.ConvertToJe(cs.HsHj.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, ctFont);
                            pdfWriter.AddTextCell(tableTit, "", 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, ctFont, CellOption);

                            // Entries of type Hj, Fdbfx, Nsey or Sj are listed but left out of
                            // decHsHj, and every other type is added. For HsHj values 100, 20
                            // (type Sj) and 30, the total is 130.
                            if (cs.Xmlb != XmlbType.Hj && cs.Xmlb != XmlbType.Fdbfx && cs.Xmlb != XmlbType.Nsey && cs.Xmlb != XmlbType.Sj)
                            {
                                decHsHj = decHsHj + cs.HsHj;
                            }
                        }

                    }
                }

                //合计
                if (model.ReportTableSum.IsPrint)
                {
                    // Only the sixth column carries a value; the other cells keep the row at seven
                    // cells.
                    pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                    pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                    pdfWriter.AddTableCell(tableTit, "合计", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                    pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                    pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                    pdfWriter.AddTableCell(tableTit, WriteCommon.ConvertToJe(decHsHj.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, ctFont);
                    pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);

                }

                pdfWriter.AddElementToSection(tableTit, section);

                // The page break keeps whatever follows this table off its last page.
                section.NewPage();

            }

        }

        /// <summary>
        /// Keeps the JIT from inlining the method. Writes the detail table under
        /// model.ReportChapter in one fixed layout, numbering entries with whole or dotted numbers
        /// chosen by Xmlb.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BuildDetailChapter(ReportData dwgc, Chapter zbbgChapter, ReportEntry model, PdfReportWriter pdfWriter)
        {
            // The counter is set before the section is created, as in BuildReportChapter.
            pdfWriter.PageNo = 1;
            Section section = pdfWriter.AddSection2(model.ReportChapter, 1, zbbgChapter);
            Paragraph paraTile = new Paragraph(model.ReportTitle.Title, pdfWriter.CreateFont(model.ReportTitle.Font, model.ReportTitle.FontSize, model.ReportTitle.FontStyle, model.ReportTitle.FontColor));
            paraTile.Alignment = Element.ALIGN_CENTER;
            section.Add(paraTile);

            // Header cells use the header style, and heading, entry and total cells use the
            // content style from model.
            Font font = pdfWriter.CreateFont(model.ReportTableHeader.Font, model.ReportTableHeader.FontSize, model.ReportTableHeader.FontStyle, model.ReportTableHeader.FontColor);
            Font ctFont = pdfWriter.CreateFont(model.ReportTableContent.Font, model.ReportTableContent.FontSize, model.ReportTableContent.FontStyle, model.ReportTableContent.FontColor);

            Phrase pFxjzMc = new Phrase("分项建筑名称：", pdfWriter.CreateFont("宋体", 9, 0, Color.BLACK));
            Chunk cFxjzMc = new Chunk(dwgc.Mc, pdfWriter.CreateFont("宋体", 9, 0, Color.BLACK));
            pFxjzMc.Add(cFxjzMc);
            section.Add(pFxjzMc);

            //表头
            float[] widthCellsmc = { 1, 3, 4, 2, 2, 2, 2 };
            // Seven widths for the seven cells each row adds; HeaderRows = 1 repeats the first row
            // on each page.
            PdfPTable tableTit = pdfWriter.CreateTable(widthCellsmc);
            tableTit.HeaderRows = 1;

            pdfWriter.AddTableCell(tableTit, "序号", 1, 1, 1, Element.ALIGN_MIDDLE, font);
            pdfWriter.AddTableCell(tableTit, "编码", 1, 1, 1, Element.ALIGN_MIDDLE, font);
            pdfWriter.AddTableCell(tableTit, "名称", 1, 1, 1, Element.ALIGN_MIDDLE, font);
            pdfWriter.AddTableCell(tableTit, "单位", 1, 1, 1, Element.ALIGN_MIDDLE, font);
            pdfWriter.AddTableCell(tableTit, "数量", 1, 1, 1, Element.ALIGN_MIDDLE, font);
            pdfWriter.AddTableCell(tableTit, "金额(元)", 1, 1, 1, Element.ALIGN_MIDDLE, font);
            pdfWriter.AddTableCell(tableTit, "备注", 1, 1, 1, Element.ALIGN_MIDDLE, font);

            // Sum of Hj over the entries that get whole numbers; entries with dotted numbers are
            // shown but not added.
            decimal hsHj = 0;

            //表格内容
            foreach (QingBiaoData item in dwgc.ListJjcx)
            {
                foreach (QingBiaoData child in item.Children)
                {
                    pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                    pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                    pdfWriter.AddTableCell(tableTit, child.DicData["FyDm_Desc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, ctFont);
                    pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                    pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                    pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                    pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);


                    // no and sz are reset for each child group. Fbfx entries take the current no,
                    // the four dotted types print no.sz and then increment sz, and any other type
                    // increments no first. For Fbfx, Rgcb, Rgcbxj and then another type, the
                    // column reads 1, 1.1, 1.2, 2.
                    int no = 1;
                    int sz = 1;
                    // Entries must pass the shared MatchesCslb1Rule17 predicate and then the
                    // FyDm_Desc check below. The filter runs again over all of ListCsxm for every
                    // child.
                    foreach (QingBiaoData cs in dwgc.ListCsxm.Where(PredicateCache.SharedInstance.MatchesCslb1Rule17))
                    {
                        if (cs.DicData["FyDm_Desc"] == child.DicData["FyDm_Desc"])
                        {
                            if (cs.Xmlb == XmlbType.Rgcb || cs.Xmlb == XmlbType.Rgcbxj || cs.Xmlb == XmlbType.Csjlxj || cs.Xmlb == XmlbType.Cssgfzxj)
                            {
                                pdfWriter.AddTableCell(tableTit, no + "." + (sz++).ToString(), 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                            }
                            else if (cs.Xmlb == XmlbType.Fbfx)
                            {
                                pdfWriter.AddTableCell(tableTit, no.ToString(), 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                            }
                            else
                            {
                                pdfWriter.AddTableCell(tableTit, (++no).ToString(), 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                            }

                            // After the number, Bh, Mc and the Bz_Desc value fill the next three
                            // columns.
                            pdfWriter.AddTableCell(tableTit, cs.Bh, 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);

                            pdfWriter.AddTextCell(tableTit, cs.Mc, 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, ctFont, CellOption);
                            pdfWriter.AddTextCell(tableTit, cs.DicData["Bz_Desc"], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, ctFont, CellOption);

                            // The fifth column is left without a value in detail rows, and the
                            // sixth shows Hj.
                            pdfWriter.AddTableCell(tableTit, "", 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, ctFont);
                            pdfWriter.AddTableCell(tableTit, WriteCommon.ConvertToJe(cs.Hj.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, ctFont);
                            // The last column shows the value stored under RemarkKey in the
                            // entry's DicData.
                            pdfWriter.AddTextCell(tableTit, cs.DicData[RemarkKey], 1, 1, Element.ALIGN_LEFT, Element.ALIGN_MIDDLE, ctFont, CellOption);

                            // Same four types as the dotted numbering. For Fbfx 500, Rgcb 200 and
                            // Rgcbxj 300, only the 500 is added, so hsHj is 500.
                            if (cs.Xmlb != XmlbType.Rgcb && cs.Xmlb != XmlbType.Rgcbxj && cs.Xmlb != XmlbType.Csjlxj && cs.Xmlb != XmlbType.Cssgfzxj)
                            {
                                hsHj = hsHj + cs.Hj;
                            }
                        }
                    }

                }

            }

            //合计
            if (model.ReportTableSum.IsPrint)
            {
                // The total row fills only the third and sixth columns, leaving the rest blank so
                // the row still has seven cells.
                pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                pdfWriter.AddTableCell(tableTit, "合计", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);
                pdfWriter.AddTableCell(tableTit, WriteCommon.ConvertToJe(hsHj.ToString()), 1, 1, Element.ALIGN_RIGHT, Element.ALIGN_MIDDLE, ctFont);
                pdfWriter.AddTableCell(tableTit, "", 1, 1, 1, Element.ALIGN_MIDDLE, ctFont);

            }

            // The table is attached after all rows are added, and a page break follows it in the
            // section.
            pdfWriter.AddElementToSection(tableTit, section);

            section.NewPage();

        }
    }
}
