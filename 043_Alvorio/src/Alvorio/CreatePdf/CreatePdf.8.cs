/*
 * Turns TableCell configuration trees, whose settings arrive as string attributes, into iTextSharp
 * tables, paragraphs and positioned text for a PDF report. ApplyConfig walks a cell and all its
 * children and sub-rows. It parses attributes into typed properties such as spans, widths, fonts,
 * alignments and filter functions, then marks each finished cell hidden so a repeat call skips it.
 * CreateTable, CreateHeader and AddCells read those properties to lay out header cells, nesting a
 * separate PdfPTable wherever a child is flagged as a sub-table. WriteWrappedText draws long text
 * in fixed-length pieces straight onto a content layer, and FilterDwgcs picks report items from a
 * project, with logger, dataCommon and dataModel shared across these methods.
 */
using DataBaseInterFace;
using DataBaseInterFace.Model;
using iTextSharp.text;
using iTextSharp.text.pdf;
using PdfTableModels;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using PdfWriting;

namespace Alvorio.CreatePdf
{
    public partial class CreatePdf : ICreatePdf, IInit
    {
        /// <summary>
        /// Splits p into pieces of s.rownum characters and draws one piece per row; when
        /// showPageNum is true it also draws an underscore run 2 units below each row. It stores
        /// the piece count back into s.rowcount and always returns true. The x and y positions come
        /// from the cell's offsetX and offsetY expressions, evaluated against s before each row.
        /// For example, 25 characters with rownum 10 give 3 rows: characters 0-9, 10-19 and a last
        /// piece of 25 % 10 = 5 characters; with 20 characters the last piece is a full 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool WriteWrappedText(PdfContentByte m, TableCell o, string p, PositionInfo s, PdfReportWriter u, Font x)
        {
            // s.rownum is the number of characters per row, not a number of rows.
            int i = s.rownum;
            int num = (int)Math.Ceiling((double)p.Length / (double)i);
            s.rowcount = num;
            string empty = string.Empty;
            // subdwgc picks which suffix wraps the underscore run on the last row; it is only
            // compared when showPageNum is true.
            o.GetAttributes().TryGetValue("subdwgc", out empty);
            string s2 = "";
            bool flag = false;
            if (o.GetAttributes().TryGetValue("showPageNum", out s2))
            {
                flag = bool.Parse(s2);
                if (flag)
                {
                    // The underscore run is twice as long as a row's character count, e.g. 20
                    // underscores for rownum 10.
                    s2 = "".PadLeft(i * 2, '_');
                }
            }
            int hAlign = GetContentType(o);
            Func<PositionInfo, float> func = GetExpression(o, "offsetX");
            Func<PositionInfo, float> func2 = GetExpression(o, "offsetY");
            for (int j = 0; j < num; j++)
            {
                // Both expressions are re-evaluated on every row, so an expression that reads
                // s.offsetY sees the increases made after earlier rows.
                float num2 = func(s);
                float num3 = func2(s);
                bool flag2 = j == num - 1;
                string text;
                if (flag2)
                {
                    // The last piece takes the remainder of the length, or a full row when the
                    // length divides evenly, so Substring never reads past the end of p.
                    text = p.Substring(j * i, (p.Length % i != 0) ? (p.Length % i) : i);
                    // Only the last row wraps the underscore run in one of these suffixes; earlier
                    // rows, when showPageNum is on, draw the bare run, and an unrecognised subdwgc
                    // leaves the last row bare as well.
                    bool flag3 = flag && empty == "doubletran";
                    if (flag3)
                    {
                        s2 = "（本页" + s2 + "页\">";
                    }
                    else
                    {
                        bool flag4 = flag && empty == "singletran";
                        if (flag4)
                        {
                            s2 = "（本页共" + s2 + "页）";
                        }
                        else
                        {
                            bool flag5 = flag && empty == "doublesingle";
                            if (flag5)
                            {
                                s2 = "（本页" + s2 + "页\")";
                            }
                            else
                            {
                                bool flag6 = flag && empty == "single";
                                if (flag6)
                                {
                                    s2 = "（本页共" + s2 + "页）";
                                }
                                else
                                {
                                    bool flag7 = flag && empty == "double";
                                    if (flag7)
                                    {
                                        s2 = "（本页共" + s2 + "页\")";
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    text = p.Substring(j * i, i);
                    // Without auto wrap-up each finished non-last row advances s.offsetY by one
                    // row height, which the offsetY expression can use to place the next row.
                    bool flag8 = !s.isAutoWarpUp;
                    if (flag8)
                    {
                        s.offsetY += s.rowheight;
                    }
                }
                bool flag9 = !s.isAutoWarpUp;
                if (flag9)
                {
                    this.ShowAlignedText(hAlign, text, num2, num3, m, u, x);
                    bool flag10 = flag;
                    if (flag10)
                    {
                        // The underscore line goes straight through PdfContentByte.ShowTextAligned
                        // with rotation 0 at the row's x, 2 units below its y, rather than through
                        // ShowAlignedText with the writer and font.
                        m.ShowTextAligned(hAlign, s2, num2, num3 - 2f, 0f);
                    }
                }
                else
                {
                    // With auto wrap-up s.offsetY is not changed; instead row j is raised by (num
                    // - 1 - j) row heights, so with 3 rows the first sits two row heights above
                    // the last, which stays at the base y.
                    this.ShowAlignedText(hAlign, text, num2, num3 + (float)(num - 1 - j) * s.rowheight, m, u, x);
                    bool flag11 = flag;
                    if (flag11)
                    {
                        m.ShowTextAligned(hAlign, s2, num2, num3 + (float)(num - 1 - j) * s.rowheight - 2f, 0f);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the cell's string attributes into typed properties, then does the same for every
        /// child and sub-row, setting each one's Parent first. It returns true only when this cell
        /// and every descendant succeed; any exception, such as bool.Parse, int.Parse or
        /// float.Parse on malformed text, is logged and yields false. The project flag routes
        /// displayCd, ColBind and RowBind through GetDwgcFilterFun into cell predicates and filters
        /// instead of GetFilterFun into properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ApplyConfig(PdfReportWriter m, TableCell o, bool project = false)
        {
            bool result;
            try
            {
                // isHidden also serves as a done marker: it is set to true when a cell finishes,
                // so a hidden or already processed cell returns true without being read again.
                bool hidden = o.isHidden;
                if (hidden)
                {
                    result = true;
                }
                else
                {
                    string text = null;
                    bool flag = o.GetAttributes().TryGetValue("subdwgc", out text);
                    if (flag)
                    {
                        o.SetName(text);
                    }
                    bool flag2 = o.GetAttributes().TryGetValue("header", out text);
                    if (flag2)
                    {
                        o.Header = text;
                    }
                    bool flag3 = o.GetAttributes().TryGetValue("itemsource", out text);
                    if (flag3)
                    {
                        o.ItemSource = text;
                    }
                    bool flag4 = o.GetAttributes().TryGetValue("itemsourceex", out text);
                    if (flag4)
                    {
                        o.ItemSourceEx = text;
                    }
                    bool flag5 = o.GetAttributes().TryGetValue("dynamicList", out text);
                    if (flag5)
                    {
                        o.isSubTable = bool.Parse(text);
                    }
                    bool flag6 = o.GetAttributes().TryGetValue("x_rownum", out text);
                    if (flag6)
                    {
                        o.SetGroupId(new int?(int.Parse(text)));
                    }
                    bool flag7 = o.GetAttributes().TryGetValue("headerNum", out text);
                    if (flag7)
                    {
                        o.sortIndex = int.Parse(text);
                    }
                    // ResetColumns, CreateHeader and DynamicHeader get explicit defaults (false,
                    // true, false) when the attribute is absent, whereas the properties read above
                    // keep whatever value they already had.
                    bool flag8 = o.GetAttributes().TryGetValue("ResetColumns", out text);
                    if (flag8)
                    {
                        o.ResetColumns = bool.Parse(text);
                    }
                    else
                    {
                        o.ResetColumns = false;
                    }
                    bool flag9 = o.GetAttributes().TryGetValue("CreateHeader", out text);
                    if (flag9)
                    {
                        o.CreateHeader = bool.Parse(text);
                    }
                    else
                    {
                        o.CreateHeader = true;
                    }
                    bool flag10 = o.GetAttributes().TryGetValue("simple", out text);
                    if (flag10)
                    {
                        o.isSimple = bool.Parse(text);
                    }
                    bool flag11 = o.GetAttributes().TryGetValue("DynamicHeader", out text);
                    if (flag11)
                    {
                        o.DynamicHeader = bool.Parse(text);
                    }
                    else
                    {
                        o.DynamicHeader = false;
                    }
                    o.GetAttributes().TryGetValue("dataField", out text);
                    // displayCd holds a filter name and an optional argument separated by a comma,
                    // e.g. "name,arg"; a missing argument is passed as an empty string. In project
                    // mode it becomes the cell predicate, otherwise the isEnable function.
                    bool flag12 = o.GetAttributes().TryGetValue("displayCd", out text);
                    if (flag12)
                    {
                        bool flag13 = project;
                        if (flag13)
                        {
                            string[] array = text.Split(new char[]
                            {
                            ','
                            });
                            o.SetCellPredicate(this.dataCommon.GetDwgcFilterFun(array[0], (array.Length > 1) ? array[1] : ""));
                        }
                        else
                        {
                            string[] array2 = text.Split(new char[]
                            {
                            ','
                            });
                            o.isEnable = this.dataCommon.GetFilterFun(array2[0], (array2.Length > 1) ? array2[1] : "");
                        }
                    }
                    bool flag14 = o.GetAttributes().TryGetValue("ColBind", out text);
                    if (flag14)
                    {
                        // ContainsValue checks attribute values, not keys, so this branch runs
                        // when any attribute's value is one of the three dynamic names; ColBind
                        // then always uses GetFilterFun, whatever project says.
                        bool flag15 = o.GetAttributes().ContainsValue("DynamicRows") || o.GetAttributes().ContainsValue("DynamicCols") || o.GetAttributes().ContainsValue("DynamicColGroup");
                        if (flag15)
                        {
                            string[] array3 = text.Split(new char[]
                            {
                            ','
                            });
                            o.ColBind = this.dataCommon.GetFilterFun(array3[0], (array3.Length > 1) ? array3[1] : "");
                        }
                        else
                        {
                            bool flag16 = project;
                            if (flag16)
                            {
                                string[] array4 = text.Split(new char[]
                                {
                                ','
                                });
                                o.SetColFilter(this.dataCommon.GetDwgcFilterFun(array4[0], (array4.Length > 1) ? array4[1] : ""));
                            }
                            else
                            {
                                string[] array5 = text.Split(new char[]
                                {
                                ','
                                });
                                o.ColBind = this.dataCommon.GetFilterFun(array5[0], (array5.Length > 1) ? array5[1] : "");
                            }
                        }
                    }
                    // RowBind follows the same rules as ColBind, except that in project mode the
                    // result goes to the header filter instead of the column filter.
                    bool flag17 = o.GetAttributes().TryGetValue("RowBind", out text);
                    if (flag17)
                    {
                        bool flag18 = o.GetAttributes().ContainsValue("DynamicRows") || o.GetAttributes().ContainsValue("DynamicCols") || o.GetAttributes().ContainsValue("DynamicColGroup");
                        if (flag18)
                        {
                            string[] array6 = text.Split(new char[]
                            {
                            ','
                            });
                            o.RowBind = this.dataCommon.GetFilterFun(array6[0], (array6.Length > 1) ? array6[1] : "");
                        }
                        else
                        {
                            bool flag19 = project;
                            if (flag19)
                            {
                                string[] array7 = text.Split(new char[]
                                {
                                ','
                                });
                                o.SetHeaderFilter(this.dataCommon.GetDwgcFilterFun(array7[0], (array7.Length > 1) ? array7[1] : ""));
                            }
                            else
                            {
                                string[] array8 = text.Split(new char[]
                                {
                                ','
                                });
                                o.RowBind = this.dataCommon.GetFilterFun(array8[0], (array8.Length > 1) ? array8[1] : "");
                            }
                        }
                    }
                    // colwidths is a comma list parsed one number per column, e.g. "30,70" gives
                    // {30f, 70f}.
                    bool flag20 = o.GetAttributes().TryGetValue("colwidths", out text);
                    if (flag20)
                    {
                        string[] array9 = text.Split(new char[]
                        {
                        ','
                        });
                        o.ColWidths = new float[array9.Length];
                        for (int i = 0; i < array9.Length; i++)
                        {
                            o.ColWidths[i] = float.Parse(array9[i]);
                        }
                    }
                    bool flag21 = o.GetAttributes().TryGetValue("width", out text);
                    if (flag21)
                    {
                        o.Width = float.Parse(text);
                    }
                    // The header font comes from the fontdesc attribute and the body font from
                    // desc.
                    o.HeaderFont = this.CreateFont(m, o, "fontdesc");
                    o.SetFont(this.CreateFont(m, o, "desc"));
                    // Alignments default to the iTextSharp Element values 1 (ALIGN_CENTER)
                    // horizontally and 5 (ALIGN_MIDDLE) vertically, for header and body alike.
                    bool flag22 = o.GetAttributes().ContainsKey("headerhAlign");
                    if (flag22)
                    {
                        o.HeaderhAlign = this.GetAlignment(o, "headerhAlign");
                    }
                    else
                    {
                        o.HeaderhAlign = 1;
                    }
                    bool flag23 = o.GetAttributes().ContainsKey("headervAlign");
                    if (flag23)
                    {
                        o.HeadervAlign = this.GetAlignment(o, "headervAlign");
                    }
                    else
                    {
                        o.HeadervAlign = 5;
                    }
                    bool flag24 = o.GetAttributes().ContainsKey("hAlign");
                    if (flag24)
                    {
                        o.hAlign = this.GetAlignment(o, "hAlign");
                    }
                    else
                    {
                        o.hAlign = 1;
                    }
                    bool flag25 = o.GetAttributes().ContainsKey("vAlign");
                    if (flag25)
                    {
                        o.vAlign = this.GetAlignment(o, "vAlign");
                    }
                    else
                    {
                        o.vAlign = 5;
                    }
                    // The rowspan variable is reused for the colspan read; both spans fall back to
                    // 1 whenever TryReadValue reports false.
                    int rowspan = 0;
                    bool flag26 = this.TryReadValue<int>(o, "rowspan", out rowspan);
                    if (flag26)
                    {
                        o.RowSpan = rowspan;
                    }
                    else
                    {
                        o.RowSpan = 1;
                    }
                    bool flag27 = this.TryReadValue<int>(o, "colspan", out rowspan);
                    if (flag27)
                    {
                        o.ColSpan = rowspan;
                    }
                    else
                    {
                        o.ColSpan = 1;
                    }
                    // &= evaluates the recursive call every time, so a failing child does not stop
                    // its siblings from being configured; the result is false if any of them
                    // failed.
                    bool flag28 = true;
                    foreach (TableCell s in o.GetChildren())
                    {
                        s.Parent = o;
                        flag28 &= this.ApplyConfig(m, s, project);
                    }
                    foreach (TableCell s2 in o.GetSubRows())
                    {
                        s2.Parent = o;
                        flag28 &= this.ApplyConfig(m, s2, project);
                    }
                    // Only reached on success, since an exception jumps to the catch first and
                    // leaves the cell unmarked.
                    o.isHidden = true;
                    result = flag28;
                }
            }
            catch (Exception ex)
            {
                this.logger.WriteLog("FormatGgrid:" + o.ToString());
                this.logger.WriteLog(ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Builds a paragraph in the cell's desc font through the writer's styled paragraph helper,
        /// aligned by GetContentType.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Paragraph CreateParagraph(PdfReportWriter m, string text, TableCell o)
        {
            Font font = this.CreateFont(m, o, "desc");
            Paragraph paragraph = m.CreateStyledParagraph(text, font);
            paragraph.Alignment = this.GetContentType(o);
            return paragraph;
        }

        /// <summary>
        /// Creates a table whose columns come from the cell's ColWidths when set, otherwise from
        /// the Width of each direct child not flagged as a sub-table. HeaderRows is set from
        /// sortIndex (the headerNum attribute), so in iTextSharp that many leading rows repeat on
        /// each page. extendLastRow is honoured by its presence alone; its value is not read.
        /// Header cells are added unless createHeader is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private PdfPTable CreateTable(PdfReportWriter m, TableCell cfg, bool createHeader = true)
        {
            float[] colWidths;
            bool flag = cfg.ColWidths != null;
            if (flag)
            {
                colWidths = cfg.ColWidths;
            }
            else
            {
                colWidths = (from p in cfg.GetChildren()
                             where !p.isSubTable
                             select p.Width).ToArray<float>();
            }
            PdfPTable pdfPTable = m.CreateTable(colWidths);
            pdfPTable.HeaderRows = cfg.sortIndex;
            bool flag2 = cfg.GetAttributes().ContainsKey("extendLastRow");
            if (flag2)
            {
                pdfPTable.ExtendLastRow = true;
            }
            bool flag3 = createHeader;
            if (flag3)
            {
                this.CreateHeader(m, cfg, pdfPTable);
            }
            return pdfPTable;
        }

        /// <summary>
        /// Adds one header cell per child of cfggrid to table, except that a child flagged as a
        /// sub-table gets its own nested PdfPTable, holding itself plus the following children that
        /// fill its span, added as one cell. Fill is measured as the summed RowSpan × ColSpan of
        /// the following cells against the sub-table's ColSpan × the largest RowSpan seen so far.
        /// Any exception, including the one for a span that is never filled, is logged and ends
        /// header building with whatever cells were already added.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CreateHeader(PdfReportWriter pdfCommon, TableCell cfggrid, PdfPTable table)
        {
            try
            {
                int count = cfggrid.GetChildren().Count;
                for (int i = 0; i < count; i++)
                {
                    TableCell cell = cfggrid.GetChildren()[i];
                    bool isSubTable = cell.isSubTable;
                    if (isSubTable)
                    {
                        List<TableCell> list = new List<TableCell>();
                        list.Add(cell);
                        int j = i + 1;
                        int maxRowSpan = 1;
                        int area = 0;
                        bool completed = false;
                        // Example: a sub-table at i = 2 with ColSpan 2 followed by two 1×1 cells
                        // reaches area 2 = 2 × 1 at j = 4; if both cells had RowSpan 2, the target
                        // becomes 2 × 2 = 4 and the same two cells reach it.
                        for (; j < count; j++)
                        {
                            TableCell next = cfggrid.GetChildren()[j];
                            bool flag = next.RowSpan > maxRowSpan;
                            if (flag)
                            {
                                maxRowSpan = next.RowSpan;
                            }
                            area += next.RowSpan * next.ColSpan;
                            list.Add(next);
                            bool flag7 = area == cell.ColSpan * maxRowSpan;
                            if (flag7)
                            {
                                // When the cell that completes the area is itself a sub-table, the
                                // count restarts and scanning continues, so a group ends only at a
                                // plain cell.
                                bool isSubTable2 = next.isSubTable;
                                if (isSubTable2)
                                {
                                    area = 0;
                                }
                                else
                                {
                                    completed = true;
                                    break;
                                }
                            }
                        }
                        bool flag8 = !completed;
                        if (flag8)
                        {
                            throw new Exception("Sub-table header cells do not fill the declared span.");
                        }
                        // Widths come from children i + 1 through j, which is j - i of them; a
                        // ColWidths on the sub-table cell replaces them.
                        float[] array = cfggrid.GetChildren().Skip(i + 1).Take(j - i).Select((TableCell p) => p.Width).ToArray<float>();
                        bool flag2 = cell.ColWidths != null;
                        if (flag2)
                        {
                            array = cell.ColWidths;
                        }
                        PdfPTable pdfPTable = pdfCommon.CreateTable(array);
                        using (List<TableCell>.Enumerator enumerator = list.GetEnumerator())
                        {
                            while (enumerator.MoveNext())
                            {
                                TableCell item = enumerator.Current;
                                bool dynamicHeader = item.DynamicHeader;
                                if (dynamicHeader)
                                {
                                    // A dynamic header is a comma list: the whole text selects
                                    // data through ResolveDataList on dataModel, and its fourth
                                    // field names the key whose value is shown. With no data the
                                    // cell is blank; when data is found the fourth field must
                                    // exist.
                                    string str = "";
                                    string[] array2 = item.Header.Split(new char[]
                                    {
                                    ','
                                    });
                                    var datacd = this.ResolveDataList(this.dataModel, item.Header, null).FirstOrDefault<QingBiaoData>();
                                    bool flag4 = datacd != null;
                                    if (flag4)
                                    {
                                        str = this.dataCommon.GetKeyString(datacd, array2[3], null);
                                    }
                                    pdfCommon.AddTableCell(pdfPTable, str, item.RowSpan, item.ColSpan, item.HeaderhAlign, item.HeadervAlign, item.HeaderFont, item.GetGroupId());
                                }
                                else
                                {
                                    pdfCommon.AddTableCell(pdfPTable, item.Header, item.RowSpan, item.ColSpan, item.HeaderhAlign, item.HeadervAlign, item.HeaderFont, item.GetGroupId());
                                }
                            }
                        }
                        pdfCommon.AddElementCell(table, pdfPTable, cell.RowSpan, cell.ColSpan);
                        // Setting i to j skips the consumed cells; the loop's i++ then moves to
                        // the first child after the group.
                        i = j;
                    }
                    else
                    {
                        // A plain child adds its header straight to the outer table, using the
                        // same dynamic header lookup as above.
                        bool dynamicHeader2 = cell.DynamicHeader;
                        if (dynamicHeader2)
                        {
                            string str2 = "";
                            string[] array3 = cell.Header.Split(new char[]
                            {
                            ','
                            });
                            var datacd2 = this.ResolveDataList(this.dataModel, cell.Header, null).FirstOrDefault<QingBiaoData>();
                            bool flag6 = datacd2 != null;
                            if (flag6)
                            {
                                str2 = this.dataCommon.GetKeyString(datacd2, array3[3], null);
                            }
                            pdfCommon.AddTableCell(table, str2, cell.RowSpan, cell.ColSpan, cell.HeaderhAlign, cell.HeadervAlign, cell.HeaderFont, cell.GetGroupId());
                        }
                        else
                        {
                            pdfCommon.AddTableCell(table, cell.Header, cell.RowSpan, cell.ColSpan, cell.HeaderhAlign, cell.HeadervAlign, cell.HeaderFont, cell.GetGroupId());
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.logger.WriteLog("ByDataSetCreatePdfGridBody:");
                this.logger.WriteLog(ex);
            }
        }

        /// <summary>
        /// Adds header cells for cfggrid's children, starting at index i, to p, nesting sub-tables
        /// recursively, and returns the index where it stopped or -1 on error. At the top level
        /// colspan is -1 and every remaining child is added, so the result is the child count. In a
        /// recursive call colspan is the sub-table's ColSpan: the loop sums the ColSpans of
        /// consumed children and stops on the child that makes the sum equal. It returns that
        /// child's index, so the caller's num++ moves past it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int AddCells(PdfReportWriter m, TableCell cfggrid, PdfPTable p, int i = 0, int colspan = -1)
        {
            int result;
            try
            {
                int count = cfggrid.GetChildren().Count;
                int num = i;
                int num2 = 0;
                while (num < count)
                {
                    TableCell cell = cfggrid.GetChildren()[num];
                    bool isSubTable = cell.isSubTable;
                    if (isSubTable)
                    {
                        // The nested table uses only the sub-table cell's ColWidths; unlike
                        // CreateHeader there is no fallback to the children's widths.
                        float[] colWidths = cell.ColWidths;
                        PdfPTable pdfPTable = m.CreateTable(colWidths);
                        bool dynamicHeader = cell.DynamicHeader;
                        if (dynamicHeader)
                        {
                            string str = "";
                            string[] array = cell.Header.Split(new char[]
                            {
                            ','
                            });
                            var datacd = this.ResolveDataList(this.dataModel, cell.Header, null).FirstOrDefault<QingBiaoData>();
                            bool flag2 = datacd != null;
                            if (flag2)
                            {
                                str = this.dataCommon.GetKeyString(datacd, array[3], null);
                            }
                            m.AddTableCell(pdfPTable, str, cell.RowSpan, cell.ColSpan, cell.HeaderhAlign, cell.HeadervAlign, cell.HeaderFont, cell.GetGroupId());
                        }
                        else
                        {
                            m.AddTableCell(pdfPTable, cell.Header, cell.RowSpan, cell.ColSpan, cell.HeaderhAlign, cell.HeadervAlign, cell.HeaderFont, cell.GetGroupId());
                        }
                        // Example: for children [A, a sub-table with ColSpan 2, then B, C, D each
                        // with ColSpan 1], A's nested table gets A's header, and the recursive
                        // call adds B and C and returns 2. A's table is added to p, num becomes 3
                        // and D follows, giving a result of 4.
                        num = this.AddCells(m, cfggrid, pdfPTable, num + 1, cell.ColSpan);
                        // A -1 from the recursive call is passed straight up so the outermost
                        // caller sees the failure, and the nested table is not added to p.
                        bool failed = num == -1;
                        if (failed)
                        {
                            return -1;
                        }
                        m.AddElementCell(p, pdfPTable, cell.RowSpan, cell.ColSpan);
                    }
                    else
                    {
                        bool dynamicHeader2 = cell.DynamicHeader;
                        if (dynamicHeader2)
                        {
                            string str2 = "";
                            string[] array2 = cell.Header.Split(new char[]
                            {
                            ','
                            });
                            var datacd2 = this.ResolveDataList(this.dataModel, cell.Header, null).FirstOrDefault<QingBiaoData>();
                            bool flag4 = datacd2 != null;
                            if (flag4)
                            {
                                str2 = this.dataCommon.GetKeyString(datacd2, array2[3], null);
                            }
                            m.AddTableCell(p, str2, cell.RowSpan, cell.ColSpan, cell.HeaderhAlign, cell.HeadervAlign, cell.HeaderFont, cell.GetGroupId());
                        }
                        else
                        {
                            m.AddTableCell(p, cell.Header, cell.RowSpan, cell.ColSpan, cell.HeaderhAlign, cell.HeadervAlign, cell.HeaderFont, cell.GetGroupId());
                        }
                    }
                    // After a nested sub-table, its own ColSpan, not its children's, counts toward
                    // the enclosing sum.
                    bool flag5 = colspan != -1;
                    if (flag5)
                    {
                        num2 += cell.ColSpan;
                        bool flag6 = num2 == colspan;
                        if (flag6)
                        {
                            break;
                        }
                    }
                    num++;
                }
                result = num;
            }
            catch (Exception ex)
            {
                this.logger.WriteLog("ByDataSetCreatePdfGridBody:");
                this.logger.WriteLog(ex);
                result = -1;
            }
            return result;
        }

        /// <summary>
        /// Returns the items of proj.gGcList selected by cd, a comma string whose second field
        /// names a GetDwgcFilterFun filter and whose third is its argument; the first field is not
        /// read here. An empty second field, as in "x,,", returns every item, while "x,name,arg"
        /// keeps only the items the filter accepts. Failures such as too few fields are logged
        /// together with cd and return null, so callers can get null as well as an empty list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private List<ReportData> FilterDwgcs(XmData proj, string cd)
        {
            List<ReportData> result;
            try
            {
                string[] array = cd.Split(new char[]
                {
                ','
                });
                Func<ReportData, bool> filterDwgcFun = null;
                bool flag = string.IsNullOrEmpty(array[1]);
                List<ReportData> result2;
                if (flag)
                {
                    result2 = proj.gGcList.ToList<ReportData>();
                }
                else
                {
                    filterDwgcFun = this.dataCommon.GetDwgcFilterFun(array[1], array[2]);
                    result2 = (from c in proj.gGcList
                               where filterDwgcFun(c)
                               select c).ToList<ReportData>();
                }
                result = result2;
            }
            catch (Exception ex)
            {
                this.logger.WriteLog("获取子单位工程有错误!" + cd);
                this.logger.WriteLog(ex);
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Receives the error text and exceptions caught by the methods above.
        /// </summary>
        private ClassLog logger;

        /// <summary>
        /// Supplies the filter-function factories and the key lookup used for dynamic headers.
        /// </summary>
        private DataCommon dataCommon;

        /// <summary>
        /// Data that dynamic headers are resolved against through ResolveDataList.
        /// </summary>
        private ReportData dataModel;
    }
}
