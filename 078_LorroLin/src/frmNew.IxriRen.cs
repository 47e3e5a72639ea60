// Members of the LorroLin.frmNew base (new bid project from a tender file) that 061's IxriRen.frmNew reaches,
// written from that caller: the file choice, the tender's info panel, the list of sections to choose from
// when the file holds several, and the list of tender files opened before.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin.Controls;
using TalreNex.Template;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.global;
using TorveRex.Bizlogic.Profile;

namespace LorroLin
{
    public partial class frmNew
    {
        /// <summary>The tender's info (pnlZftBInfo, lblDWInfo with the notice), the bar under it, two rules and the
        /// sections panel (panelChange holding lstBoxBD).</summary>
        protected Panel pnlZftBInfo = new Panel { Name = "pnlZftBInfo", Dock = DockStyle.Top, Height = 60 };
        protected Label lblZBInfo = new Label { Name = "lblZBInfo", Dock = DockStyle.Fill };
        protected Label lblDWInfo = new Label { Name = "lblDWInfo", Dock = DockStyle.Bottom, Height = 20 };
        protected Panel panelBottom = new Panel { Name = "panelBottom", Dock = DockStyle.Bottom, Height = 8 };
        protected Panel panelSolid1 = new Panel { Name = "panelSolid1", Dock = DockStyle.Top, Height = 1, BackColor = Color.Gainsboro };
        protected Panel panelSolid2 = new Panel { Name = "panelSolid2", Dock = DockStyle.Top, Height = 1, BackColor = Color.Gainsboro };
        protected Panel panelChange = new Panel { Name = "panelChange", Dock = DockStyle.Top, Visible = false };
        protected DSkinListBox lstBoxBD = new DSkinListBox { Name = "lstBoxBD", Dock = DockStyle.Fill, Height = 120 };
        /// <summary>The tender files opened before (ProZBFileHistory); hidden in the advanced edition.</summary>
        protected Panel tabItemHistroy = new Panel { Name = "tabItemHistroy", Dock = DockStyle.Bottom, Height = 120 };
        protected DataGridView gridHistory = new DataGridView { Name = "gridHistory", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoGenerateColumns = false };
        /// <summary>Chooses the tender file (shown until one is chosen).</summary>
        protected Button btnSelectFile = new Button { Name = "btnSelectFile", Text = "选择招标文件", Dock = DockStyle.Top };
        protected SaveFileDialog saveFileDialog1 = new SaveFileDialog();
        protected DSkinToolTip dSkinToolTip1 = new DSkinToolTip();
        ICommonable commonSet;
        /// <summary>The file dialogs (mockable in tries): the form itself unless a try sets another.</summary>
        protected ICommonable _common { get { return commonSet ?? this; } set { commonSet = value; } }
        bool extLaidOut;

        /// <summary>Puts the panels into the window once (called before the first use).</summary>
        void LayoutExt()
        {
            if (extLaidOut)
            {
                return;
            }
            extLaidOut = true;
            pnlZftBInfo.Controls.Add(lblZBInfo);
            pnlZftBInfo.Controls.Add(lblDWInfo);
            panelChange.Controls.Add(lstBoxBD);
            tabItemHistroy.Controls.Add(gridHistory);
            gridHistory.CellDoubleClick += (s, e) =>
            {
                if (e.RowIndex >= 0 && System.IO.File.Exists(Convert.ToString(gridHistory.Rows[e.RowIndex].Cells[0].Value)))
                {
                    SelectZBFile(Convert.ToString(gridHistory.Rows[e.RowIndex].Cells[0].Value));
                }
            };
            btnSelectFile.Click += (s, e) =>
            {
                openFileDialog1 = OpenFileDialogMock(openFileDialog1, this);
                if (!string.IsNullOrEmpty(openFileDialog1.FileName))
                {
                    new ProZBFileHistory().InsertHistory(openFileDialog1.FileName);
                    SelectZBFile(openFileDialog1.FileName);
                }
            };
            mainPanel.Controls.AddRange(new Control[] { panelChange, panelSolid2, pnlZftBInfo, panelSolid1, btnSelectFile, panelBottom, tabItemHistroy });
        }

