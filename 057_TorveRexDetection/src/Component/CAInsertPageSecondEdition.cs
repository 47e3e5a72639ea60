/*
 * Shows the selected platform, the last check and repair times, and the certificate's issuer and
 * validity, above a horizontally scrolling strip of certificate pictures downloaded for the
 * platform's area codes. InitData runs on Load and can be called again to refresh; it reads
 * everything from TBContext, so TBContext must be set before the control loads. Holding an arrow
 * button adds MoveLeft or MoveRight to Print_Action, and a shared 20 ms threading timer posts that
 * delegate to the UI thread; releasing the button removes the step and refreshes the arrows.
 * Resizing recomputes the layout relative to picStatus, and the user's choices leave the control
 * through three events.
 */
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.Service;
using TorveRex.Bizlogic.@global;
using TorveRex.Detection.Common;
using MessageObject.Bizlogic;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Size = System.Drawing.Size;
using DSkin.Controls;
using AlvorioWinLib.Common;
using System.Threading;

namespace TorveRex.Detection.Component
{
    public partial class CAInsertPageSecondEdition : DSkin.Controls.DSkinUserControl
    {
        /// <summary>
        /// Backing field for prefectureInfo; when it is null ResetConfigini does nothing, otherwise
        /// its certguid names the per-certificate ini file.
        /// </summary>
        private PrefectureCert prefectureCert;
        public PrefectureCert prefectureInfo
        {
            get { return prefectureCert; }
            set { prefectureCert = value; }
        }

        /// <summary>
        /// Supplies the platform info, the software area and the CA context that every display
        /// method reads, so it has to be assigned before Load.
        /// </summary>
        private TBContext tbContext;
        public TBContext TBContext
        {
            get { return tbContext; }
            set { tbContext = value; }
        }
        
        /// <summary>
        /// Set to true by the switch-platform click, after which panContent_SizeChanged returns at
        /// once; no code here sets it back to false.
        /// </summary>
        public  bool IsChangeSize = false; 

        /// <summary>
        /// Raised by the insert button only when ShowCertUnitName returns true.
        /// </summary>
        public event EventHandler InsertCAHandler;

        /// <summary>
        /// Raised only after the user answers yes to the skip confirmation.
        /// </summary>
        public event EventHandler SkipHandler;

        /// <summary>
        /// Raised after the picture list has been cleared and IsChangeSize set.
        /// </summary>
        public event EventHandler SwitchHandler;

        /// <summary>
        /// Created lazily by the first mouse-down on either arrow and then left ticking every 20
        /// ms; a tick does nothing while Print_Action is empty.
        /// </summary>
        private System.Threading.Timer Timer;

        /// <summary>
        /// Holds the scroll steps currently active; the arrow handlers add and remove MoveLeft or
        /// MoveRight, and Execute reads it on every timer tick.
        /// </summary>
        private Action Print_Action;

        /// <summary>
        /// This records that the picture was scaled up, so a later restore knows to divide it back.
        /// It is cleared again once the picture has been divided back.
        /// </summary>
        public bool isChanged;

        /// <summary>
        /// Designer setup only; data is loaded later by the Load handler.
        /// </summary>
        public CAInsertPageSecondEdition()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the control on first display through the same InitData used for later refreshes.
        /// </summary>
        private void CAInsertPage_Load(object sender, EventArgs e)
        {
            InitData();
        }

