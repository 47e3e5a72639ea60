/*
 * Adjusts the inherited PDF viewer form: it places the batch-sign and smart-sign buttons, the help
 * link and the prompt label from flags in TBContext.BasicDB, and chooses the PDF path the viewer
 * reports. SetControlView and ChangeBtnShow both move btnSmartSign and btnBatchSign, so whichever
 * runs later decides where they end up. GetPDFPath uses IsQianZhang to choose between the signed
 * output name and filePath.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Helper;
using TorveRex.AlvorioControls;
using TorveRex.UI.GenBiaoShu;
using System;
using System.Data;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace TorveRex.UI.lorvenia
{
    /// <summary>
    /// Zaltadex variant of the PDF viewer; it changes only button layout, the help link and which
    /// file path is shown.
    /// </summary>
    public class SignfrmViewPDF : GenBiaoShu.SignfrmViewPDF
    {
        public SignfrmViewPDF(DataView dv, Bizlogic.@global.TBContext TBContext) : base(dv, TBContext) { }

        protected override void SetControlView()
        {
            //江苏客户经理获取
            if (TBContext.BasicDB.IfShowCustomerPM)
            {
                lblCAhelp.Text = "遇到问题？获取您的专属客户经理";
            }
            // The button panel shows when batch signing is not turned off ("0") or smart signing
            // is offered. The steps below then decide which button sits in it.
            if (TBContext.BasicDB.IsSupportBatchSign != "0" || IsShowSmartSign)
            {
                panBtnBase.Visible = true;
            }

            if (!IsShowSmartSign)
            {
                btnSmartSign.Visible = false;
            }
            //0单双章都有  1单章  2 双章
            if (TBContext.BasicDB.SmartSignType == "0")
            {
                // SmartSignType "0" keeps only the batch button, at 156x30 and (52,11). Any other
                // value hides the batch button and moves the smart button into that same slot. In
                // that case the smart button keeps the visibility set just above, so with
                // IsShowSmartSign false neither button shows.
                btnSmartSign.Visible = false;
                btnBatchSign.Size = new System.Drawing.Size(156, 30);
                btnBatchSign.Location = new System.Drawing.Point(52, 11);
            }
            else
            {
                btnBatchSign.Visible = false;
                btnSmartSign.Size = new System.Drawing.Size(156, 30);
                btnSmartSign.Location = new System.Drawing.Point(52, 11);
            }
            //遇到问题链接判断 1隐藏2显示
            if (TBContext.BasicDB.T_SHOW_QUrl == "1")
            {
                // This runs after the customer-manager text is set, so "1" hides the link whatever
                // text it has.
                lblCAhelp.Visible = false;
            }
        }
        public override void ChangeBtnShow()
        {
            if (!string.IsNullOrEmpty(TBContext.BasicDB.PreSmartSignType) && TBContext.BasicDB.PreSmartSignType != "0" && !IsFloatClick)
            {
                var childAppInfoEntity = ModuleHelper.GetChildAppState("ZZ_001_BASIC_12", TBContext, "ZZ_001_BASIC");
                btnSmartSign.TextInnerPadding = new Padding(13, 6, 41, 5);
                btnSmartSign.AutoSize = false;
                btnSmartSign.ImageAlign = ContentAlignment.MiddleRight;
                btnSmartSign.ImageOffset = new Point(-8, 0);
                // A paid child-app state gets the vip badge, width 120 and x 23. Any other state
                // gets the beta badge and x 39, and keeps the current width.
                btnSmartSign.Image = childAppInfoEntity.ChildAppState == ModuleHelper.ChildAppState.付费态 ? IxriRen.Properties.Resources.vip : IxriRen.Properties.Resources.beta;
                if (childAppInfoEntity.ChildAppState == ModuleHelper.ChildAppState.付费态)
                {
                    btnSmartSign.Width = 120;
                    btnSmartSign.Location = new Point(23, 11);
                }
                else
                {
                    btnSmartSign.Location = new Point(39, 11);
                }

                lblSmartSign.Visible = true;
                btnBatchSign.Visible = true;
                lblCAhelp.Location = new Point(lblInfo.Location.X - lblCAhelp.Width - 15, lblSmartSign.Location.Y);
                // This uses integer division. With lblSmartSign at x 100 and width 80 (right edge
                // 180) and the link at x 480, the gap is 300 and a third of it is 100. A prompt 90
                // wide then goes to x 280. A prompt 120 wide goes 20 px left of the link instead.
                if ((lblCAhelp.Location.X - (lblSmartSign.Location.X + lblSmartSign.Width)) / 3 > lblPrompt.Width)
                {
                    lblPrompt.Location = new Point(lblSmartSign.Location.X + lblSmartSign.Width + (lblCAhelp.Location.X - (lblSmartSign.Location.X + lblSmartSign.Width)) / 3, lblSmartSign.Location.Y);
                }
                else
                {
                    lblPrompt.Location = new Point(lblCAhelp.Location.X - lblPrompt.Width - 20, lblSmartSign.Location.Y);
                }
                dSkinToolTip.SetToolTip(btnSmartSign, ComFunction.CutToolTip("智能签章为您提供一键按照章的类型进行关键词位置盖章。"));
            }
            else
            {
                lblSmartSign.Visible = false;
                btnBatchSignW.Visible = false;
                btnBatchSign.Visible = true;
            }
        }

        public override string GetPDFPath()
        {
#region 2019-11-05参考陕西的做法,客户反馈签章后点开临时文件，点开后显示未签字盖章的
            // For signed files under PdfOpenType "134", "_res" is inserted before a trailing
            // ".pdf", so "a\b.pdf" becomes "a\b_res.pdf". The match is case-sensitive, so a name
            // ending in ".PDF" comes back unchanged.
            if (IsQianZhang && TBContext.BasicDB.PdfOpenType == "134")
            {
                string sDir = @"(.+)(\.pdf)$";
                string sRpl = "$1_res$2";
                return Regex.Replace(basePdf1.strNewFileName, sDir, sRpl);
            }
#endregion
            // In other cases, signed files report strNewFileName. Unsigned files report filePath
            // when it is non-empty and strNewFileName when it is not.
            if (IsQianZhang)
            {
                return basePdf1.strNewFileName;
            }
            else if (!string.IsNullOrEmpty(filePath))
            {
                return filePath;
            }
            return basePdf1.strNewFileName;
        }

        
    }
}
