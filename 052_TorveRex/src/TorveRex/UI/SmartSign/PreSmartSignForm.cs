/*
 * Hosts a preview signing control in a maximized form and passes its results back to the caller
 * through public fields. On load it builds the control, gives it the caller's dataView and
 * subscribes to its sign-complete and normal-close events. The sign-complete handler copies the
 * control's sign records, PDF catalog list and used seals into the form and sets the flags before
 * closing. The normal-close handler only clears the flags and closes. Closing asks for
 * confirmation unless one of those handlers turned it off, then closes the control's file and
 * disposes it.
 */
using TorveRex.Bizlogic.BizLogic;
using TorveRex.Bizlogic.BizLogic.SmartSign;
using TorveRex.Bizlogic.Component;
using TorveRex.Bizlogic.CoreFactory;
using TorveRex.Bizlogic.DataModel;
using TorveRex.Bizlogic.Dbo.SmartSign;
using TorveRex.Bizlogic.EntityPro;
using static TorveRex.Bizlogic.EntityPro.PopplerPDFSignEntity;
using TorveRex.Bizlogic.eval;
using TorveRex.Bizlogic.Module;
using TorveRex.Bizlogic.pdf;
using TorveRex.Bizlogic.Resources;
using TorveRex.Bizlogic.SmartSign;
using TorveRex.Bizlogic.SmartSign.PopplerSign;
using TorveRex.Bizlogic.Utility;
using TorveRex.Bizlogic.WTProject;
using TorveRex.Bizlogic.Xml;
using TorveRex.Bizlogic.ZTBProject;
using TorveRex.UI.WorkBench;
using AlvorioUICommon;
using Alvorio.ZTB.Core;
using Alvorio.ZTB.QingBiao.v98.DataCore;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using AlvorioController;
using AlvorioBizlogic;
using AlvorioBizlogic.ISmartSignClient;
using AlvorioBizlogic.CreateReport.CelResize;
using AlvorioBizlogic.CreateReport;
using AlvorioBizlogic.EnclosureDownLoad;
using AlvorioBizlogic.ZtbProPackageUpload;

namespace TorveRex.UI.SmartSign
{
    public class PreSmartSignForm:BaseForm
    {
        #region 控件


        /// <summary>
        /// Must be set before the form loads, because Load copies it into the control only once.
        /// </summary>
        public DataView dataView;//选择要签批的数据

        public List<PDFAndCatalog> ListPDFAndCatalogs;


        SmartSignCompleteLoading m_SmartSignCompleteLoading;//提示加载

       public  Dictionary<string, string> pdf_signinfos_map;

        /// <summary>
        /// Created in Load, so it stays null if the form closes before loading.
        /// </summary>
        PreSmartSignShowCtl preSmartSignShowCtl;

        /// <summary>
        /// 是否弹出确认真假
        /// </summary>
        bool IsShowConfirm = true;

        public List<EpPdfSignCompleteInfo> list_epPdfSigns;


        /// <summary>
        /// 是否已打开签批窗口
        /// </summary>
        public bool IsOpenSignfrm= false;

        /// <summary>
        /// 调用签批的印章集合
        /// </summary>
        public List<CASealInfo> ListUsedSealInfo = new List<CASealInfo>();

      

        /// <summary>
        /// 是否可以退出签批窗口目录界面
        /// </summary>
        public bool IsShowCompletetSignView = true;

        private System.ComponentModel.IContainer components = null;

        private CefSharp.WinForms.ChromiumWebBrowser webbrowser;
        #endregion

        #region 窗体

        public PreSmartSignForm()
        {
            InitializeComponent();
        }

        #region 窗体加载及关闭
        /// <summary>
        /// 加载控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreSmartSignForm_Load(object sender, EventArgs e)
        {
            preSmartSignShowCtl = new PreSmartSignShowCtl();

            // Fill makes the control take the whole of mainPanel.
            preSmartSignShowCtl.Dock = DockStyle.Fill;
            preSmartSignShowCtl.Name = "preSmartSignShowCtl";

            preSmartSignShowCtl.dataView = dataView;
            // These two events are the only ways the control reports back. Each handler sets the
            // flags the caller reads and then closes the form.
            preSmartSignShowCtl.SignCompleteHandler += Control_SignCompleteHandler;

            preSmartSignShowCtl.NormalCloseHandler += Control_NormalCloseHandler;
        
            // Clearing first leaves the new control as the only child of the panel.
            mainPanel.Controls.Clear();
            mainPanel.Controls.Add(preSmartSignShowCtl);
        }


        /// <summary>
        /// 窗体确认提示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PreSmartSignForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Both event handlers set IsShowConfirm to false. The discard prompt therefore appears
            // only when the user closes the window directly.
            if (IsShowConfirm)
            {
                var isexit = AlvorioWinLib.Common.MsgBox.ShowQuestionOKCancel("只是预览签批，退出后将不保存已完成内容" +
                    "，确定退出？", "退出", "提示", "取消", 0, 0, true);

                //选择取消
                if (isexit)
                {
                    // When the dialog call returns true, the close is cancelled and the control
                    // keeps its unsaved work.
                    e.Cancel = true;
                    return;

                }
            }

            // Reached on every close that is not cancelled.
            if (preSmartSignShowCtl != null)
            {
                // The file is closed before Dispose so the control releases it while still intact.
                preSmartSignShowCtl.CloseFile();

                preSmartSignShowCtl.Dispose();
                this.mainPanel.Controls.Clear();
            }

        }


        #endregion

        /// <summary>
        /// 正常关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Control_NormalCloseHandler(object sender, EventArgs e)
        {
            // After a normal close the caller sees both IsOpenSignfrm and IsShowCompletetSignView
            // as false.
            this.IsOpenSignfrm = false;
            this.IsShowConfirm = false;
            this.IsShowCompletetSignView = false;

            this.Close();
        }

        /// <summary>
        /// 退出签批
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Control_SignCompleteHandler(object sender,EventArgs e) {

            // Results are copied before Close, because FormClosing disposes the control. The
            // caller then reads these public fields after the form is gone.
            this.list_epPdfSigns = this.preSmartSignShowCtl.list_epPdfSigns;
            this.ListPDFAndCatalogs = preSmartSignShowCtl.ListPDFAndCatalogs;
            this.ListUsedSealInfo = preSmartSignShowCtl.ListUsedSealInfo;

            // No discard prompt here, since the results have already been kept.
            this.IsShowConfirm = false;

            this.IsOpenSignfrm = true;
            this.IsShowCompletetSignView = true;
             
            this.Close();

        }

        #endregion

        #region 设计器

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created and disposing is true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires up the Load and FormClosing handlers that run the whole flow.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreSmartSignForm));
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = System.Drawing.Color.FromArgb(238, 238, 238);
            this.panTop.Size = new System.Drawing.Size(800, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Size = new System.Drawing.Size(800, 402);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // PreSmartSignForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            base.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.Name = "PreSmartSignForm";
            this.ShowMinButton = false;
            this.Text = "预览签批";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PreSmartSignForm_FormClosing);
            this.Load += new System.EventHandler(this.PreSmartSignForm_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
