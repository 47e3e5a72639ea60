/*
 * Hosts a two-step flow, file selection and then comparison results, with a step bar above a
 * detail panel. One embedded CheckBSFormVip is created on first display and afterwards only
 * switched between its file-selection and check views. ShowLoad starts on the file-selection step
 * and sets TBContext.IsReCheckBS. Step clicks are refused while the embedded form is still loading
 * or while that flag is set. The embedded form reports its own view changes through DoStepChange
 * so the step bar stays in sync, and the back button forwards clicks to BackHandler.
 */
using DSkin;
using DSkin.Controls;
using TalreNex.Entities;
using TorveRex.Bizlogic.Common;
using TorveRex.BizLogic.Facade;
using TorveRex.ProForm.Order;
using TorveRex.ProForm.QingBiao.CheckQBUploadX;
using TorveRex.ProForm.ZhongBiao;
using AlvorioWinLib.Common;
using JsonEntities;
using PdfKnife;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TorveRex.ProForm.QingBiao
{
    public partial class CheckBSExtend : BaseForm
    {
        /// <summary>
        /// The constructor that takes an ICommonable replaces this default; the parameterless
        /// constructor keeps it.
        /// </summary>
        protected ICommonable _common = new BaseForm();
        /// <summary>
        /// Created once in ShowItem and reused after that; it stays null if OnPrepareOpen fails, so
        /// a later ShowItem tries again.
        /// </summary>
        private CheckBSFormVip frm;
        private string CheckBSDisplayType = TalreNex.Entities.StepInfo.StepDisplayType.CheckPage;

        /// <summary>
        /// Read only in ShowLoad, so it must be set before ShowLoad runs.
        /// </summary>
        public bool ShowBackButton = false;
        public EventHandler BackHandler;
        /// <summary>
        /// Handed to the embedded form only when that form is first created.
        /// </summary>
        public Dictionary<string,object> dicDefaultFile = null;

        public CheckBSExtend(ICommonable common)
        {
            InitializeComponent();
            _common = common;
        }

        public CheckBSExtend()
        {
            InitializeComponent();
        }

        //判断整个对比阶段是否加载完成
        public bool IsCheckOver
        {
            get
            {
                // True before any embedded form exists, so a form that was never shown counts as
                // finished.
                return (frm == null || frm.isLoadOver);
            }
        }

        public override void ShowLoad()
        {
            #region
            List<StepInfo> steps = GetStepInfo();


            epStepMenuNavi.SelStepNum = TalreNex.Entities.StepInfo.StepDisplayType.FilePage;
            epStepMenuNavi.RefreshStepPanel(steps);
            ShowItem(this.epStepMenuNavi.SelStepNum);
            // While this flag is set, clicks on the check step are refused in
            // epStepMenuNavi_StepClick.
            TBContext.IsReCheckBS = true;
            btnBack.Visible = this.ShowBackButton;
            #endregion
        }
        private void epStepMenuNavi_StepClick(object sender, EventArgs e)
        {
            // The selected step here is the one just clicked, so a return to file selection is
            // refused until loading has finished.
            if (frm != null && !frm.isLoadOver && epStepMenuNavi.SelStepNum.Equals(TalreNex.Entities.StepInfo.StepDisplayType.FilePage))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("点击对比步骤加载中,请等待加载完毕");
                return;
            }
            if (TBContext.IsReCheckBS && epStepMenuNavi.SelStepNum.Equals(TalreNex.Entities.StepInfo.StepDisplayType.CheckPage))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("第一次进入对比\r\n将等待文件整体对比完成后!");
                return;
            }

            // Switches the view first and then rebuilds the step bar so it shows the new
            // selection.
            ShowItem(this.epStepMenuNavi.SelStepNum);
            epStepMenuNavi.RefreshStepPanel(GetStepInfo());
        }

        /// <summary>
        /// 页面展示
        /// </summary>
        public bool ShowItem(string DisplayType)
        {
            // Any display type other than the check page, such as FilePage, shows the
            // file-selection view.
            bool IsShowSelectView = !DisplayType.Equals(CheckBSDisplayType);

            if (frm == null)
            {
                frm = TBContext.GetExtType<CheckBSFormVip>(null);
                frm.TBContext = TBContext;
                frm.frmHomeBase = frmHomeBase;
                frm.OpenNodeName = string.IsNullOrEmpty(OpenNodeName) ? epStepMenuNavi.SelStepInfo : OpenNodeName;
                frm.DisplayType = CheckBSDisplayType;
                frm.IsShowSelectView = IsShowSelectView;
                frm.DoStepChange += Frm_DoStepChange;
                frm.dicDefaultFile = dicDefaultFile;
                // On failure the handler is detached and frm is reset, so no half-prepared form is
                // kept or displayed, and false is returned.
                if (!frm.OnPrepareOpen())
                {
                    frm.DoStepChange -= Frm_DoStepChange;
                    frm = null;
                    return false; ;
                }
                TBContext.CurrentBaseForm = frm;

                // Clearing the panel first leaves only the embedded form's panel in the detail
                // area.
                panDetail.Controls.Clear();
                panDetail.Controls.Add(frm.GetMailPanel());
                frm.ShowLoad();
                panDetail.Invalidate();
            }
            else
            {
                //切换文件选择
                frm.SetSelectFileView(IsShowSelectView);
            }
            return true;
        }
        private void Frm_DoStepChange(object sender, EventArgs e)
        {
            // The embedded form sends a boxed bool as sender: true means the file-selection view
            // and false means the check view.
            bool IsShowSelectView = (bool)sender;
            this.epStepMenuNavi.SelStepNum = IsShowSelectView ? TalreNex.Entities.StepInfo.StepDisplayType.FilePage : TalreNex.Entities.StepInfo.StepDisplayType.CheckPage;

            epStepMenuNavi.RefreshStepPanel(GetStepInfo());
        }

        private List<StepInfo> GetStepInfo()
        {
            List<StepInfo> steps = new List<StepInfo>();

            steps.Add(new StepInfo()
            {
                NaviStepItemsName = "文件选择",
                NaviStepDisplayType = TalreNex.Entities.StepInfo.StepDisplayType.FilePage,
                NaviStepState = TalreNex.Entities.StepInfo.StepState.Start,
                NaviStepGroup = TalreNex.Entities.StepInfo.StepGroupInfo.SameFile
            });
            // Uses the same display type that ShowItem compares against, so choosing this step
            // hides the file-selection view.
            steps.Add(new StepInfo()
            {
                NaviStepItemsName = "对比结果",
                NaviStepDisplayType = CheckBSDisplayType,
                NaviStepState = TalreNex.Entities.StepInfo.StepState.Doing,
                NaviStepGroup = TalreNex.Entities.StepInfo.StepGroupInfo.SameFile
            });

            return steps;
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            // Does nothing when no handler is assigned.
            BackHandler?.Invoke(sender, e);
        }
    }
}
