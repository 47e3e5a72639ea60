// Own code written for the build: the layout of LorroLin.frmNew that the older areas' new-project forms (030, 035) use: the
// project file is named on one of two tabs (a new project, or a copy of one), each with its folder and file
// name; the bidder's unit box with its panel; the cancel button; the links to a new bid file and to download a
// tender file (035 sets their text from the open-file filter). Written from those callers.
using System;
using System.Windows.Forms;

namespace LorroLin
{
    public partial class frmNew
    {
        protected TabControl tabControlNew = new TabControl { Name = "tabControlNew", Dock = DockStyle.Top, Height = 120 };
        protected TabPage tabPageNew = new TabPage("新建工程") { Name = "tabPageNew" };
        protected TabPage tabPageCopy = new TabPage("复制工程") { Name = "tabPageCopy" };
        protected ProjectFileBox tbProjectNew = new ProjectFileBox { Name = "tbProjectNew", Dock = DockStyle.Fill };
        protected ProjectFileBox tbProjectCopy = new ProjectFileBox { Name = "tbProjectCopy", Dock = DockStyle.Fill };
        protected Panel panTBDW = new Panel { Name = "panTBDW", Dock = DockStyle.Top, Height = 28 };
        protected TextBox txtTBDW = new TextBox { Name = "txtTBDW", Dock = DockStyle.Fill };
        protected Button btnCancel = new Button { Name = "btnCancel", Text = "取消", Dock = DockStyle.Bottom };
        protected LinkLabel lbkNewTBFile = new LinkLabel { Name = "lbkNewTBFile", Dock = DockStyle.Bottom };
        protected LinkLabel lbkDlZBFile = new LinkLabel { Name = "lbkDlZBFile", Dock = DockStyle.Bottom };

        /// <summary>Lays the tabs, the unit box and the buttons on the form (once, from the constructor).</summary>
        void AddProjectTabs()
        {
            tabPageNew.Controls.Add(tbProjectNew);
            tabPageCopy.Controls.Add(tbProjectCopy);
            tabControlNew.TabPages.AddRange(new[] { tabPageNew, tabPageCopy });
            panTBDW.Controls.Add(txtTBDW);
            mainPanel.Controls.AddRange(new Control[] { lbkDlZBFile, lbkNewTBFile, btnCancel, panTBDW, tabControlNew });
            btnCancel.Click += (s, e) => Close();
        }

        /// <summary>The links name the tender files of the open-file filter (its patterns, after "|").</summary>
        protected void SetLinkSuffix(string filter)
        {
            string patterns = filter == null || filter.IndexOf('|') < 0 ? filter ?? "" : filter.Substring(filter.IndexOf('|') + 1);
            lbkNewTBFile.Text = "新建投标文件（" + patterns + "）";
            lbkDlZBFile.Text = "下载招标文件（" + patterns + "）";
        }

        /// <summary>A tender file is chosen in the list: the inputs follow it.</summary>
        protected virtual void cboZBFilePath_SelectedIndexChanged(object sender, EventArgs e)
        {
            RefreshControl("ZB", Convert.ToString(cboZBFilePath.SelectedValue ?? cboZBFilePath.Text));
        }
    }

    /// <summary>The folder and the file name of a project file to make.</summary>
    public class ProjectFileBox : UserControl
    {
        internal readonly TextBox txtPath = new TextBox { Dock = DockStyle.Top };
        internal readonly TextBox txtName = new TextBox { Dock = DockStyle.Top };

        public ProjectFileBox()
        {
            Button browse = new Button { Text = "选择保存位置", Dock = DockStyle.Top };
            browse.Click += (s, e) =>
            {
                using (FolderBrowserDialog dlg = new FolderBrowserDialog())
                {
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        txtPath.Text = dlg.SelectedPath;
                    }
                }
            };
            Controls.AddRange(new Control[] { txtName, browse, txtPath });
        }

        public string FilePath { get { return txtPath.Text; } set { txtPath.Text = value; } }
        public string FileName { get { return txtName.Text; } set { txtName.Text = value; } }
    }
}
