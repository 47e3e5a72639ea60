/*
 * Describes one node of a PDF table layout: its header, width, alignment, spans and fonts, plus
 * delegates that pick text or decide visibility for ReportData or QingBiaoData items. Nodes form a
 * tree through the children and sub-row lists. A node's Parent is consulted whenever its own font
 * or header font is null, so a style set on an ancestor reaches every descendant that leaves its
 * own unset. ResolveFont picks the header font or the cell font according to one string attribute.
 */
using System;
using System.Collections.Generic;
using System.Text;
using iTextSharp.text;
using iTextSharp.text.pdf;
using DataBaseInterFace;
using DataBaseInterFace.Model;

namespace PdfTableModels
{
    class TableCell { 
        private Dictionary<string, string> attributes;
        public Dictionary<string, string> GetAttributes()
        {
            return attributes;
        }
        public void SetAttributes(Dictionary<string, string> m)
        {
            attributes = m;
        }
        private string name;
        public string GetName()
        {
            return name;
        }
        public void SetName(string m)
        {
            name = m;
        }
        public bool isSubTable { get; set; } //是否是嵌套dataTable
        public float[] ColWidths { get; set; } //子表的列宽度
        public string Header { get; set; }// cell 表头
        public float Width { get; set; } //单元格宽度
        public bool isHidden;
        public int sortIndex;
        public int HeaderhAlign { get; set; }
        public int HeadervAlign { get; set; }
        public int hAlign { get; set; }
        public int vAlign { get; set; }
        public int RowSpan { get; set; }
        public int ColSpan { get; set; }
        public bool ResetColumns { get; set; }
        public bool CreateHeader { get; set; }
        public Font font;
        public TableCell Parent;
        /// <summary>
        /// Recurses up the Parent chain until it finds a non-null font, and returns null if no
        /// ancestor has one. Parent links must not form a cycle, because each step recurses.
        /// </summary>
        public Font GetFont()
        {
            if (font == null && Parent != null)
            {
                return Parent.GetFont();
            }
            return font;
        }
        public void SetFont(iTextSharp.text.Font m)
        {
            font = m;
        }
        public Font headerFont;
        /// <summary>
        /// Inherited separately from the cell font. A node that has its own font but no header font
        /// still takes its parent's header font.
        /// </summary>
        public Font HeaderFont
        {
            get
            {
                if (headerFont == null && Parent != null)
                {
                    return Parent.HeaderFont;
                }
                return headerFont;
            }
            set { headerFont = value; }
        }
        public Font ResolveFont()
        {
            string value;
            // The header font is used only when the attribute keyed by DecryptPayloadText(19246)
            // exists and equals DecryptPayloadText(14650) by case-sensitive comparison. A missing
            // key or any other value falls back to GetFont. If attributes was set to null, this
            // line throws.
            if (GetAttributes().TryGetValue(Resources.NativeCryptoHelper.DecryptPayloadText(19246), out value) && value == Resources.NativeCryptoHelper.DecryptPayloadText(14650))
            {
                return HeaderFont;
            }
            return GetFont();
        }
        /// <summary>
        /// Produces a cell's text from a ReportData item. rowTextSelector below does the same for
        /// QingBiaoData.
        /// </summary>
        private Func<ReportData, string> textSelector;
        public Func<ReportData, string> GetTextSelector()
        {
            return textSelector;
        }
        public void SetTextSelector(Func<ReportData, string> m)
        {
            textSelector = m;
        }
        private Func<QingBiaoData, string> rowTextSelector;
        public Func<QingBiaoData, string> GetRowTextSelector()
        {
            return rowTextSelector;
        }
        public void SetRowTextSelector(Func<QingBiaoData, string> m)
        {
            rowTextSelector = m;
        }
        private Func<ReportData, bool> cellPredicate;
        public Func<ReportData, bool> GetCellPredicate()
        {
            return cellPredicate;
        }
        public void SetCellPredicate(Func<ReportData, bool> m)
        {
            cellPredicate = m;
        }
        public Func<QingBiaoData, bool> isEnable { get; set; }
        private Func<ReportData, bool> headerFilter;
        public Func<ReportData, bool> GetHeaderFilter()
        {
            return headerFilter;
        }
        public void SetHeaderFilter(Func<ReportData, bool> m)
        {
            headerFilter = m;
        }
        public Func<QingBiaoData, bool> RowBind { get; set; }
        private Func<ReportData, bool> colFilter;
        public Func<ReportData, bool> GetColFilter()
        {
            return colFilter;
        }
        public void SetColFilter(Func<ReportData, bool> m)
        {
            colFilter = m;
        }
        public Func<QingBiaoData, bool> ColBind { get; set; }
        public bool DynamicHeader { get; set; }//动态列头是否选择 (true 选择 ；false 不选择)
        public string ItemSource { get; set; }
        public string Data { get; set; }
        public string ItemSourceEx { get; set; }
        /// <summary>
        /// Adding a node here does not set that node's Parent. Font inheritance works only after
        /// Parent is assigned separately.
        /// </summary>
        private List<TableCell> children;
        public List<TableCell> GetChildren()
        {
            return children;
        }
        public void SetChildren(List<TableCell> m)
        {
            children = m;
        }
        private List<TableCell> subRows;
        public List<TableCell> GetSubRows()
        {
            return subRows;
        }
        public void SetSubRows(List<TableCell> m)
        {
            subRows = m;
        }
        /// <summary>
        /// Stays null until SetGroupId supplies a value.
        /// </summary>
        private int? groupId;
        public int? GetGroupId()
        {
            return groupId;
        }
        public void SetGroupId(int? m)
        {
            groupId = m;
        }
        public bool isSimple { get; set; }
        #region 构造
        /// <summary>
        /// Fonts, delegates and Parent start as null, so a root node built here returns null from
        /// GetFont until a font is set.
        /// </summary>
        public TableCell()
        {
            isHidden = false;
            sortIndex = 0;
            // Width defaults to 1.0f. The column widths passed to the table are presumably read
            // relative to each other, so any cell left at its default gets an equal share.
            Width = 1.0f;
            name = Resources.NativeCryptoHelper.DecryptPayloadText(15446);
            Header = Resources.NativeCryptoHelper.DecryptPayloadText(15446);
            ItemSource = Resources.NativeCryptoHelper.DecryptPayloadText(15464);
            ItemSourceEx = "";
            // The attribute, child and sub-row collections start empty and non-null, so lookups
            // and iteration on a fresh node need no null checks.
            attributes = new Dictionary<string, string>();
            children = new List<TableCell>();
            subRows = new List<TableCell>();
        }
        #endregion
        /// <summary>
        /// Builds four labelled lines: the header, the item source, and two attribute values.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine(Resources.NativeCryptoHelper.DecryptPayloadText(19266) + Header);
            sb.AppendLine(Resources.NativeCryptoHelper.DecryptPayloadText(19284) + ItemSource);
            string value;
            // When a key is absent, TryGetValue sets value to null. The matching line then shows
            // just its label instead of failing. The second lookup overwrites the first value.
            GetAttributes().TryGetValue(Resources.NativeCryptoHelper.DecryptPayloadText(12804), out value);
            sb.AppendLine(Resources.NativeCryptoHelper.DecryptPayloadText(19310) + value);
            GetAttributes().TryGetValue(Resources.NativeCryptoHelper.DecryptPayloadText(12964), out value);
            sb.AppendLine(Resources.NativeCryptoHelper.DecryptPayloadText(19324) + value);
            return sb.ToString();
        }
    }
}
