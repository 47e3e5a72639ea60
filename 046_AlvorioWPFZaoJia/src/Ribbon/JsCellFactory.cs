/*
 * Builds the editor control placed inside each FlexGrid cell's border, choosing it by column. Six
 * named amount columns and ZHJE get disabled DoubleEditBoxes bound one-way. Numeric-typed columns
 * get editable two-way DoubleEditBoxes. All other columns get a TextBox whose settings can be
 * changed by a zcdj entry matched from the list given to the constructor. Every Text binding
 * reuses the column's own binding path, with the row item as source, so the cell shows the same
 * property as the column.
 */
using System;
using System.Collections.Generic;
using C1.WPF.FlexGrid;
using Alvorio.WPF.ZaoJia.ViewModels.Ribbon.Gzycz;
using Alvorio.WPF.ZaoJia.ViewModels.Ribbon.MbgjAuto;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using ActiproSoftware.Windows.Controls.Editors;
using Alvorio.WPF.ZaoJia.ViewModel;
using Alvorio.WPF.ZaoJia.Common;

namespace Alvorio.WPF.ZaoJia.Ribbon
{
    public class JsCellFactory : CellFactory
    {
        /// <summary>
        /// 派去宏控件集合
        /// </summary>
        List<zcdj> ListZcDis;
        /// <summary>
        /// Stores the list reference, not a copy. Each text cell created later passes it to
        /// cpe.jww, so changes made to the list afterwards affect those cells.
        /// </summary>
        public JsCellFactory(List<zcdj> ListZcDis)
        {
            this.ListZcDis = ListZcDis;
        }