        /// <summary>
        /// 加载界面数据，可在初始化后均调用此方法刷新数据
        /// </summary>
        public void InitData()
        {
            // The label uses AutoEllipsis at 334 px, so long platform names are cut off; the
            // tooltip repeats the full text.
            this.lblCheckPlatform.Text = TBContext.PrefecturePlatformInfo.platformname;
            this.dSkinToolTip.SetToolTip(this.lblCheckPlatform, this.lblCheckPlatform.Text);
            // The platform's area codes are the only context passed to Service_Platform, and each
            // returned entry is read as a dictionary with a "DownloadUrl" key.
            var context = new Dictionary<string, object>()
            {
                { "PlatformAreaCode", TBContext.PrefecturePlatformInfo.cadriverareacodes }
            };
            var picList = new Service_Platform(context).GetCertPicList();

            boxCAPicture.Controls.Clear();

            foreach (Dictionary<string, string> item in picList)
            {
                Image images = null;
                // The call returns the Image itself, so the loop waits for each download in turn
                // on the UI thread and load time grows with the number of pictures.
                images = Function.GetHttpImage(item["DownloadUrl"]);
                //经过实际测试，SetImage方法需与add方法分开使用，否则图片加载位置会出现问题
                PicItem pic = new PicItem();
                pic.setImage(images);
                // 10 px left plus 10 px right margin is the 20 px that SetMoveButtonView adds to
                // each item's width when estimating the strip length.
                pic.Margin = new System.Windows.Forms.Padding(10, 6, 10, 0);
                boxCAPicture.Items.Add(pic);
            }
            // ResetConfigini copies the per-certificate ini over sys\config.ini before
            // ShowLastRepairTime reads it, so the repair time shown belongs to the selected
            // certificate.
            ShowLastCheckTime();
            ResetConfigini();
            ShowLastRepairTime();
            // Called after the items are added so the right arrow reflects the new content width.
            SetMoveButtonView();
            // When IsCertInit is 0 the issuer and validity labels keep whatever text they already
            // had.
            if (TBContext.CAContext.IsCertInit == 0)
            {
                return;
            }
            // The issuer is read only if reading the validity date did not throw.
            if (ShowCertValidDate())
            {
                ShowCertUnitName();
            }
        }

        private void btnMoveRight_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (Timer == null)
            {
                // Due time and period of 20 ms give about 50 ticks per second; at 10 px per tick a
                // held button scrolls roughly 500 px per second.
                Timer = new System.Threading.Timer(new System.Threading.TimerCallback(Execute), null, 20, 20);
            }
            // Each mouse-down adds one copy of MoveRight, and the matching mouse-up removes one
            // copy.
            Print_Action += MoveRight;
        }

