/*
 * Makes new copies of table column definitions, one new cell per source cell, and appends them to
 * a list the caller passes in, in source order.
 */
using System.Data.OleDb;
using DataBaseInterFace;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using PdfTableModels;
namespace Alvorio.CreatePdf
{
	public partial class CreatePdf:ICreatePdf,IInit
	{
	  /// <summary>
	  /// Appends to target instead of replacing its contents, so items already in target stay ahead
	  /// of the copies; the same list is returned, and an empty source leaves target unchanged.
	  /// </summary>
	  [MethodImpl(MethodImplOptions.NoInlining)]
        internal List<TableCell> CloneColumns(List<TableCell> source, List<TableCell> target)
        {

            foreach (TableCell column in source)
            {
                // A separate cell per item means later property assignments on the copy do not
                // touch the original.
                TableCell copy = new TableCell();
                copy.DynamicHeader = column.DynamicHeader;
                copy.ColSpan = column.ColSpan;
                copy.RowSpan = column.RowSpan;
                copy.hAlign = column.hAlign;
                copy.HeaderFont = column.HeaderFont;
                copy.HeaderhAlign = column.HeaderhAlign;
                copy.HeadervAlign = column.HeadervAlign;
                copy.SetTextSelector(column.GetTextSelector());
                copy.SetGroupId(column.GetGroupId());
                copy.SetFont(column.GetFont());
                copy.CreateHeader = column.CreateHeader;
                copy.ResetColumns = column.ResetColumns;
                copy.RowBind = column.RowBind;
                copy.SetHeaderFilter(column.GetHeaderFilter());
                copy.vAlign = column.vAlign;
                copy.headerFont = column.headerFont;
                copy.font = column.font;
                copy.SetRowTextSelector(column.GetRowTextSelector());
                copy.isHidden = column.isHidden;
                copy.sortIndex = column.sortIndex;
                copy.Width = column.Width;
                copy.isSubTable = column.isSubTable;
                copy.ColWidths = column.ColWidths;
                // Parent is assigned as-is, so each copy reports the same parent as its source
                // cell.
                copy.Parent = column.Parent;
                copy.SetName(column.GetName());
                copy.Header = column.Header;
                copy.ItemSource = column.ItemSource;
                copy.ItemSourceEx = column.ItemSourceEx;
                copy.SetAttributes(column.GetAttributes());
                // Children and sub-rows go through getter/setter pairs, so whether they end up
                // shared or duplicated depends on those accessors.
                copy.SetChildren(column.GetChildren());
                copy.SetSubRows(column.GetSubRows());
                target.Add(copy);
            }
            return target;
        }
	}
}
