/*
 * Describes a print report template that is read from an XML element and turned into a Stimulsoft
 * report. LoadFromPath builds a Report and fills its Set, ReportFonts and Template parts by
 * copying matching XML attributes into properties through InitReportNode. SaveTemplateFile copies
 * the template file from Report.Path into the application base directory under TemplateFile.Name.
 * CreateReport later loads the report from that same location, so the copy has to exist there
 * before a report is created. The remaining helpers convert stored settings into Stimulsoft and
 * System.Drawing values: alignment codes, colors, fonts, text quality and border flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.IO;
using Stimulsoft.Report;
using System.Windows;
using Stimulsoft.Base;
using System.Windows.Media;
using Stimulsoft.Report.Components;
using System.Drawing;
using System.Drawing.Printing;
using Stimulsoft.Base.Drawing;
using System.Reflection;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;

namespace Alvorio.WPF.ZaoJia.Print.Models
{
    /// <summary>
    /// 模板类
    /// </summary>
    public static partial class ReportTemplate 
    {
        public partial class Report
        {
            /// <summary>
            /// 报表模板路径
            /// </summary>
            public string Path { get; set; }
            /// <summary>
            /// 主窗体的名称
            /// </summary>
            public string FormName { get; set; }
            /// <summary>
            /// 是否是复杂报表
            /// </summary>
            public bool IsComplex { get; set; }
            /// <summary>
            /// Page layout settings read from the Set child element. CreateReport takes the
            /// orientation and margins from here.
            /// </summary>
            public Set ReportSet { get; set; }
            /// <summary>
            /// Font settings read from the ReportFonts child element.
            /// </summary>
            public ReportFonts Fonts { get; set; }
            /// <summary>
            /// Template settings read from the Template child element. Its Name is the file name
            /// that SaveTemplateFile writes and CreateReport loads, both under the application base
            /// directory.
            /// </summary>
            public Template TemplateFile { get; set; }
        }
        /// <summary>
        /// 读取报表模板信息
        /// </summary>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Report LoadFromPath(XmlElement ReprtTreeoNode)
        {
            // The three parts are created here because InitReportNode only sets properties on an
            // instance it is given and never creates one. A part whose child element is missing is
            // therefore an object with default values, not null.
            Report oReport = new Report();
            oReport.ReportSet = new Set();
            oReport.Fonts = new ReportFonts();
            oReport.TemplateFile = new Template();
            // GetAttribute returns an empty string when the attribute is absent, so FormName is
            // then empty rather than null.
            oReport.FormName = ReprtTreeoNode.GetAttribute("name").Trim();
            oReport.Node = ReprtTreeoNode;
            // SelectSingleNode with a bare name looks only at direct children. Each part is filled
            // independently, so a missing or malformed child element leaves just that part at its
            // defaults.
            InitReportNode(oReport.ReportSet, ReprtTreeoNode.SelectSingleNode("Set"));
            // Every property of ReportFonts is of type Font, and InitReportNode has no branch for
            // that type. These font entries are therefore left null by this call.
            InitReportNode(oReport.Fonts, ReprtTreeoNode.SelectSingleNode("ReportFonts"));
            InitReportNode(oReport.TemplateFile, ReprtTreeoNode.SelectSingleNode("Template"));
            return oReport;
        }
        /// <summary>
        /// 初始化模板参数
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="Obj"></param>
        /// <param name="oNode"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void InitReportNode<T>(T Obj, XmlNode oNode) where T : new()
        {
            // Copies XML attribute values onto the public properties of Obj whose names exactly
            // match the attribute names. Only string, int, double, float and bool properties are
            // converted. Properties of any other type, such as Font, List or nested classes, are
            // passed over.
            string _ObjName = "";
            // The property list comes from the static type T, so only properties declared on T are
            // considered.
            foreach (System.Reflection.PropertyInfo _item in typeof(T).GetProperties())
            {
                // The try covers one property at a time. A conversion failure, or a null oNode
                // that makes the Attributes access throw, is swallowed and the loop continues, so
                // that property keeps its current value. With a null node, every property is
                // skipped this way.
                try
                {                    
                    _ObjName = _item.Name;
                    // A missing attribute leaves the property unchanged rather than resetting it.
                    if (oNode.Attributes[_ObjName] != null)
                    {
                        Type _ObjType = _item.PropertyType;
                        string _ObjValue = oNode.Attributes[_ObjName].Value;
                        if (_ObjType == typeof(string))
                        {
                            _item.SetValue(Obj, _ObjValue, null);
                        }
                        else if (_ObjType == typeof(int))
                        {
                            // Text that is not an integer, such as "abc" or an empty string,
                            // throws FormatException. The catch below absorbs it and the property
                            // stays untouched.
                            _item.SetValue(Obj, System.Convert.ToInt32(_ObjValue), null);
                        }
                        else if (_ObjType == typeof(double))
                        {
                            // Parsed with the current culture's number format, so the decimal
                            // separator in the attribute must match that culture.
                            _item.SetValue(Obj, System.Convert.ToDouble(_ObjValue), null);
                        }
                        else if (_ObjType == typeof(float))
                        {
                            _item.SetValue(Obj, System.Convert.ToSingle(_ObjValue), null);
                        }
                        else if (_ObjType == typeof(bool))
                        {
                            // Accepts "true" or "false" in any letter case, and also "1" or "0".
                            // Any other text, for example "yes", matches neither branch, and the
                            // property keeps its prior value.
                            if (_ObjValue.ToLower() == "false" || _ObjValue == "0")
                            {
                                _item.SetValue(Obj, false, null);
                            }
                            else if (_ObjValue.ToLower() == "true" || _ObjValue == "1")
                            {
                                _item.SetValue(Obj, true, null);
                            }
                        }
                    }
                }
                catch
                {
                    
                }
            }
        }
        /// <summary>
        /// 直接报表模板属性
        /// </summary>
        /// <param name="oElement"></param>
        /// <param name="Report"></param>
        /// <param name="NodeName"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SaveReportToXml(XmlElement oElement, Report Report, string NodeName)
        {
            // Only the name attribute is written. NodeName replaces any existing value on
            // oElement, and nothing else from the report is stored.
            oElement.SetAttribute("name", NodeName);
        }
        /// <summary>
        /// 保存报表模板
        /// </summary>
        /// <param name="Report"></param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SaveTemplateFile(Report Report)
        {
            // The target path is formed by plain string concatenation, so TemplateFile.Name is
            // treated as a file name relative to the base directory. This is the same path that
            // CreateReport loads from.
            string _ReportFileName = System.AppDomain.CurrentDomain.BaseDirectory + Report.TemplateFile.Name;
            // Passing true overwrites an existing file of that name. File.Copy throws if
            // Report.Path is null or the file does not exist, and nothing here catches it.
            File.Copy(Report.Path, _ReportFileName, true);
        }
        /// <summary>
        /// 创建报表
        /// </summary>
        /// <param name="ReportXml"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static StiReport CreateReport(Report ReportXml)
        {
            // Loads from the base-directory copy written by SaveTemplateFile, not from
            // Report.Path, then overrides the page settings from ReportSet. Only the first page is
            // adjusted.
            StiReport mrtReport = new StiReport();
            mrtReport.Load(System.AppDomain.CurrentDomain.BaseDirectory + ReportXml.TemplateFile.Name);

            //根据模板将报表页面设置摆放方式
            mrtReport.Pages[0].Orientation = (ReportXml.ReportSet.PageWidth > ReportXml.ReportSet.PageHeight)
                                             ? StiPageOrientation.Landscape
                                             : StiPageOrientation.Portrait;

            // The unit is switched to centimeters before the margin values from Set are assigned.
            mrtReport.ReportUnit = StiReportUnitType.Centimeters;
            mrtReport.ScriptLanguage = StiReportLanguageType.CSharp;
            // This A4 value is provisional, because the paper size is chosen again from the
            // orientation at the end of the method.
            mrtReport.Pages[0].PaperSize = PaperKind.A4;

            //报表最终位置
            mrtReport.Pages[0].Margins.Left = ReportXml.ReportSet.MarginLeft;
            // The right margin is taken from MarginRight in the settings.
            mrtReport.Pages[0].Margins.Right = ReportXml.ReportSet.MarginRight;
            mrtReport.Pages[0].Margins.Top = ReportXml.ReportSet.MarginTop;
            // The bottom margin is taken from MarginBottom in the settings.
            mrtReport.Pages[0].Margins.Bottom = ReportXml.ReportSet.MarginBottom;
            // Portrait pages end up A4 and landscape pages A3. In the 29.7 by 21 example, the page
            // becomes landscape A3.
            mrtReport.Pages[0].PaperSize = mrtReport.Pages[0].Orientation == StiPageOrientation.Portrait ? PaperKind.A4 : PaperKind.A3;//根据模板设置纸张的样式
            return mrtReport;
        }
        /// <summary>
        /// 根据对齐方式取得水平对齐
        /// </summary>
        /// <param name="Pos"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static StiTextHorAlignment GetPosition(int Pos)
        {
            // Maps stored alignment codes: 0 is left, 1 is center and 2 is right. Any other value,
            // such as -1 or 5, falls back to left, the same as 0.
            switch (Pos)
            {
                case 0:
                    return StiTextHorAlignment.Left;
                case 1:
                    return StiTextHorAlignment.Center;
                case 2:
                    return StiTextHorAlignment.Right;
                default:
                    return StiTextHorAlignment.Left;
            }
        }
        /// <summary>
        /// 按百分比折算行宽度
        /// </summary>
        /// <param name="Column_width"></param>
        /// <param name="AllWidth"></param>
        /// <param name="TableWidth"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static double ConvertCmToHundredthsCm(double Column_width, double AllWidth, double TableWidth)
        {
            // Scales a column width by AllWidth/TableWidth so columns keep their proportions when
            // the table is fitted to a new total width. Example: Column_width 3, AllWidth 18 and
            // TableWidth 27 give 3 × 18 / 27 = 2. In double arithmetic a TableWidth of zero yields
            // Infinity or NaN instead of throwing.
            return Column_width * AllWidth / TableWidth;
        }
        /// <summary>
        /// 计算表头的列数
        /// </summary>
        /// <param name="Cols"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static int GetHeaderRowCount(List<BodyCol> Cols)
        {
            // Sums the header cells of all columns. A merged column counts as many cells as there
            // are '|'-separated entries in its RowMergeCols, and every other column counts one.
            // Example: a plain column, a merged one with "a|b", and another plain column give 1 +
            // 2 + 1 = 4.
            int intResult = 0;

            int intCount = 0;
            foreach (BodyCol c in Cols)
            {
                if (c.IsColMerge)
                {
                    // Split on text with no '|', including an empty string, returns one element,
                    // so a merged column counts at least one. A null RowMergeCols throws
                    // NullReferenceException.
                    intCount += c.RowMergeCols.Split('|').Count();
                }
                else
                {
                    intCount++;
                }
            }
            intResult = intCount;
            return intResult;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static StiSolidBrush GetBrush(object color)
        {
            // White is used when the color text is empty.
            StiSolidBrush brush = new StiSolidBrush(System.Drawing.Color.White);
            // color must not be null, since ToString is called on it. The text goes to
            // ColorTranslator.FromHtml, which accepts forms such as "#FF0000" or names like "Red"
            // and throws on text it cannot read.
            if (!string.IsNullOrEmpty(color.ToString()))
            {
                brush = new StiSolidBrush(System.Drawing.ColorTranslator.FromHtml(color.ToString()));
            }
            return brush;
        }
        /// <summary>
        /// 设置报表字体样式
        /// </summary>
        /// <param name="TextFont"></param>
        /// <param name="Bold"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Drawing.Font GetFont(ReportTemplate.Font TextFont, bool Bold = false)
        {
            // A blank name falls back through GetDefaultFormName. Size is taken as pixels because
            // of GraphicsUnit.Pixel. The style is bold when either TextFont.Bold or the Bold
            // argument is true. The Underline, Italic and Strikeout flags of TextFont are not
            // applied, and a null TextFont throws.
            System.Drawing.Font myFont = new System.Drawing.Font(
                GetDefaultFormName(TextFont.Name),
                System.Convert.ToSingle(TextFont.Size),
                TextFont.Bold ? System.Drawing.FontStyle.Bold : Bold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Pixel);
            return myFont;
        }
        /// <summary>
        /// 设置报表字体质量
        /// </summary>
        /// <param name="textQuality"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static StiTextQuality GetTextQuality(string textQuality)
        {
            // The comparison with the enum names is exact and case-sensitive. Only "Typographic"
            // selects Typographic. "typographic", null, empty or any other text gives Wysiwyg,
            // which is the default.
            StiTextQuality _textQuality = StiTextQuality.Wysiwyg;
            if (textQuality == StiTextQuality.Typographic.ToString())
            {
                _textQuality = StiTextQuality.Typographic;
            }
            else if (textQuality == StiTextQuality.Wysiwyg.ToString())
            {
                _textQuality = StiTextQuality.Wysiwyg;
            }
            return _textQuality;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static StiBorderSides GetBorders(bool top, bool bottom)
        {
            // Combines the two flags into border sides: top only gives Top, bottom only gives
            // Bottom, both give Top|Bottom, and neither gives None.
            if (top && !bottom)
            {
                return StiBorderSides.Top;
            }
            if (!top && bottom)
            {
                return StiBorderSides.Bottom;
            }
            if (top && bottom)
            {
                return StiBorderSides.Top | StiBorderSides.Bottom;
            }
            return StiBorderSides.None;
        }
        /// <summary>
        /// 单个表格的边框
        /// </summary>
        /// <param name="stiBorderSides"></param>
        /// <param name="size"></param>
        /// <param name="width"></param>
        /// <param name="area"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static StiAdvancedBorder GetBorder(StiBorderSides stiBorderSides, double size, double width, StiBorderSides area)
        {
            // Only the side and size are set on the new border. The side comes from area and the
            // line size from size.
            StiAdvancedBorder border = new StiAdvancedBorder();
            border.Side = area;
            border.Size = size;
            return border;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetDefaultFormName(string str)
        {
            // Null, empty or whitespace-only names fall back to the fixed default font name. Any
            // other name is returned untrimmed, so " Arial" keeps its leading space.
            if (str == null || string.IsNullOrEmpty(str.Trim()))
            {
                return "宋体";
            }
            else
            {
                return str;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string GetFormString(string FormName)
        {
            // Removes ordinary spaces only, so "Sales Report" becomes "SalesReport". Tabs and
            // other whitespace remain, and a null FormName throws.
            return FormName.Replace(" ", "");
        }
        /// <summary>
        /// Filled by InitReportNode from the Set element's attributes whose names equal these
        /// property names. Numbers stay 0, strings null and bools false when their attribute is
        /// absent or unparsable.
        /// </summary>
        public class Set
        {
            /// <summary>
            /// 大标题高度
            /// </summary>
            public double BigTitleRowHeight { get ; set; }
            /// <summary>
            /// 小标题高度
            /// </summary>
            public double SmallTitleRowHeight { get ; set; }
            /// <summary>
            /// 表头高度
            /// </summary>
            public double HeadHeight { get ; set; }
            /// <summary>
            /// 正文行高
            /// </summary>
            public double RowHeight { get ; set; }
            /// <summary>
            /// 装饰颜色背景
            /// </summary>
            public string RGBHeadbackground { get ; set; }
            /// <summary>
            /// 页面大小
            /// </summary>
            public string PageSize { get ; set; }
            /// <summary>
            /// 页面宽度
            /// </summary>
            public double PageWidth { get ; set; }
            /// <summary>
            /// 页面长度
            /// </summary>
            public double PageHeight { get ; set; }
            /// <summary>
            /// 页面方向
            /// </summary>
            public int Orientation { get ; set; }
            /// <summary>
            /// 左边距
            /// </summary>
            public double MarginLeft { get ; set; }
            /// <summary>
            /// 右边距
            /// </summary>
            public double MarginRight { get ; set; }
            /// <summary>
            /// 上边距
            /// </summary>
            public double MarginTop { get ; set; }
            /// <summary>
            /// 底边距
            /// </summary>
            public double MarginBottom { get ; set; }
            /// <summary>
            /// 使报表全屏
            /// </summary>
            public bool IsFullPage { get; set; }
            /// <summary>
            /// 软件信息
            /// </summary>
            public string SoftInfo { get; set; }
            /// <summary>
            /// 软件信息是否显示
            /// </summary>
            public bool IsSoftInfo { get; set; }
            /// <summary>
            /// 打印日期是否显示
            /// </summary>
            public bool IsDate { get; set; }
            /// <summary>
            /// 签字是否显示
            /// </summary>
            public bool IsSignature { get; set; }
            /// <summary>
            /// 编制人是否显示
            /// </summary>
            public bool IsPreparer { get; set; }
            /// <summary>
            /// 复核人是否显示
            /// </summary>
            public bool IsReviewer { get; set; }
            /// <summary>
            /// Plain doubles filled from same-named attributes, like the other sizes in this class.
            /// A missing or unreadable value leaves 0.
            /// </summary>
            public double BorderInnerSize { get ; set; }
            public double BorderOuterSize { get ; set; }
            /// <summary>
            /// 经办人是否显示
            /// </summary>
            public bool IsSignatureTop { get; set; }
            /// <summary>
            /// 打印人是否显示
            /// </summary>
            public bool IsSignatureBottom { get; set; }
        }
        /// <summary>
        /// Every entry is a Font object. LoadFromPath leaves them null because InitReportNode
        /// handles only scalar types, while GetFont needs a non-null Font.
        /// </summary>
        public class ReportFonts
        {
            /// <summary>
            /// 大标题字体
            /// </summary>
            public Font BigTitleFont { get; set; }
            /// <summary>
            /// 小标题字体
            /// </summary>
            public Font SmallTitleFont { get; set; }
            /// <summary>
            /// 表头字体
            /// </summary>
            public Font HeaderFont { get; set; }
            /// <summary>
            /// 正文字体
            /// </summary>
            public Font BodyFont { get; set; }
            /// <summary>
            /// 落款人字体
            /// </summary>
            public Font SoftNameFont { get; set; }
            /// <summary>
            /// 页角字体
            /// </summary>
            public Font PageFooterFont { get; set; }
        }
        /// <summary>
        /// 字体修改的信息
        /// </summary>
        public class Font
        {
            /// <summary>
            /// May be blank, in which case GetFont substitutes the default font name.
            /// </summary>
            public string Name { get; set; }//字体
            /// <summary>
            /// GetFont interprets this value as pixels.
            /// </summary>
            public float Size { get; set; }//大小
            public bool Bold { get; set; }//是否是黑体
            public bool Underline { get; set; }//下划线
            public bool Italic { get; set; }//斜体
            public bool Strikeout { get; set; }//删除线
            /// <summary>
            /// GetTextQuality matches this text against the enum names "Typographic" and "Wysiwyg".
            /// </summary>
            public string StiTextQuality { get; set; }//字体平滑方式
        }
        /// <summary>
        /// 主模块
        /// </summary>
        public class Template
        {
            /// <summary>
            /// File name of the template, resolved relative to the application base directory by
            /// both SaveTemplateFile and CreateReport.
            /// </summary>
            public string Name { get; set; }
            public string Page_BeforePrintScript { get; set; }
            public string Page_Name { get; set; }
            public int Page_Name_Position { get; set; }
            /// <summary>
            /// Columns and SmallTitle are class-typed, so InitReportNode does not fill them from
            /// the Template element's attributes.
            /// </summary>
            public RepColumns Columns { get; set; }
            public RepSmallTitle SmallTitle { get; set; }

        }
        /// <summary>
        /// 正文
        /// </summary>
        public class RepColumns
        {
            /// <summary>
            ///保留显示名称  
            /// </summary>
            public string SourceName { get; set; }
            /// <summary>
            /// 正文的打印前脚本
            /// </summary>
            public string DB_BeforePrintScript { get; set; }
            /// <summary>
            /// 报表书签
            /// </summary>
            public string BookMark { get; set; }
            /// <summary>
            ///页合计 
            /// </summary> 
            public bool IsPageTotal { get ; set; }
            /// <summary>
            ///总合计 
            ///</summary>
            public bool IsTotal { get; set; }
            /// <summary>
            ///页合计名称 
            /// </summary> 
            public string PageTotalName { get ; set; }
            /// <summary>
            ///总合计名称 
            ///</summary> 
            public string TotalName { get; set; }
            /// <summary>
            /// 从正文中的表格的列的信息
            /// </summary>
            public List<BodyCol> ReportCol { get; set; }
            /// <summary>
            /// 底注显示方式
            /// </summary>
            public string ReportNote { get; set; }
        }
        /// <summary>
        /// 正文中出现的表格的内容
        /// </summary>
        public partial class BodyCol
        {
            /// <summary>
            /// 表格的位置
            /// </summary>
            public int SerialNo { get; set; }
            /// <summary>
            /// 是否显示
            /// </summary>
            public bool IsDis { get; set; }
            /// <summary>
            /// 列的名称
            /// </summary>
            public string ColName { get; set; }
            /// <summary>
            ///保留显示名称  
            /// </summary>
            public string SourceName { get; set; }
            /// <summary>
            ///显示名称  
            ///</summary>
            public string DisName { get; set; }
            /// <summary>
            /// 宽度
            /// </summary>
            public double Width { get; set; }
            /// <summary>
            /// 位置描述
            /// </summary>
            public int Alignment { get; set; }
            /// <summary>
            /// 单元上方标题合并
            /// 是否单元上方标题合并，若当前栏位的窗体上没有标题则此参数无效
            /// </summary>
            public bool IsColMerge { get; set; }
            /// <summary>
            /// 单元字段合并
            /// </summary>
            public string RowMergeCols { get; set; }
            /// <summary>
            /// 汇总窗体非零数据控制
            /// </summary>
            public bool IsHideZero { get; set; }
            /// <summary>
            /// 逐项金额合计
            /// </summary>
            public bool TotalCol_MC { get; set; }
            /// <summary>
            /// 插入字段的数据
            /// </summary>
            public string TotalColSource { get; set; }
            /// <summary>
            /// 以万为单位进行显示
            /// </summary>
            public bool TotalDigitsMode { get; set; }
            /// <summary>
            /// 表格颜色控制信息
            /// </summary>
            public string Conditions { get; set; }
            /// <summary>
            /// 正文的打印预脚本
            /// </summary>
            public string BeforePrintScript { get; set; }

            /// <summary>
            /// 备注
            /// </summary>
            public string Remark { get; set; }
        }
        /// <summary>
        /// 小标题内容
        /// </summary>
        public class RepSmallTitle
        {
            /// <summary>
            /// 小标题表格
            /// </summary>
            public List<Small_TitleCol> SmallTitleCol { get; set; }
        }
        /// <summary>
        /// 小标题表格的信息
        /// </summary>
        public class Small_TitleCol
        {
            /// <summary>
            /// 列的名称
            /// </summary>
            public string ColName { get; set; }
            /// <summary>
            ///保留显示名称  
            /// </summary>
            public string SourceName { get; set; }           
            /// <summary>
            /// 宽度
            /// </summary>
            public double Width { get; set; }
            /// <summary>
            /// 位置描述
            /// </summary>
            public int Alignment { get; set; }
        }
    }
}