        private void btnMoveRight_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Print_Action -= MoveRight;
            // The arrows are refreshed only on release, not during scrolling.
            SetMoveButtonView();
        }

        public void MoveRight()
        {
            // Lowering ListTop shifts the horizontal strip left to reveal later pictures; the
            // value is not bounded here.
            boxCAPicture.ListTop = boxCAPicture.ListTop - 10;
        }

        public void Execute(object o)
        {
            // Runs on a thread-pool thread; copying the delegate to a local keeps a concurrent
            // removal on the UI thread from emptying it between the null check and the call, and
            // BeginInvoke posts the step without blocking the timer.
            var action = Print_Action;
            if (action != null) { this.BeginInvoke(action); }//执行
        }

        private void btnMoveLeft_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (Timer == null)
            {
                Timer = new System.Threading.Timer(new System.Threading.TimerCallback(Execute), null, 20, 20);
            }
            // Shares the same timer as the right arrow; only the delegate attached differs.
            Print_Action += MoveLeft;
        }

        private void btnMoveLeft_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Print_Action -= MoveLeft;
            SetMoveButtonView();
        }

        public void MoveLeft()
        {
            // Raising ListTop moves the strip back toward its start at 0.
            boxCAPicture.ListTop = boxCAPicture.ListTop + 10;
        }

        /// <summary>
        /// 显示最后一次维护证书的时间
        /// </summary>
        public void ShowLastRepairTime()
        {
            // An empty file is created when missing so the ini read below always has a file to
            // open.
            string path = System.Windows.Forms.Application.StartupPath + "\\sys\\config.ini";
            if (!File.Exists(path))
            {
                File.WriteAllText(path, "");
            }

            var lastRepairTime = RWIniHelper.ReadValue("lastRepair", "time", path);
            if (string.IsNullOrEmpty(lastRepairTime))
            {
                // With no recorded repair the label shows the "暂无" placeholder, as the check time
                // does.
                lastRepairTime = "暂无";
            }
            lblRepairTime.Text = lastRepairTime;
        }

        /// <summary>
        /// 显示最后一次检证的时间
        /// </summary>
        public void ShowLastCheckTime()
        {
            // The last check time comes from RegHelper rather than from the ini file used for the
            // repair time.
            var lastCheckTime = RegHelper.GetLoadRecTime();
            if (string.IsNullOrEmpty(lastCheckTime))
            {
                lastCheckTime = "暂无";
            }
            lblCheckTime.Text = lastCheckTime;
        }

        /// <summary>
        /// 显示签发CA名称，如果获取失败返回False
        /// </summary>
        /// <returns></returns>
        public bool ShowCertUnitName()
        {
            // An empty name shows an error dialog and returns false; any exception returns false
            // silently and leaves the label unchanged.
            try
            {
                string CertUnitName = TBContext.CAContext.GetCertUnitName();
                if (string.IsNullOrEmpty(CertUnitName))
                {
                    MsgBox.ShowError("该文件不是证书文件！请更换证书！");
                    return false;
                }
                dSkinLabel1.Text = CertUnitName;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 显示证书有效期，如果获取失败返回False
        /// </summary>
        /// <returns></returns>
        public bool ShowCertValidDate()
        {
            try
            {
                // The date text is shown exactly as returned; an exception returns false without
                // touching the label.
                string CertValudDate = TBContext.CAContext.GetCertValidDate();
                dSkinLabel2.Text = CertValudDate;
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 清理每次操作前的配置文件，避免有干扰
        /// </summary>
        private void ResetConfigini()
        {
            // Without a selected prefecture certificate the existing sys\config.ini stays as it
            // is.
            if (prefectureInfo == null)
            {
                return;
            }
            // Source is Data\<SoftWareArea>\Cert\<certguid>.ini under the startup folder; the copy
            // overwrites sys\config.ini, and a missing source leaves it unchanged.
            string parentPath = Application.StartupPath + @"\Data\" + TBContext.BasicDB.SoftWareArea + @"\Cert\";
            string directory = parentPath + prefectureInfo.certguid + ".ini";
            if (File.Exists(directory))
            {
                File.Copy(directory, Application.StartupPath + @"\sys\config.ini", true);
            }
        }

        private void lblSwitchPlatform_Click(object sender, EventArgs e)
        {
            // Emptying the strip here clears the pictures before the host reacts to SwitchHandler.
            boxCAPicture.Items.Clear();
            IsChangeSize = true;
            SwitchHandler?.Invoke(sender, e);
        }

        private void panContent_SizeChanged(object sender, EventArgs e)
        {
            // A content width of exactly 1158, or a prior platform switch, skips the whole
            // relayout including the scroll reset at the end.
            if (this.panContent.Width == 1158 || IsChangeSize == true)
                return;
            // 判断当前屏幕的分辨率应该调整部分组件的大小及界面布局

            var height = Screen.PrimaryScreen.Bounds.Height;
            // Only screen heights of 1080, 900 and 1440 change the layout; any other height falls
            // through to the scroll reset.
            switch (height)
            {
                case 1080:
                    // ParentForm is dereferenced directly, so the control must be hosted in a form
                    // when this runs.
                    if (this.ParentForm.WindowState == System.Windows.Forms.FormWindowState.Maximized)
                    {
                        if (!isChanged)
                        {
                            isChanged = true;
                            // isChanged keeps the 1.5 factor from being applied twice; 356 x 281
                            // becomes 534 x 421, and dividing back gives 356 x 280 because (int)
                            // truncates 280.67.
                            this.picStatus.Height = (int)(this.picStatus.Height * 1.5);
                            this.picStatus.Width = (int)(this.picStatus.Width * 1.5);
                        }
                    }
                    else
                    {
                        if (isChanged)
                        {
                            isChanged = false;
                            this.picStatus.Height = (int)(this.picStatus.Height / 1.5);
                            this.picStatus.Width = (int)(this.picStatus.Width / 1.5);
                        }
                    }
                    // Every label is placed at a fixed offset from picStatus's right edge: with
                    // picStatus at x 25 and width 356, +25 gives 406 for the captions, +140 gives
                    // 521 for the values and +463 gives 844 for the switch link, matching the
                    // designer positions.
                    this.lblCheckPlatform.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 103, this.lblCheckPlatform.Location.Y);
                    this.lblCheckPlatformText.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.lblCheckPlatformText.Location.Y);
                    this.lblSwitchPlatform.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 463, this.lblSwitchPlatform.Location.Y);
                    this.lblCheckTime.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 140, this.lblCheckTime.Location.Y);
                    this.lblCheckTimeText.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.lblCheckTimeText.Location.Y);
                    this.lblRepairTime.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 140, this.lblRepairTime.Location.Y);
                    this.lblRepairTimeText.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.lblRepairTimeText.Location.Y);
                    this.dSkinLabel1.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 123, this.dSkinLabel1.Location.Y);
                    this.dSkinLabel1Text.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.dSkinLabel1Text.Location.Y);
                    this.dSkinLabel2.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 140, this.dSkinLabel2.Location.Y);
                    this.dSkinLabel2Text.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.dSkinLabel2Text.Location.Y);
                    // The caption sits 96 px above picStatus's bottom edge, for example 25 + 281 -
                    // 96 = 210.
                    this.lblInsertCA.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.picStatus.Location.Y + this.picStatus.Height - 96);
                    // The picture strip's bottom edge is aligned with picStatus's bottom edge.
                    this.panPicBackground.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.picStatus.Location.Y + this.picStatus.Height - this.panPicBackground.Height);
                    // The strip fills the remaining width less 70 px, for example 1202 - 356 - 70
                    // = 776.
                    this.panPicBackground.Width = this.panContent.Width - this.picStatus.Width - 70;
                    // The button and skip link are placed below picStatus, 82 and 92 px under its
                    // bottom edge, and 174 and 338 px right of the strip's left edge.
                    this.btnInsertCA.Location = new Point(this.panPicBackground.Location.X + 174, this.picStatus.Location.Y + this.picStatus.Height + 82);
                    this.lblSkip.Location = new Point(this.panPicBackground.Location.X + 338, this.picStatus.Location.Y + this.picStatus.Height + 92);
                    break;
                case 900:
                    if (this.ParentForm.WindowState == System.Windows.Forms.FormWindowState.Maximized)
                    {
                        if (!isChanged)
                        {
                            isChanged = true;
                            // The 900-pixel case uses a factor of 1.2, so 356 x 281 becomes 427 x
                            // 337 after truncation.
                            this.picStatus.Height = (int)(this.picStatus.Height * 1.2);
                            this.picStatus.Width = (int)(this.picStatus.Width * 1.2);
                        }
                    }
                    else
                    {
                        if (isChanged)
                        {
                            isChanged = false;
                            this.picStatus.Height = (int)(this.picStatus.Height / 1.2);
                            this.picStatus.Width = (int)(this.picStatus.Width / 1.2);
                        }
                    }
                    this.lblCheckPlatform.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 103, this.lblCheckPlatform.Location.Y);
                    this.lblCheckPlatformText.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.lblCheckPlatformText.Location.Y);
                    this.lblSwitchPlatform.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 463, this.lblSwitchPlatform.Location.Y);
                    this.lblCheckTime.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 140, this.lblCheckTime.Location.Y);
                    this.lblCheckTimeText.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.lblCheckTimeText.Location.Y);
                    this.lblRepairTime.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 140, this.lblRepairTime.Location.Y);
                    this.lblRepairTimeText.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.lblRepairTimeText.Location.Y);
                    this.dSkinLabel1.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 123, this.dSkinLabel1.Location.Y);
                    this.dSkinLabel1Text.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.dSkinLabel1Text.Location.Y);
                    this.dSkinLabel2.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 140, this.dSkinLabel2.Location.Y);
                    this.dSkinLabel2Text.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.dSkinLabel2Text.Location.Y);
                    this.lblInsertCA.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.picStatus.Location.Y + this.picStatus.Height - 96);
                    this.panPicBackground.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.picStatus.Location.Y + this.picStatus.Height - this.panPicBackground.Height);
                    this.panPicBackground.Width = this.panContent.Width - this.picStatus.Width - 70;
                    this.btnInsertCA.Location = new Point(this.panPicBackground.Location.X + 174, this.picStatus.Location.Y + this.picStatus.Height + 82);
                    this.lblSkip.Location = new Point(this.panPicBackground.Location.X + 338, this.picStatus.Location.Y + this.picStatus.Height + 92);
                    break;
                case 1440:
                    if (this.ParentForm.WindowState == System.Windows.Forms.FormWindowState.Maximized)
                    {
                        if (!isChanged)
                        {
                            isChanged = true;
                            // The 1440-pixel case uses a factor of 1.8, so 356 x 281 becomes 640 x
                            // 505 after truncation.
                            this.picStatus.Height = (int)(this.picStatus.Height * 1.8);
                            this.picStatus.Width = (int)(this.picStatus.Width * 1.8);
                        }
                    }
                    else
                    {
                        if (isChanged)
                        {
                            isChanged = false;
                            this.picStatus.Height = (int)(this.picStatus.Height / 1.8);
                            this.picStatus.Width = (int)(this.picStatus.Width / 1.8);
                        }
                    }
                    this.lblCheckPlatform.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 103, this.lblCheckPlatform.Location.Y);
                    this.lblCheckPlatformText.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.lblCheckPlatformText.Location.Y);
                    this.lblSwitchPlatform.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 463, this.lblSwitchPlatform.Location.Y);
                    this.lblCheckTime.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 140, this.lblCheckTime.Location.Y);
                    this.lblCheckTimeText.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.lblCheckTimeText.Location.Y);
                    this.lblRepairTime.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 140, this.lblRepairTime.Location.Y);
                    this.lblRepairTimeText.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.lblRepairTimeText.Location.Y);
                    this.dSkinLabel1.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 123, this.dSkinLabel1.Location.Y);
                    this.dSkinLabel1Text.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.dSkinLabel1Text.Location.Y);
                    this.dSkinLabel2.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 140, this.dSkinLabel2.Location.Y);
                    this.dSkinLabel2Text.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.dSkinLabel2Text.Location.Y);
                    this.lblInsertCA.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.picStatus.Location.Y + this.picStatus.Height - 96);
                    // Setting the width before the location does not change the result, since the
                    // location uses only the strip's height.
                    this.panPicBackground.Width = this.panContent.Width - this.picStatus.Width - 70;
                    this.panPicBackground.Location = new Point(this.picStatus.Location.X + this.picStatus.Width + 25, this.picStatus.Location.Y + this.picStatus.Height - this.panPicBackground.Height);
                    this.btnInsertCA.Location = new Point(this.panPicBackground.Location.X + 174, this.picStatus.Location.Y + this.picStatus.Height + 82);
                    this.lblSkip.Location = new Point(this.panPicBackground.Location.X + 338, this.picStatus.Location.Y + this.picStatus.Height + 92);
                    break;
            }
            // After any relayout the strip returns to its first picture and the arrows are
            // re-evaluated.
            boxCAPicture.ListTop = 0;
            SetMoveButtonView();
        }

        private void btnInsertCA_Click_1(object sender, EventArgs e)
        {
            // The issuer is read again at click time, so a missing or unreadable certificate
            // blocks InsertCAHandler.
            if (ShowCertUnitName())
            {
                InsertCAHandler?.Invoke(sender, e);
            }
        }

        private void lblSkip_Click_1(object sender, EventArgs e)
        {
            // The skip event fires only when the user confirms with yes.
            if (MsgBox.ShowQuestionYesNo("跳过检测会导致无法确认您的证书是否已安装，如果证书未安装请重启办事大厅，安装证书，是否跳过检测（请注意，如果跳过检测后还未安装证书，可能会影响您的正常使用）？"))
            {
                SkipHandler?.Invoke(sender, e);
            }
        }
        /// <summary>
        /// 设置监测图片的按钮样式
        /// </summary>
        private void SetMoveButtonView()
        {
            // May be reached from a non-UI thread, so it re-enters itself through Invoke and waits
            // for that call to finish.
            if (this.InvokeRequired)
            {
                SetButton sb = new SetButton(SetMoveButtonView);
                this.Invoke(sb);
                return;
            }
            // The left arrow is usable only after the strip has been scrolled, that is while
            // ListTop is below 0.
            if (boxCAPicture.ListTop < 0)
            {
                btnUp.BackgroundImage = TorveRex.Detection.Properties.Resources.btnLeft;
                btnUp.Enabled = true;
            }
            else
            {
                btnUp.BackgroundImage = null;
                btnUp.Enabled = false;
            }
            // ContentLength is used only when the strip is empty; otherwise the length is the item
            // count times the first item's width plus 20 px of margin, for example 4 items 153 px
            // wide give 692.
            var boxWidth = boxCAPicture.ContentLength;
            if (boxCAPicture.Items.Count > 0)
            {
                boxWidth = boxCAPicture.Items.Count * (boxCAPicture.Items[0].Width + 20);
            }
            // With a 679 px strip and 692 px of content the right arrow stays enabled while
            // ListTop is above 679 - 692 = -13.
            if (boxCAPicture.ListTop > (boxCAPicture.Width - boxWidth))
            {
                btnDown.BackgroundImage = TorveRex.Detection.Properties.Resources.btnRight;
                btnDown.Enabled = true;
            }
            else
            {
                btnDown.BackgroundImage = null;
                btnDown.Enabled = false;
            }
        }
        /// <summary>
        /// Parameterless delegate matching SetMoveButtonView, used to hand it to Invoke.
        /// </summary>
        public delegate void SetButton();
    }
}
