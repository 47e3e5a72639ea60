/*
 * Reads report layout settings from config_report.xml or config_report2.xml in a given folder into
 * a tree of ReportTree, ReportBt and report objects. Both loaders stream the XML with a
 * forward-only XmlReader and rebuild nesting from document order: each element is attached to the
 * most recently read parent of the expected kind, held in local "current" variables rather than
 * taken from the XML hierarchy. LoadReportConfig fills ReportBt.listReport with typed Report
 * sections, while LoadReportConfig2 fills ReportBt.listReport2 with Report2 objects whose data
 * blocks are kept as generic attribute dictionaries in DataConfig trees. Colour attributes are
 * mapped by name through ConvertStringToColor onto the shared Color constants. Any exception
 * during a load is logged through the supplied ClassLog and turns into an empty list, so callers
 * never receive a partly built result.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DataBaseInterFace;

namespace Alvorio.CreatePdf
{
    /// <summary>
    /// Holds only static loaders and keeps no state between calls, so each call reopens and
    /// reparses its file from the start.
    /// </summary>
    class ReportConfig
    {
        /// <summary>
        /// Returns one ReportTree per ReportTree element, each with its ReportBt list and their
        /// Report lists filled; path is the folder that holds config_report.xml. Attributes are
        /// copied as strings or converted with Convert. A missing attribute gives a null string,
        /// false or 0. A value such as "yes" for a flag or "1.5" for an integer makes Convert throw
        /// FormatException, which the catch below turns into an empty list.
        /// </summary>
        public static List<ReportTree> LoadReportConfig(string path, ClassLog log)
        {
            // Opening the file sits inside the try as well, so a missing file, malformed XML and a
            // bad attribute value all end in the same logged empty result.
            try
            {
                // Only ReportTree objects go here directly; everything else is reached through
                // their child lists.
                List<ReportTree> result = new List<ReportTree>();
                // The XML is read from the stream EncryptHelper.GetXmlStream returns for the
                // combined path; the using block disposes the reader when parsing ends or fails.
                using (XmlReader reader = XmlReader.Create(EncryptHelper.GetXmlStream(System.IO.Path.Combine(path, "config_report.xml"))))
                {
                    string name = "";
                    // Placeholders keep the current variables non-null until the matching element
                    // is met. Their child lists are null, so a ReportBt before any ReportTree, or
                    // a Report before any ReportBt, throws on Add and the whole load returns
                    // empty. Elements must therefore appear after their parent kind in document
                    // order.
                    ReportTree reportTree = new ReportTree();
                    ReportBt reportBt = new ReportBt();
                    Report report = new Report();
                    // Read visits every node in document order, descending into children. End tags
                    // are ignored here because nesting is implied by which current object each
                    // element updates.
                    while (reader.Read())
                    {
                        // Only element nodes carry the attributes used below; text, comments and
                        // end tags fall through untouched.
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            name = reader.Name;
                            switch (name)
                            {
                                case "ReportTree":
                                    {
                                        // Starts a new tree and makes it current, so following
                                        // ReportBt elements attach to it until the next ReportTree
                                        // element.
                                        reportTree = new ReportTree();
                                        reportTree.listReportBt = new List<ReportBt>();
                                        reportTree.ProjectType = reader.GetAttribute("ProjectType");
                                        reportTree.BiaoDuanType = reader.GetAttribute("BiaoDuanType");
                                        reportTree.DQInfo = reader.GetAttribute("DQInfo");
                                        reportTree.Version = reader.GetAttribute("Version");
                                        // UseNewConfig goes through bool.TryParse, unlike the
                                        // other flags, so a missing or unrecognised value becomes
                                        // false instead of aborting the load. TryParse accepts
                                        // "true" and "false" in any letter case.
                                        string useNewConfig = reader.GetAttribute("UseNewConfig");
                                        bool usenewBool = false;
                                        bool.TryParse(useNewConfig, out usenewBool);
                                        reportTree.UseNewConfig = usenewBool;
                                        // The tree is added to the result before its children are
                                        // read; later elements fill the same instance through the
                                        // current variable.
                                        result.Add(reportTree);
                                    }
                                    break;
                                case "ReportBt":
                                    {
                                        // The new ReportBt becomes current for following Report
                                        // elements. Its back-reference and its list entry both
                                        // point at the tree that was current when it was read.
                                        reportBt = new ReportBt();
                                        reportBt.listReport = new List<Report>();
                                        reportBt.FileType = reader.GetAttribute("FileType");
                                        reportBt.WaterMark = reader.GetAttribute("WaterMark");
                                        reportBt.ShowPageNum = Convert.ToBoolean(reader.GetAttribute("ShowPageNum"));
                                        reportBt.reportTree = reportTree;
                                        reportTree.listReportBt.Add(reportBt);
                                    }
                                    break;
                                case "Report":
                                    {
                                        // Each Report element starts a fresh Report, so the
                                        // section elements after it configure this report only;
                                        // any section whose element is absent stays null.
                                        report = new Report();
                                        report.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                        report.IsAdd = Convert.ToBoolean(reader.GetAttribute("IsAdd"));
                                        report.ReportType = Convert.ToInt32(reader.GetAttribute("ReportType"));
                                        report.ReportChapter = reader.GetAttribute("ReportChapter");
                                        report.ReportGuid = reader.GetAttribute("ReportGuid");
                                        report.GetReportData = reader.GetAttribute("GetReportData");
                                        report.GetReportDataArgs = reader.GetAttribute("GetReportDataArgs");
                                        report.Jsfs = reader.GetAttribute("Jsfs");
                                        // The back-reference lets code holding a Report reach its
                                        // ReportBt and, through it, the ReportTree.
                                        report.reportBt = reportBt;
                                        reportBt.listReport.Add(report);
                                    }
                                    break;
                                case "ReportTitle":
                                    {
                                        // A section element overwrites the current report's
                                        // property, so if one Report has a section element twice,
                                        // only the last one is kept.
                                        report.ReportTitle = new ReportTitle();
                                        report.ReportTitle.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                        report.ReportTitle.Title = reader.GetAttribute("Title");
                                        report.ReportTitle.Font = reader.GetAttribute("Font");
                                        report.ReportTitle.FontSize = Convert.ToInt32(reader.GetAttribute("FontSize"));
                                        report.ReportTitle.FontStyle = Convert.ToInt32(reader.GetAttribute("FontStyle"));
                                        // FontColor must be one of the upper-case names handled by
                                        // ConvertStringToColor; any other value, and a missing
                                        // attribute, gives black.
                                        report.ReportTitle.FontColor = ConvertStringToColor(reader.GetAttribute("FontColor"));
                                    }
                                    break;
                                case "ReportSmallTitle":
                                    {
                                        report.ReportSmallTitle = new ReportSmallTitle();
                                        // The ReportContents list is created only here, so
                                        // ReportContent elements must follow their
                                        // ReportSmallTitle. A ReportContent before it meets a null
                                        // ReportSmallTitle, throws, and the load returns an empty
                                        // list.
                                        report.ReportSmallTitle.ReportContents = new List<ReportContent>();
                                        report.ReportSmallTitle.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                        report.ReportSmallTitle.Font = reader.GetAttribute("Font");
                                        report.ReportSmallTitle.FontSize = Convert.ToInt32(reader.GetAttribute("FontSize"));
                                        report.ReportSmallTitle.FontStyle = Convert.ToInt32(reader.GetAttribute("FontStyle"));
                                        report.ReportSmallTitle.FontColor = ConvertStringToColor(reader.GetAttribute("FontColor"));
                                    }
                                    break;
                                case "ReportContent":
                                    {
                                        ReportContent reportContent = new ReportContent();
                                        reportContent.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                        reportContent.Content = reader.GetAttribute("Content");
                                        // Width is a float property but is parsed with
                                        // Convert.ToInt32, so only whole numbers are accepted;
                                        // "12.5" throws FormatException and ends the load.
                                        reportContent.Width = Convert.ToInt32(reader.GetAttribute("Width"));
                                        reportContent.Alignment = Convert.ToInt32(reader.GetAttribute("Alignment"));
                                        // Appended to whichever ReportSmallTitle was read last for
                                        // the current report.
                                        report.ReportSmallTitle.ReportContents.Add(reportContent);
                                    }
                                    break;
                                case "ReportPageNum":
                                    {
                                        report.ReportPageNum = new ReportPageNum();
                                        report.ReportPageNum.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                        report.ReportPageNum.Font = reader.GetAttribute("Font");
                                        report.ReportPageNum.FontSize = Convert.ToInt32(reader.GetAttribute("FontSize"));
                                        report.ReportPageNum.FontStyle = Convert.ToInt32(reader.GetAttribute("FontStyle"));
                                        report.ReportPageNum.FontColor = ConvertStringToColor(reader.GetAttribute("FontColor"));
                                        report.ReportPageNum.Content = reader.GetAttribute("Content");
                                        // The page-number position is read as whole numbers; an
                                        // absent attribute gives 0.
                                        report.ReportPageNum.PageInfo_x = Convert.ToInt32(reader.GetAttribute("PageInfo_x"));
                                        report.ReportPageNum.PageInfo_y = Convert.ToInt32(reader.GetAttribute("PageInfo_y"));
                                    }
                                    break;
                                case "ReportTableHeader":
                                    {
                                        report.ReportTableHeader = new ReportTableHeader();
                                        // As with the small title, the column list exists only
                                        // once this element is read, so ReportColumn elements must
                                        // come after it within the same Report.
                                        report.ReportTableHeader.ReportColumns = new List<ReportColumn>();
                                        report.ReportTableHeader.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                        report.ReportTableHeader.Font = reader.GetAttribute("Font");
                                        report.ReportTableHeader.FontSize = Convert.ToInt32(reader.GetAttribute("FontSize"));
                                        report.ReportTableHeader.FontStyle = Convert.ToInt32(reader.GetAttribute("FontStyle"));
                                        report.ReportTableHeader.FontColor = ConvertStringToColor(reader.GetAttribute("FontColor"));
                                        // IsMerge is converted to bool, while MergeContent and
                                        // MergeAlignment are kept as raw strings.
                                        report.ReportTableHeader.IsMerge = Convert.ToBoolean(reader.GetAttribute("IsMerge"));
                                        report.ReportTableHeader.MergeContent = reader.GetAttribute("MergeContent");
                                        report.ReportTableHeader.MergeAlignment = reader.GetAttribute("MergeAlignment");
                                    }
                                    break;
                                case "ReportColumn":
                                    {
                                        ReportColumn reportColumn = new ReportColumn();
                                        reportColumn.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                        reportColumn.Title = reader.GetAttribute("Title");
                                        // The same whole-number rule as ReportContent.Width
                                        // applies to this float property.
                                        reportColumn.Width = Convert.ToInt32(reader.GetAttribute("Width"));
                                        reportColumn.Data = reader.GetAttribute("Data");
                                        reportColumn.TitleAlignment = reader.GetAttribute("TitleAlignment");
                                        reportColumn.DataAlignment = reader.GetAttribute("DataAlignment");
                                        reportColumn.IsMerge = Convert.ToBoolean(reader.GetAttribute("IsMerge"));
                                        // Appended to the header of the current report; a
                                        // ReportColumn with no ReportTableHeader before it in the
                                        // same Report throws and empties the result.
                                        report.ReportTableHeader.ReportColumns.Add(reportColumn);
                                    }
                                    break;
                                case "ReportTableContent":
                                    {
                                        // This section only sets the font settings for table
                                        // content; it has no child elements.
                                        report.ReportTableContent = new ReportTableContent();
                                        report.ReportTableContent.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                        report.ReportTableContent.Font = reader.GetAttribute("Font");
                                        report.ReportTableContent.FontSize = Convert.ToInt32(reader.GetAttribute("FontSize"));
                                        report.ReportTableContent.FontStyle = Convert.ToInt32(reader.GetAttribute("FontStyle"));
                                        report.ReportTableContent.FontColor = ConvertStringToColor(reader.GetAttribute("FontColor"));
                                    }
                                    break;
                                case "ReportTableSubTotal":
                                    {
                                        report.ReportTableSubTotal = new ReportTableSubTotal();
                                        report.ReportTableSubTotal.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                        report.ReportTableSubTotal.Font = reader.GetAttribute("Font");
                                        report.ReportTableSubTotal.FontSize = Convert.ToInt32(reader.GetAttribute("FontSize"));
                                        report.ReportTableSubTotal.FontStyle = Convert.ToInt32(reader.GetAttribute("FontStyle"));
                                        report.ReportTableSubTotal.FontColor = ConvertStringToColor(reader.GetAttribute("FontColor"));
                                        // ColumnIndex and ColumnSpan are whole numbers and are 0
                                        // when absent. DataColumn, Data and Content stay as raw
                                        // strings.
                                        report.ReportTableSubTotal.ColumnIndex = Convert.ToInt32(reader.GetAttribute("ColumnIndex"));
                                        report.ReportTableSubTotal.ColumnSpan = Convert.ToInt32(reader.GetAttribute("ColumnSpan"));
                                        report.ReportTableSubTotal.DataColumn = reader.GetAttribute("DataColumn");
                                        report.ReportTableSubTotal.Data = reader.GetAttribute("Data");
                                        report.ReportTableSubTotal.Content = reader.GetAttribute("Content");
                                    }
                                    break;
                                case "ReportTableSum":
                                    {
                                        // Reads the same attributes as ReportTableSubTotal plus
                                        // ContentData.
                                        report.ReportTableSum = new ReportTableSum();
                                        report.ReportTableSum.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                        report.ReportTableSum.Font = reader.GetAttribute("Font");
                                        report.ReportTableSum.FontSize = Convert.ToInt32(reader.GetAttribute("FontSize"));
                                        report.ReportTableSum.FontStyle = Convert.ToInt32(reader.GetAttribute("FontStyle"));
                                        report.ReportTableSum.FontColor = ConvertStringToColor(reader.GetAttribute("FontColor"));
                                        report.ReportTableSum.ColumnIndex = Convert.ToInt32(reader.GetAttribute("ColumnIndex"));
                                        report.ReportTableSum.ColumnSpan = Convert.ToInt32(reader.GetAttribute("ColumnSpan"));
                                        report.ReportTableSum.DataColumn = reader.GetAttribute("DataColumn");
                                        report.ReportTableSum.Data = reader.GetAttribute("Data");
                                        report.ReportTableSum.Content = reader.GetAttribute("Content");
                                        report.ReportTableSum.ContentData = reader.GetAttribute("ContentData");
                                    }
                                    break;
                                // Unknown element names, including any enclosing root element, are
                                // skipped without error, so a misspelt tag silently drops that
                                // section.
                                default:
                                    break;
                            }
                        }
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                // Two log entries are written: a fixed message, then the exception itself. Any
                // trees parsed before the failure are discarded, and the empty list lets callers
                // iterate without a null check.
                log.WriteLog("读取config_report.xml异常:");
                log.WriteLog(ex);
                return new List<ReportTree>();
            }

        }

        /// <summary>
        /// Reads config_report2.xml from the same folder into ReportTree and ReportBt objects whose
        /// listReport2 holds Report2 entries; listReport stays null on these ReportBt objects, and
        /// UseNewConfig is not read, so it stays false. Report content is not typed per section
        /// here. ReportData, Column, Row, RColumn, RecRow and RecColumn elements are stored as
        /// DataConfig nodes that keep every attribute as a name/value pair.
        /// </summary>
        public static List<ReportTree> LoadReportConfig2(string path, ClassLog log)
        {
            try
            {
                List<ReportTree> result = new List<ReportTree>();
                using (XmlReader reader = XmlReader.Create(EncryptHelper.GetXmlStream(System.IO.Path.Combine(path, "config_report2.xml"))))
                {
                    string name = "";
                    // These slots start null, so an element that arrives before its parent kind
                    // throws NullReferenceException and the load returns an empty list.
                    ReportTree reportTree = null;
                    ReportBt reportBt = null;
                    Report2 report = null;
                    // The ReportData block read most recently; Column and Row elements attach to
                    // it.
                    DataConfig dataConfig = null;
                    // The Row read last, which receives following RColumn elements.
                    DataConfig dataConfigRow = null;
                    // The innermost open container for RecRow and RecColumn: either the ReportData
                    // block itself or the deepest RecRow whose end tag has not been read yet.
                    DataConfig dataConfigRecRow = null;
                    // Path of open containers from the ReportData block down to the current
                    // RecRow. Only elements with content are pushed, because a self-closing
                    // element produces no EndElement that would pop it.
                    Stack<DataConfig> dataStack = new Stack<DataConfig>();
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            name = reader.Name;
                            switch (name)
                            {
                                case "ReportTree":
                                    {
                                        reportTree = new ReportTree();
                                        reportTree.listReportBt = new List<ReportBt>();
                                        reportTree.ProjectType = reader.GetAttribute("ProjectType");
                                        reportTree.BiaoDuanType = reader.GetAttribute("BiaoDuanType");
                                        reportTree.DQInfo = reader.GetAttribute("DQInfo");
                                        reportTree.Version = reader.GetAttribute("Version");
                                        result.Add(reportTree);
                                    }
                                    break;
                                case "ReportBt":
                                    {
                                        reportBt = new ReportBt();
                                        reportBt.listReport2 = new List<Report2>();
                                        reportBt.FileType = reader.GetAttribute("FileType");
                                        reportBt.WaterMark = reader.GetAttribute("WaterMark");
                                        reportBt.ShowPageNum = Convert.ToBoolean(reader.GetAttribute("ShowPageNum"));
                                        reportBt.reportTree = reportTree;
                                        reportTree.listReportBt.Add(reportBt);
                                    }
                                    break;
                                case "Report":
                                    {
                                        // Unlike Report, Report2 also keeps ReportChapterData,
                                        // IsPrintItemSource and Fliter as raw strings and has no
                                        // GetReportData attributes.
                                        report = new Report2();
                                        report.IsPrint = Convert.ToBoolean(reader.GetAttribute("IsPrint"));
                                        report.IsAdd = Convert.ToBoolean(reader.GetAttribute("IsAdd"));
                                        report.ReportType = Convert.ToInt32(reader.GetAttribute("ReportType"));
                                        report.ReportChapter = reader.GetAttribute("ReportChapter");
                                        report.ReportChapterData = reader.GetAttribute("ReportChapterData");
                                        report.ReportGuid = reader.GetAttribute("ReportGuid");
                                        report.IsPrintItemSource = reader.GetAttribute("IsPrintItemSource");
                                        report.Jsfs = reader.GetAttribute("Jsfs");
                                        report.Fliter = reader.GetAttribute("Fliter");
                                        report.reportBt = reportBt;
                                        reportBt.listReport2.Add(report);
                                    }
                                    break;
                                case "ReportData":
                                    {
                                        // Each ReportData element begins a new data block for the
                                        // current report.
                                        dataConfig = new DataConfig();
                                        // IsEmptyElement describes the element node, so it is
                                        // tested before the attribute loop moves the reader onto
                                        // attributes. Only a block with content becomes the bottom
                                        // of the stack and the container for RecRow.
                                        if (!reader.IsEmptyElement)
                                        {
                                            dataStack.Push(dataConfig);
                                            dataConfigRecRow = dataConfig;
                                        }
                                        // Copies every attribute, whatever its name, into DicData
                                        // in document order. MoveToAttribute leaves the reader on
                                        // an attribute, and the next Read call moves on to the
                                        // following node.
                                        for (int i = 0; i < reader.AttributeCount; i++)
                                        {
                                            reader.MoveToAttribute(i);
                                            dataConfig.DicData.Add(reader.Name, reader.Value);
                                        }
                                        // Every block is added to the report, including a
                                        // self-closing one.
                                        report.ListData.Add(dataConfig);
                                    }
                                    break;
                                case "Column":
                                    {
                                        DataConfig _dataConfig = new DataConfig();
                                        for (int i = 0; i < reader.AttributeCount; i++)
                                        {
                                            reader.MoveToAttribute(i);
                                            _dataConfig.DicData.Add(reader.Name, reader.Value);
                                        }
                                        // Columns attach to the ReportData block being read, never
                                        // to a RecRow.
                                        dataConfig.Columns.Add(_dataConfig);
                                    }
                                    break;
                                case "Row":
                                    {
                                        dataConfigRow = new DataConfig();
                                        for (int i = 0; i < reader.AttributeCount; i++)
                                        {
                                            reader.MoveToAttribute(i);
                                            dataConfigRow.DicData.Add(reader.Name, reader.Value);
                                        }
                                        // This Row becomes the target of following RColumn
                                        // elements until the next Row element.
                                        dataConfig.Rows.Add(dataConfigRow);
                                    }
                                    break;
                                case "RColumn":
                                    {
                                        DataConfig rowColumn = new DataConfig();
                                        for (int i = 0; i < reader.AttributeCount; i++)
                                        {
                                            reader.MoveToAttribute(i);
                                            rowColumn.DicData.Add(reader.Name, reader.Value);
                                        }
                                        // Added to the Row read last, which may belong to an
                                        // earlier ReportData block if the current block has no Row
                                        // yet.
                                        dataConfigRow.Columns.Add(rowColumn);
                                    }
                                    break;
                                // A RecRow is first attached to the innermost open container and
                                // is then, if it has content, pushed and made the container for
                                // its own children. Example: for <ReportData><RecRow A><RecRow
                                // B/><RecColumn/></RecRow></ReportData>, A goes into the block's
                                // Rows and is pushed; B goes into A.Rows but is not pushed;
                                // RecColumn lands in A.Columns; closing A pops back to the block.
                                case "RecRow":
                                    {
                                        DataConfig recRow = new DataConfig();
                                        dataConfigRecRow.Rows.Add(recRow);
                                        if (!reader.IsEmptyElement)
                                        {
                                            dataStack.Push(recRow);
                                            dataConfigRecRow = recRow;
                                        }
                                        for (int i = 0; i < reader.AttributeCount; i++)
                                        {
                                            reader.MoveToAttribute(i);
                                            recRow.DicData.Add(reader.Name, reader.Value);
                                        }
                                    }
                                    break;
                                case "RecColumn":
                                    {
                                        DataConfig rowColumn = new DataConfig();
                                        for (int i = 0; i < reader.AttributeCount; i++)
                                        {
                                            reader.MoveToAttribute(i);
                                            rowColumn.DicData.Add(reader.Name, reader.Value);
                                        }
                                        // Goes to the innermost open container, which is a RecRow
                                        // when one is open and otherwise the ReportData block.
                                        dataConfigRecRow.Columns.Add(rowColumn);
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                        else if (reader.NodeType == XmlNodeType.EndElement)
                        {
                            name = reader.Name;
                            switch (name)
                            {
                                case "ReportData":
                                    // Closing a block empties the stack, so no open RecRow carries
                                    // over into the next block.
                                    dataStack.Clear();
                                    break;
                                case "RecRow":
                                    // Pops the RecRow being closed and makes its parent the
                                    // container again. The ReportData entry at the bottom keeps
                                    // the stack non-empty while the block is open.
                                    dataStack.Pop();
                                    if (dataStack.Count > 0)
                                    {
                                        dataConfigRecRow = dataStack.Peek();
                                    }
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                }

                return result;
            }
            catch (Exception ex)
            {
                // Same failure handling as LoadReportConfig: the error is logged and an empty list
                // is returned instead of a partial one.
                log.WriteLog("读取config_report.xml异常:");
                log.WriteLog(ex);
                return new List<ReportTree>();
            }

        }
        /// <summary>
        /// Maps an exact, case-sensitive colour name to one of the static Color fields; "black" in
        /// lower case, null and unknown names all reach the default. Each case returns the shared
        /// static instance itself, so every section that uses the same name holds the same object.
        /// </summary>
        public static Color ConvertStringToColor(string colorString)
        {
            switch (colorString)
            {
                case "BLACK":
                    return Color.BLACK;
                case "BLUE":
                    return Color.BLUE;
                case "CYAN":
                    return Color.CYAN;
                case "DARK_GRAY":
                    return Color.DARK_GRAY;
                case "GRAY":
                    return Color.GRAY;
                case "GREEN":
                    return Color.GREEN;
                case "LIGHT_GRAY":
                    return Color.LIGHT_GRAY;
                case "MAGENTA":
                    return Color.MAGENTA;
                case "ORANGE":
                    return Color.ORANGE;
                case "PINK":
                    return Color.PINK;
                case "RED":
                    return Color.RED;
                case "WHITE":
                    return Color.WHITE;
                case "YELLOW":
                    return Color.YELLOW;
                default:
                    // The fallback means a FontColor loaded through this method is never null.
                    return Color.BLACK;
            }
        }
    }





    /// <summary>
    /// Top of the loaded hierarchy, with one instance per ReportTree element in the XML.
    /// </summary>
    class ReportTree
    {
        /// <summary>
        /// 项目类型
        /// </summary>
        public string ProjectType { get; set; }

        /// <summary>
        /// 标段类型
        /// </summary>
        public string BiaoDuanType { get; set; }

        /// <summary>
        /// 地区
        /// </summary>
        public string DQInfo { get; set; }
        /// <summary>
        /// 版本
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// 使用新配置
        /// </summary>
        public bool UseNewConfig { get; set; }

        /// <summary>
        /// Filled by both loaders in document order; each ReportBt in it points back to this tree.
        /// </summary>
        public List<ReportBt> listReportBt { get; set; }
    }

    /// <summary>
    /// One group of reports under a tree; which of its two report lists is filled depends on the
    /// loader used.
    /// </summary>
    class ReportBt
    {
        /// <summary>
        /// 文件类型
        /// </summary>
        public string FileType { get; set; }
        /// <summary>
        /// 水印
        /// </summary>
        public string WaterMark { get; set; }
        /// <summary>
        /// 显示页码
        /// </summary>
        public bool ShowPageNum { get; set; }
        /// <summary>
        /// Back-reference set by the loaders to the owning tree, which makes the object graph
        /// cyclic.
        /// </summary>
        public ReportTree reportTree { get; set; }
        /// <summary>
        /// Filled only by LoadReportConfig; null on objects built by LoadReportConfig2.
        /// </summary>
        public List<Report> listReport { get; set; }
        /// <summary>
        /// Filled only by LoadReportConfig2; null on objects built by LoadReportConfig.
        /// </summary>
        public List<Report2> listReport2 { get; set; }
    }

    /// <summary>
    /// One report built by LoadReportConfig; each section property stays null unless its element
    /// appeared after this Report element.
    /// </summary>
    class Report
    {
        /// <summary>
        /// 表guid
        /// </summary>
        public string ReportGuid { get; set; }
        /// <summary>
        /// Back-reference to the ReportBt that was current when this report was read.
        /// </summary>
        public ReportBt reportBt { get; set; }
        public bool IsPrint { get; set; }
        public bool IsAdd { get; set; }
        /// <summary>
        /// 报表类型1，2，3
        /// </summary>
        public int ReportType { get; set; }
        public string ReportChapter { get; set; }
        /// <summary>
        /// Copied from the XML as it stands; null when the attribute is absent.
        /// </summary>
        public string GetReportData { get; set; }
        public string GetReportDataArgs { get; set; }

        /// <summary>
        /// 标题设置
        /// </summary>
        public ReportTitle ReportTitle { get; set; }
        /// <summary>
        /// 小标题设置
        /// </summary>
        public ReportSmallTitle ReportSmallTitle { get; set; }
        /// <summary>
        /// 页码设置
        /// </summary>
        public ReportPageNum ReportPageNum { get; set; }
        /// <summary>
        /// 列头设置
        /// </summary>
        public ReportTableHeader ReportTableHeader { get; set; }

        /// <summary>
        /// 内容设置
        /// </summary>
        public ReportTableContent ReportTableContent { get; set; }
        /// <summary>
        /// 小计设置
        /// </summary>
        public ReportTableSubTotal ReportTableSubTotal { get; set; }
        /// <summary>
        /// 合计设置
        /// </summary>
        public ReportTableSum ReportTableSum { get; set; }
        /// <summary>
        /// 价税方式
        /// </summary>
        public string Jsfs { get; set; }
    }

    /// <summary>
    /// Settings for the report title, filled from a ReportTitle element.
    /// </summary>
    class ReportTitle
    {
        public bool IsPrint { get; set; }
        public string Title { get; set; }
        public string Font { get; set; }
        public int FontSize { get; set; }
        public int FontStyle { get; set; }
        /// <summary>
        /// Never null after a ReportTitle element is read, since ConvertStringToColor falls back to
        /// black.
        /// </summary>
        public Color FontColor { get; set; }
    }

    class ReportSmallTitle
    {
        public bool IsPrint { get; set; }
        public string Font { get; set; }
        public int FontSize { get; set; }
        public int FontStyle { get; set; }
        public Color FontColor { get; set; }

        /// <summary>
        /// Created together with the section, so it is empty, not null, when the small title has no
        /// ReportContent elements.
        /// </summary>
        public List<ReportContent> ReportContents { get; set; }
    }
    class ReportContent
    {
        public bool IsPrint { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// Declared as float, but the loader accepts only whole numbers for it.
        /// </summary>
        public float Width { get; set; }
        /// <summary>
        /// 对齐方式，0：左对齐，1：居中，2：右对齐
        /// </summary>
        public int Alignment { get; set; }
    }

    class ReportPageNum
    {
        public bool IsPrint { get; set; }
        public string Font { get; set; }
        public int FontSize { get; set; }
        public int FontStyle { get; set; }
        public Color FontColor { get; set; }
        /// <summary>
        /// 第{0}页/共{1}页
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// Read as whole numbers; 0 when the attribute is absent.
        /// </summary>
        public int PageInfo_x { get; set; }
        public int PageInfo_y { get; set; }

    }
    class ReportTableHeader
    {
        public bool IsPrint { get; set; }
        public string Font { get; set; }
        public int FontSize { get; set; }
        public int FontStyle { get; set; }
        public Color FontColor { get; set; }
        /// <summary>
        /// 是否开启列头部合并列
        /// </summary>
        public bool IsMerge { get; set; }
        /// <summary>
        /// 合并列头部的文字
        /// "单位工程："""
        /// </summary>
        public string MergeContent { get; set; }
        /// <summary>
        /// 合并后文字对齐方式,left,center,right
        /// </summary>
        public string MergeAlignment { get; set; }
        /// <summary>
        /// Created with the header and filled from following ReportColumn elements in document
        /// order.
        /// </summary>
        public List<ReportColumn> ReportColumns { get; set; }
    }

    class ReportColumn
    {
        public bool IsPrint { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// Declared as float, but the loader accepts only whole numbers for it.
        /// </summary>
        public float Width { get; set; }
        /// <summary>
        /// 数据相当于表的字段
        /// </summary>
        public string Data { get; set; }
        /// <summary>
        /// 列标题对齐方式
        /// </summary>
        public string TitleAlignment { get; set; }
        /// <summary>
        /// 文字对齐方式
        /// </summary>
        public string DataAlignment { get; set; }
        /// <summary>
        /// Per-column merge flag, read separately from the header-level IsMerge.
        /// </summary>
        public bool IsMerge { get; set; }
    }

    class ReportTableContent
    {
        public bool IsPrint { get; set; }
        public string Font { get; set; }
        public int FontSize { get; set; }
        public int FontStyle { get; set; }
        public Color FontColor { get; set; }
    }

    /// <summary>
    /// Subtotal settings; every field is filled by LoadReportConfig from one ReportTableSubTotal
    /// element.
    /// </summary>
    class ReportTableSubTotal
    {
        public bool IsPrint { get; set; }
        public string Font { get; set; }
        public int FontSize { get; set; }
        public string Content { get; set; }
        public int FontStyle { get; set; }
        public Color FontColor { get; set; }
        /// <summary>
        /// Whole numbers from the XML; 0 when the attribute is absent.
        /// </summary>
        public int ColumnIndex { get; set; }
        public int ColumnSpan { get; set; }
        public string DataColumn { get; set; }
        public string Data { get; set; }
    }

    class ReportTableSum
    {
        public bool IsPrint { get; set; }
        public string Font { get; set; }
        public int FontSize { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// The only field the sum row has beyond those of ReportTableSubTotal.
        /// </summary>
        public string ContentData { get; set; }
        public int FontStyle { get; set; }
        public Color FontColor { get; set; }
        public int ColumnIndex { get; set; }
        public int ColumnSpan { get; set; }
        public string DataColumn { get; set; }
        public string Data { get; set; }
    }
}
