// Written from its callers: TorveRex.BaseForm, the base of every module window the main
// window opens (080 frmHome*/OpenCustomForm sets TBContext, frmHomeBase and moduleItem, calls
// OnPrepareOpen, hosts GetMailPanel() in its work area, then ShowLoad; closing a tab calls
// OnPrepareClose and ControlDispose). Written from those callers and from the 120 forms that derive from
// it. It needs TBContext, so it is built in TorveRex.Bizlogic, below every UI library that uses it.
using System;
using System.Drawing;
using System.Windows.Forms;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using DSkin.Controls;
using DSkin.Forms;
using TalreNex.Controls;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.global;

namespace TorveRex
{
    public partial class BaseForm : DSkinForm, ICommonable
    {
        /// <summary>The running context (area, project, settings).</summary>
        public TBContext TBContext { get; set; }

        /// <summary>The main window that opened this form.</summary>
        public EpHomeBase frmHomeBase { get; set; }

        /// <summary>The menu module this form was opened for.</summary>
        public EpModule moduleItem { get; set; }

        /// <summary>Document-tree node the form shows (its name and its catalogue/category).</summary>
        public string OpenNodeName { get; set; }

        public string FileCatalog { get; set; }

        /// <summary>The [TBUI] key the form was opened under.</summary>
        public string DisplayType { get; set; }

        /// <summary>True while the bid file is being generated (the form then works without asking).</summary>
        public bool IsOnGen { get; set; }

        public bool ShowMinButton { get; set; } = true;

        public bool ShowMaxButton { get; set; } = true;

        public bool ShowCloseButton { get; set; } = true;

        /// <summary>Designer container of the derived forms.</summary>
        protected System.ComponentModel.IContainer components;

        /// <summary>The form's work area: the main window hosts it (see GetMailPanel).</summary>
        public DSkinPanel mainPanel;

        /// <summary>Tool tip the derived forms show their hints with.</summary>
        public DSkinToolTip dSkinToolTip = new DSkinToolTip();

        /// <summary>Title strip above the work area (the splash hides the platform page's).</summary>
        public DSkinPanel panTop;

        /// <summary>The maximise button of the title strip.</summary>
        protected DSkinPictureBox maxBox;

        private OpaqueLayer m_OpaqueLayer;
        /// <summary>The mainPanel the form starts with (a designer may put its own in the field).</summary>
        private readonly DSkinPanel basePanel;
        private Label warningPage;

        public BaseForm()
        {
            this.StartPosition = FormStartPosition.CenterScreen;
            this.mainPanel = new DSkinPanel { Name = "mainPanel", Dock = DockStyle.Fill };
            // The derived designers order their controls against mainPanel (Controls.SetChildIndex), so it is the form's child from the start.
            this.Controls.Add(this.mainPanel);
            this.basePanel = this.mainPanel;
            this.panTop = new DSkinPanel { Name = "panTop", Dock = DockStyle.Top, Height = 48 };
            this.maxBox = new DSkinPictureBox { Name = "maxBox", Dock = DockStyle.Right, Width = 30 };
            this.panTop.Controls.Add(this.maxBox);
            // As mainPanel: designers order panTop too (081's BatchSignPDF: Controls.SetChildIndex(panTop, 0)).
            this.Controls.Add(this.panTop);
            this.maxBox.Click += (s, e) =>
            {
                this.WindowState = this.WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            };
        }

        /// <summary>A derived form's designer may create its own mainPanel/panTop; whichever the fields
        /// hold when the form loads is shown (unless the main window already hosts it).</summary>
        protected override void OnLoad(EventArgs e)
        {
            if (this.basePanel != this.mainPanel && this.basePanel.Parent == this && this.basePanel.Controls.Count == 0)
            {
                this.Controls.Remove(this.basePanel);
            }
            if (this.mainPanel != null && (this.mainPanel.Parent == null || this.mainPanel.Parent == this))
            {
                this.Controls.Add(this.mainPanel);
                this.mainPanel.BringToFront();
            }
            if (this.panTop != null && this.panTop.Parent == null)
            {
                this.Controls.Add(this.panTop);
            }
            base.OnLoad(e);
        }

        /// <summary>Called each time the form's panel is shown in the main window.</summary>
        public virtual void ShowLoad()
        {
        }

        /// <summary>Called after the context is set and before the form is shown; false cancels the open.</summary>
        /// <summary>Shows the form's page again with the current data (ShowLoad anew).</summary>
        public virtual void RefreshPage()
        {
            ShowLoad();
        }

        public virtual bool OnPrepareOpen()
        {
            return true;
        }

        /// <summary>Called before the form's tab closes; false keeps it open.</summary>
        public virtual bool OnPrepareClose()
        {
            return true;
        }

        /// <summary>Called when the user switches away from the form's tab; false keeps the tab.</summary>
        public virtual bool OnSwitchTab()
        {
            return true;
        }

        /// <summary>Whether the form's node is complete (document tree state).</summary>
        public virtual bool OnCheckState()
        {
            return true;
        }

