/*
 * Lets the user pick one bid archive and one or more technical PDF files, then opens a
 * CheckTechForm review over them. The two pick buttons fill disabled text boxes and the
 * selectFiles array. btnCheck_Click validates these and extracts the archive through
 * TBContext.CheckBSManage.SeparateZB. It then requires the scoring archive inside it, checks the
 * user's entitlement for one purchase type, and shows the review modally. SetBtnView locks the
 * check button while this runs. Load shows the home mask layer and FormClosing hides it, so the
 * two stay paired.
 */
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using TorveRex.UI.TechCheck;
using AlvorioWinLib.Common;
using AlvorioWinLib.Common.BaseForm;
using AlvorioWinLib.Common.Entity;
using System;
using System.Windows.Forms;

namespace TorveRex.Pro.ProForm.TechCheck
{
    public partial class TechSelectForm : BaseForm
    {
        public TechSelectForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Holds the full paths from the last confirmed multi-select in btnSelectTech_Click; it
        /// stays null until that dialog has been confirmed once.
        /// </summary>
        public string[] selectFiles { get; set; }

        private void TechSelectForm_Load(object sender, EventArgs e)
        {
            frmHomeBase.ShowMaskLayer();
            // The hint lists the same archive filter that the bid-file dialog uses, so it matches
            // what that dialog accepts.
            txtSelectZB.WateText = "支持格式(*rar、*zip等压缩包)：" + BasicDB.Instance.GetAllFileFilter(new string[] { BasicDB.ArchivesType, BasicDB.ArchivesTypeOld }, true, "") + "。";
            txtSelectTech.WateText = "请选择投标人经确认的技术文件(可多选)：";
        }

        private void btnSelectZB_Click(object sender, EventArgs e)
        {
            OpenFileDialogEx openFileDialog = new OpenFileDialogEx();
            openFileDialog.Title = "请选择要评审的标书文件(单选)";
            openFileDialog.Filter = "标书文件" + BasicDB.Instance.GetAllFileFilter(new string[] { BasicDB.ArchivesType, BasicDB.ArchivesTypeOld }, true, "");
            openFileDialog.FileName = "";
            // Returning on cancel keeps the previous choice in the box; the tooltip carries the
            // full path.
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            txtSelectZB.Text = openFileDialog.FileName;
            dSkinToolTip.SetToolTip(txtSelectZB, openFileDialog.FileName);
        }

