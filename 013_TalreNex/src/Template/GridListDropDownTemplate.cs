/*
 * Grid-list cell template that edits a row's split type through a two-item drop-down. Load fills
 * the list and selects an item based on the cell value. Each selection change writes the chosen
 * text back to the cell and to the row's SeperatePDFFileInfo, and resets that record when an
 * earlier non-empty type is replaced.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DSkin.DirectUI;
using DSkin.Controls;

namespace TalreNex.Template
{
    public class GridListDropDownTemplate : DSkinGirdListCellTemplate
    {
        private IContainer components = null;
        private DuiComboBox fileType;
        public GridListDropDownTemplate()
        {
          
            InitializeComponent();
        }

        private void fileType_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.Cell.Value = fileType.Text;
            // The previous type is captured before the next line overwrites it; otherwise the
            // check below could never see a difference.
            string oldSelectedIndex = Convert.ToString(((SeperatePDFFileInfo)this.Cell.DSkinGridListRow.RowData).SeperateType);
            ((SeperatePDFFileInfo)this.Cell.DSkinGridListRow.RowData).SeperateType = this.Cell.Value.ToString();
            // For example, switching from 独山共享 to 泰安市局 clears the path, sets the state to 待处理 and
            // sends the row as a task. An empty previous type, or the same text chosen again, does
            // nothing more.
            if (!string.IsNullOrEmpty(oldSelectedIndex) && oldSelectedIndex!= fileType.Text)
            {
                ((SeperatePDFFileInfo)this.Cell.DSkinGridListRow.RowData).SeperatePath = "";
                ((SeperatePDFFileInfo)this.Cell.DSkinGridListRow.RowData).NowState = "待处理";
                this.SendTask("ChangeSeperateTypeSucessed",this.Cell.DSkinGridListRow); 
            }
        }

        private void Cell_Load(object sender, EventArgs e)
        {
            this.fileType.AddItem("独山共享");
            this.fileType.AddItem("泰安市局");

            if (this.Cell.Value != null)
            {
                // Only an exact match on the first item selects index 0; any other non-null value
                // selects index 1.
                if (Convert.ToString(this.Cell.Value) == "独山共享")
                {
                    this.fileType.SelectedIndex = 0; 
                }
                else
                {
                    this.fileType.SelectedIndex = 1; 
                }
            }
            else
            {
                this.fileType.SelectedIndex = 0; 
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
   
            this.fileType = new DSkin.DirectUI.DuiComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.fileType.InnerListBox)).BeginInit();
            this.SuspendLayout();
            // 
            // fileType
            // 
            this.fileType.DesignModeCanMove = false;
            this.fileType.DesignModeCanResize = false;
            this.fileType.DisplayMember = null;
            this.fileType.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fileType.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.fileType.HoverColor = System.Drawing.Color.Empty;
            this.fileType.InnerListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.fileType.InnerListBox.BackColor = System.Drawing.Color.Transparent;
            this.fileType.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.fileType.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.fileType.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.fileType.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.fileType.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.fileType.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.fileType.InnerListBox.Name = "";
            this.fileType.InnerListBox.ScrollBarWidth = 12;
            this.fileType.InnerListBox.TabIndex = 0;
            this.fileType.InnerListBox.Value = 0D;
            this.fileType.IsDrawText = false;
            this.fileType.ItemHoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(237)))), ((int)(((byte)(245)))), ((int)(((byte)(254)))));
            this.fileType.Location = new System.Drawing.Point(5, 5);
            this.fileType.Margin = new System.Windows.Forms.Padding(5);
            this.fileType.Name = "fileType";
            this.fileType.PressColor = System.Drawing.Color.Empty;
            this.fileType.Size = new System.Drawing.Size(95, 30);
            this.fileType.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.fileType.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.fileType.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.fileType.ToolStripDropDown.Name = "";
            this.fileType.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.fileType.ToolStripDropDown.Resizable = false;
            this.fileType.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.fileType.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.fileType.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.fileType.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.fileType.ValueMember = null;
            this.fileType.SelectedIndexChanged += new System.EventHandler(this.fileType_SelectedIndexChanged);
            // 
            // this
            // 
            this.Controls.Add(this.fileType);
            this.Size = new System.Drawing.Size(105, 40);
            this.Load += new System.EventHandler(this.Cell_Load);
            ((System.ComponentModel.ISupportInitialize)(this.fileType.InnerListBox)).EndInit();
            this.ResumeLayout();
        }
        #endregion

     
    }
}
