/*
 * Shows a three-column grid of Name, Val and Msg taken from a TBFileInfo's KbInfor collection.
 * Columns are created when the control loads, and column widths are applied through ComFunction
 * and reapplied on every resize. BindTBInfor then fills the grid and gives each cell a shortened
 * tooltip.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using TorveRex.Bizlogic.EntityPro;

namespace TorveRex.Pro.Component
{
    /// <summary>
    /// 开标一览信息列表
    /// </summary>
    public partial class KBInfor : DSkinUserControl
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public KBInfor()
        {
            InitializeComponent();
        }

        private void KBInfor_Load(object sender, System.EventArgs e)
        {
            // Column setup runs in the Load handler that the designer attaches, not in the
            // constructor.
            InitGridColumns();
        }
        /// <summary>
        /// 初始化Grdi列
        /// </summary>
        private void InitGridColumns()
        {
            // Clearing first keeps the columns from doubling if this setup runs more than once.
            gridListKBInfo.Columns.Clear();
            gridListKBInfo.Columns.Add(new DSkinGridListColumn()
            {
                Name = "Name",
                DockStyle = DockStyle.Left,
                DataPropertyName = "Name",
                EnabledOrder = false,
            });

            gridListKBInfo.Columns.Add(new DSkinGridListColumn()
            {
                Name = "Val",
                DockStyle = DockStyle.Left,
                DataPropertyName = "Val",
                EnabledOrder = false,
            });

            // Unlike the first two columns, Msg leaves EnabledOrder unset, so it keeps the default
            // rather than having ordering turned off.
            gridListKBInfo.Columns.Add(new DSkinGridListColumn()
            {
                Name = "Msg",
                DockStyle = DockStyle.Left,
                DataPropertyName = "Msg",
            });

            // Widths are keyed by column index and only columns 0 and 1 get a value, while column
            // 2 is left to ComFunction; these 15 and 65 differ from the 20 and 70 used on resize.
            ComFunction.SetGridListColumnsWidth(gridListKBInfo, new Dictionary<int, int>() { { 0, 15 }, { 1, 65 } });
        }
        /// <summary>
        /// 绑定表格数据
        /// </summary>
        /// <param name="tbFileInfo"></param>
        public void BindTBInfor(TBFileInfo tbFileInfo)
        {
            // The rows are walked right after binding, so tooltips cover only the rows created by
            // this call.
            gridListKBInfo.DataSource = tbFileInfo.KbInfor;

            foreach (DSkinGridListRow row in gridListKBInfo.Rows)
            {
                foreach (DSkinGridListCell cell in row.Cells)
                {
                    // Each cell's value is turned into a string and passed through
                    // ComFunction.CutToolTip before it becomes the tooltip.
                    cell.CellControl.ToolTip = ComFunction.CutToolTip(cell.Value.ToString());
                }
            }
        }

        /// <summary>
        /// 重新调整列宽
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gridListKBInfo_SizeChanged(object sender, EventArgs e)
        {
            // This runs on every size change and sets columns 0 and 1 to 20 and 70, so after any
            // resize the widths no longer match the load-time ones.
            ComFunction.SetGridListColumnsWidth(gridListKBInfo, new Dictionary<int, int>() { { 0, 20 }, { 1, 70 } });
        }
    }

}