        /// <summary>Frees what the panel holds when its tab closes.</summary>
        public virtual void ControlDispose()
        {
        }

        /// <summary>Turns the node's document into its PDF (the bid file generator calls it per node).</summary>
        public virtual void ConvertToPDF()
        {
        }

        /// <summary>Path of the node's PDF.</summary>
        public virtual string GetPDFPath()
        {
            return string.Empty;
        }

        public virtual void SetControlsDefault()
        {
        }

        /// <summary>The panel the main window hosts: the form's "mainPanel", else its first panel.</summary>
        public DSkinPanel GetMailPanel()
        {
            if (mainPanel != null && !mainPanel.IsDisposed)
            {
                return mainPanel;
            }
            Control[] found = this.Controls.Find("mainPanel", false);
            if (found.Length > 0 && found[0] is DSkinPanel)
            {
                return (DSkinPanel)found[0];
            }
            foreach (Control c in this.Controls)
            {
                if (c is DSkinPanel)
                {
                    return (DSkinPanel)c;
                }
            }
            DSkinPanel panel = new DSkinPanel { Dock = DockStyle.Fill, Name = "mainPanel" };
            while (this.Controls.Count > 0)
            {
                panel.Controls.Add(this.Controls[0]);
            }
            this.Controls.Add(panel);
            return panel;
        }

        /// <summary>Covers the control with a half-transparent layer while work runs.</summary>
        public void ShowOpaqueLayer(Control control, int alpha = 125, bool usePic = true, bool isHideProcess = false)
        {
            if (control == null)
            {
                return;
            }
            if (m_OpaqueLayer == null || m_OpaqueLayer.IsDisposed)
            {
                m_OpaqueLayer = new OpaqueLayer(alpha, usePic);
            }
            if (m_OpaqueLayer.Parent != control)
            {
                control.Controls.Add(m_OpaqueLayer);
            }
            m_OpaqueLayer.Dock = DockStyle.Fill;
            m_OpaqueLayer.BringToFront();
            m_OpaqueLayer.Enabled = true;
            m_OpaqueLayer.Visible = true;
        }

        public void HideOpaqueLayer()
        {
            if (m_OpaqueLayer != null && !m_OpaqueLayer.IsDisposed)
            {
                m_OpaqueLayer.Visible = false;
                m_OpaqueLayer.Enabled = false;
            }
        }

        /// <summary>Shows a tip over the document area (e.g. when Word is not available to edit it).</summary>
        public void InitWarningPage(Control parent, Point location, Size size, string tip)
        {
            if (parent == null)
            {
                return;
            }
            if (warningPage == null || warningPage.IsDisposed)
            {
                warningPage = new Label { TextAlign = ContentAlignment.MiddleCenter, BackColor = Color.White };
            }
            warningPage.Text = tip;
            warningPage.Location = location;
            warningPage.Size = size;
            if (warningPage.Parent != parent)
            {
                parent.Controls.Add(warningPage);
            }
            warningPage.Visible = true;
            warningPage.BringToFront();
        }

        public void HideWarningPage()
        {
            if (warningPage != null && !warningPage.IsDisposed)
            {
                warningPage.Visible = false;
            }
        }

        #region ICommonable: the file dialogs (a test context supplies the answers instead)

        public virtual OpenFileDialog OpenFileDialogMock(OpenFileDialog ofd, IWin32Window owner = null)
        {
            DialogResult dlR = (owner != null) ? ofd.ShowDialog(owner) : ofd.ShowDialog();
            if (dlR != DialogResult.OK)
            {
                ofd.FileName = "";
            }
            return ofd;
        }

        public virtual OpenFileDialogEx OpenFileDialogMock(OpenFileDialogEx ofd, IWin32Window owner = null)
        {
            DialogResult dlR = (owner != null) ? ofd.ShowDialog(owner) : ofd.ShowDialog();
            if (dlR != DialogResult.OK)
            {
                ofd.FileName = "";
            }
            return ofd;
        }

        public virtual string[] OpenFileDialogMockMulti(OpenFileDialog ofd)
        {
            return ofd.ShowDialog() == DialogResult.OK ? ofd.FileNames : new string[0];
        }

        public virtual string[] OpenFileDialogMockMulti(OpenFileDialogEx ofd)
        {
            return ofd.ShowDialog() == DialogResult.OK ? ofd.FileNames : new string[0];
        }

        public virtual SaveFileDialog SaveFileDialogMock(SaveFileDialog sfd)
        {
            if (sfd.ShowDialog() != DialogResult.OK)
            {
                sfd.FileName = "";
            }
            return sfd;
        }

        public virtual FolderBrowserDialog FolderBrowserDialogMock(FolderBrowserDialog fbd)
        {
            if (fbd.ShowDialog() != DialogResult.OK)
            {
                fbd.SelectedPath = "";
            }
            return fbd;
        }

        public virtual Form BiaoShuInfoConfirmMock(Form biaoShuInfoConfirm)
        {
            return biaoShuInfoConfirm;
        }

        #endregion
    }
}
