/*
 * Reads the report layout configuration from config_report.xml into an in-memory tree of plain
 * classes that the PDF code consumes. LoadReportConfig walks the XML element by element and builds
 * ReportTree, ReportBt and Report objects. It attaches each section element (title, small title,
 * page number, table header and columns, content, subtotal, sum) to the most recently created
 * parent, so attachment follows document order rather than XML nesting. ReportBt and Report
 * objects hold references back to their parents, and colour names are mapped to iTextSharp colours
 * by ConvertStringToColor. Any exception during the read is logged and turns into an empty list.
 */
using iTextSharp.text;
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using DataBaseInterFace;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Static loader with no instance state; each call reads the file again and returns a new set
    /// of objects, so callers that need the tree repeatedly have to keep the returned list
    /// themselves.
    /// </summary>
    class ReportConfig
    {
        /// <summary>
        /// 加载报告配置文件
        /// </summary>
        /// <param name="path">报告配置文件路径</param>
        /// <param name="log">ClassLog日志类</param>
        /// <returns></returns>
        public static List<ReportTree> LoadReportConfig(string path, ClassLog log)
        {
            // The try covers opening the file, reading and every attribute conversion, so a
            // missing file, malformed XML or one unparsable attribute all end in the catch below
            // and discard any trees already built.
            try
            {
                // Only ReportTree objects go into this list; everything else is reached through
                // their child lists.
                List<ReportTree> listReportTree = new List<ReportTree>();
                //读取XML文件
                Stream stream = EncryptHelper.GetXmlStream(Path.Combine(path, "config_report.xml"));

                //循环增加树
                using (XmlReader xr = XmlReader.Create(stream))
                {
                    //获取节点信息
                    string strElementName = "";
                    //子任务树
                    ReportTree reportTree = new ReportTree();
                    //子任务标题
                    ReportBt reportBt = new ReportBt();
                    //报告配置
                    Report report = new Report();
                    // Read visits every node in document order, and only element start tags are
                    // handled below, so end tags, text and comments are skipped and the reader
                    // never checks which parent an element really sits inside. The three locals
                    // above act as cursors pointing at the last tree, title group and report seen;
                    // until the first of each appears they hold placeholder objects that are not
                    // in the returned list.
                    while (xr.Read())
                    {
                        if (xr.NodeType == XmlNodeType.Element)
                        {
                            //检查元素名称
                            //报告树
                            strElementName = xr.Name;
                            // Element names are matched case-sensitively; unknown names fall to
                            // default and are ignored together with their attributes.
                            switch (strElementName)
                            {
                                // Each ReportTree starts a new tree and becomes the parent for the
                                // ReportBt elements that follow it; attributes missing from the
                                // element come back null from GetAttribute and stay null.
                                case "ReportTree":
                                    reportTree = new ReportTree();
                                    // Creating the list here lets later ReportBt elements be
                                    // appended without a null check.
                                    reportTree.listReportBt = new List<ReportBt>();
                                    reportTree.ProjectType = xr.GetAttribute("ProjectType");
                                    reportTree.BiaoDuanType = xr.GetAttribute("BiaoDuanType");
                                    reportTree.DQInfo = xr.GetAttribute("DQInfo");
                                    reportTree.Version = xr.GetAttribute("Version");
                                    listReportTree.Add(reportTree);
                                    break;

                                // Attached to whichever ReportTree came last, even if that element
                                // was already closed; a ReportBt before any ReportTree goes to the
                                // placeholder tree and does not appear in the result.
                                case "ReportBt":
                                    reportBt = new ReportBt();
                                    reportBt.listReport = new List<Report>();
                                    reportBt.FileType = xr.GetAttribute("FileType");
                                    reportBt.WaterMark = xr.GetAttribute("WaterMark");
                                    // Convert.ToBoolean accepts "True" or "False" in any letter
                                    // case and turns a missing attribute (null) into false, while
                                    // other text such as "1", "yes" or "" throws FormatException
                                    // and ends in the catch.
                                    reportBt.ShowPageNum = Convert.ToBoolean(xr.GetAttribute("ShowPageNum"));
                                    // Back-reference so code holding a ReportBt can reach its
                                    // tree's ProjectType, Version and other attributes.
                                    reportBt.reportTree = reportTree;
                                    reportTree.listReportBt.Add(reportBt);
                                    break;

                                // Starts a new report under the latest ReportBt; the section
                                // elements that follow, up to the next Report element, fill this
                                // object.
                                case "Report":
                                    report = new Report();
                                    report.IsPrint = Convert.ToBoolean(xr.GetAttribute("IsPrint"));
                                    report.IsAdd = Convert.ToBoolean(xr.GetAttribute("IsAdd"));
                                    // Convert.ToInt32 gives 0 for a missing attribute and throws
                                    // for text such as "2.0" or "abc", which aborts the whole
                                    // load.
                                    report.ReportType = Convert.ToInt32(xr.GetAttribute("ReportType"));
                                    report.ReportChapter = xr.GetAttribute("ReportChapter");
                                    report.ReportGuid = xr.GetAttribute("ReportGuid");
                                    report.GetReportData = xr.GetAttribute("GetReportData");
                                    report.GetReportDataArgs = xr.GetAttribute("GetReportDataArgs");
                                    report.Jsfs = xr.GetAttribute("Jsfs");
                                    // Back-reference so a report can read FileType, WaterMark and
                                    // ShowPageNum from its group.
                                    report.reportBt = reportBt;
                                    reportBt.listReport.Add(report);
                                    break;

                                // Section elements write into the current report; a second
                                // ReportTitle in the same report replaces the first.
                                case "ReportTitle":
                                    report.ReportTitle = new ReportTitle();
                                    report.ReportTitle.IsPrint = Convert.ToBoolean(xr.GetAttribute("IsPrint"));
                                    report.ReportTitle.Title = xr.GetAttribute("Title");
                                    report.ReportTitle.Font = xr.GetAttribute("Font");
                                    report.ReportTitle.FontSize = Convert.ToInt32(xr.GetAttribute("FontSize"));
                                    report.ReportTitle.FontStyle = Convert.ToInt32(xr.GetAttribute("FontStyle"));
                                    // The colour is looked up by name, not parsed from RGB text,
                                    // so an unknown name silently becomes black.
                                    report.ReportTitle.FontColor = ConvertStringToColor(xr.GetAttribute("FontColor"));
                                    break;
                                // Creates a fresh ReportContents list, so a repeated
                                // ReportSmallTitle in one report drops the ReportContent entries
                                // read before it.
                                case "ReportSmallTitle":
                                    report.ReportSmallTitle = new ReportSmallTitle();
                                    report.ReportSmallTitle.ReportContents = new List<ReportContent>();
                                    report.ReportSmallTitle.IsPrint = Convert.ToBoolean(xr.GetAttribute("IsPrint"));
                                    report.ReportSmallTitle.Font = xr.GetAttribute("Font");
                                    report.ReportSmallTitle.FontSize = Convert.ToInt32(xr.GetAttribute("FontSize"));
                                    report.ReportSmallTitle.FontStyle = Convert.ToInt32(xr.GetAttribute("FontStyle"));
                                    report.ReportSmallTitle.FontColor = ConvertStringToColor(xr.GetAttribute("FontColor"));
                                    break;
                                // A ReportContent must come after a ReportSmallTitle of the
                                // current report; otherwise ReportSmallTitle is null, the Add
                                // below throws NullReferenceException and the catch returns an
                                // empty list.
                                case "ReportContent":
                                    ReportContent reportContent = new ReportContent();
                                    reportContent.IsPrint = Convert.ToBoolean(xr.GetAttribute("IsPrint"));
                                    reportContent.Content = xr.GetAttribute("Content");
                                    // Width is a float property but is parsed with
                                    // Convert.ToInt32, so only whole-number text loads: "12" gives
                                    // 12.0f, while "12.5" throws and aborts the load.
                                    reportContent.Width = Convert.ToInt32(xr.GetAttribute("Width"));
                                    reportContent.Alignment = Convert.ToInt32(xr.GetAttribute("Alignment"));
                                    report.ReportSmallTitle.ReportContents.Add(reportContent);
                                    break;
                                // The page number position comes from integer attributes; a
                                // missing PageInfo_x or PageInfo_y becomes 0.
                                case "ReportPageNum":
                                    report.ReportPageNum = new ReportPageNum();
                                    report.ReportPageNum.IsPrint = Convert.ToBoolean(xr.GetAttribute("IsPrint"));
                                    report.ReportPageNum.Font = xr.GetAttribute("Font");
                                    report.ReportPageNum.FontSize = Convert.ToInt32(xr.GetAttribute("FontSize"));
                                    report.ReportPageNum.FontStyle = Convert.ToInt32(xr.GetAttribute("FontStyle"));
                                    report.ReportPageNum.FontColor = ConvertStringToColor(xr.GetAttribute("FontColor"));
                                    report.ReportPageNum.Content = xr.GetAttribute("Content");
                                    report.ReportPageNum.PageInfo_x = Convert.ToInt32(xr.GetAttribute("PageInfo_x"));
                                    report.ReportPageNum.PageInfo_y = Convert.ToInt32(xr.GetAttribute("PageInfo_y"));
                                    break;
                                // Same pattern as ReportSmallTitle: the header gets a fresh
                                // ReportColumns list that the following ReportColumn elements
                                // fill, so a repeated header in one report discards columns read
                                // earlier.
                                case "ReportTableHeader":
                                    report.ReportTableHeader = new ReportTableHeader();
                                    report.ReportTableHeader.ReportColumns = new List<ReportColumn>();
                                    report.ReportTableHeader.IsPrint = Convert.ToBoolean(xr.GetAttribute("IsPrint"));
                                    report.ReportTableHeader.Font = xr.GetAttribute("Font");
                                    report.ReportTableHeader.FontSize = Convert.ToInt32(xr.GetAttribute("FontSize"));
                                    report.ReportTableHeader.FontStyle = Convert.ToInt32(xr.GetAttribute("FontStyle"));
                                    report.ReportTableHeader.FontColor = ConvertStringToColor(xr.GetAttribute("FontColor"));
                                    report.ReportTableHeader.IsMerge = Convert.ToBoolean(xr.GetAttribute("IsMerge"));
                                    report.ReportTableHeader.MergeContent = xr.GetAttribute("MergeContent");
                                    // MergeAlignment and the column alignments below stay raw
                                    // strings, unlike ReportContent.Alignment, which is parsed as
                                    // an integer.
                                    report.ReportTableHeader.MergeAlignment = xr.GetAttribute("MergeAlignment");
                                    break;
                                // Needs a ReportTableHeader earlier in the current report, for the
                                // same null reason as ReportContent; columns keep the order in
                                // which they appear in the file.
                                case "ReportColumn":
                                    ReportColumn reportColumn = new ReportColumn();
                                    reportColumn.IsPrint = Convert.ToBoolean(xr.GetAttribute("IsPrint"));
                                    reportColumn.Title = xr.GetAttribute("Title");
                                    reportColumn.Width = Convert.ToInt32(xr.GetAttribute("Width"));
                                    reportColumn.Data = xr.GetAttribute("Data");
                                    reportColumn.TitleAlignment = xr.GetAttribute("TitleAlignment");
                                    reportColumn.DataAlignment = xr.GetAttribute("DataAlignment");
                                    reportColumn.IsMerge = Convert.ToBoolean(xr.GetAttribute("IsMerge"));
                                    report.ReportTableHeader.ReportColumns.Add(reportColumn);
                                    break;
                                // Only font settings are read for the table body; the columns
                                // themselves come from the header.
                                case "ReportTableContent":
                                    report.ReportTableContent = new ReportTableContent();
                                    report.ReportTableContent.IsPrint = Convert.ToBoolean(xr.GetAttribute("IsPrint"));
                                    report.ReportTableContent.Font = xr.GetAttribute("Font");
                                    report.ReportTableContent.FontSize = Convert.ToInt32(xr.GetAttribute("FontSize"));
                                    report.ReportTableContent.FontStyle = Convert.ToInt32(xr.GetAttribute("FontStyle"));
                                    report.ReportTableContent.FontColor = ConvertStringToColor(xr.GetAttribute("FontColor"));
                                    break;
                                // ColumnIndex and ColumnSpan are parsed as integers, while
                                // DataColumn, Data and Content are kept as unparsed strings.
                                case "ReportTableSubTotal":
                                    report.ReportTableSubTotal = new ReportTableSubTotal();
                                    report.ReportTableSubTotal.IsPrint = Convert.ToBoolean(xr.GetAttribute("IsPrint"));
                                    report.ReportTableSubTotal.Font = xr.GetAttribute("Font");
                                    report.ReportTableSubTotal.FontSize = Convert.ToInt32(xr.GetAttribute("FontSize"));
                                    report.ReportTableSubTotal.FontStyle = Convert.ToInt32(xr.GetAttribute("FontStyle"));
                                    report.ReportTableSubTotal.FontColor = ConvertStringToColor(xr.GetAttribute("FontColor"));
                                    report.ReportTableSubTotal.ColumnIndex = Convert.ToInt32(xr.GetAttribute("ColumnIndex"));
                                    report.ReportTableSubTotal.ColumnSpan = Convert.ToInt32(xr.GetAttribute("ColumnSpan"));
                                    report.ReportTableSubTotal.DataColumn = xr.GetAttribute("DataColumn");
                                    report.ReportTableSubTotal.Data = xr.GetAttribute("Data");
                                    report.ReportTableSubTotal.Content = xr.GetAttribute("Content");
                                    break;
                                // Parsed by the same steps as ReportTableSubTotal but into its own
                                // object, so a report can have both a subtotal row and a sum row.
                                case "ReportTableSum":
                                    report.ReportTableSum = new ReportTableSum();
                                    report.ReportTableSum.IsPrint = Convert.ToBoolean(xr.GetAttribute("IsPrint"));
                                    report.ReportTableSum.Font = xr.GetAttribute("Font");
                                    report.ReportTableSum.FontSize = Convert.ToInt32(xr.GetAttribute("FontSize"));
                                    report.ReportTableSum.FontStyle = Convert.ToInt32(xr.GetAttribute("FontStyle"));
                                    report.ReportTableSum.FontColor = ConvertStringToColor(xr.GetAttribute("FontColor"));
                                    report.ReportTableSum.ColumnIndex = Convert.ToInt32(xr.GetAttribute("ColumnIndex"));
                                    report.ReportTableSum.ColumnSpan = Convert.ToInt32(xr.GetAttribute("ColumnSpan"));
                                    report.ReportTableSum.DataColumn = xr.GetAttribute("DataColumn");
                                    report.ReportTableSum.Data = xr.GetAttribute("Data");
                                    report.ReportTableSum.Content = xr.GetAttribute("Content");
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }

                // Trees can be partly filled: absent attributes leave null strings, false flags
                // and zero numbers rather than failing.
                return listReportTree;
            }
            catch (Exception ex)
            {
                // The failure path logs a fixed message and the exception, then returns an empty
                // list rather than null, so callers can iterate without a null check but see the
                // same result as a file with no ReportTree elements.
                log.WriteLog("读取config_report.xml异常:");
                log.WriteLog(ex);
                return new List<ReportTree>();
            }
        }

        /// <summary>
        /// 将Config中字符串转化为Color颜色
        /// </summary>
        private static iTextSharp.text.Color ConvertStringToColor(string colorString)
        {
            // Matching is exact and case-sensitive on the upper-case names listed; null, empty,
            // lower-case or unknown names such as "Red" or "PURPLE" all reach default and give
            // black, so a misspelt colour never raises an error.
            switch (colorString)
            {
                case "BLACK":
                    return iTextSharp.text.Color.BLACK;
                case "BLUE":
                    return iTextSharp.text.Color.BLUE;
                case "CYAN":
                    return iTextSharp.text.Color.CYAN;
                case "DARK_GRAY":
                    return iTextSharp.text.Color.DARK_GRAY;
                case "GRAY":
                    return iTextSharp.text.Color.GRAY;
                case "GREEN":
                    return iTextSharp.text.Color.GREEN;
                case "LIGHT_GRAY":
                    return iTextSharp.text.Color.LIGHT_GRAY;
                case "MAGENTA":
                    return iTextSharp.text.Color.MAGENTA;
                case "ORANGE":
                    return iTextSharp.text.Color.ORANGE;
                case "PINK":
                    return iTextSharp.text.Color.PINK;
                case "RED":
                    return iTextSharp.text.Color.RED;
                case "WHITE":
                    return iTextSharp.text.Color.WHITE;
                case "YELLOW":
                    return iTextSharp.text.Color.YELLOW;
                default:
                    return iTextSharp.text.Color.BLACK;
            }
        }
    }

    /// <summary>
    /// Root of one configuration tree; the loader creates one for each ReportTree element. Its
    /// ReportBt children point back to it, but it has no upward link itself.
    /// </summary>
    class ReportTree
    {
        /// <summary>
        /// 工程类型
        /// </summary>
        public string ProjectType { get; set; }

        /// <summary>
        /// 标段类型
        /// </summary>
        public string BiaoDuanType { get; set; }

        /// <summary>
        /// 地区信息
        /// </summary>
        public string DQInfo { get; set; }

        /// <summary>
        /// 版本
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 报告标题
        /// </summary>
        public List<ReportBt> listReportBt { get; set; }
    }

    /// <summary>
    /// Groups reports that share FileType, WaterMark and ShowPageNum; ShowPageNum is false when the
    /// attribute is missing.
    /// </summary>
    class ReportBt
    {
        /// <summary>
        /// 元件类型
        /// </summary>
        public string FileType { get; set; }

        /// <summary>
        /// 水印
        /// </summary>
        public string WaterMark { get; set; }

        /// <summary>
        /// 是否显示页码
        /// </summary>
        public bool ShowPageNum { get; set; }

        /// <summary>
        /// 父类
        /// </summary>
        public ReportTree reportTree { get; set; }

        /// <summary>
        /// 报告
        /// </summary>
        public List<Report> listReport { get; set; }
    }

    /// <summary>
    /// One report definition. Each section property stays null unless its element appeared after
    /// this Report element and before the next one, so code reading a Report has to allow for null
    /// sections.
    /// </summary>
    class Report
    {
        /// <summary>
        /// 用于区分不同的Report
        /// </summary>
        public string ReportGuid { get; set; }

        /// <summary>
        /// 父类
        /// </summary>
        public ReportBt reportBt { get; set; }

        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsPrint { get; set; }

        /// <summary>
        ///是否附加
        /// </summary>
        public bool IsAdd { get; set; }

        /// <summary>
        /// 数据类型
        /// </summary>
        public int ReportType { get; set; }

        /// <summary>
        /// 报告章节(第几章)
        /// </summary>
        public string ReportChapter { get; set; }

        /// <summary>
        /// 取数据方法
        /// </summary>
        public string GetReportData { get; set; }

        /// <summary>
        /// 计算方法
        /// </summary>
        public string Jsfs { get; set; }

        /// <summary>
        /// 取数据方法参数
        /// </summary>
        public string GetReportDataArgs { get; set; }

        /// <summary>
        /// 报告标题
        /// </summary>
        public ReportTitle ReportTitle { get; set; }

        /// <summary>
        /// 报告副标题
        /// </summary>
        public ReportSmallTitle ReportSmallTitle { get; set; }

        /// <summary>
        /// 页码
        /// </summary>
        public ReportPageNum ReportPageNum { get; set; }

        /// <summary>
        /// 表头
        /// </summary>
        public ReportTableHeader ReportTableHeader { get; set; }

        /// <summary>
        /// 表内容
        /// </summary>
        public ReportTableContent ReportTableContent { get; set; }

        /// <summary>
        /// 表单项小计
        /// </summary>
        public ReportTableSubTotal ReportTableSubTotal { get; set; }

        /// <summary>
        /// 表单项合计
        /// </summary>
        public ReportTableSum ReportTableSum { get; set; }
    }

    /// <summary>
    /// The loader creates this only when a ReportTitle element is present, and then always sets
    /// FontColor to one of the named iTextSharp colours.
    /// </summary>
    class ReportTitle
    {
        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsPrint { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 字体
        /// </summary>
        public string Font { get; set; }

        /// <summary>
        /// 字体大小
        /// </summary>
        public int FontSize { get; set; }

        /// <summary>
        /// 字体类型
        /// </summary>
        public int FontStyle { get; set; }

        /// <summary>
        /// 字体颜色
        /// </summary>
        public iTextSharp.text.Color FontColor { get; set; }
    }
    /// <summary>
    /// Holds the font settings for the ReportContents entries, which are kept in file order.
    /// </summary>
    class ReportSmallTitle
    {
        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsPrint { get; set; }

        /// <summary>
        /// 字体
        /// </summary>
        public string Font { get; set; }

        /// <summary>
        /// 字体大小
        /// </summary>
        public int FontSize { get; set; }

        /// <summary>
        /// 字体类型
        /// </summary>
        public int FontStyle { get; set; }

        /// <summary>
        /// 字体颜色
        /// </summary>
        public iTextSharp.text.Color FontColor { get; set; }

        /// <summary>
        /// 副标题内容
        /// </summary>
        public List<ReportContent> ReportContents { get; set; }
    }

    /// <summary>
    /// Alignment is an integer here, whereas ReportColumn keeps its alignments as strings.
    /// </summary>
    class ReportContent
    {
        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsPrint { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 宽
        /// </summary>
        public float Width { get; set; }

        /// <summary>
        /// 对齐方式
        /// </summary>
        public int Alignment { get; set; }
    }

    /// <summary>
    /// Text and position settings for the page number, created only when a ReportPageNum element is
    /// present in the current report.
    /// </summary>
    class ReportPageNum
    {
        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsPrint { get; set; }

        /// <summary>
        /// 字体
        /// </summary>
        public string Font { get; set; }

        /// <summary>
        /// 字体大小
        /// </summary>
        public int FontSize { get; set; }

        /// <summary>
        /// 字体类型
        /// </summary>
        public int FontStyle { get; set; }

        /// <summary>
        /// 字体颜色
        /// </summary>
        public iTextSharp.text.Color FontColor { get; set; }

        /// <summary>
        /// 页码内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 页码位置X
        /// </summary>
        public int PageInfo_x { get; set; }

        /// <summary>
        /// 页码位置Y
        /// </summary>
        public int PageInfo_y { get; set; }
    }

    /// <summary>
    /// MergeContent and MergeAlignment are read together with IsMerge; the loader stores all three
    /// without checking them against each other.
    /// </summary>
    class ReportTableHeader
    {
        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsPrint { get; set; }

        /// <summary>
        /// 字体
        /// </summary>
        public string Font { get; set; }

        /// <summary>
        /// 字体大小
        /// </summary>
        public int FontSize { get; set; }

        /// <summary>
        /// 字体类型
        /// </summary>
        public int FontStyle { get; set; }

        /// <summary>
        /// 字体颜色
        /// </summary>
        public iTextSharp.text.Color FontColor { get; set; }

        /// <summary>
        /// 是否合并
        /// </summary>
        public bool IsMerge { get; set; }

        /// <summary>
        /// 合并内容
        /// </summary>
        public string MergeContent { get; set; }

        /// <summary>
        /// 合并内容位置方式
        /// </summary>
        public string MergeAlignment { get; set; }

        /// <summary>
        /// 表头设置
        /// </summary>
        public List<ReportColumn> ReportColumns { get; set; }
    }

    /// <summary>
    /// Width is a float but is loaded through Convert.ToInt32, as with ReportContent, so only whole
    /// numbers reach it from the file.
    /// </summary>
    class ReportColumn
    {
        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsPrint { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// 宽度
        /// </summary>
        public float Width { get; set; }

        /// <summary>
        /// 内容对应字段
        /// </summary>
        public string Data { get; set; }

        /// <summary>
        /// 标题显示位置
        /// </summary>
        public string TitleAlignment { get; set; }

        /// <summary>
        /// 数据显示位置
        /// </summary>
        public string DataAlignment { get; set; }

        /// <summary>
        /// 是否折行
        /// </summary>
        public bool IsMerge { get; set; }
    }

    /// <summary>
    /// Font settings for the table body; FontStyle is kept as a raw integer from the file.
    /// </summary>
    class ReportTableContent
    {
        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsPrint { get; set; }

        /// <summary>
        /// 字体
        /// </summary>
        public string Font { get; set; }

        /// <summary>
        /// 字体大小
        /// </summary>
        public int FontSize { get; set; }

        /// <summary>
        /// 字体类型
        /// </summary>
        public int FontStyle { get; set; }

        /// <summary>
        /// 字体颜色
        /// </summary>
        public iTextSharp.text.Color FontColor { get; set; }
    }

    /// <summary>
    /// Has the same members as ReportTableSum, and the loader fills both by identical steps from
    /// their own elements.
    /// </summary>
    class ReportTableSubTotal
    {
        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsPrint { get; set; }

        /// <summary>
        /// 字体
        /// </summary>
        public string Font { get; set; }

        /// <summary>
        /// 字体大小
        /// </summary>
        public int FontSize { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 字体类型
        /// </summary>
        public int FontStyle { get; set; }

        /// <summary>
        /// 字体颜色
        /// </summary>
        public iTextSharp.text.Color FontColor { get; set; }

        /// <summary>
        /// 列位置
        /// </summary>
        public int ColumnIndex { get; set; }

        /// <summary>
        /// 长度
        /// </summary>
        public int ColumnSpan { get; set; }

        /// <summary>
        /// 需计算的数据Data增加DataColumn，一行4列，处理表格数据的时候，2、3列为小计数据（如：8.23），4列为总计数据（如：9.69）。DataColumn：2-1|3-1|4-2，表示2、3列的数据从1开始，4列数据从2开始。
        /// </summary>
        public string DataColumn { get; set; }

        /// <summary>
        /// 字段，与程序中Datatable的列名一致
        /// </summary>
        public string Data { get; set; }
    }

    /// <summary>
    /// The sum row's counterpart of ReportTableSubTotal, filled from a ReportTableSum element of
    /// the current report.
    /// </summary>
    class ReportTableSum
    {
        /// <summary>
        /// 是否打印
        /// </summary>
        public bool IsPrint { get; set; }

        /// <summary>
        /// 字体
        /// </summary>
        public string Font { get; set; }

        /// <summary>
        /// 字体大小
        /// </summary>
        public int FontSize { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        public string Content { get; set; }

        /// <summary>
        /// 字体类型
        /// </summary>
        public int FontStyle { get; set; }

        /// <summary>
        /// 字体颜色
        /// </summary>
        public iTextSharp.text.Color FontColor { get; set; }

        /// <summary>
        /// 列位置
        /// </summary>
        public int ColumnIndex { get; set; }

        /// <summary>
        /// 长度
        /// </summary>
        public int ColumnSpan { get; set; }

        /// <summary>
        /// 需计算的数据Data增加DataColumn，一行4列，处理表格数据的时候，2、3列为小计数据（如：8.23），4列为总计数据（如：9.69）。DataColumn：2-1|3-1|4-2，表示2、3列的数据从1开始，4列数据从2开始。
        /// </summary>
        public string DataColumn { get; set; }

        /// <summary>
        /// 字段，与程序中Datatable的列名一致
        /// </summary>
        public string Data { get; set; }
    }

    /// <summary>
    /// Holds fetched report values in three shapes; LoadReportConfig neither creates nor fills it.
    /// </summary>
    class ReportData
    {
        /// <summary>
        /// DataSet，接口1只含一个Data字段，需建立Dictionary<string,string>实例，取出第一行数据，key:Data;value:数据值。
        /// </summary>
        public Dictionary<string, string> DicData { get; set; }

        /// <summary>
        /// DataSet，接口2只含主要数据，需建立List<Dicyionary<string,string>>实例，key:字段名称；value:数据值。
        /// </summary>
        public List<Dictionary<string, string>> ListDicData { get; set; }

        /// <summary>
        /// dataset，表单项需设置计算方式为1-小计或2-合计才调用，存放小计结果或合计结果
        /// </summary>
        public List<string> ListData { get; set; }
    }
}
