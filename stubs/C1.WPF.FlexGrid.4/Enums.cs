// Stand-in for ComponentOne C1.WPF.FlexGrid enumerations.
using System;

namespace C1.WPF.FlexGrid
{
    public enum SelectionMode { Cell, CellRange, Row, RowRange, ListBox, MultiRange }
    public enum CellType { Cell, ColumnHeader, RowHeader, TopLeft }
    [Flags] public enum HeadersVisibility { Column = 1, Row = 2, All = 3 }
    [Flags] public enum AllowResizing { None = 0, Columns = 1, Both = 3 }
    [Flags] public enum AllowDragging { None = 0 }
    [Flags] public enum AllowMerging { None = 0, Columns = 16 }
    public enum GridLinesVisibility { None, All, Both = All }
    public enum ClipboardCopyMode { None }
    public enum KeyAction { MoveAcross, CycleOut }
    /// <summary>What the group rows show of their rows' values (only Sum is named by the callers).</summary>
    public enum GroupRowAggregateTypeEnum { Sum }
    public enum DataAreas { HeaderSplit, None }
    public enum FileFormat { OpenXml }
    public enum ControlDragMode { None }
}