        public override void CreateCellContent(C1FlexGrid grid, Border bdr, CellRange rng)
        {
            if (bdr.Child != null) return; // already created
            Binding bndCell = new Binding();
            // Columns are matched by object identity against grid.Columns looked up by name, so
            // these names must equal the grid's column names for this read-only branch to be
            // taken.
            if ((rng.Column == grid.Columns["JSZCJE"]) ||
                (rng.Column == grid.Columns["JSZJXSE"]) || (rng.Column == grid.Columns["JSZJE"]) ||
                (rng.Column == grid.Columns["XFZCJE"]) || (rng.Column == grid.Columns["XFZJXSE"]) ||
                (rng.Column == grid.Columns["XFZJE"]))
            {
                // A fresh Binding is built from the column's path string because its Source must
                // be this row's item; rng.Column.Binding must therefore be set.
                bndCell.Path = new PropertyPath(rng.Column.Binding.Path.Path);
                bndCell.Mode = BindingMode.OneWay;
                bndCell.Converter = new DoubleConver(2);
                DoubleEditBox tb = new DoubleEditBox();
                tb.IsEnabled = false;
                tb.HorizontalAlignment = HorizontalAlignment.Right;
                bndCell.Source = rng.Item;
                tb.SetBinding(TextBox.TextProperty, bndCell);
                bdr.Child = tb;
            }
            else if ((rng.Column == grid.Columns["ZHJE"]))
            {
                bndCell.Path = new PropertyPath(rng.Column.Binding.Path.Path);
                bndCell.Mode = BindingMode.OneWay;
                DoubleEditBox tb = new DoubleEditBox();
                tb.IsEnabled = false;
                tb.HorizontalAlignment = HorizontalAlignment.Stretch;
                // Only ZHJE gets this upper limit of 10000000000. Unlike the six columns above, it
                // has no converter and stretches to the full cell width.
                tb.MaximumValue = 10000000000;
                bndCell.Source = rng.Item;
                tb.SetBinding(TextBox.TextProperty, bndCell);
                bdr.Child = tb;
            }
            else
            {
                //数字宽值类型
                if (rng.Column.DataType == typeof(int) || rng.Column.DataType == typeof(int?) || rng.Column.DataType == typeof(double?) || rng.Column.DataType == typeof(decimal?))
                {
                    // Only int, int?, double? and decimal? columns come here; a non-nullable
                    // double or decimal column falls to the TextBox branch below.
                    bndCell.Path = new PropertyPath(rng.Column.Binding.Path.Path);
                    bndCell.Mode = BindingMode.TwoWay;
                    DoubleEditBox tb = new DoubleEditBox();
                    tb.HorizontalAlignment = HorizontalAlignment.Right;
                    bndCell.Source = rng.Item;
                    // This binding has no Path or Source, so ProhibitInputConverter receives the
                    // control's inherited DataContext.
                    tb.SetBinding(Alvorio.EditControl.Text.TextBoxAssist.ProhibitInputProperty, new Binding
                    {
                        Converter = new ProhibitInputConverter(),
                        Mode = BindingMode.OneWay
                    });
                    tb.SetBinding(TextBox.TextProperty, bndCell);
                    bdr.Child = tb;

                }
                else//其他值类型
                {
                    bndCell.Path = new PropertyPath(rng.Column.Binding.Path.Path);
                    bndCell.Mode = BindingMode.TwoWay;
                    bndCell.Source = rng.Item;
                    TextBox tb = new TextBox();
                    tb.SetValue(UIElement.AllowDropProperty, true);
                    tb.HorizontalAlignment = HorizontalAlignment.Left;
                    tb.SetBinding(Alvorio.EditControl.Text.TextBoxAssist.ProhibitInputProperty, new Binding
                    {
                        Converter = new ProhibitInputConverter(),
                        Mode = BindingMode.OneWay
                    });
                    tb.SetBinding(TextBox.TextProperty, bndCell);
                    // Default length limit; a matched zcdj with an accepted LEN replaces it below.
                    tb.MaxLength = GetFactory.cpe.gux(tb); 
                    #region 该单元格是宏控件格式的则进行处理
                    // A null Key means no entry matched this cell; Value is only compared with 1
                    // further down.
                    KeyValuePair<zcdj, int> itemKVZB = cpe.jww(grid, ListZcDis, rng);
                    if (itemKVZB.Key != null)//单元格为宏控件格式
                    {
                        var zcdj = itemKVZB.Key;
                        var iszb = itemKVZB.Value;
                        //只读模式设置成不可编辑，扩展性的要求。
                        if (zcdj.BLX == "查看")
                        {
                            // A "查看" entry makes the box read-only, unfocusable and shows an arrow
                            // cursor.
                            tb.IsReadOnly = true;
                            tb.Focusable = false;
                            tb.Cursor = Cursors.Arrow;
                        }
                        // LEN is parsed only when cpe.jwy accepts it, since int.Parse throws on
                        // text that is not a number.
                        if (cpe.jwy(zcdj.LEN))//设置单元格编辑的长度
                        {
                            tb.MaxLength = int.Parse(zcdj.LEN);
                        }
                        // This runs after the read-only block, so a float entry with NUMISNL "0"
                        // becomes editable again even when BLX is "查看", and input is filtered by
                        // the handler from cpe.jwz.
                        if (zcdj.DATATYPE.ToLower() == "float" && zcdj.NUMISNL == "0")//若其中直接显示小数长度
                        {
                            tb.IsReadOnly = false;
                            tb.Focusable = true;
                            tb.Cursor = Cursors.IBeam;
                            tb.PreviewTextInput += new TextCompositionEventHandler(cpe.jwz(zcdj, grid, tb));
                        }
                        // In this case cpe.jxa receives the border and the TextBox, and bdr.Child
                        // is not assigned here.
                        if (zcdj.BLX == "参照" || iszb == 1)//包含参照和子宏控件上一条的
                        {
                            cpe.jxa(grid, bdr, tb, bndCell, rng, zcdj);
                        }
                        else
                        {
                            bdr.Child = tb;
                        }
                        return;
                    }
                    else
                    {
                        bdr.Child = tb;
                        return;
                    }
                    #endregion

                }
            }
        }
    }
}