        /// <summary>Takes the file as the tender file: shows it and reads it (RefreshControl "ZB").</summary>
        protected void SelectZBFile(string file)
        {
            lblSelectFile.Text = file;
            dSkinToolTip1.SetToolTip(lblSelectFile, file);
            lblSelectFile.Visible = panelSolid1.Visible = panelSolid2.Visible = panelBottom.Visible = true;
            RefreshControl("ZB", file);
        }

        /// <summary>No file chosen yet: the choose button, not the file's panels.</summary>
        protected virtual void ShowSelectControl()
        {
            LayoutExt();
            btnSelectFile.Visible = true;
            lblSelectFile.Visible = panelSolid1.Visible = panelSolid2.Visible = panelBottom.Visible = false;
        }

        /// <summary>Hook for the areas whose tender files need another bid tool (the base names none).</summary>
        protected virtual void ShowRelateTBTool()
        {
        }

        /// <summary>The bidder's name defaults to the unit already known (the certificate's), when none is typed.</summary>
        protected virtual void ShowDefaultCompanyName()
        {
            if (string.IsNullOrEmpty(txtDWName.Text) && !string.IsNullOrEmpty(TBContext.TBDW) && TBContext.TBDW != "none")
            {
                txtDWName.Text = TBContext.TBDW;
            }
        }

        /// <summary>Shows the tender's project and section; null when the file holds several sections (none
        /// chosen until one is ticked in lstBoxBD).</summary>
        protected virtual void SetZBInfoText(ZBFileInfo zbFile)
        {
            LayoutExt();
            if (zbFile == null)
            {
                selMultiBDIndex = -1;
                lblZBInfo.Text = "请选择标段";
                return;
            }
            selMultiBDIndex = 0;
            lblZBInfo.Text = zbFile.XiangMuMC + "\r\n" + zbFile.BiaoDuanBM + " " + zbFile.BiaoDuanMC;
        }

        /// <summary>One section at a time: ticking one unticks the others and makes it the chosen section.</summary>
        protected virtual void Chk_CheckedChanged(object sender, EventArgs e)
        {
            BDListItemTemplate[] items = lstBoxBD.Items.OfType<BDListItemTemplate>().ToArray();
            int index = Array.FindIndex(items, i => i.chk == sender);
            if (index < 0)
            {
                return;
            }
            if (items[index].chk.Checked)
            {
                for (int i = 0; i < items.Length; i++)
                {
                    if (i != index && items[i].chk.Checked)
                    {
                        items[i].chk.Checked = false;
                    }
                }
                selMultiBDIndex = index;
            }
            else if (selMultiBDIndex == index)
            {
                selMultiBDIndex = -1;
            }
        }

        /// <summary>The history list's column, filled with the tender files opened before (newest first).</summary>
        protected virtual void InitGridColumns()
        {
            LayoutExt();
            if (gridHistory.Columns.Count == 0)
            {
                gridHistory.Columns.Add(new DataGridViewTextBoxColumn { Name = "FilePath", HeaderText = "最近打开的招标文件", AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
            }
            gridHistory.Rows.Clear();
            foreach (string file in new ProZBFileHistory().ShowHistory().Reverse())
            {
                gridHistory.Rows.Add(file);
            }
        }

        /// <summary>Sets the texts of the control and those below it to the current language.</summary>
        protected virtual void InitCultureUI(Control control)
        {
            if (!string.IsNullOrEmpty(control.Text) && !(control is TextBoxBase))
            {
                control.Text = ResourceCulture.GetString(control.Text);
            }
            foreach (Control child in control.Controls)
            {
                InitCultureUI(child);
            }
        }
    }
}
