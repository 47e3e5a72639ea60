/*
 * Builds one report section of a PDF: a centered title, a project-name line taken from GCData.Mc,
 * and a four-column table. Each child of each GCData.ListJjcx item becomes a heading row. Beneath
 * it go the GCData.ListDwhz records whose cslx equals that child's jjflmc, one row each: status
 * label, hth, converted hjje and ggxh. The settlement mode in GCData.DicData["jsfs"] picks the
 * rules for labelling and annotating those rows, with separate branches for "单项合同" and "框架合同". A
 * "总计" row then lists the ListDwhz records whose cslx is "进口", after which the table is placed in
 * the section and a new page is started.
 */
using System;
using Alvorio.CreatePdf;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfWriting;
using ReportModels;

namespace PdfReports2
{
    internal partial class ReportPdfWriter
    {
        /// <summary>
        /// Writes one chapter's section into the report through Write, which creates the section,
        /// fonts, table and cells used here. Title and table fonts come from ReportCHP's settings,
        /// while the project line uses a fixed 9-point black "黑体" font. The table is handed to the
        /// section only after every row has been added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BuildReport(DataBaseInterFace.Model.Dwgc GCData, Chapter chapter, ReportEntry ReportCHP, PdfReportWriter Write)
        {
            Write.SetLevel(1);
            // The section is created under the given chapter before any content, because the
            // title, the project line and finally the table are all added to this section object.
            Section section = Write.AddSection2((ReportCHP.ReportChapter), 1, chapter);
            
            Paragraph title = new Paragraph(ReportCHP.ReportTitle.Title, Write.CreateFont(ReportCHP.ReportTitle.Font, ReportCHP.ReportTitle.FontSize, ReportCHP.ReportTitle.FontStyle, ReportCHP.ReportTitle.FontColor));
            title.Alignment = (Element.ALIGN_CENTER);
            section.Add(title);
            // The label and the project name share one font, and the name is appended to the
            // label's phrase so both print as a single line.
            Phrase projectPhrase = new Phrase("工程名称：", Write.CreateFont("黑体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));

            Chunk projectName = new Chunk(GCData.Mc, Write.CreateFont("黑体", 9f, 0, Alvorio.CreatePdf.Color.BLACK));
            projectPhrase.Add(projectName);
            section.Add(projectPhrase);

            // The table is built from four widths, so every group of four cells added below forms
            // one row. Each branch therefore adds exactly four cells or none, which keeps later
            // rows from shifting into the wrong columns.
            float[] columnWidths = { 1, 4, 2, 2 };
            Font headerFont = Write.CreateFont(ReportCHP.ReportTableHeader.Font, ReportCHP.ReportTableHeader.FontSize, ReportCHP.ReportTableHeader.FontStyle, ReportCHP.ReportTableHeader.FontColor);
            Font contentFont = Write.CreateFont(ReportCHP.ReportTableContent.Font, ReportCHP.ReportTableContent.FontSize, ReportCHP.ReportTableContent.FontStyle, ReportCHP.ReportTableContent.FontColor);
            PdfPTable table = Write.CreateTable(columnWidths);
            // The header cells fix the column meaning for every later row: first column status
            // label, second hth or project name, third amount, fourth ggxh.
            Write.AddTableCell(table, "序号", 1, 1, 1, 5, headerFont);
            Write.AddTableCell(table, "项目名称", 1, 1, 1, 5, headerFont);
            Write.AddTableCell(table, "本期投入", 1, 1, 1, 5, headerFont);
            Write.AddTableCell(table, "离设", 1, 1, 1, 5, headerFont);

            // The mode is read once and decides the branch for every record. A value other than
            // "单项合同" or "框架合同" writes no record rows at all, leaving only the child heading rows
            // and the total row's label.
            string settlementMode = GCData.DicData["jsfs"];
            // These texts are fetched once, before the loops. They serve both as labels put into
            // cells and as values compared against, in the status lists, the switch default and
            // the annotation checks.
            string domesticInstalledText = Resources.NativeCryptoHelper.DecryptPayloadText(18738);
            string domesticShippedText = Resources.NativeCryptoHelper.DecryptPayloadText(18796);
            string unsignedStatusText = Resources.NativeCryptoHelper.DecryptPayloadText(21708);
            string notContactedText = Resources.NativeCryptoHelper.DecryptPayloadText(39680);
            string notContactedCellText = Resources.NativeCryptoHelper.DecryptPayloadText(39690);
            string pendingNoteText = Resources.NativeCryptoHelper.DecryptPayloadText(39706);
            // For each child of each ListJjcx item, the loop at 52 scans all of ListDwhz, so the
            // work is children times records. A record that matches several children appears under
            // each of them.
            foreach (DataBaseInterFace.Model.QingBiaoData QBJY in GCData.ListJjcx)
            {
                foreach (DataBaseInterFace.Model.QingBiaoData QBJYZi in QBJY.Children)
                {
                    // The child's heading row: only the second column holds text, xmmc, and the
                    // other three cells are blank placeholders so the row stays four cells wide.
                    Write.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    Write.AddTextCell(table, QBJYZi.DicData["xmmc"], 1, 1, 0, 5, contentFont);
                    Write.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    Write.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
                    foreach (DataBaseInterFace.Model.QingBiaoData QBEQ in GCData.ListDwhz)
                    {
                        // Records are matched to a child by comparing the record's cslx with the
                        // child's jjflmc; records that do not match add no cells under this child.
                        if (QBEQ.DicData["cslx"] != QBJYZi.DicData["jjflmc"])
                        {
                            continue;
                        }
                        if (settlementMode == "单项合同")
                        {
                            // A record is written only if its xxzt appears in this list. In
                            // single-contract mode this list includes "进口已发货未安".
                            string[] statusList = { "无数据", "国产已安", "国产未经生产商发货验收", "国产已发货未安", "进口已安", "进口未经生产商发货验收", "进口已发货未安", "未接洽", "已接洽未合同谈判" };
                            string statusLabel = "";
                            if ((Array.IndexOf(statusList, QBEQ.DicData["xxzt"]) >= 0) && !((QBEQ.DicData["xxzt"] == "进口") && (QBEQ.DicData["hth"].Contains("公开招标") || QBEQ.DicData["hth"].Contains("竞争性谈"))))
                            {
                                string status = QBEQ.DicData["xxzt"];
                                // Maps the stored status to the label shown in the first column.
                                // For example, a record with xxzt "国产未经生产商发货验收" is shown as
                                // "国产已安", and "已接洽未合同谈判" is shown as unsignedStatusText.
                                switch (status)
                                {
                                    case "无数据":
                                        statusLabel = "无数据";
                                        break;

                                    case "国产已安":
                                        statusLabel = domesticInstalledText;
                                        break;

                                    case "国产未经生产商发货验收":
                                        statusLabel = "国产已安";
                                        break;

                                    case "国产已发货未安":
                                        statusLabel = domesticShippedText;
                                        break;

                                    case "进口已安":
                                        statusLabel = "国产未经生产商发货验收";
                                        break;

                                    case "进口未经生产商发货验收":
                                        statusLabel = "国产已发货未安";
                                        break;

                                    case "进口已发货未安":
                                        statusLabel = "进口已安";
                                        break;

                                    case "未接洽":
                                        statusLabel = "进口未经生产商发货验收";
                                        break;

                                    case "已接洽未合同谈判":
                                        statusLabel = unsignedStatusText;
                                        break;
                                }
                                Write.AddTableCell(table, statusLabel, 1, 1, 1, 5, contentFont);

                                // The check is on the mapped label, not the raw status. With the
                                // mapping above, a record whose xxzt is "已接洽未合同谈判" gets
                                // "【本设备未完成签订合同】" appended to its hth.
                                if (statusLabel == unsignedStatusText)
                                {
                                    Write.AddTextCell(table, QBEQ.DicData["hth"] + "【本设备未完成签订合同】", 1, 1, 0, 5, contentFont);
                                }
                                else
                                {
                                    Write.AddTextCell(table, QBEQ.DicData["hth"], 1, 1, 0, 5, contentFont);
                                }

                                // The amount always goes into the third column after conversion by
                                // WriteCommon.ConvertToJe, and ggxh follows in the fourth,
                                // completing the four-cell row.
                                Write.AddTableCell(table, WriteCommon.ConvertToJe(QBEQ.DicData["hjje"]), 1, 1, 2, 5, contentFont);
                                Write.AddTextCell(table, QBEQ.DicData["ggxh"], 1, 1, 0, 5, contentFont);
                            }
                        }
                        else if (settlementMode == "框架合同")
                        {
                            // In framework mode the list swaps "进口已发货未安" for unsignedStatusText. A
                            // record with "进口已发货未安" is therefore skipped here, while one whose
                            // xxzt equals unsignedStatusText is accepted.
                            string[] statusList = { "无数据", "国产已安", "国产未经生产商发货验收", "国产已发货未安", "进口已安", "进口未经生产商发货验收", unsignedStatusText, "未接洽", "已接洽未合同谈判" };
                            string statusLabel = "";
                            if ((Array.IndexOf(statusList, QBEQ.DicData["xxzt"]) >= 0) && !((QBEQ.DicData["xxzt"] == "进口") && (QBEQ.DicData["hth"].Contains("公开招标") || QBEQ.DicData["hth"].Contains("竞争性谈"))))
                            {
                                string status = QBEQ.DicData["xxzt"];
                                // Framework labels differ from the single-contract switch for
                                // "未接洽", "已接洽未合同谈判" and unsignedStatusText. For example, "未接洽"
                                // becomes notContactedText and "已接洽未合同谈判" becomes "进口未经生产商发货验收".
                                switch (status)
                                {
                                    case "无数据":
                                        statusLabel = "无数据";
                                        break;

                                    case "国产已安":
                                        statusLabel = domesticInstalledText;
                                        break;

                                    case "国产未经生产商发货验收":
                                        statusLabel = "国产已安";
                                        break;

                                    case "国产已发货未安":
                                        statusLabel = domesticShippedText;
                                        break;

                                    case "进口已安":
                                        statusLabel = "国产未经生产商发货验收";
                                        break;

                                    case "进口未经生产商发货验收":
                                        statusLabel = "国产已发货未安";
                                        break;

                                    case "未接洽":
                                        statusLabel = notContactedText;
                                        break;

                                    case "已接洽未合同谈判":
                                        statusLabel = "进口未经生产商发货验收";
                                        break;

                                    // Reached only by a status that is in the list but has no case
                                    // above; in this branch that is unsignedStatusText, which is
                                    // labelled "进口已安".
                                    default:
                                        if (status == unsignedStatusText)
                                        {
                                            statusLabel = "进口已安";
                                        }
                                        break;
                                }
                                Write.AddTableCell(table, statusLabel, 1, 1, 1, 5, contentFont);

                                // When the label is notContactedText, the second column shows
                                // notContactedCellText instead of the record's hth.
                                if (statusLabel == notContactedText)
                                {
                                    Write.AddTableCell(table, notContactedCellText, 1, 1, 0, 5, contentFont);
                                }
                                else if (statusLabel == "进口未经生产商发货验收")
                                {
                                    Write.AddTextCell(table, QBEQ.DicData["hth"] + pendingNoteText, 1, 1, 0, 5, contentFont);
                                }
                                else
                                {
                                    Write.AddTextCell(table, QBEQ.DicData["hth"], 1, 1, 0, 5, contentFont);
                                }

                                Write.AddTableCell(table, WriteCommon.ConvertToJe(QBEQ.DicData["hjje"]), 1, 1, 2, 5, contentFont);
                                Write.AddTextCell(table, QBEQ.DicData["ggxh"], 1, 1, 0, 5, contentFont);
                            }
                        }
                    }

                }
                
            }
            // The total row puts "总计" in the second column and leaves the other three blank. No
            // sum is computed here, and the rows that follow are records, not totals.
            Write.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            Write.AddTextCell(table, "总计", 1, 1, 0, 5, contentFont);
            Write.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            Write.AddTableCell(table, "", 1, 1, 1, 5, contentFont);
            // After the total row, every ListDwhz record whose cslx is "进口" is listed once more.
            // Each record is written under the same mode, status list, mapping and annotation
            // rules as the rows matched to children above.
            foreach (DataBaseInterFace.Model.QingBiaoData QBEQ in GCData.ListDwhz)
            {
                // Records with any other cslx are skipped in this pass, whatever their status.
                if (QBEQ.DicData["cslx"] == "进口")
                {
                    if (settlementMode == "单项合同")
                    {
                        // Same single-contract list as above: a "进口" record is written only if its
                        // xxzt is one of these entries.
                        string[] statusList = { "无数据", "国产已安", "国产未经生产商发货验收", "国产已发货未安", "进口已安", "进口未经生产商发货验收", "进口已发货未安", "未接洽", "已接洽未合同谈判" };
                        string statusLabel = "";
                        if ((Array.IndexOf(statusList, QBEQ.DicData["xxzt"]) >= 0) && !((QBEQ.DicData["xxzt"] == "进口") && (QBEQ.DicData["hth"].Contains("公开招标") || QBEQ.DicData["hth"].Contains("竞争性谈"))))
                        {
                            string status = QBEQ.DicData["xxzt"];
                            switch (status)
                            {
                                case "无数据":
                                    statusLabel = "无数据";
                                    break;

                                case "国产已安":
                                    statusLabel = domesticInstalledText;
                                    break;

                                case "国产未经生产商发货验收":
                                    statusLabel = "国产已安";
                                    break;

                                case "国产已发货未安":
                                    statusLabel = domesticShippedText;
                                    break;

                                case "进口已安":
                                    statusLabel = "国产未经生产商发货验收";
                                    break;

                                case "进口未经生产商发货验收":
                                    statusLabel = "国产已发货未安";
                                    break;

                                case "进口已发货未安":
                                    statusLabel = "进口已安";
                                    break;

                                case "未接洽":
                                    statusLabel = "进口未经生产商发货验收";
                                    break;

                                case "已接洽未合同谈判":
                                    statusLabel = unsignedStatusText;
                                    break;
                            }
                            Write.AddTableCell(table, statusLabel, 1, 1, 1, 5, contentFont);

                            // As in the child rows, a record mapped to unsignedStatusText gets the
                            // unsigned-contract note appended to its hth.
                            if (statusLabel == unsignedStatusText)
                            {
                                Write.AddTextCell(table, QBEQ.DicData["hth"] + "【本设备未完成签订合同】",1, 1, 0, 5, contentFont);
                            }
                            else
                            {
                                Write.AddTextCell(table, QBEQ.DicData["hth"],1, 1, 0, 5, contentFont);
                            }

                            Write.AddTableCell(table, WriteCommon.ConvertToJe(QBEQ.DicData["hjje"]), 1, 1, 2, 5, contentFont);
                            Write.AddTextCell(table, QBEQ.DicData["ggxh"], 1, 1, 0, 5, contentFont);
                        }
                    }
                    else if (settlementMode == "框架合同")
                    {
                        // Same framework list as above, with unsignedStatusText in place of
                        // "进口已发货未安".
                        string[] statusList = { "无数据", "国产已安", "国产未经生产商发货验收", "国产已发货未安", "进口已安", "进口未经生产商发货验收", unsignedStatusText, "未接洽", "已接洽未合同谈判" };
                        string statusLabel = "";
                        if ((Array.IndexOf(statusList, QBEQ.DicData["xxzt"]) >= 0) && !((QBEQ.DicData["xxzt"] == "进口") && (QBEQ.DicData["hth"].Contains("公开招标") || QBEQ.DicData["hth"].Contains("竞争性谈"))))
                        {
                            string status = QBEQ.DicData["xxzt"];
                            switch (status)
                            {
                                case "无数据":
                                    statusLabel = "无数据";
                                    break;

                                case "国产已安":
                                    statusLabel = domesticInstalledText;
                                    break;

                                case "国产未经生产商发货验收":
                                    statusLabel = "国产已安";
                                    break;

                                case "国产已发货未安":
                                    statusLabel = domesticShippedText;
                                    break;

                                case "进口已安":
                                    statusLabel = "国产未经生产商发货验收";
                                    break;

                                case "进口未经生产商发货验收":
                                    statusLabel = "国产已发货未安";
                                    break;

                                case "未接洽":
                                    statusLabel = notContactedText;
                                    break;

                                case "已接洽未合同谈判":
                                    statusLabel = "进口未经生产商发货验收";
                                    break;

                                default:
                                    if (status == unsignedStatusText)
                                    {
                                        statusLabel = "进口已安";
                                    }
                                    break;
                            }
                            Write.AddTableCell(table, statusLabel, 1, 1, 1, 5, contentFont);

                            // Same framework annotation rules: notContactedText replaces hth with
                            // notContactedCellText, and the "进口未经生产商发货验收" label adds
                            // pendingNoteText.
                            if (statusLabel == notContactedText)
                            {
                                Write.AddTableCell(table, notContactedCellText, 1, 1, 0, 5, contentFont);
                            }
                            else if (statusLabel == "进口未经生产商发货验收")
                            {
                                Write.AddTextCell(table, QBEQ.DicData["hth"] + pendingNoteText,1, 1, 0, 5, contentFont);
                            }
                            else
                            {
                                Write.AddTextCell(table, QBEQ.DicData["hth"],1, 1, 0, 5, contentFont);
                            }

                            // Amount and ggxh close each row here too, so the table stays whole
                            // before it is added to the section.
                            Write.AddTableCell(table, WriteCommon.ConvertToJe(QBEQ.DicData["hjje"]), 1, 1, 2, 5, contentFont);
                            Write.AddTextCell(table, QBEQ.DicData["ggxh"], 1, 1, 0, 5, contentFont);
                        }
                    }
                }
            }
            // The table is attached only after all header, child, record and total rows exist.
            // Cells added to it after this call are not part of what this method writes.
            Write.AddElementToSection(table, section);
            // Starts a new page after the table, so whatever the chapter adds next begins on a
            // fresh page rather than under this table.
            section.NewPage();

        }

    }
}
