/*
 * Reads report layout settings from XML config files in a given folder and turns them into a tree
 * of ProjectSettings, ReportFile and per-report objects. ReadConfigV1 reads "Page.Config" into
 * fixed style properties. ReadConfigV2 reads "Page2.0.Config" and also stores free-form table
 * definitions as nested TableCell objects. Both walk the XML forward-only and attach each element
 * to the most recently opened parent, so element order in the file decides the nesting. ParseColor
 * turns colour names into PDF colour constants for the V1 styles. Any failure is logged and yields
 * an empty list rather than a partial one.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using ReportSettings;
using ReportFiles;
using ReportModels;
using ReportHeaders;
using ReportBlocks;
using ReportFooters;
using ReportTables;
using ReportStyles;
using PrintCellModels;
using ExtendedCellModels;
using ReportColumns;
using ReportCells;
using PdfTableModels;
using App.Reporting;
using iTextSharp.text;
using DataBaseInterFace;
namespace ProjectReportConfig
{
    /// <summary>
    /// Has only static members and keeps no state between calls; each call builds and returns its
    /// own list.
    /// </summary>
    class ReportConfigReader
    {
        /// <summary>
        /// 读取配置文件1.0
        /// </summary>
        public static List<ProjectSettings> ReadConfigV1(string configFolder, ClassLog log)
        {
            // Every exception in the body ends up in the catch below, so the caller gets either
            // the whole list or an empty one, never a partial list. This covers a failure to open
            // the file, malformed XML, or an attribute that Convert cannot parse; for example,
            // IsPrint="yes" makes Convert.ToBoolean throw FormatException.
            try
            {
                List<ProjectSettings> projects = new List<ProjectSettings>();
                // The file name is fixed and only the folder varies. The XmlReader wraps the
                // stream returned by EncryptHelper.GetXmlStream instead of opening the path
                // directly, and the using block disposes the reader whether parsing ends normally
                // or throws.
                using (XmlReader reader = XmlReader.Create(EncryptHelper.GetXmlStream(Path.Combine(configFolder, "Page.Config"))))
                {
                    string nodeName = "";
                    // These three are cursors to the most recently opened project, file and entry,
                    // and each child element is attached to whatever they point at when it is
                    // read. The starting instances are never added to projects, so anything read
                    // before its first real parent element is attached to an object that never
                    // reaches the result.
                    ProjectSettings project = new ProjectSettings();
                    ReportFile file = new ReportFile();
                    ReportEntry entry = new ReportEntry();
                    // Only element start nodes are handled; end elements, text and comments are
                    // skipped. Nesting is therefore taken purely from document order, not from
                    // where a parent element closes.
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            nodeName = reader.Name;
                            // Element names must match exactly and case-sensitively; unknown names
                            // fall through the switch and are ignored together with their
                            // attributes.
                            switch (nodeName)
                            {
                                case "项目信息":
                                    // A new project replaces the cursor, so every following
                                    // 单位工程PDF attaches to it until the next 项目信息 element.
                                    project = new ProjectSettings();
                                    project.SetFiles(new List<ReportFile>());
                                    project.ProjectType = reader.GetAttribute("ProjectType");
                                    project.BiaoDuanType = reader.GetAttribute("BiaoDuanType");
                                    project.DQInfo = reader.GetAttribute("DQInfo");
                                    project.Version = reader.GetAttribute("Version");
                                    project.ClassName = reader.GetAttribute("ClassName");
                                    string useNewConfigText = reader.GetAttribute("UseNewConfig");
                                    bool useNewConfig = false;
                                    // If UseNewConfig is missing or not a boolean, TryParse sets
                                    // useNewConfig to false without throwing. For example, "True"
                                    // gives true and "1" gives false.
                                    Boolean.TryParse(useNewConfigText, out useNewConfig);
                                    project.UseNewConfig = useNewConfig;
                                    // The project is added before its files are read; files added
                                    // later reach it through the same reference.
                                    projects.Add(project);
                                    break;
                                case "单位工程PDF":
                                    // The file links back to its project through SetSettings and
                                    // is also appended to the project's list, so code holding
                                    // either object can reach the other.
                                    file = new ReportFile();
                                    file.SetEntries(new List<ReportEntry>());
                                    file.FileType = reader.GetAttribute("FileType");
                                    file.WaterMark = reader.GetAttribute("WaterMark");
                                    // Convert.ToBoolean returns false for a missing attribute
                                    // (null), but a present non-boolean value throws and aborts
                                    // the whole read.
                                    file.ShowPageNum = Convert.ToBoolean(reader.GetAttribute("ShowPageNum"));
                                    file.SetSettings(project);
                                    project.GetFiles().Add(file);
                                    break;
                                case "分部工程PDF":
                                    entry = new ReportEntry();
                                    // Convert.ToInt32 likewise turns a missing attribute into 0,
                                    // so an absent ReportType, FontSize, Width or position becomes
                                    // 0 rather than an error. The Jsfs attribute is stored under
                                    // CalcMode.
                                    entry.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                    entry.IsAdd = Convert.ToBoolean(reader.GetAttribute("IsAdd"));
                                    entry.ReportType = Convert.ToInt32(reader.GetAttribute("ReportType"));
                                    entry.ReportChapter = reader.GetAttribute("ReportChapter");
                                    entry.ReportGuid = reader.GetAttribute("ReportGuid");
                                    entry.GetReportData = reader.GetAttribute("GetReportData");
                                    entry.GetReportDataArgs = reader.GetAttribute("GetReportDataArgs");
                                    entry.CalcMode = reader.GetAttribute("Jsfs");
                                    entry.PDFName = reader.GetAttribute("PDFName");
                                    // Linked both ways like the file above; every style element up
                                    // to the next 分部工程PDF is written into this entry.
                                    entry.SetFile(file);
                                    file.GetEntries().Add(entry);
                                    break;
                                case "标题":
                                    // Each style element replaces one property of the current
                                    // entry, so a second 标题 in the same entry overwrites the
                                    // first.
                                    entry.ReportTitle = new ReportHeaderStyle();
                                    entry.ReportTitle.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                    entry.ReportTitle.Title = reader.GetAttribute("Title");
                                    entry.ReportTitle.Font = reader.GetAttribute("Font");
                                    entry.ReportTitle.FontSize = Convert.ToInt32(reader.GetAttribute("FontSize"));
                                    entry.ReportTitle.FontStyle = Convert.ToInt32(reader.GetAttribute("FontStyle"));
                                    // Colour names go through ParseColor, so a missing or
                                    // unrecognised name becomes black instead of failing.
                                    entry.ReportTitle.FontColor = ParseColor(reader.GetAttribute("FontColor"));
                                    break;
                                case "小标题":
                                    // The cell list is created here, so 小标题列 elements must follow
                                    // their 小标题 within the same entry. Each cell is added to
                                    // whatever block the entry holds when that cell is read.
                                    entry.ReportSmallTitle = new TextBlock();
                                    entry.ReportSmallTitle.SetCells(new List<TextCell>());
                                    entry.ReportSmallTitle.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                    entry.ReportSmallTitle.Font = reader.GetAttribute("Font");
                                    entry.ReportSmallTitle.FontSize = Convert.ToInt32(reader.GetAttribute("FontSize"));
                                    entry.ReportSmallTitle.FontStyle = Convert.ToInt32(reader.GetAttribute("FontStyle"));
                                    entry.ReportSmallTitle.FontColor = ParseColor(reader.GetAttribute("FontColor"));
                                    break;
                                case "小标题列":
                                    // Cells are appended in document order, so the list order
                                    // matches the order of 小标题列 elements in the file.
                                    TextCell cell = new TextCell();
                                    cell.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                    cell.Content = reader.GetAttribute("Content");
                                    cell.Width = Convert.ToInt32(reader.GetAttribute("Width"));
                                    cell.Alignment = Convert.ToInt32(reader.GetAttribute("Alignment"));
                                    entry.ReportSmallTitle.GetCells().Add(cell);
                                    break;
                                case "页码":
                                    // PageInfo_x and PageInfo_y are read as integers and default
                                    // to 0 when absent.
                                    entry.ReportPageNum = new PageFooter();
                                    entry.ReportPageNum.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                    entry.ReportPageNum.Font = reader.GetAttribute("Font");
                                    entry.ReportPageNum.FontSize = Convert.ToInt32(reader.GetAttribute("FontSize"));
                                    entry.ReportPageNum.FontStyle = Convert.ToInt32(reader.GetAttribute("FontStyle"));
                                    entry.ReportPageNum.FontColor = ParseColor(reader.GetAttribute("FontColor"));
                                    entry.ReportPageNum.Content = reader.GetAttribute("Content");
                                    entry.ReportPageNum.PageInfo_x = Convert.ToInt32(reader.GetAttribute("PageInfo_x"));
                                    entry.ReportPageNum.PageInfo_y = Convert.ToInt32(reader.GetAttribute("PageInfo_y"));
                                    break;
                                case "表头":
                                    // This works like 小标题: 表头 creates the column list, and each
                                    // later 表头列 in the same entry is appended to it.
                                    entry.ReportTableHeader = new TableBlock();
                                    entry.ReportTableHeader.SetColumns(new List<TableColumn>());
                                    entry.ReportTableHeader.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                    entry.ReportTableHeader.Font = reader.GetAttribute("Font");
                                    entry.ReportTableHeader.FontSize = Convert.ToInt32(reader.GetAttribute("FontSize"));
                                    entry.ReportTableHeader.FontStyle = Convert.ToInt32(reader.GetAttribute("FontStyle"));
                                    entry.ReportTableHeader.FontColor = ParseColor(reader.GetAttribute("FontColor"));
                                    // The merge settings sit on the header block; MergeAlignment
                                    // and the columns' alignments are kept as raw strings, unlike
                                    // the integer Alignment of small-title cells.
                                    entry.ReportTableHeader.IsMerge = Convert.ToBoolean(reader.GetAttribute("IsMerge"));
                                    entry.ReportTableHeader.MergeContent = reader.GetAttribute("MergeContent");
                                    entry.ReportTableHeader.MergeAlignment = reader.GetAttribute("MergeAlignment");
                                    break;
                                case "表头列":
                                    TableColumn column = new TableColumn();
                                    column.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                    column.Title = reader.GetAttribute("Title");
                                    column.Width = Convert.ToInt32(reader.GetAttribute("Width"));
                                    column.Data = reader.GetAttribute("Data");
                                    column.TitleAlignment = reader.GetAttribute("TitleAlignment");
                                    column.DataAlignment = reader.GetAttribute("DataAlignment");
                                    column.IsMerge = Convert.ToBoolean(reader.GetAttribute("IsMerge"));
                                    entry.ReportTableHeader.GetColumns().Add(column);
                                    break;
                                case "表内容":
                                    // 表内容 holds only the font style for the table body and has no
                                    // child elements.
                                    entry.ReportTableContent = new TextStyle();
                                    entry.ReportTableContent.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                    entry.ReportTableContent.Font = reader.GetAttribute("Font");
                                    entry.ReportTableContent.FontSize = Convert.ToInt32(reader.GetAttribute("FontSize"));
                                    entry.ReportTableContent.FontStyle = Convert.ToInt32(reader.GetAttribute("FontStyle"));
                                    entry.ReportTableContent.FontColor = ParseColor(reader.GetAttribute("FontColor"));
                                    break;
                                case "小计":
                                    // 小计 and 总计 have the same attributes, except that 总计 uses
                                    // ExtendedCell and also reads ContentData.
                                    entry.ReportTableSubTotal = new PrintCell();
                                    entry.ReportTableSubTotal.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                    entry.ReportTableSubTotal.Font = reader.GetAttribute("Font");
                                    entry.ReportTableSubTotal.FontSize = Convert.ToInt32(reader.GetAttribute("FontSize"));
                                    entry.ReportTableSubTotal.FontStyle = Convert.ToInt32(reader.GetAttribute("FontStyle"));
                                    entry.ReportTableSubTotal.FontColor = ParseColor(reader.GetAttribute("FontColor"));
                                    entry.ReportTableSubTotal.ColumnIndex = Convert.ToInt32(reader.GetAttribute("ColumnIndex"));
                                    entry.ReportTableSubTotal.ColumnSpan = Convert.ToInt32(reader.GetAttribute("ColumnSpan"));
                                    entry.ReportTableSubTotal.DataColumn = reader.GetAttribute("DataColumn");
                                    entry.ReportTableSubTotal.Data = reader.GetAttribute("Data");
                                    entry.ReportTableSubTotal.Content = reader.GetAttribute("Content");
                                    break;
                                case "总计":
                                    entry.ReportTableSum = new ExtendedCell();
                                    entry.ReportTableSum.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                    entry.ReportTableSum.Font = reader.GetAttribute("Font");
                                    entry.ReportTableSum.FontSize = Convert.ToInt32(reader.GetAttribute("FontSize"));
                                    entry.ReportTableSum.FontStyle = Convert.ToInt32(reader.GetAttribute("FontStyle"));
                                    entry.ReportTableSum.FontColor = ParseColor(reader.GetAttribute("FontColor"));
                                    entry.ReportTableSum.ColumnIndex = Convert.ToInt32(reader.GetAttribute("ColumnIndex"));
                                    entry.ReportTableSum.ColumnSpan = Convert.ToInt32(reader.GetAttribute("ColumnSpan"));
                                    entry.ReportTableSum.DataColumn = reader.GetAttribute("DataColumn");
                                    entry.ReportTableSum.Data = reader.GetAttribute("Data");
                                    entry.ReportTableSum.Content = reader.GetAttribute("Content");
                                    entry.ReportTableSum.ContentData = reader.GetAttribute("ContentData");
                                    break;
                            }
                        }
                    }
                }
                // Reached only when the whole document has been read without an exception.
                return projects;
            }
            catch (Exception ex)
            {
                // Writes a marker line and then the exception, and returns a new empty list so
                // callers can iterate the result without a null check.
                log.WriteLog("======读取配置文件1.0=======");
                log.WriteLog(ex);
                return new List<ProjectSettings>();
            }
        }
        /// <summary>
        /// 读取配置文件
        /// </summary>
        public static List<ProjectSettings> ReadConfigV2(string configFolder, ClassLog log)
        {
            try
            {
                // Same all-or-nothing contract as ReadConfigV1: any exception below ends in the
                // catch, and the caller gets an empty list.
                List<ProjectSettings> projects = new List<ProjectSettings>();
                // Reads the fixed file name "Page2.0.Config" from the same folder, through the
                // same EncryptHelper stream call.
                using (XmlReader reader = XmlReader.Create(EncryptHelper.GetXmlStream(Path.Combine(configFolder, "Page2.0.Config"))))
                {
                    string nodeName = "";
                    // Unlike V1, the cursors start as null. An element that arrives before its
                    // parent, such as a Config before any 分部工程PDF, throws NullReferenceException,
                    // and the read then returns an empty list.
                    ProjectSettings project = null;
                    ReportFile file = null;
                    PrintReport report = null;
                    TableCell config = null;
                    TableCell header = null;
                    TableCell current = null;
                    // config is the Config being filled, header is the latest Header, and current
                    // is the TableCell that receives Items and Item elements. The stack holds the
                    // open non-empty Config and Items elements, so current can be restored when an
                    // Items element closes.
                    Stack<TableCell> stack = new Stack<TableCell>();
                    // Unlike V1, this loop also looks at end elements, because Items can nest and
                    // the code must know when a level closes.
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            nodeName = reader.Name;
                            switch (nodeName)
                            {
                                case "项目信息":
                                    project = new ProjectSettings();
                                    project.SetFiles(new List<ReportFile>());
                                    project.ProjectType = reader.GetAttribute("ProjectType");
                                    project.BiaoDuanType = reader.GetAttribute("BiaoDuanType");
                                    project.DQInfo = reader.GetAttribute("DQInfo");
                                    project.Version = reader.GetAttribute("Version");
                                    // The attribute named 类型 is stored in outputFolder.
                                    project.outputFolder = reader.GetAttribute("类型");
                                    project.CreatePdfs = Convert.ToBoolean(reader.GetAttribute("CreatePdfs"));
                                    project.CreateDataXml = Convert.ToBoolean(reader.GetAttribute("CreateDataXml"));
                                    project.CreateChap = reader.GetAttribute("CreateChap");
                                    string initialText = reader.GetAttribute("IsInitialQdDeRcj");
                                    bool initial = true;
                                    Boolean.TryParse(initialText, out initial);
                                    // A missing IsInitialQdDeRcj defaults to true. A failed
                                    // TryParse sets initial to false, so values resolve like this:
                                    // missing gives true, "false" gives false, and "abc" gives
                                    // false.
                                    project.IsInitialQdDeRcj = initialText == null ? true : initial;
                                    project.RemoveDwgcChapter = Convert.ToBoolean(reader.GetAttribute("RemoveDwgcChapter"));
                                    projects.Add(project);
                                    break;
                                case "单位工程PDF":
                                    file = new ReportFile();
                                    // V2 files keep their reports in the ExtraItems list;
                                    // SetEntries is not called here.
                                    file.SetExtraItems(new List<PrintReport>());
                                    file.FileType = reader.GetAttribute("FileType");
                                    file.WaterMark = reader.GetAttribute("WaterMark");
                                    file.ShowPageNum = Convert.ToBoolean(reader.GetAttribute("ShowPageNum"));
                                    file.CreateZhengtiPdf = Convert.ToBoolean(reader.GetAttribute("CreateZhengtiPdf"));
                                    file.ZhengtiPdfName = reader.GetAttribute("ZhengtiPdfName");
                                    file.XmlPath = reader.GetAttribute("XmlPath");
                                    file.PdfPath = reader.GetAttribute("PdfPath");
                                    file.CheckSoftNum = reader.GetAttribute("CheckSoftNum");
                                    file.SetSettings(project);
                                    project.GetFiles().Add(file);
                                    break;
                                case "分部工程PDF":
                                    // Each report is appended to the most recent file, and every
                                    // following Config element up to the next 分部工程PDF belongs to
                                    // it.
                                    report = new PrintReport();
                                    report.IsZHQDFX = Convert.ToBoolean(reader.GetAttribute("IsZHQDFX"));
                                    report.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                    report.IsChap = Convert.ToBoolean(reader.GetAttribute("IsChap"));
                                    report.IsAdd = Convert.ToBoolean(reader.GetAttribute("IsAdd"));
                                    report.ReportType = Convert.ToInt32(reader.GetAttribute("ReportType"));
                                    report.ReportChapter = reader.GetAttribute("ReportChapter");
                                    report.ReportChapterData = reader.GetAttribute("ReportChapterData");
                                    report.ReportGuid = reader.GetAttribute("ReportGuid");
                                    report.IsPrintItemSource = reader.GetAttribute("IsPrintItemSource");
                                    report.Jsfs = reader.GetAttribute("Jsfs");
                                    report.Fliter = reader.GetAttribute("Fliter");
                                    report.FileID = reader.GetAttribute("FileID");
                                    report.Ext = reader.GetAttribute("Ext");
                                    report.Signature = reader.GetAttribute("Signature");
                                    report.NotWriteXml = Convert.ToBoolean(reader.GetAttribute("NotWriteXml"));
                                    report.Name = reader.GetAttribute("Name");
                                    report.PDFName = reader.GetAttribute("PDFName");
                                    report.Type = reader.GetAttribute("Type");
                                    report.IsPageNumber = Convert.ToBoolean(reader.GetAttribute("IsPageNumber"));
                                    report.IsLastQtExcel = Convert.ToBoolean(reader.GetAttribute("IsLastQtExcel"));
                                    report.IsMAb = reader.GetAttribute("IsMAb");
                                    report.Data = reader.GetAttribute("Data");
                                    report.ReportFile = file;
                                    file.GetExtraItems().Add(report);
                                    break;
                                case "Config":
                                    config = new TableCell();
                                    // IsEmptyElement is checked before the attribute loop because
                                    // MoveToAttribute moves the reader onto an attribute node,
                                    // where IsEmptyElement reads false. A self-closing element
                                    // produces no EndElement, so pushing it would leave the stack
                                    // with nothing to pop it.
                                    if (!reader.IsEmptyElement)
                                    {
                                        stack.Push(config);
                                        current = config;
                                    }

                                    // Every attribute is copied as a name/value pair without
                                    // interpretation, unlike the fixed properties in V1. After the
                                    // loop the reader is on the last attribute, and the next Read
                                    // moves past the element.
                                    for (int i = 0; i < reader.AttributeCount; i++)
                                    {
                                        reader.MoveToAttribute(i);
                                        config.GetAttributes().Add(reader.Name, reader.Value);
                                    }
                                    // A report can hold several Config blocks; each is appended to
                                    // tableCells in document order.
                                    report.tableCells.Add(config);
                                    break;
                                case "Attribute":
                                    TableCell attribute = new TableCell();
                                    for (int i = 0; i < reader.AttributeCount; i++)
                                    {
                                        reader.MoveToAttribute(i);
                                        attribute.GetAttributes().Add(reader.Name, reader.Value);
                                    }
                                    // Attribute always goes into the children of the current
                                    // config, whatever current points at. Items that sit directly
                                    // under Config end up in the same children list.
                                    config.GetChildren().Add(attribute);
                                    break;
                                case "Header":
                                    header = new TableCell();
                                    for (int i = 0; i < reader.AttributeCount; i++)
                                    {
                                        reader.MoveToAttribute(i);
                                        header.GetAttributes().Add(reader.Name, reader.Value);
                                    }
                                    // Header goes into the config's sub rows next to any top-level
                                    // Items. Column elements attach to the latest header, so a
                                    // Column must follow its Header.
                                    config.GetSubRows().Add(header);
                                    break;
                                case "Column":
                                    TableCell column = new TableCell();
                                    for (int i = 0; i < reader.AttributeCount; i++)
                                    {
                                        reader.MoveToAttribute(i);
                                        column.GetAttributes().Add(reader.Name, reader.Value);
                                    }
                                    header.GetChildren().Add(column);
                                    break;
                                case "Items":
                                    TableCell items = new TableCell();
                                    // An Items is attached to the current parent before it becomes
                                    // current itself. Trace for <Config><Items A><Item 1/><Items
                                    // B><Item 2/></Items></Items></Config>: A goes into config's
                                    // sub rows and the stack becomes [config, A]. Item 1 joins A's
                                    // children, and B goes into A's sub rows with the stack
                                    // becoming [config, A, B]. Item 2 joins B's children. Closing
                                    // B makes A current again, and closing A makes config current
                                    // again.
                                    current.GetSubRows().Add(items);
                                    // A self-closing <Items/> is attached but not pushed, so the
                                    // elements after it stay with the same parent.
                                    if (!reader.IsEmptyElement)
                                    {
                                        stack.Push(items);
                                        current = items;
                                    }
                                    for (int i = 0; i < reader.AttributeCount; i++)
                                    {
                                        reader.MoveToAttribute(i);
                                        items.GetAttributes().Add(reader.Name, reader.Value);
                                    }
                                    break;
                                case "Item":
                                    TableCell item = new TableCell();
                                    for (int i = 0; i < reader.AttributeCount; i++)
                                    {
                                        reader.MoveToAttribute(i);
                                        item.GetAttributes().Add(reader.Name, reader.Value);
                                    }
                                    // Item goes to the innermost open Items, or to config itself
                                    // when no Items is open.
                                    current.GetChildren().Add(item);
                                    break;
                            }
                        }
                        // This is a separate check, not an else. After an attribute loop the node
                        // type is Attribute, and with no attributes it is still Element, so a
                        // start element is never handled a second time here.
                        if (reader.NodeType == XmlNodeType.EndElement)
                        {
                            nodeName = reader.Name;
                            switch (nodeName)
                            {
                                case "Config":
                                    // Clearing the stack readies it for the next Config. current
                                    // keeps its last value until the next non-empty Config sets it
                                    // again.
                                    stack.Clear();
                                    break;
                                case "Items":
                                    // Drops the closed Items and, if any level is still open,
                                    // makes the enclosing Items or Config current again.
                                    stack.Pop();
                                    if (stack.Count > 0)
                                    {
                                        current = stack.Peek();
                                    }
                                    break;
                            }
                        }
                    }
                }
                // Reached only after the whole file has been read without an exception.
                return projects;
            }
            catch (Exception ex)
            {
                log.WriteLog("======读取配置文件1.0=======");
                // Logs the exception and returns a new empty list, so callers never receive null.
                log.WriteLog(ex);
                return new List<ProjectSettings>();
            }
        }

        /// <summary>
        /// Maps the colour names used in V1 font attributes to Alvorio.CreatePdf.Color constants.
        /// Names must match exactly. A null, empty or unknown name matches no case and falls
        /// through to the same black that 黑色 returns, so it never throws.
        /// </summary>
        public static Alvorio.CreatePdf.Color ParseColor(string colorName)
        {
            switch (colorName)
            {
                case "黑色":
                    return Alvorio.CreatePdf.Color.BLACK;
                case "蓝色":
                    return Alvorio.CreatePdf.Color.BLUE;
                case "青色":
                    return Alvorio.CreatePdf.Color.CYAN;
                case "深灰":
                    return Alvorio.CreatePdf.Color.DARK_GRAY;
                case "灰色":
                    return Alvorio.CreatePdf.Color.GRAY;
                case "绿色":
                    return Alvorio.CreatePdf.Color.GREEN;
                case "浅灰":
                    return Alvorio.CreatePdf.Color.LIGHT_GRAY;
                case "品红色":
                    return Alvorio.CreatePdf.Color.MAGENTA;
                case "橙色":
                    return Alvorio.CreatePdf.Color.ORANGE;
                case "粉色":
                    return Alvorio.CreatePdf.Color.PINK;
                case "红色":
                    return Alvorio.CreatePdf.Color.RED;
                case "白色":
                    return Alvorio.CreatePdf.Color.WHITE;
                case "黄色":
                    return Alvorio.CreatePdf.Color.YELLOW;
            }
            // This fallback means a typo in a colour name silently gives black text rather than an
            // error.
            return Alvorio.CreatePdf.Color.BLACK;
        }
    }
}
