/*
 * A sign-in control that shows one button and, on click, runs either a sign-in flow or a second
 * flow, depending on IsCheckQD. In sign-in mode it first writes a certificate file from the
 * project to a temp path and checks that certificate and the venue file path. It then asks
 * ModuleHelper for the child application state, which may lead to a direct login, an interactive
 * login or an agreement prompt. Finally it either builds a form by reflection from
 * context.FormTypelst and hosts its panel inside panCheckBase, or hides itself and loads the form
 * set through baseForm. The hosted form's OnCheck and CheckEnd events are raised again from this
 * control, and context must be set before any click.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using TorveRex.UI.QDManage;
using Alvorio.ZTB.Core.Helper;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.Entity;
using log4net;

namespace TorveRex.UI.QDManage
{
    public class QDCheckCtl : DSkin.Controls.DSkinUserControl
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 树结点中使用的主页面
        /// </summary>
        private AlvorioWinLib.Common.BaseForm.EpHomeBase m_frmHomeBase;

        /// <summary>
        /// 独立使用时使用的主页面
        /// </summary>
        private BaseForm qy;
        /// <summary>
        /// Backing field for context; the click handler reads it with no null check, so it must be
        /// assigned first.
        /// </summary>
        private TBContext qz;

        /// <summary>
        /// 检测开始
        /// </summary>
        public event EventHandler OnCheck;
        /// <summary>
        /// 检测结束
        /// </summary>
        public event EventHandler CheckEnd;

        /// <summary>
        /// Key into context.FormTypelst for the form to host, also copied to DisplayType of
        /// whichever form is loaded.
        /// </summary>
        public string CheckBSDisplayType = "TorveRex.UI.QDManage.QDCheckAllCtl";

        /// <summary>
        /// 是否点击的签到
        /// </summary>
        public bool IsCheckQD = true;

        /// <summary>
        /// Filled only in sign-in mode; in the other mode the last value, empty at first, is passed
        /// to GetLoginParams.
        /// </summary>
        private string econPath = "";

        protected DSkin.Controls.DSkinPanel panCheckBase;
        protected DSkin.Controls.DSkinPictureBox picCheck;
        protected DSkin.Controls.DSkinPanel panCheckBtn;
        protected DSkin.Controls.DSkinButton btnCheckQD;

        /// <summary>
        /// 使用此类做独立初始化功能页面时
        /// </summary>
        public QDCheckCtl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 提供访问树结点中使用的主页面
        /// </summary>
        [System.CLSCompliant(false)]
        public AlvorioWinLib.Common.BaseForm.EpHomeBase frmHomeBase
        {
            get
            {
                return m_frmHomeBase;
            }
            set
            {
                m_frmHomeBase = value;
            }
        }

        /// <summary>
        /// 提供访问独立运行时主页面
        /// </summary>
        public BaseForm baseForm
        {
            set
            {
                qy = value;
            }
            get
            {
                return qy;
            }
        }

        public TBContext context
        {
            get
            {
                return qz;
            }
            set
            {
                qz = value;
            }
        }

        /// <summary>
        /// Each failed check shows a message and returns, so AutoCheckBS is set and a form loaded
        /// only after every check for the current mode passes.
        /// </summary>
        protected virtual void btnCheckQD_Click(object sender, EventArgs e)
        {
            if (IsCheckQD)
            {
                // The returned instance id scopes all three file lookups below to the same
                // downloaded file.
                int instanceId = context.ProjectFileInfo
                    .ExecuteToInt($@"select df.instanceid from bf_down_file as df where df.categorynum = '{Alvorio.ZTB.Core.Entity.ZF_FILE_TYPE.电子评标会场}'");
                //查看文件是be的还是xe的
                string file = "";
                econPath = context.ProjectFileInfo.GetFilePathByFileType(Alvorio.ZTB.Core.Entity.ZF_FILE_TYPE.电子评标会场, out file, instanceId);
                var economyCheckByte = context.ProjectFileInfo.GetFileByFileType(Alvorio.ZTB.Core.Entity.ZF_FILE_TYPE.ECONOMY_QD_FILE, instanceId);
                // A null or zero-length result falls back to the second certificate file type.
                if (economyCheckByte == null || economyCheckByte.Length == 0)
                {
                    economyCheckByte = context.ProjectFileInfo.GetFileByFileType(Alvorio.ZTB.Core.Entity.ZF_FILE_TYPE.ECONOMY_QD_FILE2, instanceId);
                }

                var economyCheckTempPath = context.TemplateTmpPath + @"\opentempcheck.ept";
                // Removing the old temp file means a click that finds no certificate leaves
                // nothing from an earlier click at this path.
                if (File.Exists(economyCheckTempPath))
                {
                    File.Delete(economyCheckTempPath);
                }
                // Only null stops here; an empty array from the fallback is still written as a
                // zero-length file.
                if (economyCheckByte == null)
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("未检测到签到证书，请联系招标代理机构，确保已为您分配签到证书！");
                    return;
                }
                File.WriteAllBytes(economyCheckTempPath, economyCheckByte);

                // The certificate is checked before the venue path, so a missing certificate is
                // reported first.
                if (!context.CheckBSManage.ExistsZBQD(economyCheckTempPath))
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("未检测到签到证书，请联系招标代理机构，确保已为您分配签到证书！");
                    return;
                }
                else if (string.IsNullOrEmpty(econPath))
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("未获取到评标会场文件,请联系招标代理机构!");
                    return;
                }

            }

            //执行，检验是用户否通过检验
            ModuleHelper.ChildAppInfo childAppState = ModuleHelper.GetChildAppState(IsCheckQD ? ModuleHelper.ApplicationGuid_QD : ModuleHelper.ApplicationGuid_EPC, context);
            // Server open without login: login parameters are built with the effective type and
            // application guid for the current mode, and CheckUserType decides whether to
            // continue.
            if (childAppState.ChildAppState == ModuleHelper.ChildAppState.ServerOpenNoLoginIt)
            {
                //那么直接登录
                var loginParams = context.CheckBSManage.GetLoginParams(IsCheckQD, econPath, default(FunctionCode).ToString());

                loginParams.EffectiveType = ((int)EffectiveType.后台证书有效).ToString();

                loginParams.ApplicationGuid = ModuleHelper.GetApplicationGuid(IsCheckQD ? ModuleHelper.ApplicationGuid_QD : ModuleHelper.ApplicationGuid_EPC);

                if (!this.CheckUserType(loginParams))
                {
                    return;
                }
            }
            else if (childAppState.IsNeedLogin && string.IsNullOrEmpty(TorveRex.Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.UserGuid))
            {
                // With AdvancedLoginType "1" no prompt is shown and the flow goes on without a
                // user; otherwise UserGuid is read again after ShowLogin and an empty value
                // aborts.
                if (!BasicDB.Instance.AdvancedLoginType.Equals("1"))
                {
                    this.frmHomeBase.ShowLogin();

                    if (string.IsNullOrEmpty(TorveRex.Bizlogic.EntityPro.AdvanceTBGlobalInfo.gUser.UserGuid))
                    {
                        MsgBox.ShowInformation("只有专家、招标代理人、招标人 才能开启签到/签退");
                        return;
                    }
                }
            }

            if (IsCheckQD && !string.IsNullOrEmpty(childAppState.Agreement))
            {
                // Cancelling returns before AutoCheckBS is set.
                bool ss = MsgBox.ShowQuestionOKCancel(childAppState.Agreement, "提示", "取消", 0, 0, true);
                if (!ss)
                {
                    return;
                }
            }

            //签到
            context.AutoCheckBS = true;

            if (IsCheckQD)
            {
                // This local shadows the baseForm property; the else branch uses the property,
                // which backs qy.
                var baseForm = Activator.CreateInstance(context.FormTypelst[CheckBSDisplayType]) as TorveRex.BaseForm;
                baseForm.frmHomeBase = frmHomeBase;
                baseForm.TBContext = context;
                baseForm.OpenNodeName = ModuleHelper.ApplicationGuid_QD;
                baseForm.DisplayType = this.CheckBSDisplayType;

                // Events are found by name, including non-public ones; if the hosted type lacks
                // one, that event of this control never fires.
                EventInfo evnetInfo = baseForm.GetType().GetEvent("OnCheck", BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (evnetInfo != null)
                    evnetInfo.AddEventHandler(baseForm, new EventHandler(DoCheckStart));

                EventInfo evnetInfo1 = baseForm.GetType().GetEvent("CheckEnd", BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                if (evnetInfo1 != null)
                    evnetInfo1.AddEventHandler(baseForm, new EventHandler(DoCheckOver));

                // Clearing first means a repeated click replaces the hosted panel instead of
                // stacking another one.
                panCheckBase.Controls.Clear();
                panCheckBase.Controls.Add(baseForm.GetMailPanel());

                baseForm.ShowLoad();
                panCheckBase.Invalidate();
            }
            else
            {
                // This branch relies on baseForm having been set, and hides this control before
                // loading that form.
                this.SendToBack();
                this.Hide();

                baseForm.OpenNodeName = ModuleHelper.ApplicationGuid_EPC;
                baseForm.DisplayType = this.CheckBSDisplayType;

                baseForm.ShowLoad();
            }
        }

        /// <summary>
        /// 检查用户类型
        /// </summary>
        /// <param name="loginParams"></param>
        /// <returns></returns>
        public virtual bool CheckUserType(LoginParams loginParams)
        {
            // Virtual so a subclass can change the user-type check; by default it defers to
            // frmHomeBase, which must be set.
            return frmHomeBase.CheckUserType(loginParams);
        }


        #region 事件

        /// <summary>
        /// Raised with this control as sender, so subscribers see the control and not the hosted
        /// form.
        /// </summary>
        public void DoCheckStart(object sender, EventArgs e)
        {
            if (OnCheck != null)
                OnCheck(this, EventArgs.Empty);
        }

        /// <summary>
        /// Mirrors DoCheckStart for the end of the check.
        /// </summary>
        public void DoCheckOver(object sender, EventArgs e)
        {
            if (CheckEnd != null)
                CheckEnd(this, EventArgs.Empty);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// panCheckBtn has Anchor None, so it keeps its place relative to the centre of
        /// panCheckBase when the control resizes; the button's Click is wired to btnCheckQD_Click
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QDCheckCtl));
            this.panCheckBase = new DSkin.Controls.DSkinPanel();
            this.panCheckBtn = new DSkin.Controls.DSkinPanel();
            this.picCheck = new DSkin.Controls.DSkinPictureBox();
            this.btnCheckQD = new DSkin.Controls.DSkinButton();
            this.panCheckBase.SuspendLayout();
            this.panCheckBtn.SuspendLayout();
            this.SuspendLayout();
            // 
            // panCheckBase
            // 
            this.panCheckBase.BackColor = System.Drawing.Color.White;
            this.panCheckBase.Controls.Add(this.panCheckBtn);
            this.panCheckBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panCheckBase.Location = new System.Drawing.Point(0, 0);
            this.panCheckBase.Margin = new System.Windows.Forms.Padding(0);
            this.panCheckBase.Name = "panCheckBase";
            this.panCheckBase.RightBottom = ((System.Drawing.Image)(resources.GetObject("panCheckBase.RightBottom")));
            this.panCheckBase.Size = new System.Drawing.Size(1144, 511);
            this.panCheckBase.TabIndex = 0;
            // 
            // panCheckBtn
            // 
            this.panCheckBtn.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panCheckBtn.BackColor = System.Drawing.Color.Transparent;
            this.panCheckBtn.Controls.Add(this.btnCheckQD);
            this.panCheckBtn.Controls.Add(this.picCheck);
            this.panCheckBtn.Location = new System.Drawing.Point(456, 140);
            this.panCheckBtn.Name = "panCheckBtn";
            this.panCheckBtn.RightBottom = ((System.Drawing.Image)(resources.GetObject("panCheckBtn.RightBottom")));
            this.panCheckBtn.Size = new System.Drawing.Size(253, 251);
            this.panCheckBtn.TabIndex = 3;
            // 
            // picCheck
            // 
            this.picCheck.Image = global::TorveRex.UI.Properties.Resources.noQB;
            this.picCheck.Images = new System.Drawing.Image[] {
        global::TorveRex.UI.Properties.Resources.noQB};
            this.picCheck.Location = new System.Drawing.Point(0, 0);
            this.picCheck.Name = "picCheck";
            this.picCheck.Size = new System.Drawing.Size(253, 185);
            this.picCheck.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picCheck.TabIndex = 1;
            this.picCheck.Text = "未签到";
            // 
            // btnCheckQD
            // 
            this.btnCheckQD.AutoSize = false;
            this.btnCheckQD.BaseColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnCheckQD.Borders.AllWidth = 0;
            this.btnCheckQD.Borders.BottomWidth = 0;
            this.btnCheckQD.Borders.LeftWidth = 0;
            this.btnCheckQD.Borders.RightWidth = 0;
            this.btnCheckQD.Borders.TopWidth = 0;
            this.btnCheckQD.ButtonBorderColor = System.Drawing.Color.Transparent;
            this.btnCheckQD.ButtonBorderWidth = 0;
            this.btnCheckQD.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCheckQD.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnCheckQD.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(46, 108, 249);
            this.btnCheckQD.DuiBackgroundRender.Radius = 8;
            this.btnCheckQD.DuiBackgroundRender.RenderBorders = true;
            this.btnCheckQD.Font = new System.Drawing.Font("黑体", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.btnCheckQD.ForeColor = System.Drawing.Color.White;
            this.btnCheckQD.HoverColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnCheckQD.HoverImage = null;
            this.btnCheckQD.Image = global::TorveRex.UI.Properties.Resources.startQBIcon;
            this.btnCheckQD.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCheckQD.ImageOffset = new System.Drawing.Point(28, 0);
            this.btnCheckQD.Location = new System.Drawing.Point(70, 200);
            this.btnCheckQD.Margin = new System.Windows.Forms.Padding(0);
            this.btnCheckQD.Name = "btnCheckQD";
            this.btnCheckQD.NormalImage = null;
            this.btnCheckQD.PressColor = System.Drawing.Color.FromArgb(72, 128, 255);
            this.btnCheckQD.PressedImage = null;
            this.btnCheckQD.Radius = 5;
            this.btnCheckQD.ShowButtonBorder = true;
            this.btnCheckQD.Size = new System.Drawing.Size(164, 46);
            this.btnCheckQD.TabIndex = 19;
            this.btnCheckQD.Text = "开始签到";
            this.btnCheckQD.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCheckQD.TextInnerPadding = new System.Windows.Forms.Padding(25, 6, 13, 5);
            this.btnCheckQD.TextPadding = 0;
            this.btnCheckQD.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnCheckQD.Click += new System.EventHandler(this.btnCheckQD_Click);
            // 
            // CheckQDCtlDefault
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.panCheckBase);
            this.Name = "CheckQDCtlDefault";
            this.Size = new System.Drawing.Size(1144, 511);
            this.panCheckBase.ResumeLayout(false);
            this.panCheckBtn.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
