/*
 * Handles the step of the scoring form where a platform and its evaluation standard are chosen.
 * Clicking a platform copies that platform's standards from listPlatformPBBF into listPBBF, and
 * they are drawn as selectable buttons in flowPBBF, filtered by the search box. Picking a button
 * stores its PBBF in SelPBBFform. The two "next" buttons set IsHandSel, switch to the scoring
 * panel, then call LoadPBBFDetail and SetGridList. Resetting clears the selection, the detail
 * panels and the score rows, then returns to the selection view. Two formula dialogs, which use an
 * area-specific type when one is found, edit SelPBBFDetail_JZZ and SelPBBFDetail_KF.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.EntityPro;
using AlvorioWinLib.Common;
using O2S.Components.PDFRender4NET;
using static TorveRex.Bizlogic.EntityPro.PlatformPBBFEntity;
using TorveRex.Pro.Component;
using TorveRex.Pro.Component.Platform;
using System.Drawing;
using TorveRex.Bizlogic.@global;
using Logic.Model.MNCalScore;

using TorveRex.Bizlogic.Model;
using DSkin.DirectUI;
using CefSharp;
using Newtonsoft.Json;
using Alvorio.ZTB.PriceCalWorkProcess;
using TorveRex.Pro.Function;

using TorveRex.Pro.MessageVerify;
using Alvorio.Logic.Api;
using NorvoBex;
using Alvorio.NetSecurity;
using Newtonsoft.Json.Linq;
using TorveRex.Pro;
using DSkin.Controls;
using TorveRex.Pro.ProForm.TabList;
using TorveRex.UI.ConfigForm;
using Alvorio.AppSignature;
using Alvorio.Minonor.Api;
using Alvorio.ZTB.QingBiao;
using ComFunction = TorveRex.Bizlogic.ComFunction;

namespace TorveRex.Pro.ProForm.JZTB
{
    public partial class MNCalScoreNew : BaseForm
    {
        private void SButton_Click(object sender, EventArgs e)
        {
            // The clicked control's Tag holds the platform number, and its Name is stored in
            // PlatFormName. btnNextHandSel_Click later checks PlatFormName to decide whether a
            // platform has been chosen.
            string PlatNo = (sender as dynamic).Tag;
            PlatFormName = (sender as dynamic).Name;
            // Deselects every selectable child of the platform panel so that only the clicked
            // control ends up highlighted. Children of other types are left as they are.
            foreach (var item in flowPlatForm1.Controls)
            {
                if (item is SelectButtonControl || item is SelectLabelControl)
                {
                    (item as dynamic).IsSelected = false;
                }
                else if (item is CtrTipPanel)
                {
                    (item as dynamic).IsSelected = false;
                }
            }
            (sender as dynamic).IsSelected = true;

            // The old standard and both formula details belonged to the previous platform, so they
            // are cleared before the list is rebuilt.
            resetPBBFSel();
            LoadPlatformPBBFs(PlatNo);
        }

        private void LoadPlatformPBBFs(string platNo)
        {
            // The list is rebuilt from scratch, so standards from platforms chosen earlier do not
            // pile up. If several entries share this platform number, their collections are joined
            // in list order.
            listPBBF = new List<PBBF>();
            foreach (PlatformPBBF item in listPlatformPBBF)
            {
                if (item.PlatFormNo != platNo)
                    continue;
                listPBBF.AddRange(item.PBBFCollection);
            }
            LoadPlatformPBBFs();
        }

        public virtual void LoadPlatformPBBFs()
        {
            List<PBBF> PBBFCollection = listPBBF;
            if (searchPlatform.Text.Trim() != "")
            {
                // This is a case-sensitive, culture-sensitive substring match. For example, the
                // text "安装" keeps any standard whose name contains it anywhere.
                PBBFCollection = PBBFCollection.Where(p => p.PBBFName.IndexOf(searchPlatform.Text.Trim()) >= 0).ToList();
            }

            // The old buttons are removed before either branch runs, so an empty result never
            // leaves stale buttons on screen.
            flowPBBF.Controls.Clear();
            if (PBBFCollection.Count == 0)
            {
                flowPBBF.Visible = false;
                ctrNoResult1.Visible = true;
                // The notice says whether the search matched nothing or the platform has no
                // standards at all.
                if (searchPlatform.Text.Trim() != "")
                {
                    ctrNoResult1.lblNotice.Text = "没有检测标准\"" + searchPlatform.Text.Trim() + "\"";
                }
                else
                {
                    ctrNoResult1.lblNotice.Text = "该投标文件类型下无检测标准";
                }
            }
            else
            {
                flowPBBF.Visible = true;
                ctrNoResult1.Visible = false;
                foreach (PBBF item in PBBFCollection)
                {
                    // Each button is half the panel width minus 30 pixels, which lays them out two
                    // per row. For example, a width of 600 gives 270-pixel buttons.
                    Size size = new Size((flowPBBF.Width / 2) - 30, ButtonHeight);

                    SelectButtonControl btn = new SelectButtonControl();
                    btn.Name = "btn_" + item.PBBFNo;
                    btn.Text = item.PBBFName;
                    btn.Size = size;
                    // The Tag carries the PBBF object itself, and PBBF_SelectHandler reads it back
                    // from there.
                    btn.Tag = item;
                    btn.SelectHandler += new EventHandler(PBBF_SelectHandler);
                    flowPBBF.Controls.Add(btn);
                }
            }
        }
        /// <summary>
        /// Puts the standard panel into its empty, prompting state and marks the hand-select tab
        /// with a blue fill and white text.
        /// </summary>
        private void setDefault()
        {
            flowPBBF.Visible = false;
            ctrNoResult1.Visible = true;
            ctrNoResult1.lblNotice.Text = "请选择检测标准,或点击【手动选择检测资质条件】按钮";
            tabItemHandSelect.PressColor = Color.FromArgb(13, 94, 250);
            tabItemHandSelect.ForeColor = Color.White;
        }
        public virtual void PBBF_SelectHandler(object sender, EventArgs e)
        {
            PBBF PBBFform = (sender as dynamic).Tag;

            // btnNextHandSel_Click validates this field, and the formula dialogs receive it.
            SelPBBFform = PBBFform;

            foreach (var item in flowPBBF.Controls)
            {
                if (item is SelectButtonControl || item is SelectLabelControl)
                {
                    (item as dynamic).IsSelected = false;
                }
                else if (item is CtrTipPanel)
                {
                    (item as dynamic).IsSelected = false;
                }
            }
            (sender as dynamic).IsSelected = true;
        }
        private void resetPBBFSel()
        {
            // Clearing the standard along with both formula details means the dialogs opened
            // afterwards start without any earlier detail.
            SelPBBFform = null;
            foreach (var item in flowPBBF.Controls)
            {
                if (item is SelectButtonControl || item is SelectLabelControl)
                {
                    (item as dynamic).IsSelected = false;
                }
                else if (item is CtrTipPanel)
                {
                    (item as dynamic).IsSelected = false;
                }
            }
            SelPBBFDetail_JZZ = null;
            SelPBBFDetail_KF = null;
        }
        private void searchPlatform_SearchClick(object sender, EventArgs e)
        {
            // Filters the current listPBBF again without reloading the platform list, so the
            // search only applies within the chosen platform.
            LoadPlatformPBBFs();
        }
        /// <summary>
        /// Switches between the selection view and the scoring panel, so that exactly one of the
        /// two is visible.
        /// </summary>
        private void IfShowPBBFSelect(bool IsShow)
        {
            if (IsShow)
            {
                tabControlSelectTypeMain.Visible = true;
                tabBarGetPBBFSelect.Visible = true;
                pnlMNCalScore.Visible = false;
            }
            else
            {
                tabControlSelectTypeMain.Visible = false;
                tabBarGetPBBFSelect.Visible = false;
                pnlMNCalScore.Visible = true;
            }
            // Called with null arguments to redo the scoring panel's layout after its visibility
            // changes.
            pnlMNCalScore_SizeChanged(null, null);
        }

        /// <summary>
        /// The hand-selection path needs both a platform name and a named standard before it moves
        /// on.
        /// </summary>
        private void btnNextHandSel_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(PlatFormName))
            {
                MsgBox.ShowError("您未选择检测平台，请先去选择检测平台。");
                return;
            }
            if (SelPBBFform == null || string.IsNullOrEmpty(SelPBBFform.PBBFName))
            {
                MsgBox.ShowError("您未选择检测标准，请先去选择一个检测标准。");
                return;
            }
            IfShowPBBFSelect(false);
            IsHandSel = true;
            LoadPBBFDetail();
            SetGridList();
        }
        /// <summary>
        /// The file path only requires that strTempPathAll is non-empty.
        /// </summary>
        private void btnNextFromFile_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(strTempPathAll))
            {
                MsgBox.ShowError("您没有选择评标办法，请先去上传评标办法。");
                return;
            }
            IfShowPBBFSelect(false);
            IsHandSel = false;
            LoadPBBFDetail();
            SetGridList();
        }

        /// <summary>
        /// Hand selection shows the platform and the standard. The file path shows the area when
        /// one is known and otherwise hides the platform label and its icon. It then refreshes both
        /// formula descriptions and calls AutoSetParams.
        /// </summary>
        public virtual void LoadPBBFDetail()
        {
            if (IsHandSel == true)
            {
                lblPlatOrZBFile.Text = "检测平台：" + PlatFormName;
                lblPBBFOrKZJ.Text = "检测标准：" + SelPBBFform.PBBFName;
                pic1.Visible = true;
                lblPlatOrZBFile.Visible = true;
            }
            else
            {
                if (!string.IsNullOrEmpty(Area))
                {
                    lblPlatOrZBFile.Text = "评标办法所属地区：" + Area;
                    pic1.Visible = true;
                    lblPlatOrZBFile.Visible = true;
                }
                else
                {
                    lblPlatOrZBFile.Text = "检测平台：";
                    pic1.Visible = false;
                    lblPlatOrZBFile.Visible = false;
                }
                lblPBBFOrKZJ.Text = "检测标准：" + SelPBBFform.PBBFName;
                ShowDescribe(1);
                ShowDescribe(2);
                AutoSetParams();
            }
            // The tooltips are set after both branches, so they always reflect the label text that
            // was just chosen.
            dSkinToolTip.SetToolTip(lblPlatOrZBFile,
             ComFunction.CutToolTip(lblPlatOrZBFile.Text));
            dSkinToolTip.SetToolTip(lblPBBFOrKZJ,
                ComFunction.CutToolTip(lblPBBFOrKZJ.Text));
        }
        private void btnResetPBBF_Click(object sender, EventArgs e)
        {
            // Answering no leaves every field and control unchanged.
            if (!MsgBox.ShowQuestionYesNo("您现在正在做计分，重选评标办法后现有计分信息会全部置空，需要手机录入，您确定要去重新选择评标办法吗？"))
            {
                return;
            }
            // The labels, selection, file controls, detail panels and score rows are emptied
            // first. RefreshGridData then runs so the grid matches the cleared table, and only
            // after that does the selection view return.
            lblPlatOrZBFile.Text = lblPBBFOrKZJ.Text = "";
            resetPBBFSel();
            ResetZBFileControls();
            ResetKZJFileControls();
            pnlJZZGSDetail.Controls.Clear();
            pnlKFGSDetail.Controls.Clear();
            dtScoreList.Rows.Clear();
            txtMaxScore.Text = "";//清空手填限制的最高分
            RefreshGridData();
            IfShowPBBFSelect(true);
        }

        private void btnSelJZZGS_Click(object sender, EventArgs e)
        {
            PBBFGSSelect winSelCJZGS;
            // Looks up an area-specific dialog type through a path built from SoftWareArea. When
            // nothing is registered there, the base PBBFGSSelect is used.
            Type t = TBContext.Instance.GetExtType(@"\ZtbForm\" + BasicDB.Instance.SoftWareArea + ".PBBFGSSelect");
            if (t == null)
            {
                winSelCJZGS = new PBBFGSSelect();
            }
            else
            {
                winSelCJZGS = Activator.CreateInstance(t) as PBBFGSSelect;
            }
            winSelCJZGS.TBContext = TBContext;
            winSelCJZGS.Title = "设置建筑资格公式";
            winSelCJZGS.SelPBBFform = this.SelPBBFform;
            winSelCJZGS.frmHomeBase = this.frmHomeBase;
            // An existing detail is passed in so the dialog opens with the earlier choices.
            if (SelPBBFDetail_JZZ != null)
            {
                winSelCJZGS.SelPBBFDetail = SelPBBFDetail_JZZ;
            }
            winSelCJZGS.StartPosition = FormStartPosition.CenterScreen;
            // Only a Yes result stores the dialog's detail and redraws description 1. Any other
            // result discards the edits.
            if (winSelCJZGS.ShowDialog() == DialogResult.Yes)
            {
                this.SelPBBFDetail_JZZ = winSelCJZGS.SelPBBFDetail;
                ShowDescribe(1);
            }
        }
        /// <summary>
        /// Works the same way as btnSelJZZGS_Click, but fills the SelPBBFDetail_KF slot and redraws
        /// description 2 instead.
        /// </summary>
        private void btnSelKFGS_Click(object sender, EventArgs e)
        {
            PBBFGSSelect winSelCJZGS;
            Type t = TBContext.Instance.GetExtType(@"\ZtbForm\" + BasicDB.Instance.SoftWareArea + ".PBBFGSSelect");
            if (t == null)
            {
                winSelCJZGS = new PBBFGSSelect();
            }
            else
            {
                winSelCJZGS = Activator.CreateInstance(t) as PBBFGSSelect;
            }
            winSelCJZGS.TBContext = TBContext;
            winSelCJZGS.Title = "设置项目经理业绩条件";
            winSelCJZGS.SelPBBFform = this.SelPBBFform;
            winSelCJZGS.frmHomeBase = this.frmHomeBase;
            if (SelPBBFDetail_KF != null)
            {
                winSelCJZGS.SelPBBFDetail = SelPBBFDetail_KF;
            }
            winSelCJZGS.StartPosition = FormStartPosition.CenterScreen;
            if (winSelCJZGS.ShowDialog() == DialogResult.Yes)
            {
                this.SelPBBFDetail_KF = winSelCJZGS.SelPBBFDetail;
                ShowDescribe(2);
            }
        }
    }
}