        private void btnSelectTech_Click(object sender, EventArgs e)
        {
            OpenFileDialogEx openFileDialog = new OpenFileDialogEx();
            openFileDialog.Multiselect = true;
            openFileDialog.Title = "请选择投标人经确认的技术文件（pdf或pdfx格式）";
            openFileDialog.Filter = "技术标文件|*.pdf;*.pdfx |所有文件|*.*";
            openFileDialog.FileName = "";
            if (openFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            selectFiles = openFileDialog.FileNames;
            // For a.pdf and b.pdf this builds "a.pdf;b.pdf;". The box shows "a.pdf;b.pdf" after
            // TrimEnd, while the tooltip keeps the trailing semicolon.
            string paths = "";
            foreach (string name in openFileDialog.FileNames)
            {
                paths += name + ";";
            }
            txtSelectTech.Text = paths.TrimEnd(';');
            dSkinToolTip.SetToolTip(txtSelectTech, paths);
        }

        private void btnCheck_Click(object sender, EventArgs e)
        {
            // Disabling first blocks a second click while validation and extraction run; each
            // early return below re-enables the button.
            SetBtnView(false);
            if (!System.IO.File.Exists(txtSelectZB.Text))
            {
                MsgBox.ShowInformation("请重新选择正确的标书文件！");
                SetBtnView(true);
                return;
            }
            else if (string.IsNullOrEmpty(txtSelectTech.Text))
            {
                MsgBox.ShowInformation("请选择技术文件！");
                SetBtnView(true);
                return;
            }
            string filePath = txtSelectZB.Text;
            // In this form the text box is filled only together with selectFiles, so the non-empty
            // text check above means this array holds the chosen files.
            string[] files = selectFiles;
            int errorCount = 0;
            foreach (var file in files)
            {
                if (!System.IO.File.Exists(file))
                {
                    MsgBox.ShowInformation("请重新选择正确的技术文件！");
                    SetBtnView(true);
                    return;
                }
                if (file.ToLower().EndsWith(".pdf") || file.ToLower().EndsWith(".pdfx"))
                {
                    errorCount++;
                }
            }
            foreach (var item in files)
            {
                // This runs only after every file has passed the existence check; a single open
                // file aborts the whole review.
                if (ComFunction.IsFileOpen(item))
                {
                    MsgBox.ShowInformation("文件已经打开，请关闭后重新选择！");
                    SetBtnView(true);
                    return;
                }
            }
            ZBFileInfo fileinfo;
            try
            {
                // fileinfo is assigned only when SeparateZB succeeds; on any exception the method
                // returns before reading it.
                TBContext.CheckBSManage.SeparateZB(filePath, out fileinfo);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("投标/响应文件解密失败.", ex);
                MsgBox.ShowError("对不起,标书文件解密出错,请更换标书重新评审");
                SetBtnView(true);
                return;
            }
            // The scoring archive must sit directly in the extracted temp folder; without it the
            // review form is not opened.
            string anbiaoFormatPath = fileinfo.TmpPath + @"\01_ab.zip";
            if (!System.IO.File.Exists(anbiaoFormatPath))
            {
                MsgBox.ShowInformation("找不到关键文件(评分办法)!");
                SetBtnView(true);
                return;
            }
            // Only the VipWithPaperless purchase type gets the per-section user check, which needs
            // this form's Owner to be an EpHomeBase.
            if (BasicDB.Instance.Vip_BuyType.Equals(BasicDB.ProVipBuyType.VipWithPaperless))
            {
                LoginParams viParams = new LoginParams();
                viParams.BiaoDuanBM = fileinfo.BiaoDuanBM;
                viParams.BiaoDuanName = fileinfo.BiaoDuanMC;
                viParams.EffectiveType = "专业版";
                var res = ((EpHomeBase)this.Owner).CheckUserType(viParams);
                viParams.ApplicationGuid = ModuleHelper.GetApplicationGuid("客户端2.0_投标版");
                if (!res)
                {
                    SetBtnView(true);
                    return;
                }
            }

            // The review receives the technical files and the scoring archive path, not the bid
            // archive; ShowDialog blocks until it closes, and then the button is restored.
            var form = new CheckTechForm
            {
                TBContext = TBContext,
                TipContent = "您正在评审的商务文件为：",
                filePath = files,
                anbiaoFormatPath = anbiaoFormatPath,
                EnableOptimize = true,
            };
            form.ShowDialog();
            SetBtnView(true);
        }
        delegate void SetBtnViewCallBack(bool enable);
        /// <summary>
        /// Off the UI thread it loops until the button's handle exists, returning if the button is
        /// being disposed, then re-enters itself on the UI thread through Invoke; on the UI thread
        /// it sets the caption and the enabled state together.
        /// </summary>
        private void SetBtnView(bool enable)
        {
            if (btnCheck.InvokeRequired)
            {
                while (!btnCheck.IsHandleCreated)
                {
                    if (btnCheck.Disposing || btnCheck.IsDisposed)
                        return;
                }
                SetBtnViewCallBack d = new SetBtnViewCallBack(SetBtnView);
                this.Invoke(d, new object[] { enable });
            }
            else
            {
                btnCheck.Text = enable ? "开始评审" : "评审中...";
                btnCheck.Enabled = enable;
            }
        }

        private void TechSelectForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Undoes the ShowMaskLayer call made in Load.
            frmHomeBase.HideMaskLayer();
        }
    }
}
