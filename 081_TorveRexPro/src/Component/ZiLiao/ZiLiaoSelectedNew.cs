/*
 * Shows a right-side panel that lists the selected scan files, with a dimmed backdrop filling the
 * rest of the control. The caller assigns SelectedScanFiles and then calls InitSelectedScanFiles.
 * That call turns each non-empty key's files, grouped by Title, into one DuiZiLiaoSelectedControl
 * inside lstContent. Deleting one item or all items updates the shared dictionary and raises
 * DeleteSelected with that dictionary as the sender. Each group's drop-down toggle animates its
 * height between a 46-pixel header and the header plus one row per item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DSkin;
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic.Helper;
using TorveRex.Pro.Properties;
using DSkin.DirectUI;

namespace TorveRex.Pro.Component.ZiLiao
{
    /// <summary>
    /// 用于显示已选资料
    /// </summary>
    public class ZiLiaoSelectedNew : DSkinUserControl
    {
        /// <summary>
        /// The height of a fresh ListBoxItemCanDelete, used as the number of pixels added or
        /// removed on each step of the expand and collapse animations.
        /// </summary>
        public int DoEffectIndex = new ListBoxItemCanDelete().Height;

        public event EventHandler DeleteSelected;

        /// <summary>
        /// Maps a key to its selected files; the delete handlers replace or clear entries in place,
        /// so the caller's dictionary reference sees the changes.
        /// </summary>
        private Dictionary<string, List<ScanFileField>> _selectedScanFiles;
        /// <summary>
        /// 已选资料列表
        /// </summary>
        public Dictionary<string, List<ScanFileField>> SelectedScanFiles
        {
            get { return this._selectedScanFiles; }
            set { this._selectedScanFiles = value; }
        }

        private IContainer components;
        private DSkinPanel panBase;
        private DSkinPanel panSelect;
        private DSkinButton btnShrink;
        private DSkinListBox lstContent;
        private WhiteRedButton btnDeleteAll;
        private DSkinLabel lblSelected;

        public ZiLiaoSelectedNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Styles the list's inner scroll bar as a thin rounded bar with no arrows, and makes the
        /// backdrop image nearly transparent.
        /// </summary>
        private void ZiLiaoSelected_Load(object sender, EventArgs e)
        {
            this.lstContent.InnerScrollBar.Fillet = true;
            this.lstContent.InnerScrollBar.ShowArrow = false;
            this.lstContent.InnerScrollBar.BackColor = Color.Transparent;
            this.lstContent.InnerScrollBar.Width = 5;
            this.lstContent.InnerScrollBar.Margin = new Padding(2);
            this.lstContent.InnerScrollBar.ArrowScrollBarGap = 3;
            this.lstContent.InnerScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
            this.lstContent.InnerScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
            this.lstContent.InnerScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);

            panBase.ImageAttribute = ImageEffects.ChangeOpacity(0.1f);
        }

        /// <summary>
        /// 初始化已选资料
        /// </summary>
        public void InitSelectedScanFiles()
        {
            // Rebuilds the list from scratch, so calling this again never duplicates groups.
            this.lstContent.Items.Clear();
            foreach (KeyValuePair<string, List<ScanFileField>> item in SelectedScanFiles)
            {
                // Keys with an empty list produce no group control.
                if (item.Value.Count == 0)
                    continue;

                // Within one key, files sharing a Title form one group; for example, three files
                // titled "A" give a single control holding three entries.
                var grps = item.Value.GroupBy(p => p.Title);
                foreach (var grp in grps)
                {
                    List<ScanFileField> lstTemp = new List<ScanFileField>();
                    foreach (var Fields in grp)
                    {
                        lstTemp.Add(Fields);
                    }
                    DuiZiLiaoSelectedControl ctrSelected = new DuiZiLiaoSelectedControl();
                    ctrSelected.lstSelected = lstTemp;
                    ctrSelected.TypeName = grp.Key;
                    ctrSelected.DoDeleteItem += new EventHandler<EventArgs>(Item_DeleteHander);
                    ctrSelected.DoDropDown += CtrSelected2_DoDropDown;
                    // The dictionary key is stored on the group control.
                    ctrSelected.Tag = item.Key;
                    ctrSelected.Margin = new Padding(0, 0, 10, 0);
                    this.lstContent.Items.Add(ctrSelected);

                    //判断类型下的文件数量来计算容器的高度
                    InitControlHeight(ctrSelected, lstTemp.Count);
                } 
            }
        }

       
        /// <summary>
        /// 删除ListBox子项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Item_DeleteHander(object sender, EventArgs e)
        {
            // Removes the sender from the list before the data is updated.
            ListBoxItemCanDelete item = sender as ListBoxItemCanDelete;
            this.lstContent.Items.Remove(item);

            // The sender's Tag is read as colon-separated text; for a Tag "x:42:K", the file id is
            // "42" and the dictionary key is "K".
            string FileType = item.Tag.ToString().Split(':')[2];
            string fileid = item.Tag.ToString().Split(':')[1];
            // Keeps every field whose Value differs from the id, so all entries matching that id
            // under the key are dropped, and the list is replaced.
            List<ScanFileField> lstRemove = SelectedScanFiles[FileType].Where(field => !field.Value.Equals(fileid)).ToList();
            SelectedScanFiles[FileType] = lstRemove;

            if (this.DeleteSelected != null)
            {
                // Subscribers receive the updated dictionary as the sender.
                this.DeleteSelected(this.SelectedScanFiles, e);
            }
        }

        /// <summary>
        /// 删除所有选择的附件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDeleteAll_Click(object sender, EventArgs e)
        {
            this.lstContent.Items.Clear();
            // Clears the caller's dictionary itself, not only the list's display.
            this.SelectedScanFiles.Clear();
            if (this.DeleteSelected != null)
            {
                this.DeleteSelected(this.SelectedScanFiles, e);
            }
        }

        delegate void SetControlHeightCallBack(DuiZiLiaoSelectedControl control1);

        /// <summary>
        /// Toggles a group between collapsed and expanded, marshalling onto the UI thread when
        /// needed.
        /// </summary>
        private void SetControlHeight(DuiZiLiaoSelectedControl control1)
        {
            if (this.InvokeRequired)
            {
                // Spins until the window handle exists, giving up if the control is disposed
                // first, because Invoke needs a handle.
                while (!this.IsHandleCreated)
                {
                    if (this.Disposing || this.IsDisposed)
                    {
                        return;
                    }
                }
                SetControlHeightCallBack callback = new SetControlHeightCallBack(SetControlHeight);
                this.Invoke(callback, new object[] { control1 });
            }
            else
            {
                var itemHeight = new ListBoxItemCanDelete().Height;
                // Flips the state first, so the icon and the branch below reflect the new state.
                control1.isDropDown = !control1.isDropDown;
                control1.picDropDown.BackgroundImage = (control1.isDropDown) ? Resources.combox_Up : Resources.combox_Down;

                if (control1.isDropDown)
                {
                    // Each tick grows the control by DoEffectIndex, and the lambda returns false
                    // once the target is reached; with rows 30 high and 3 checked items, the
                    // target is 46 + 90 = 136.
                    control1.DoEffect(10, () =>
                    {
                        control1.Height += DoEffectIndex;
                        // With no checked items, the state flag and icon are flipped back.
                        if (control1.CurrentCheckItemCount == 0)
                        {
                            control1.isDropDown = !control1.isDropDown;
                            control1.picDropDown.BackgroundImage = (control1.isDropDown) ? Resources.combox_Up : Resources.combox_Down;
                        }
                        if (control1.Height >= 46 + itemHeight * control1.CurrentCheckItemCount)
                        {
                            control1.Height = 46 + itemHeight * control1.CurrentCheckItemCount;
                            return false;
                        }
                        return true;
                    });
                }
                else
                {
                    // Each tick shrinks the control until it is within one step of the 46-pixel
                    // header, then snaps it to exactly 46.
                    control1.DoEffect(10, () =>
                    {
                        control1.Height -= DoEffectIndex;
                        if (control1.Height <= 46 + DoEffectIndex)
                        {
                            control1.Height = 46;
                            return false;
                        }
                        return true;
                    });
                }
            }
        }

        private void InitControlHeight(DuiZiLiaoSelectedControl control1, int ItemCount)
        {
            var itemHeight = new ListBoxItemCanDelete().Height;
            // Sets the starting size with no animation, using the same rule as the expanded
            // height: 46 plus one item height per file.
            control1.Height = 46 + itemHeight * ItemCount;
        }
        
        private void CtrSelected2_DoDropDown(object sender, EventArgs e)
        {
            if (sender is DuiZiLiaoSelectedControl)
            {
                SetControlHeight((DuiZiLiaoSelectedControl)sender);
            }
        }

        /// <summary>
        /// 点击空白处，隐藏控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void panBase_MouseClick(object sender, MouseEventArgs e)
        {
            // Clicking the dimmed backdrop outside the panel hides the whole control.
            this.Hide();
        }


        /// <summary>
        /// 缩小控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShrink_Click(object sender, EventArgs e)
        {
            // The shrink button hides the control in the same way as clicking the backdrop.
            this.Hide();
        }

        /// <summary>
        /// Disposes the designer component container before the base disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 1135×728 control, with the backdrop filling it and the 275-pixel panel docked
        /// on the right.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ZiLiaoSelectedNew));
            this.panBase = new DSkinPanel();
            this.panSelect = new DSkinPanel();
            this.btnShrink = new DSkinButton();
            this.lstContent = new DSkinListBox();
            this.btnDeleteAll = new WhiteRedButton();
            this.lblSelected = new DSkinLabel();
            this.panSelect.SuspendLayout();
            ((ISupportInitialize)this.lstContent).BeginInit();
            this.SuspendLayout();
            // 
            // panBase
            // 
            this.panBase.BackColor = Color.DimGray;
            this.panBase.Dock = DockStyle.Fill;
            this.panBase.Location = new Point(0, 0);
            this.panBase.Name = "panBase";
            this.panBase.RightBottom = (Image)resources.GetObject("panBase.RightBottom");
            this.panBase.Size = new Size(860, 728);
            this.panBase.TabIndex = 0;
            this.panBase.Text = "";
            this.panBase.MouseClick += new MouseEventHandler(this.panBase_MouseClick);
            // 
            // panSelect
            // 
            this.panSelect.BackColor = Color.White;
            this.panSelect.Controls.Add(this.btnShrink);
            this.panSelect.Controls.Add(this.lstContent);
            this.panSelect.Controls.Add(this.btnDeleteAll);
            this.panSelect.Controls.Add(this.lblSelected);
            this.panSelect.Dock = DockStyle.Right;
            this.panSelect.Location = new Point(860, 0);
            this.panSelect.Name = "panSelect";
            this.panSelect.RightBottom = (Image)resources.GetObject("panSelect.RightBottom");
            this.panSelect.Size = new Size(275, 728);
            this.panSelect.TabIndex = 1;
            this.panSelect.Text = "";
            // 
            // btnShrink
            // 
            this.btnShrink.AutoSize = true;
            this.btnShrink.ButtonBorderWidth = 1;
            this.btnShrink.Cursor = Cursors.Hand;
            this.btnShrink.DialogResult = DialogResult.None;
            this.btnShrink.HoverColor = Color.Empty;
            this.btnShrink.HoverImage = null;
            this.btnShrink.Image = Resources.shrink;
            this.btnShrink.Location = new Point(0, 349);
            this.btnShrink.Name = "btnShrink";
            this.btnShrink.NormalImage = Resources.shrink;
            this.btnShrink.PressColor = Color.Empty;
            this.btnShrink.PressedImage = null;
            this.btnShrink.Radius = 10;
            this.btnShrink.ShowButtonBorder = true;
            this.btnShrink.Size = new Size(11, 30);
            this.btnShrink.TabIndex = 2;
            this.btnShrink.TextAlign = ContentAlignment.MiddleCenter;
            this.btnShrink.TextPadding = 0;
            this.btnShrink.Click += new EventHandler(this.btnShrink_Click);
            // 
            // lstContent
            // 
            this.lstContent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.lstContent.BackColor = Color.Transparent;
            this.lstContent.Location = new Point(16, 64);
            this.lstContent.Name = "lstContent";
            this.lstContent.ScrollBarWidth = 12;
            this.lstContent.Size = new Size(249, 614);
            this.lstContent.SmoothScroll = true;
            this.lstContent.TabIndex = 1;
            this.lstContent.Value = 0d;
            // 
            // btnDeleteAll
            // 
            this.btnDeleteAll.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnDeleteAll.AutoSize = false;
            this.btnDeleteAll.ButtonBorderColor = Color.Empty;
            this.btnDeleteAll.ButtonBorderWidth = 0;
            this.btnDeleteAll.Cursor = Cursors.Hand;
            this.btnDeleteAll.DialogResult = DialogResult.None;
            this.btnDeleteAll.DuiBackgroundRender.BorderColor = Color.FromArgb(248, 0, 0);
            this.btnDeleteAll.DuiBackgroundRender.Radius = 4;
            this.btnDeleteAll.DuiBackgroundRender.RenderBorders = true;
            this.btnDeleteAll.Font = new Font("", 14f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnDeleteAll.ForeColor = Color.FromArgb(248, 0, 0);
            this.btnDeleteAll.HoverColor = Color.FromArgb(255, 246, 244);
            this.btnDeleteAll.HoverImage = null;
            this.btnDeleteAll.Location = new Point(182, 19);
            this.btnDeleteAll.Margin = new Padding(0);
            this.btnDeleteAll.Name = "btnDeleteAll";
            this.btnDeleteAll.NormalImage = null;
            this.btnDeleteAll.PressColor = Color.FromArgb(255, 246, 244);
            this.btnDeleteAll.PressedImage = null;
            this.btnDeleteAll.Radius = 4;
            this.btnDeleteAll.ShowButtonBorder = false;
            this.btnDeleteAll.Size = new Size(78, 28);
            this.btnDeleteAll.TabIndex = 0;
            this.btnDeleteAll.Text = "";
            this.btnDeleteAll.TextAlign = ContentAlignment.MiddleCenter;
            this.btnDeleteAll.TextInnerPadding = new Padding(0, 6, 0, 5);
            this.btnDeleteAll.TextPadding = 0;
            this.btnDeleteAll.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDeleteAll.Click += new EventHandler(this.btnDeleteAll_Click);
            // 
            // lblSelected
            // 
            this.lblSelected.Font = new Font("", 16f, FontStyle.Regular, GraphicsUnit.Pixel);
            this.lblSelected.Location = new Point(14, 20);
            this.lblSelected.Name = "lblSelected";
            this.lblSelected.Size = new Size(88, 24);
            this.lblSelected.TabIndex = 0;
            this.lblSelected.Text = "";
            // 
            // ZiLiaoSelectedNew
            // 
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.panBase);
            this.Controls.Add(this.panSelect);
            this.Name = "ZiLiaoSelectedNew";
            this.Size = new Size(1135, 728);
            this.Load += new EventHandler(this.ZiLiaoSelected_Load);
            this.panSelect.ResumeLayout(false);
            this.panSelect.PerformLayout();
            ((ISupportInitialize)this.lstContent).EndInit();
            this.ResumeLayout(false);
        }
    }
}
