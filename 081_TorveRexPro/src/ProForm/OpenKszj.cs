/*
 * Shows a dialog over the home form that runs a timed loading screen, records the GFXY folder path
 * in GFXY.ini, and then offers three image buttons that each start an upload. On load, a non-empty
 * GFXY value in GFXY.ini jumps straight to the main tab. Otherwise a worker thread posts show onto
 * the UI thread, where the progress bar is stepped with Delay pauses before the path is written
 * and the tabs are switched. Upload picks a file, extracts and checks it when it is not a .zbb,
 * and hands it to the program whose path is stored in GFXY.ini. The suspend flag is set when the
 * form closes and is read by both Delay and show to cut the sequence short.
 */
using DSkin;
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Profile;
using TorveRex.Bizlogic.subForm;
using TorveRex.Pro.UCPro;
using AlvorioWinLib.Common;
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm
{
    public class OpenKszj : BaseForm
    {
        public OpenKszj()
        {
            InitializeComponent();
            ShowMinButton = false;
            ShowMaxButton = false;
        }

        public virtual void OpenKszj_Load(object sender, EventArgs e)
        {
            if (DesignMode)
            {
                return;
            }
            // The mask shown here is hidden again in OpenKszj_FormClosing, and both places check
            // frmHomeBase for null.
            if (frmHomeBase != null)
            {
                frmHomeBase.ShowMaskLayer();
            }
            //先判断是否规范校验路径有记录，有记录，则直接显示校验页面。
            string GFXY = new Ini(Application.StartupPath + "/GFXY.ini").GetValue("GFXY", "GFXY").ToString();
            if (!string.IsNullOrEmpty(GFXY))
            {
                // Tab indices follow the order the pages are added to tabControlMain: 0 is
                // loading, 1 is loaded and 2 is main.
                tabControlMain.SelectedIndex = 2;
            }
            else
            {
                tabControlMain.SelectedIndex = 0;
                loadingProgress1.DoProcess(0, "加载中");
                // The thread only posts show back through BeginInvoke, so the whole sequence runs
                // on the UI thread and stays responsive only through the DoEvents calls in Delay.
                t = new Thread(show);
                t.Start();
            }
        }

        [DllImport("kernel32.dll")]
        static extern uint GetTickCount();

        /// <summary>
        /// Waits ms milliseconds by polling GetTickCount and pumping messages, and returns early
        /// once suspend is set. Unsigned subtraction keeps the elapsed time right across the
        /// counter wrap in the default unchecked context: a start of 4294967000 and a current count
        /// of 200 give 496.
        /// </summary>
        void Delay(uint ms)
        {
            uint start = GetTickCount();

            while ((GetTickCount() - start) < ms)
            {
                if (suspend)
                {
                    break;
                }
                Application.DoEvents();
            }
        }
        delegate void DoShow();
        Thread t;
        void show()
        {
            if (this.InvokeRequired)
            {
                DoShow d = new DoShow(show);
                this.BeginInvoke(d);
            }
            else
            {
                // Four one-second pauses move the bar from 0 to 30, 60 and 90. Each pause is
                // followed by a suspend check, so a closed form stops before its controls are
                // touched.
                Delay(1000);
                if (suspend)
                    return;
                loadingProgress1.DoProcess(30, "加载中");
                Delay(1000);
                if (suspend)
                    return;
                loadingProgress1.DoProcess(60, "加载中");
                Delay(1000);
                if (suspend)
                    return;
                loadingProgress1.DoProcess(90, "加载中");
                Delay(1000);
                if (suspend)
                    return;
                #region 处理
                string path = Application.StartupPath + "/GFXY/";
                string filename = Application.StartupPath + "/GFXY.ini";
                // The file is created empty first, so the Ini reads that follow have a file to
                // work on even on a first run.
                if (!File.Exists(filename))
                    File.WriteAllText(filename, "");
                Ini ini2 = new Ini(filename);
                string[] list = ini2.GetEntryNames("GFXY");
                // When the GFXY section has no entries, the GFXY key is set to the local GFXY
                // folder.
                if (list == null)
                    ini2.SetValue("GFXY", "GFXY", path);
                else
                {
                    // If any entry name equals the path string, show returns here and the loading
                    // tab stays on screen at 90.
                    foreach (string item in list)
                        if (item == path)
                            return;
                    ini2.SetValue("GFXY", "GFXY", path);
                }
                #endregion
                if (!string.IsNullOrEmpty(ini2.GetValue("GFXY", "GFXY").ToString()))
                {
                    // The progress control is disposed before the loaded tab is shown, and the
                    // main tab follows after one more second.
                    loadingProgress1.Dispose();
                    tabControlMain.SelectedIndex = 1;
                    Delay(1000);
                    if (suspend)
                        return;
                    tabControlMain.SelectedIndex = 2;
                }
                else
                    loadingProgress1.DoProcess(0, "读取配置失败，请检查“投标工具_新规范”文件夹下的“GFXY.ini”文件是否存在！");
            }
        }

        /// <summary>
        /// Centers the controls of the loaded and main pages. With pnlMain 722 wide and pic2 183
        /// wide, pic2 sits at x=269, pic1 at 269-15-183=71 and pic3 at 269+183+15=467.
        /// </summary>
        void ResetControls()
        {
            //序号2
            picLoaded1.Location = new Point((pnlLoaded.Width - picLoaded1.Width) / 2, (pnlLoaded.Height - picLoaded1.Height) / 2 - picLoaded2.Height / 2);
            picLoaded2.Location = new Point((pnlLoaded.Width - picLoaded2.Width) / 2, picLoaded1.Location.Y + picLoaded1.Height + 10);
            lblLoaded.Location = new Point((lblLoaded.Parent.Width - lblLoaded.Width) / 2, picLoaded2.Location.Y + lblLoaded.Height + 10);
            //序号3
            pic2.Location = new Point((pnlMain.Width - pic2.Width) / 2, (pnlMain.Height - pic2.Height) / 2);
            pic1.Location = new Point(pic2.Location.X - 15 - pic1.Width, (pic1.Parent.Height - pic1.Height) / 2);
            pic3.Location = new Point(pic2.Location.X + pic2.Width + 15, (pnlMain.Height - pic3.Height) / 2);
            lbl1.Location = new Point((pnlMain.Width - lbl1.Width) / 2, pic2.Location.Y + lbl1.Height + 10);
        }

        private DSkin.Controls.DSkinPanel dSkinPanel1;
        private DSkin.Controls.DSkinPanel pnlMain;
        private DSkin.Controls.DSkinLabel lbl1;
        private DSkin.Controls.DSkinPictureBox pic1;
        private DSkin.Controls.DSkinPictureBox pic3;
        private DSkin.Controls.DSkinPanel pnlLoaded;
        private DSkin.Controls.DSkinLabel lblLoaded;
        private DSkin.Controls.DSkinPictureBox picLoaded1;
        private DSkin.Controls.DSkinPictureBox picLoaded2;
        private DSkin.Controls.DSkinPictureBox pic2;
        private DSkin.Controls.DSkinTabControl tabControlMain;
        private DSkin.Controls.DSkinTabPage tabPageLoading;
        private DSkin.Controls.DSkinTabPage tabPageMain;
        private DSkin.Controls.DSkinTabPage tabPageLoaded;
        private DSkin.Controls.DSkinLabel dSkinLabel1;
        private TalreNex.Controls.LoadingProgress loadingProgress1;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OpenKszj));
            this.loadingProgress1 = new TalreNex.Controls.LoadingProgress();
            this.dSkinPanel1 = new DSkin.Controls.DSkinPanel();
            this.pnlLoaded = new DSkin.Controls.DSkinPanel();
            this.lblLoaded = new DSkin.Controls.DSkinLabel();
            this.picLoaded1 = new DSkin.Controls.DSkinPictureBox();
            this.picLoaded2 = new DSkin.Controls.DSkinPictureBox();
            this.pnlMain = new DSkin.Controls.DSkinPanel();
            this.lbl1 = new DSkin.Controls.DSkinLabel();
            this.pic1 = new DSkin.Controls.DSkinPictureBox();
            this.pic2 = new DSkin.Controls.DSkinPictureBox();
            this.pic3 = new DSkin.Controls.DSkinPictureBox();
            this.tabControlMain = new DSkin.Controls.DSkinTabControl();
            this.tabPageLoading = new DSkin.Controls.DSkinTabPage();
            this.tabPageLoaded = new DSkin.Controls.DSkinTabPage();
            this.tabPageMain = new DSkin.Controls.DSkinTabPage();
            this.dSkinLabel1 = new DSkin.Controls.DSkinLabel();
            this.mainPanel.SuspendLayout();
            this.dSkinPanel1.SuspendLayout();
            this.pnlLoaded.SuspendLayout();
            this.pnlMain.SuspendLayout();
            this.tabControlMain.SuspendLayout();
            this.tabPageLoading.SuspendLayout();
            this.tabPageLoaded.SuspendLayout();
            this.tabPageMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.panTop.Size = new System.Drawing.Size(722, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.tabControlMain);
            this.mainPanel.Size = new System.Drawing.Size(722, 384);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // loadingProgress1
            // 
            this.loadingProgress1.BackColor = System.Drawing.Color.White;
            this.loadingProgress1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.loadingProgress1.BitmapCache = false;
            this.loadingProgress1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadingProgress1.Location = new System.Drawing.Point(0, 0);
            this.loadingProgress1.Name = "loadingProgress1";
            this.loadingProgress1.ProcessInfo = "加载中";
            this.loadingProgress1.RightBottom = ((System.Drawing.Image)(resources.GetObject("loadingProgress1.RightBottom")));
            this.loadingProgress1.Size = new System.Drawing.Size(722, 383);
            this.loadingProgress1.TabIndex = 7;
            // 
            // dSkinPanel1
            // 
            this.dSkinPanel1.BackColor = System.Drawing.Color.Transparent;
            this.dSkinPanel1.Controls.Add(this.loadingProgress1);
            this.dSkinPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dSkinPanel1.Location = new System.Drawing.Point(0, 0);
            this.dSkinPanel1.Name = "dSkinPanel1";
            this.dSkinPanel1.RightBottom = ((System.Drawing.Image)(resources.GetObject("dSkinPanel1.RightBottom")));
            this.dSkinPanel1.Size = new System.Drawing.Size(722, 383);
            this.dSkinPanel1.TabIndex = 8;
            this.dSkinPanel1.Text = "dSkinPanel1";
            // 
            // pnlLoaded
            // 
            this.pnlLoaded.BackColor = System.Drawing.Color.Transparent;
            this.pnlLoaded.Controls.Add(this.lblLoaded);
            this.pnlLoaded.Controls.Add(this.picLoaded1);
            this.pnlLoaded.Controls.Add(this.picLoaded2);
            this.pnlLoaded.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLoaded.Location = new System.Drawing.Point(0, 0);
            this.pnlLoaded.Name = "pnlLoaded";
            this.pnlLoaded.RightBottom = null;
            this.pnlLoaded.Size = new System.Drawing.Size(722, 383);
            this.pnlLoaded.TabIndex = 9;
            this.pnlLoaded.Text = "pnlLoaded";
            // 
            // lblLoaded
            // 
            this.lblLoaded.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.lblLoaded.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lblLoaded.Location = new System.Drawing.Point(309, 322);
            this.lblLoaded.Name = "lblLoaded";
            this.lblLoaded.Size = new System.Drawing.Size(88, 24);
            this.lblLoaded.TabIndex = 10;
            this.lblLoaded.Text = "已成功加载";
            // 
            // picLoaded1
            // 
            this.picLoaded1.Image = global::TorveRex.Pro.Properties.Resources.load_complete;
            this.picLoaded1.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.load_complete};
            this.picLoaded1.Location = new System.Drawing.Point(255, 34);
            this.picLoaded1.Name = "picLoaded1";
            this.picLoaded1.Size = new System.Drawing.Size(205, 196);
            this.picLoaded1.TabIndex = 8;
            this.picLoaded1.Text = "picLoaded1";
            // 
            // picLoaded2
            // 
            this.picLoaded2.Image = global::TorveRex.Pro.Properties.Resources.load_complete_BG;
            this.picLoaded2.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.load_complete_BG};
            this.picLoaded2.Location = new System.Drawing.Point(170, 197);
            this.picLoaded2.Name = "picLoaded2";
            this.picLoaded2.Size = new System.Drawing.Size(380, 119);
            this.picLoaded2.TabIndex = 9;
            this.picLoaded2.Text = "picLoaded2";
            // 
            // pnlMain
            // 
            this.pnlMain.BackColor = System.Drawing.Color.Transparent;
            this.pnlMain.Controls.Add(this.dSkinLabel1);
            this.pnlMain.Controls.Add(this.lbl1);
            this.pnlMain.Controls.Add(this.pic1);
            this.pnlMain.Controls.Add(this.pic2);
            this.pnlMain.Controls.Add(this.pic3);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.RightBottom = null;
            this.pnlMain.Size = new System.Drawing.Size(722, 383);
            this.pnlMain.TabIndex = 10;
            this.pnlMain.Text = "pnlMain";
            // 
            // lbl1
            // 
            this.lbl1.Font = new System.Drawing.Font("微软雅黑", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbl1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.lbl1.Location = new System.Drawing.Point(307, 34);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(107, 35);
            this.lbl1.TabIndex = 10;
            this.lbl1.Text = "规范已更新";
            // 
            // pic1
            // 
            this.pic1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic1.Image = global::TorveRex.Pro.Properties.Resources.pic_zbfx;
            this.pic1.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.pic_zbfx};
            this.pic1.Location = new System.Drawing.Point(454, 120);
            this.pic1.Name = "pic1";
            this.pic1.Size = new System.Drawing.Size(183, 196);
            this.pic1.TabIndex = 8;
            this.pic1.Text = "pic1";
            this.pic1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pic1_MouseClick);
            // 
            // pic2
            // 
            this.pic2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic2.Image = global::TorveRex.Pro.Properties.Resources.pic_gczj;
            this.pic2.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.pic_gczj};
            this.pic2.Location = new System.Drawing.Point(264, 120);
            this.pic2.Name = "pic2";
            this.pic2.Size = new System.Drawing.Size(183, 196);
            this.pic2.TabIndex = 11;
            this.pic2.Text = "pic2";
            this.pic2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pic2_MouseClick);
            // 
            // pic3
            // 
            this.pic3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pic3.Image = global::TorveRex.Pro.Properties.Resources.pic_zdzj;
            this.pic3.Images = new System.Drawing.Image[] {
        global::TorveRex.Pro.Properties.Resources.pic_zdzj};
            this.pic3.Location = new System.Drawing.Point(74, 120);
            this.pic3.Name = "pic3";
            this.pic3.Size = new System.Drawing.Size(184, 196);
            this.pic3.TabIndex = 9;
            this.pic3.Text = "pic3";
            this.pic3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pic3_MouseClick);
            // 
            // tabControlMain
            // 
            this.tabControlMain.BitmapCache = false;
            this.tabControlMain.Controls.Add(this.tabPageLoading);
            this.tabControlMain.Controls.Add(this.tabPageLoaded);
            this.tabControlMain.Controls.Add(this.tabPageMain);
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.HoverBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))))};
            this.tabControlMain.ItemBackgroundImage = null;
            this.tabControlMain.ItemBackgroundImageHover = null;
            this.tabControlMain.ItemBackgroundImageSelected = null;
            this.tabControlMain.ItemSize = new System.Drawing.Size(1, 1);
            this.tabControlMain.Location = new System.Drawing.Point(0, 0);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.NormalBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))))};
            this.tabControlMain.PageImagePosition = DSkin.Controls.ePageImagePosition.Left;
            this.tabControlMain.SelectedBackColors = new System.Drawing.Color[] {
        System.Drawing.Color.White};
            this.tabControlMain.SelectedBottomLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(158)))), ((int)(((byte)(255)))));
            this.tabControlMain.SelectedBottomLineHeight = ((uint)(2u));
            this.tabControlMain.Size = new System.Drawing.Size(722, 384);
            this.tabControlMain.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControlMain.TabIndex = 11;
            this.tabControlMain.UpdownBtnArrowNormalColor = System.Drawing.Color.Black;
            this.tabControlMain.UpdownBtnArrowPressColor = System.Drawing.Color.Gray;
            this.tabControlMain.UpdownBtnBackColor = System.Drawing.Color.White;
            this.tabControlMain.UpdownBtnBorderColor = System.Drawing.Color.Black;
            // 
            // tabPageLoading
            // 
            this.tabPageLoading.BackColor = System.Drawing.Color.Transparent;
            this.tabPageLoading.Controls.Add(this.dSkinPanel1);
            this.tabPageLoading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageLoading.Location = new System.Drawing.Point(0, 1);
            this.tabPageLoading.Name = "tabPageLoading";
            this.tabPageLoading.Size = new System.Drawing.Size(722, 383);
            this.tabPageLoading.TabIndex = 5;
            this.tabPageLoading.TabItemImage = null;
            this.tabPageLoading.Text = "tabPage1";
            this.tabPageLoading.Visible = false;
            // 
            // tabPageLoaded
            // 
            this.tabPageLoaded.BackColor = System.Drawing.Color.Transparent;
            this.tabPageLoaded.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tabPageLoaded.Controls.Add(this.pnlLoaded);
            this.tabPageLoaded.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageLoaded.Location = new System.Drawing.Point(0, 1);
            this.tabPageLoaded.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageLoaded.Name = "tabPageLoaded";
            this.tabPageLoaded.Size = new System.Drawing.Size(722, 383);
            this.tabPageLoaded.TabIndex = 8;
            this.tabPageLoaded.TabItemImage = null;
            this.tabPageLoaded.Text = "已加载";
            this.tabPageLoaded.Visible = false;
            // 
            // tabPageMain
            // 
            this.tabPageMain.BackColor = System.Drawing.Color.Transparent;
            this.tabPageMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tabPageMain.Controls.Add(this.pnlMain);
            this.tabPageMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPageMain.Location = new System.Drawing.Point(0, 1);
            this.tabPageMain.Margin = new System.Windows.Forms.Padding(0);
            this.tabPageMain.Name = "tabPageMain";
            this.tabPageMain.Size = new System.Drawing.Size(722, 383);
            this.tabPageMain.TabIndex = 7;
            this.tabPageMain.TabItemImage = null;
            this.tabPageMain.Text = "操作";
            this.tabPageMain.Visible = false;
            // 
            // dSkinLabel1
            // 
            this.dSkinLabel1.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.dSkinLabel1.ForeColor = System.Drawing.Color.Gray;
            this.dSkinLabel1.Location = new System.Drawing.Point(223, 80);
            this.dSkinLabel1.Name = "dSkinLabel1";
            this.dSkinLabel1.Size = new System.Drawing.Size(279, 21);
            this.dSkinLabel1.TabIndex = 12;
            this.dSkinLabel1.Text = "上传规范校验软件包，同时更新中标通知书文件、附件";
            // 
            // OpenKszj
            // 
            this.ClientSize = new System.Drawing.Size(722, 432);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "OpenKszj";
            this.Text = "规范已更新";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OpenKszj_FormClosing);
            this.Load += new System.EventHandler(this.OpenKszj_Load);
            this.mainPanel.ResumeLayout(false);
            this.dSkinPanel1.ResumeLayout(false);
            this.pnlLoaded.ResumeLayout(false);
            this.pnlLoaded.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.tabControlMain.ResumeLayout(false);
            this.tabPageLoading.ResumeLayout(false);
            this.tabPageLoaded.ResumeLayout(false);
            this.tabPageMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Filled by SeparateZB in Upload, which then reads its tender rows.
        /// </summary>
        ZBFileInfo zbInfo;

        void Upload()
        {
            OpenFileDialogEx file = new OpenFileDialogEx();
            file.Title = "请选择文件";
            string AllFileFilter = "ZBB|*.zbb|" + TBContext.BasicDB.GetAllFileFilter(new string[]{ "交易文件",
                                                                                               "平台文件"},
                                                                                               true, "");
            // When the built filter contains the text placeholder_text, the dialog falls back to
            // showing all files.
            file.Filter = AllFileFilter.Contains("placeholder_text") ? "文件|*.*" : "文件|" + AllFileFilter;
            if (file.ShowDialog() == DialogResult.OK)
            {
                if (file.FileName == "")//部分机器上明明ShowDialog能选择文件但是OK但是FileName会等于空
                    return;
                string stream_zip = "";
                // A .zbb file is passed on as it is. Any other file is split by SeparateZB, which
                // returns the path to pass on and fills zbInfo.
                if (file.FileName.EndsWith(".zbb"))  //判断选择的是否为中标人的通知书
                {
                    stream_zip = file.FileName;
                }
                else
                {

                    try
                    {
                        stream_zip = TBContext.CheckBSManage.SeparateZB(file.FileName, out zbInfo);
                    }
                    catch (Exception ex)
                    {
                        Log.Error("文件读取失败！", ex);
                        MsgBox.ShowError("文件读取失败！该文件可能已损坏");
                        return;
                    }
                    bool isbid = false;
                    // A non-.zbb file is accepted only if some tender row has publictype 1150 and
                    // the split-out path exists on disk.
                    foreach (DataRowView item in zbInfo.GetZBFileTender())
                    {
                        if (item["publictype"].ToString() == "1150")
                        {
                            isbid = true;
                            break;
                        }
                    }
                    if (!isbid)
                    {
                        MsgBox.ShowError("请选择中标人的中标通知书文件！");
                        return;
                    }
                    if (!File.Exists(stream_zip))
                    {
                        MsgBox.ShowError("请选择中标人的中标通知书文件！");
                        return;
                    }
                }
                System.Diagnostics.Process.Start(new Ini(Application.StartupPath + "/GFXY.ini").GetValue("GFXY", "GFXY").ToString(), "upload path=" + stream_zip + " isnewupload=1");


            }

        }
        /// <summary>
        /// All three pictures start the same upload on a left click.
        /// </summary>
        private void pic3_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                Upload();
        }

        private void pic2_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                Upload();
        }

        private void pic1_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
                Upload();
        }

        bool suspend;
        /// <summary>
        /// Setting suspend stops any running Delay loop and the remaining show steps. The mask
        /// shown in the load handler is removed here.
        /// </summary>
        private void OpenKszj_FormClosing(object sender, FormClosingEventArgs e)
        {
            suspend = true;
            if (frmHomeBase != null)
            {
                frmHomeBase.HideMaskLayer();
            }
        }
    }
}
