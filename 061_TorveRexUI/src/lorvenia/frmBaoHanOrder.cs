/*
 * Shows the current certificate's BaoHan records one page at a time in dgvOrder. InitGridColumns
 * defines the grid columns, including an action column whose button definitions are held in its
 * Tag. GvDataBind fetches a page, fills a DataTable bound through each column's DataPropertyName,
 * and gives each row a button list based on its status.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TalreNex.Entities;
using TalreNex.Template;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Service;
using AlvorioWinLib.Common;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TorveRex.UI.lorvenia
{
    /// <summary>
    /// Replaces the parent dialog's column setup and data binding for this variant.
    /// </summary>
    public class frmBaoHanOrder : LorroLin.frmBaoHanOrder
    {
        private IContainer components;
        public override void InitGridColumns()
        {
            // These button definitions are passed to GridMultiBtnTemplate through the action
            // column's Tag; their ControlText values are the texts GetListButtons returns.
            var btnCols = new List<ControlEntity>();
            btnCols.Add(new ControlEntity()
            {
                ForeColor = Color.FromArgb(71, 115, 227),
                ControlName = "btnView",
                ControlText = "查看",
                Radius = 24,
                ControlSize = new Size(66, 26),
            });
            btnCols.Add(new ControlEntity() { ForeColor = Color.FromArgb(71, 115, 227), ControlName = "btnDownload", ControlText = "下载保函", Radius = 24, ControlSize = new Size(76, 26), });

            // Clearing first keeps repeated calls from duplicating columns.
            this.dgvOrder.Columns.Clear();
            dgvOrder.Columns.Add(new DSkinGridListColumn() { Name = "序号", DataPropertyName = "XH", });
            dgvOrder.Columns.Add(new DSkinGridListColumn() { Name = "RowGuid", DataPropertyName = "RowGuid", Visble = false });

            dgvOrder.Columns.Add(new DSkinGridListColumn() { Name = "金融机构", DockStyle = System.Windows.Forms.DockStyle.Left, DataPropertyName = "JRJG" });
            dgvOrder.Columns.Add(new DSkinGridListColumn() { Name = "申请时间", DockStyle = System.Windows.Forms.DockStyle.Left, DataPropertyName = "ApplyDate" });
            dgvOrder.Columns.Add(new DSkinGridListColumn() { Name = "申请编号", DataPropertyName = "ApplyNo", });
            dgvOrder.Columns.Add(new DSkinGridListColumn() { Name = "当前状态", DataPropertyName = "BaoHanStatus", Visble = false });
            dgvOrder.Columns.Add(new DSkinGridListColumn() { Name = "操作", CellTemplate = typeof(GridMultiBtnTemplate), Tag = btnCols, DataPropertyName = "ButtonList", });
        }

        /// <summary>
        /// Returns button texts separated by semicolons. The first two statuses give only the view
        /// button, the next two give view and download, and any other status gives just ";".
        /// </summary>
        private string GetListButtons(TorveRex.Bizlogic.Entities.BaoHanDetail.BaoHanStatusEnum BaoHanStatus)
        {
            if (BaoHanStatus == BaoHanDetail.BaoHanStatusEnum.待生成函 || BaoHanStatus == BaoHanDetail.BaoHanStatusEnum.已退函)
            {
                return "查看;";
            }
            else if (BaoHanStatus == BaoHanDetail.BaoHanStatusEnum.已生成函 || BaoHanStatus == BaoHanDetail.BaoHanStatusEnum.已确认收函)
            {
                return "查看;下载保函;";
            }
            return ";";
        }
        public override void GvDataBind()
        {
            var recordCount = 0;
            var msg = "";
            var dt = new DataTable();
            dt.Columns.Add("Xh");
            dt.Columns.Add("JRJG");
            dt.Columns.Add("ApplyDate");
            dt.Columns.Add("ApplyNo");
            dt.Columns.Add("RowGuid");
            dt.Columns.Add("BaoHanStatus");
            dt.Columns.Add("ButtonList");
            var certsn = base.GetCertSN();

            // Fetches one page for the certificate. The ref parameters receive the total record
            // count and any error message.
            var list = new Service_BaoHan().GetBaoHanList(certsn, "", "", pager1.CurrentPage, pager1.PageSize, curProjectInfo.UseZBTempCode, ref recordCount, ref msg);
            // A null list with a message shows the error and closes the dialog with Cancel before
            // any rows are built.
            if (list == null && !string.IsNullOrEmpty(msg))
            {
                MsgBox.ShowError(msg);
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                return;
            }
            // Serial numbers continue across pages; e.g. page 3 with page size 10 starts at 21.
            var Xh = 1 + this.pager1.PageSize * (this.pager1.CurrentPage - 1);
            foreach (var ent in list)
            {
                var dw = dt.NewRow();
                dw["Xh"] = Xh++;
                dw["JRJG"] = ent.BaoHanJiGou;
                dw["ApplyDate"] = ent.ApplyDate.ToString("yyyy-MM-dd HH:mm");
                dw["ApplyNo"] = ent.ApplyNo;
                dw["RowGuid"] = ent.RowGuid;
                dw["BaoHanStatus"] = ent.BaoHanStatus;
                dw["ButtonList"] = GetListButtons(ent.BaoHanStatus);
                dt.Rows.Add(dw);
            }
            dgvOrder.DataSource = dt;
            pager1.TotalCount = recordCount;
            // Widths are keyed by column index; index 5, the hidden status column, gets no entry.
            ComFunction.SetGridListColumnsWidth(dgvOrder, new Dictionary<int, int>()
            {
                {0,7},
                {1,1 },
                {2,38 },
                {3,15 },
                {4,20 },
                {6,20 },
            });
            ComFunction.SetGridListToolTip(this.dgvOrder);
        }
        /// <summary>
        /// Disposes the designer container, then lets the base class release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Text = "frmBaoHanOrder";
        }
    }
}
