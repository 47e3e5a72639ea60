/*
 * Grid-list cell template with one docked label that, once the label loads, shows column 1 of the
 * row's underlying data row rather than this cell's own value.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DSkin.DirectUI;
using DSkin.Controls;

namespace TalreNex.Template
{
    public class GridLableTemplate : DSkinGirdListCellTemplate
    {
        private IContainer components = null;

        private DuiLabel lb4;
        public GridLableTemplate()
        {
          
            InitializeComponent();
        }

        private void GridCellTextTemplate_Load(object sender, System.EventArgs e)
        {

            // The row data must be a DataRowView; any other type makes this cast throw.
            System.Data.DataRowView drv = (System.Data.DataRowView)this.Cell.DSkinGridListRow.RowData;
            this.lb4.Text= drv.Row[1].ToString();
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only when one exists; base disposal always runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {

            this.lb4 = new DSkin.DirectUI.DuiLabel();
            this.SuspendLayout();
            // 
            // lb4
            // 
            this.lb4.DesignModeCanMove = false;
            this.lb4.DesignModeCanResize = false;
            this.lb4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb4.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lb4.Location = new System.Drawing.Point(0, 0);
            this.lb4.Margin = new System.Windows.Forms.Padding(5);
            this.lb4.Name = "lb4";
            this.lb4.Size = new System.Drawing.Size(44, 40);
            this.lb4.Load += new System.EventHandler(this.GridCellTextTemplate_Load);
            // 
            // this
            // 
            this.Controls.Add(this.lb4);
            this.Size = new System.Drawing.Size(44, 40);
            this.ResumeLayout();

        }
        #endregion
    }
}
