// Stand-in for ComponentOne C1.WPF.FlexGrid enumerations.
using System;

namespace C1.WPF.FlexGrid
{
    public enum SelectionMode { None, Cell, CellRange, Row, RowRange, ListBox, MultiRange }
    public enum CellType { None, Cell, ColumnHeader, RowHeader, TopLeft, ColumnFooter, BottomLeft }
    [Flags] public enum HeadersVisibility { None = 0, Column = 1, Row = 2, All = 3 }
    [Flags] public enum AllowResizing { None = 0, Columns = 1, Rows = 2, Both = 3 }
    [Flags] public enum AllowDragging { None = 0, Columns = 1, Rows = 2, Both = 3 }
    [Flags] public enum AllowMerging { None = 0, Cells = 1, ColumnHeaders = 2, RowHeaders = 4, AllHeaders = 6, All = 7, CellsByCondition = 8, Columns = 16 }
    public enum GridLinesVisibility { None, Horizontal, Vertical, All, Both = All }
    public enum ClipboardCopyMode { None, ExcludeHeader, IncludeColumnHeader, IncludeRowHeader, IncludeAllHeaders }
    public enum KeyAction { None, MoveDown, MoveAcross, CycleOut }
    /// <summary>What the group rows show of their rows' values (only Sum is named by the callers).</summary>
    public enum GroupRowAggregateTypeEnum { None, Sum }
    public enum ClipboardPasteMode { None, Normal }
    public enum DataAreas { HeaderSplit, None }
    public enum FileFormat { OpenXml }
    public enum ControlDragMode { None, Automatic, Manual }
}
