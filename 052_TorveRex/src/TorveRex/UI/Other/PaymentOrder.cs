/*
 * Manages the payment-order guarantee step for the current project. The user picks a payment-order
 * type from generated radio buttons, imports a PDF or Word file that ends up as a PDF named after
 * the form's Text under TBContext.PaymentOrderPath, and for one type fills a key/value grid backed
 * by project extension info. ShowLoad builds the radio buttons first, because GetTip reads the
 * checked one and then sets the tip text and the left/right panel layout. Importing or deleting
 * the file, switching type by hand, or saving changed grid values calls DeleteGenInfo to drop
 * earlier generated results. OnPrepareClose stores or clears the grid and records the chosen type
 * and index, OnCheckState blocks the next step until the PDF exists and the required keys have
 * values, and BtnGetBaoHan_Click fills grid values from a remote guarantee service.
 */
using DSkin;
using DSkin.Controls;
using DSkin.DirectUI;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Component;
using TorveRex.Bizlogic.Config;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Facade;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Helpers;
using TorveRex.Bizlogic.Service;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using AlvorioWinLib.Common;
using System.Windows.Forms;
namespace TorveRex.UI.Other
{
    /// <summary>
    /// 付款单
    /// </summary>
    [TBUI("-210")]
    public class PaymentOrder : BaseForm
    {
        /// <summary>
        /// Empty until ShowLoad sets it to TBContext.PaymentOrderPath plus the form Text plus
        /// ".pdf". Import, delete, OnCheckState and the viewer all use this path.
        /// </summary>
        protected string pdfSavePath = "";
        protected Label lblTips = new Label();//用于显示提示语信息
        /// <summary>
        /// Index of the checked radio button, which is also its position in RadioPanel.Controls. It
        /// is read back from and saved as the "PayOrderTag" project value.
        /// </summary>
        protected int payOrderTag;//付款单类型id
        /// <summary>
        /// Text of the checked radio button. It is compared with the ConstLibrary payment-order
        /// constants in GetTip, OnPrepareClose and OnCheckState.
        /// </summary>
        protected string payOrderType = "";//付款单类型名称
        /// <summary>
        /// Used only to run the import file dialog through OpenFileDialogMock. The ICommonable
        /// constructor replaces this default.
        /// </summary>
        protected ICommonable _common = new BaseForm();
        private Service_BaoHan service_Baohan = new Service_BaoHan();

        private System.ComponentModel.IContainer components = null;
        private OpenFileDialog openFileDialog;
        private DSkinFlowLayoutPanel flowPanelTop;
        private DSkinPanel panelMid;
        protected DSkinPanel pnlNoFile;
        private DSkinLabel picInfo;
        private DSkinPictureBox picBox;
        private DSkinPanel panelMidright;
        private DSkinPanel panelMidleft;
        protected BlueButton btnImport;
        protected FileShowCtl fileShowCtl;
        protected NormalDataGridView dgvInfo;
        private DSkin.Controls.ControlHost controlHost;
        private DataGridViewTextBoxColumn key;
        private DataGridViewTextBoxColumn value;
        private WhiteBlueButton btnDelete;
        protected BlueButton btnGetBaoHan;
        private DSkinFlowLayoutPanel RadioPanel;
        private bool isSettingDefaultRadio;//设置默认单选项时不取消文件生成结果

        /// <summary>
        /// Parameterless constructor; _common keeps its default BaseForm.
        /// </summary>
        public PaymentOrder()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Lets the caller supply the object that runs the file dialog.
        /// </summary>
        public PaymentOrder(ICommonable common)
        {
            InitializeComponent();
            _common = common;
        }

        public override void ShowLoad()
        {
            // In design mode or while IsOnGen is set, nothing is built, so the radio panel, grid
            // and viewer stay empty.
            if (DesignMode || IsOnGen)
            {
                return;
            }
            //显示付款单类型按钮
            ShowRadioButton();
            // Must follow ShowRadioButton, since GetTip needs a checked radio button to pick the
            // tip and layout.
            ShowWarningTip();
            //加载申报信息
            InitGridData();

            //根据是否有文件显示控件以及赋值
            pdfSavePath = TBContext.PaymentOrderPath + Text + ".pdf";
            // The file's presence decides whether the placeholder panel or the PDF viewer is
            // shown.
            var has = File.Exists(pdfSavePath);
            SetPanelView(has);
            if (has)
            {
                fileShowCtl.ShowFile(pdfSavePath, false, "");
            }
        }

        /// <summary>
        /// 导入
        /// </summary>
        protected virtual void btnImport_Click(object sender, EventArgs e)
        {
            var dlg = new OpenFileDialogEx();
            dlg.Filter = "PDF文件|*.pdf|WORD文档|*.doc;*.wps;*.docx|JPEG|*.jpg|PNG|*.png";
            // The dialog is shown through _common; an empty FileName ends the import with nothing
            // changed.
            dlg = _common.OpenFileDialogMock(dlg);
            if (dlg.FileName == "")
            {
                return;
            }
            // Each return path below closes the progress bar and hides the overlay before leaving.
            ShowOpaqueLayer(mainPanel, 125, true);
            // 进度条初始化
            TBContext.FireInitProcessBar("文件导入", 0, 100, ProcessEventArgs.SowType.Percentage);
            TBContext.FireDoProcess("正在转换文件格式", 50);
            // Lowercased so that ".DOCX" or ".PDF" match the branches below.
            var extension = Path.GetExtension(dlg.FileName).ToLower();
            string savePath = TBContext.TemplateTmpPath + Text + ".pdf";
            // savePath is a staging file in the template temp folder. The final copy to
            // pdfSavePath happens only after conversion or copying into savePath has finished.
            Bizlogic.Common.FileOpi.Delete(savePath);//先删除模板临时文件夹的付款单.pdf
            if (extension == ".doc" || extension == ".docx" || extension == ".wps")
            {
                // The Word file is first copied under a new GUID name with its own extension, and
                // that copy is converted into savePath. A non-empty return string counts as
                // failure, and the import stops with pdfSavePath untouched.
                var wordPath = TBContext.TemplateTmpPath + Guid.NewGuid().ToString() + extension;
                TBContext.FileOpi.Copy(dlg.FileName, wordPath, true);
                string str = new ZtbFileExternalProxy().ConvertFile2PDF(wordPath, savePath, true, true);
                if (!string.IsNullOrEmpty(str))
                {
                    TBContext.FireProcessEnd();
                    HideOpaqueLayer();
                    return;
                }
            }
            else if (extension == ".pdf")
            {
                // A PDF needs no conversion and is copied straight into the staging path.
                TBContext.FileOpi.Copy(dlg.FileName, savePath, false);
            }
            else
            {
                AlvorioWinLib.Common.MsgBox.ShowWarning("文件错误，请上传WORD、PDF、JPG、PNG格式的文件");//其他类型的格式不转换
                TBContext.FireProcessEnd();
                HideOpaqueLayer();
                return;
            }

            // Overwrites any earlier payment-order PDF, shows it, switches the button text to
            // "重新导入", and then invalidates generated results.
            TBContext.FileOpi.Copy(savePath, pdfSavePath, true);
            fileShowCtl.ShowFile(pdfSavePath, false, "");
            SetPanelView(true);

            //取消文件生成结果
            TBContext.ProjectFileInfo.DeleteGenInfo();

            TBContext.FireProcessEnd();
            HideOpaqueLayer();
        }

        /// <summary>
        /// 删除
        /// </summary>
        protected virtual void btnDelete_Click(object sender, EventArgs e)
        {
            // With no stored file there is nothing to delete, so no confirmation is asked.
            if (!File.Exists(pdfSavePath))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("文件不存在");
                return;
            }
            if (!AlvorioWinLib.Common.MsgBox.ShowQuestionYesNo("是否确认删除？"))
            {
                return;
            }

            // After the file is removed, generated results are dropped and SetPanelView(false)
            // brings back the placeholder and the "导入" caption.
            Bizlogic.Common.FileOpi.Delete(pdfSavePath);

            //取消文件生成结果
            TBContext.ProjectFileInfo.DeleteGenInfo();
            SetPanelView(false);
        }

        /// <summary>
        /// 保存
        /// </summary>
        protected virtual void Save()
        {
            // Set when any grid value differs from its stored value. For example, if two rows are
            // stored and only one was edited, both are saved but DeleteGenInfo runs only once,
            // after the loop.
            bool flag = false;
            // Commits the cell being edited so its text is in the DataTable before the rows are
            // read.
            dgvInfo.EndEdit();
            foreach (DataRow dRow in (dgvInfo.DataSource as DataTable).Rows)
            {
                if (TBContext.ProjectFileInfo.GetProjectInforEx(dRow["key"].ToString()) != dRow["value"].ToString())
                {
                    flag = true;
                }
                // Every row is written back, changed or not.
                TBContext.ProjectFileInfo.SaveProjectExInfor(dRow["key"].ToString(), dRow["value"].ToString());
            }
            if (flag)
            {
                //取消文件生成结果
                TBContext.ProjectFileInfo.DeleteGenInfo();
            }
        }

        /// <summary>
        /// 清空数据库
        /// </summary>
        protected virtual void Delete()
        {
            // Runs one delete per grid row against T_PROJECTEX, matching GCBH with the literal
            // text @gcbh followed by the row key. Single quotes in the key are doubled, so a key
            // a'b becomes a''b inside the SQL string. The grid rows themselves are left in place.
            dgvInfo.EndEdit();
            foreach (DataRow dr in (dgvInfo.DataSource as DataTable).Rows)
            {
                TBContext.ProjectFileInfo.ExecuteNonQuery("delete from T_PROJECTEX  where GCBH='@gcbh" + dr["key"].ToString().Replace("'", "''") + "'");
            }

        }

        /// <summary>
        /// 加载 付款条件列表
        /// </summary>
        protected virtual void InitGridData()
        {
            // Builds a two-column key/value table and binds it to dgvInfo. Keys come from
            // PaymentConfig when it has entries, otherwise from GlobalVariable.PaymentOrderKey,
            // and each value is the stored project value for that key.
            DataTable dt = new DataTable();
            dt.Columns.Add(new DataColumn("key", typeof(string)));
            dt.Columns.Add(new DataColumn("value", typeof(string)));
            //优先取塔帽模板中付款条件信息，若无则取系统中配置的Key
            if (TBContext.ProjectFileInfo.PaymentConfig.Count > 0)
            {
                foreach (Dictionary<string, string> dict in TBContext.ProjectFileInfo.PaymentConfig)
                {
                    foreach (var dic in dict)
                    {
                        DataRow dr = dt.NewRow();
                        // "@" is stripped from configured keys, so "@X" shows and is looked up as
                        // "X"; Save and OnCheckState use the same stripped key.
                        dr["key"] = dic.Key.Replace("@", "");

                        dr["value"] = TBContext.ProjectFileInfo.GetProjectInforEx(dic.Key.Replace("@", ""));
                        dt.Rows.Add(dr);
                    }
                }
            }
            else
            {
                foreach (var item in GlobalVariable.PaymentOrderKey)
                {
                    DataRow dr = dt.NewRow();
                    dr["key"] = item.Key;
                    dr["value"] = TBContext.ProjectFileInfo.GetProjectInforEx(item.Key);
                    dt.Rows.Add(dr);
                }
            }

            dgvInfo.DataSource = dt;
            // Tints only the value column. The key column is read-only in the designer layout, so
            // the tint marks the cells a user can edit.
            for (int i = 0; i < dgvInfo.Rows.Count; i++)
            {
                dgvInfo.Rows[i].Cells[1].Style.BackColor = ColorTranslator.FromHtml("#FFF0E1");
            }

        }

        /// <summary>
        /// 显示提示语
        /// </summary>
        public void ShowWarningTip()
        {
            // GetTip also sets the middle panels' layout for the current type.
            string tip = GetTip();

            lblTips.Text = tip;
            lblTips.Font = new Font("宋体", 20F, FontStyle.Bold, GraphicsUnit.Point, 134);
            lblTips.ForeColor = Color.FromArgb(255, 0, 0);   // #FFFF0000     255, 0, 0       
            lblTips.BackColor = ColorTranslator.FromHtml("#FFFFFF");
            lblTips.Margin = new Padding(0, 4, 5, 0);
            lblTips.AutoSize = true;

            // The tooltip is given the tip text current at this call.
            var toolTip1 = new ToolTip();  //添加悬浮事件，显示文字框大小
            toolTip1.SetToolTip(lblTips, tip);
            // Added after the three buttons, so the tip appears to their right in the flow panel.
            flowPanelTop.Controls.Add(lblTips);   //添加到页面顶端
        }
        /// <summary>
        /// 显示选择付款条件
        /// </summary>
        public virtual void ShowRadioButton()
        {
            // Types are separated by ';'. When the BASECOMPANY type is missing, it is appended
            // last; for example "A;B" gives A, B, then that constant.
            string[] strList = TBContext.BasicDB.PaymentType.Split(';'); //获取付款条件类型
            //判断是业主办保函还是我公司办保函，如果没有该类型，则所有类型的选择列表都加一个（我公司办保函）
            if (!strList.Contains(ConstLibrary.BASECOMPANY_PAYMENTORDER))
            {
                strList = new ArrayList(strList.ToList()) { ConstLibrary.BASECOMPANY_PAYMENTORDER }.ToArray(typeof(string)) as string[];//转换为数组
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < strList.Length; i++)
                {
                    sb.Append(strList[i]);
                }
            }
            //生成条件选择的控件
            for (int i = 0; i < strList.Length; i++)
            {
                DSkinRadioButton radioButton = new DSkinRadioButton();
                // Tag holds the loop index, so a button's Tag equals its position in
                // RadioPanel.Controls, and a saved PayOrderTag can index the controls directly.
                radioButton.Name = "radioButton" + i.ToString();
                radioButton.Text = strList[i];
                radioButton.Tag = i;//i为付款条件类型的id
                radioButton.CheckedChanged += new EventHandler(RadioButton_CheckedChanged);
                RadioPanel.Controls.Add(radioButton);
            }
            //设置付款条件单选栏的默认值 若数据库有值则勾选对应项，否则勾选第一项
            payOrderTag = string.IsNullOrEmpty(TBContext.ProjectFileInfo.GetProjectInforEx("PayOrderTag")) ? 0 : int.Parse(TBContext.ProjectFileInfo.GetProjectInforEx("PayOrderTag"));
            // With no stored PayOrderTag, index 0 is checked. The flag makes the CheckedChanged
            // handler refresh the tip but keep generated results during this programmatic
            // selection.
            isSettingDefaultRadio = true;
            ((DSkinRadioButton)RadioPanel.Controls[payOrderTag]).Checked = true;
            isSettingDefaultRadio = false;
        }
        /// <summary>
        /// 单选框选中事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // The tip and layout refresh before the guard, so the default selection in
            // ShowRadioButton also updates them. Only user-driven changes drop generated results.
            lblTips.Text = GetTip();//切换类型显示的提示语要更换
            if (isSettingDefaultRadio)
            {
                return;
            }
            //取消文件生成结果
            TBContext.ProjectFileInfo.DeleteGenInfo();
        }

        /// <summary>
        /// 获取警告语
        /// </summary>
        /// <returns></returns>
        protected string GetTip()
        {
            // If no button is checked, payOrderType and payOrderTag keep their previous values.
            // The BASECOMPANY case shows the right-hand grid beside the left panel; every other
            // type hides the grid and lets the left panel fill.
            GetRBType();
            switch (payOrderType)
            {
                case ConstLibrary.BASECOMPANY_PAYMENTORDER:
                    panelMidright.Visible = true;
                    panelMidleft.Dock = DockStyle.Left;
                    panelMidright.Dock = DockStyle.Fill;
                    return "请先填写右侧内容，并导入保函";
                case ConstLibrary.CONTRACTOR_PAYMENTORDER:
                    panelMidright.Visible = false;
                    panelMidleft.Dock = DockStyle.Fill;
                    return "请导入业主出具的专用保函，否则提交时将不通过";
                default:
                    panelMidright.Visible = false;
                    panelMidleft.Dock = DockStyle.Fill;
                    return "请导入由投标人申领的保函";
            }
        }

        /// <summary>
        /// 获取选中的单选框
        /// </summary>
        private void GetRBType()
        {
            // Casts every child to DSkinRadioButton, so RadioPanel must hold nothing else. The
            // first checked button wins.
            foreach (var item in RadioPanel.Controls)
            {
                DSkinRadioButton rb = (DSkinRadioButton)item;
                if (rb.Checked)
                {
                    payOrderType = rb.Text;
                    payOrderTag = int.Parse(rb.Tag.ToString());
                    return;
                }
            }
        }

        /// <summary>
        /// 进入导航前的操作
        /// </summary>
        public override bool OnPrepareClose()
        {
            // For the BASECOMPANY type the grid values are kept through Save; for any other type
            // Delete clears them. The type and index are stored either way before the base close
            // runs.
            if (payOrderType == ConstLibrary.BASECOMPANY_PAYMENTORDER)
            {
                Save();
            }
            else
            {
                Delete();
            }
            TBContext.ProjectFileInfo.SaveProjectExInfor("PayOrderType", payOrderType);
            TBContext.ProjectFileInfo.SaveProjectExInfor("PayOrderTag", payOrderTag.ToString());
            return base.OnPrepareClose();
        }

        public override bool OnCheckState()
        {
            // Without the imported PDF the step cannot be left, whatever the type.
            if (!File.Exists(pdfSavePath))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("请先导入" + payOrderType + "保函，再进入下一步！");
                return false;
            }
            // Only the BASECOMPANY type requires values. They are read back through
            // GetProjectInforEx, not from the grid, and the keys come from the same source
            // InitGridData used.
            if (payOrderType == ConstLibrary.BASECOMPANY_PAYMENTORDER)//业主出具的专用金融机构，需要填入表格
            {
                if (TBContext.ProjectFileInfo.PaymentConfig.Count > 0)//从塔帽模板配置中获取
                {
                    foreach (var dict in TBContext.ProjectFileInfo.PaymentConfig)
                    {
                        foreach (var dic in dict)
                        {
                            if (string.IsNullOrEmpty(TBContext.ProjectFileInfo.GetProjectInforEx(dic.Key.Replace("@", ""))))
                            {
                                AlvorioWinLib.Common.MsgBox.ShowInformation(GlobalVariable.BaseErrText3);
                                return false;
                            }
                        }
                    }
                }
                else //从系统中控制的KEY获取
                {
                    foreach (var dic in GlobalVariable.PaymentOrderKey)
                    {
                        if (string.IsNullOrEmpty(TBContext.ProjectFileInfo.GetProjectInforEx(dic.Key)))
                        {
                            AlvorioWinLib.Common.MsgBox.ShowInformation(GlobalVariable.BaseErrText3);
                            return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        ///退出时关闭fileShowCtl
        ///</summary>
        public override void ControlDispose()
        {
            // The open file is closed before the viewer and its host are disposed.
            fileShowCtl.CloseFile();
            fileShowCtl.Dispose();
            controlHost.Dispose();
        }

        /// <summary>
        /// 根据是否有文件显示控件以及赋值
        /// </summary>
        protected virtual void SetPanelView(bool ShowFile)
        {
            // The placeholder and viewer are always opposite. For example, ShowFile true hides
            // pnlNoFile, shows fileShowCtl and sets the caption "重新导入".
            pnlNoFile.Visible = !ShowFile;
            fileShowCtl.Visible = ShowFile;
            btnImport.Text = ShowFile ? "重新导入" : "导入";
            //判断保函服务配置是否完整，不完整就不显示按钮
            var yhSignTokenUrl = AppSetting.ConfigGetValue("CcbCaServiceUrl");
            var signAppID = AppSetting.ConfigGetValue("CcbCaServiceKey");
            var signClientID = AppSetting.ConfigGetValue("CcbCaServiceSecret");
            var contractorName = AppSetting.ConfigGetValue("CcbCaBusiName");
            var contractorJbr = AppSetting.ConfigGetValue("CcbCaPerName");
            var templateId = AppSetting.ConfigGetValue("CcbCaTemplateID");
            var img = AppSetting.ConfigGetValue("CcbCaPicturePath");
            // If any of the seven settings is empty, the get-guarantee button is hidden. This
            // method never sets it visible again.
            if (string.IsNullOrEmpty(yhSignTokenUrl) || string.IsNullOrEmpty(signAppID) || string.IsNullOrEmpty(signClientID) || string.IsNullOrEmpty(contractorName) || string.IsNullOrEmpty(contractorJbr) || string.IsNullOrEmpty(templateId) || string.IsNullOrEmpty(img))
            {
                btnGetBaoHan.Visible = false;
            }
        }
        private void panelMid_SizeChanged(object sender, EventArgs e)
        {
            // Keeps the left panel at half the middle width. For example, a width of 1021 gives
            // 510.5, which Convert.ToInt32 rounds to the even value 510.
            this.panelMidleft.Width = Convert.ToInt32(this.panelMid.Width * 0.5);
        }
        #region 获取保函
        /// <summary>
        /// 点击获取保函
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public virtual void BtnGetBaoHan_Click(object sender, EventArgs e)
        {
            string message = "";

            // Uses the same service URL setting that SetPanelView requires for the button to stay
            // visible.
            var yhSignTokenUrl = AppSetting.ConfigGetValue("CcbCaServiceUrl");
            // The certificate serial number identifies the bidder to both service calls below.
            string cert = TBContext.CAContext.GetCertSN();//证书序列号
            var gcbh = TBContext.ProjectFileInfo.CurrentProject.GCBH;
            var useZBTempCode = TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode;

            //推送单位信息
            if (!service_Baohan.pushDanWeiInfobySN(yhSignTokenUrl, cert, ref message))
            {
                if (!string.IsNullOrEmpty(message))
                {
                    TorveRex.Bizlogic.Golobal.Log.Error("推送单位信息报错：" + message);
                }
            }

            //推送保函信息，并获取保函数据
            BaoHanInfo baoHanInfo = service_Baohan.getBaoHanResultbySN(yhSignTokenUrl, cert, gcbh, useZBTempCode, ref message);
            // A failed unit-info push is only logged. A null guarantee result stops here, showing
            // message only when it is non-empty.
            if (baoHanInfo == null)
            {
                if (!string.IsNullOrEmpty(message))
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation(message);
                }
                return;
            }
            //将DGV数据与保函结果按key进行赋值
            DataTable dt = dgvInfo.DataSource as DataTable;

            //获取结果值
            Dictionary<string, string> valueDict = GlobalVariable.BaoHanResultKey;

            //json解析
            Dictionary<string, string> jsonDict = JSONHelper.DeserializeObject<Dictionary<string, string>>(JSONHelper.JsonSerializer(baoHanInfo));
            // GlobalVariable.BaoHanResultKey maps a grid key to a property name of BaoHanInfo. The
            // result is serialized and read back as a string dictionary, so a row whose key maps
            // to "P" takes the result's P value. Empty results leave the row as it was.
            foreach (DataRow dr in dt.Rows)
            {
                if (valueDict.ContainsKey(dr["key"].ToString()))
                {
                    string resultKey = GlobalVariable.BaoHanResultKey[dr["key"].ToString()];
                    string resultValue = jsonDict[resultKey];
                    if (!string.IsNullOrEmpty(resultValue))
                    {
                        // Values change only in the bound table. They reach the database when Save
                        // runs from OnPrepareClose for the BASECOMPANY type.
                        dr["value"] = resultValue;
                    }
                }
            }
            //根据结果字典值替换dgv中的值
            dgvInfo.DataSource = dt;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose rather than from a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the top button bar and a middle area. Its left half holds the type radios, the
        /// PDF viewer and the no-file placeholder; its right half holds the key/value grid, where
        /// users can edit values but cannot add or delete rows.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaymentOrder));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            this.openFileDialog = new OpenFileDialog();
            this.flowPanelTop = new DSkinFlowLayoutPanel();
            this.btnImport = new BlueButton();
            this.btnGetBaoHan = new BlueButton();
            this.btnDelete = new WhiteBlueButton();
            this.panelMid = new DSkinPanel();
            this.panelMidright = new DSkinPanel();
            this.controlHost = new DSkin.Controls.ControlHost();
            this.dgvInfo = new NormalDataGridView();
            this.key = new DataGridViewTextBoxColumn();
            this.value = new DataGridViewTextBoxColumn();
            this.panelMidleft = new DSkinPanel();
            this.RadioPanel = new DSkinFlowLayoutPanel();
            this.pnlNoFile = new DSkinPanel();
            this.picBox = new DSkinPictureBox();
            this.picInfo = new DSkinLabel();
            this.fileShowCtl = new FileShowCtl();
            this.mainPanel.SuspendLayout();
            this.flowPanelTop.SuspendLayout();
            this.panelMid.SuspendLayout();
            this.panelMidright.SuspendLayout();
            this.controlHost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvInfo)).BeginInit();
            this.panelMidleft.SuspendLayout();
            this.pnlNoFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Borders.BottomColor = Color.FromArgb(238, 238, 238);
            this.panTop.Size = new Size(1021, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = Color.White;
            this.mainPanel.Controls.Add(this.panelMid);
            this.mainPanel.Controls.Add(this.flowPanelTop);
            this.mainPanel.Size = new Size(1021, 566);
            this.mainPanel.Text = "";
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            this.openFileDialog.Filter = "PDF文件|*.pdf";
            this.openFileDialog.Multiselect = true;
            // 
            // flowPanelTop
            // 
            this.flowPanelTop.BackColor = Color.Transparent;
            this.flowPanelTop.BitmapCache = false;
            this.flowPanelTop.Borders.BottomColor = Color.FromArgb(224, 224, 224);
            this.flowPanelTop.Controls.Add(this.btnImport);
            this.flowPanelTop.Controls.Add(this.btnGetBaoHan);
            this.flowPanelTop.Controls.Add(this.btnDelete);
            this.flowPanelTop.Dock = DockStyle.Top;
            this.flowPanelTop.Location = new Point(0, 0);
            this.flowPanelTop.Margin = new Padding(0);
            this.flowPanelTop.Name = "flowPanelTop";
            this.flowPanelTop.RightBottom = ((Image)(resources.GetObject("flowPanelTop.RightBottom")));
            this.flowPanelTop.Size = new Size(1021, 50);
            this.flowPanelTop.TabIndex = 13;
            // 
            // btnImport
            // 
            this.btnImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnImport.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnImport.ButtonBorderWidth = 1;
            this.btnImport.Cursor = Cursors.Hand;
            this.btnImport.DialogResult = DialogResult.None;
            this.btnImport.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnImport.DuiBackgroundRender.Radius = 4;
            this.btnImport.DuiBackgroundRender.RenderBorders = true;
            this.btnImport.Font = new Font("宋体", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnImport.ForeColor = Color.White;
            this.btnImport.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnImport.HoverImage = null;
            this.btnImport.Location = new Point(20, 9);
            this.btnImport.Margin = new Padding(20, 9, 0, 0);
            this.btnImport.Name = "btnImport";
            this.btnImport.NormalImage = null;
            this.btnImport.PressColor = Color.FromArgb(72, 128, 255);
            this.btnImport.PressedImage = null;
            this.btnImport.Radius = 4;
            this.btnImport.ShowButtonBorder = true;
            this.btnImport.Size = new Size(118, 32);
            this.btnImport.TabIndex = 1;
            this.btnImport.Text = "导入";
            this.btnImport.TextAlign = ContentAlignment.MiddleCenter;
            this.btnImport.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnImport.TextPadding = 0;
            this.btnImport.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnImport.Click += new EventHandler(this.btnImport_Click);
            // 
            // btnGetBaoHan
            // 
            this.btnGetBaoHan.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.btnGetBaoHan.BaseColor = Color.FromArgb(46, 108, 249);
            this.btnGetBaoHan.ButtonBorderWidth = 1;
            this.btnGetBaoHan.Cursor = Cursors.Hand;
            this.btnGetBaoHan.DialogResult = DialogResult.None;
            this.btnGetBaoHan.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnGetBaoHan.DuiBackgroundRender.Radius = 4;
            this.btnGetBaoHan.DuiBackgroundRender.RenderBorders = true;
            this.btnGetBaoHan.Font = new Font("宋体", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnGetBaoHan.ForeColor = Color.White;
            this.btnGetBaoHan.HoverColor = Color.FromArgb(72, 128, 255);
            this.btnGetBaoHan.HoverImage = null;
            this.btnGetBaoHan.Location = new Point(158, 9);
            this.btnGetBaoHan.Margin = new Padding(20, 9, 0, 0);
            this.btnGetBaoHan.Name = "btnGetBaoHan";
            this.btnGetBaoHan.NormalImage = null;
            this.btnGetBaoHan.PressColor = Color.FromArgb(72, 128, 255);
            this.btnGetBaoHan.PressedImage = null;
            this.btnGetBaoHan.Radius = 4;
            this.btnGetBaoHan.ShowButtonBorder = true;
            this.btnGetBaoHan.Size = new Size(118, 32);
            this.btnGetBaoHan.TabIndex = 3;
            this.btnGetBaoHan.Text = "获取保函";
            this.btnGetBaoHan.TextAlign = ContentAlignment.MiddleCenter;
            this.btnGetBaoHan.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnGetBaoHan.TextPadding = 0;
            this.btnGetBaoHan.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnGetBaoHan.Click += new EventHandler(this.BtnGetBaoHan_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.AutoSize = false;
            this.btnDelete.ButtonBorderWidth = 1;
            this.btnDelete.Cursor = Cursors.Hand;
            this.btnDelete.DialogResult = DialogResult.None;
            this.btnDelete.DuiBackgroundRender.BorderColor = Color.FromArgb(46, 108, 249);
            this.btnDelete.DuiBackgroundRender.Radius = 4;
            this.btnDelete.DuiBackgroundRender.RenderBorders = true;
            this.btnDelete.Font = new Font("宋体", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.btnDelete.ForeColor = Color.FromArgb(46, 108, 249);
            this.btnDelete.HoverColor = Color.FromArgb(245, 248, 255);
            this.btnDelete.HoverImage = null;
            this.btnDelete.Location = new Point(286, 9);
            this.btnDelete.Margin = new Padding(10, 9, 0, 0);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.NormalImage = null;
            this.btnDelete.PressColor = Color.FromArgb(245, 248, 255);
            this.btnDelete.PressedImage = null;
            this.btnDelete.Radius = 4;
            this.btnDelete.ShowButtonBorder = true;
            this.btnDelete.Size = new Size(73, 32);
            this.btnDelete.TabIndex = 2;
            this.btnDelete.Text = "删除";
            this.btnDelete.TextAlign = ContentAlignment.MiddleCenter;
            this.btnDelete.TextInnerPadding = new Padding(13, 6, 13, 5);
            this.btnDelete.TextPadding = 0;
            this.btnDelete.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // panelMid
            // 
            this.panelMid.AutoScroll = true;
            this.panelMid.BackColor = Color.White;
            this.panelMid.Controls.Add(this.panelMidright);
            this.panelMid.Controls.Add(this.panelMidleft);
            this.panelMid.Dock = DockStyle.Fill;
            this.panelMid.DuiBackgroundRender.BorderColor = Color.FromArgb(224, 224, 224);
            this.panelMid.DuiBackgroundRender.BorderType = (DSkin.DirectUI.BorderTypes)1;
            this.panelMid.Location = new Point(0, 50);
            this.panelMid.Margin = new Padding(0);
            this.panelMid.Name = "panelMid";
            this.panelMid.RightBottom = ((Image)(resources.GetObject("panelMid.RightBottom")));
            this.panelMid.Size = new Size(1021, 516);
            this.panelMid.TabIndex = 14;
            this.panelMid.SizeChanged += new EventHandler(this.panelMid_SizeChanged);
            // 
            // panelMidright
            // 
            this.panelMidright.BackColor = Color.Transparent;
            this.panelMidright.Controls.Add(this.controlHost);
            this.panelMidright.Dock = DockStyle.Fill;
            this.panelMidright.Location = new Point(525, 0);
            this.panelMidright.Margin = new Padding(0);
            this.panelMidright.Name = "panelMidright";
            this.panelMidright.Padding = new Padding(15);
            this.panelMidright.RightBottom = ((Image)(resources.GetObject("panelMidright.RightBottom")));
            this.panelMidright.Size = new Size(496, 516);
            this.panelMidright.TabIndex = 1;
            // 
            // controlHost
            // 
            this.controlHost.BackColor = Color.White;
            this.controlHost.Controls.Add(this.dgvInfo);
            this.controlHost.Dock = DockStyle.Fill;
            this.controlHost.Location = new Point(15, 15);
            this.controlHost.Name = "controlHost";
            this.controlHost.Size = new Size(466, 486);
            this.controlHost.TabIndex = 5;
            this.controlHost.Text = "controlHost";
            this.controlHost.TransparencyKey = Color.Empty;
            // 
            // dgvInfo
            // 
            this.dgvInfo.AllowUserToAddRows = false;
            this.dgvInfo.AllowUserToDeleteRows = false;
            this.dgvInfo.AlternatingCellBackColor = Color.White;
            dataGridViewCellStyle1.BackColor = Color.White;
            this.dgvInfo.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvInfo.BackgroundColor = Color.White;
            this.dgvInfo.BorderStyle = BorderStyle.None;
            this.dgvInfo.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.dgvInfo.ColumnFont = null;
            this.dgvInfo.ColumnForeColor = Color.FromArgb(92, 92, 92);
            this.dgvInfo.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = Color.FromArgb(247, 246, 239);
            dataGridViewCellStyle2.Font = new Font("宋体", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle2.SelectionBackColor = Color.FromArgb(250, 250, 250);
            dataGridViewCellStyle2.SelectionForeColor = Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgvInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvInfo.ColumnHeadersHeight = 50;
            this.dgvInfo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvInfo.Columns.AddRange(new DataGridViewColumn[] {
            this.key,
            this.value});
            this.dgvInfo.ColumnSelectBackColor = Color.FromArgb(243, 247, 255);
            this.dgvInfo.ColumnSelectForeColor = Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = Color.White;
            dataGridViewCellStyle3.Font = new Font("宋体", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle3.ForeColor = Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle3.SelectionBackColor = Color.FromArgb(243, 247, 255);
            dataGridViewCellStyle3.SelectionForeColor = Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle3.WrapMode = DataGridViewTriState.False;
            this.dgvInfo.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvInfo.Dock = DockStyle.Fill;
            this.dgvInfo.EditMode = DataGridViewEditMode.EditOnEnter;
            this.dgvInfo.EnableHeadersVisualStyles = false;
            this.dgvInfo.Font = new Font("宋体", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.dgvInfo.GridColor = Color.FromArgb(232, 232, 232);
            this.dgvInfo.HeadFont = new Font("宋体", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.dgvInfo.HeadForeColor = Color.FromArgb(92, 92, 92);
            this.dgvInfo.HeadSelectBackColor = Color.FromArgb(250, 250, 250);
            this.dgvInfo.HeadSelectForeColor = Color.FromArgb(92, 92, 92);
            this.dgvInfo.LineNumber = false;
            this.dgvInfo.LineNumberForeColor = Color.FromArgb(92, 92, 92);
            this.dgvInfo.Location = new Point(0, 0);
            this.dgvInfo.MouseCellBackColor = Color.FromArgb(250, 250, 250);
            this.dgvInfo.Name = "dgvInfo";
            this.dgvInfo.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = SystemColors.Control;
            dataGridViewCellStyle4.Font = new Font("宋体", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            dataGridViewCellStyle4.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle4.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = DataGridViewTriState.True;
            this.dgvInfo.RowHeadersDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvInfo.RowHeadersVisible = false;
            this.dgvInfo.RowHeadersWidth = 50;
            this.dgvInfo.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle5.ForeColor = Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle5.SelectionBackColor = Color.FromArgb(243, 247, 255);
            dataGridViewCellStyle5.SelectionForeColor = Color.FromArgb(92, 92, 92);
            this.dgvInfo.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvInfo.RowTemplate.Height = 50;
            this.dgvInfo.Size = new Size(466, 486);
            this.dgvInfo.SkinGridColor = Color.FromArgb(232, 232, 232);
            this.dgvInfo.TabIndex = 4;
            this.dgvInfo.TitleBack = null;
            this.dgvInfo.TitleBackColorBegin = Color.FromArgb(250, 250, 250);
            this.dgvInfo.TitleBackColorEnd = Color.FromArgb(250, 250, 250);
            // 
            // key
            // 
            this.key.DataPropertyName = "key";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.key.DefaultCellStyle = dataGridViewCellStyle6;
            this.key.HeaderText = "名称";
            this.key.Name = "key";
            this.key.ReadOnly = true;
            this.key.Width = 200;
            // 
            // value
            // 
            this.value.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.value.DataPropertyName = "value";
            this.value.HeaderText = "值";
            this.value.Name = "value";
            // 
            // panelMidleft
            // 
            this.panelMidleft.BackColor = Color.Transparent;
            this.panelMidleft.Borders.RightColor = Color.FromArgb(224, 224, 224);
            this.panelMidleft.Controls.Add(this.fileShowCtl);
            this.panelMidleft.Controls.Add(this.RadioPanel);
            this.panelMidleft.Controls.Add(this.pnlNoFile);
            this.panelMidleft.Dock = DockStyle.Left;
            this.panelMidleft.Location = new Point(0, 0);
            this.panelMidleft.Margin = new Padding(0);
            this.panelMidleft.Name = "panelMidleft";
            this.panelMidleft.Padding = new Padding(15);
            this.panelMidleft.RightBottom = ((Image)(resources.GetObject("panelMidleft.RightBottom")));
            this.panelMidleft.Size = new Size(525, 516);
            this.panelMidleft.TabIndex = 0;
            // 
            // RadioPanel
            // 
            this.RadioPanel.BackColor = Color.Transparent;
            this.RadioPanel.BitmapCache = false;
            this.RadioPanel.Dock = DockStyle.Top;
            this.RadioPanel.Location = new Point(15, 15);
            this.RadioPanel.Name = "RadioPanel";
            this.RadioPanel.RightBottom = ((Image)(resources.GetObject("RadioPanel.RightBottom")));
            this.RadioPanel.Size = new Size(495, 29);
            this.RadioPanel.TabIndex = 5;
            // 
            // pnlNoFile
            // 
            this.pnlNoFile.Anchor = AnchorStyles.None;
            this.pnlNoFile.BackColor = Color.Transparent;
            this.pnlNoFile.Controls.Add(this.picBox);
            this.pnlNoFile.Controls.Add(this.picInfo);
            this.pnlNoFile.Location = new Point(136, 143);
            this.pnlNoFile.Name = "pnlNoFile";
            this.pnlNoFile.RightBottom = ((Image)(resources.GetObject("pnlNoFile.RightBottom")));
            this.pnlNoFile.Size = new Size(253, 230);
            this.pnlNoFile.TabIndex = 4;
            // 
            // picBox
            // 
            this.picBox.BackgroundImage = Properties.Resources.noImportFile;
            this.picBox.BackgroundImageLayout = ImageLayout.Center;
            this.picBox.Image = null;
            this.picBox.Images = new Image[1];
            this.picBox.Location = new Point(0, 0);
            this.picBox.Margin = new Padding(0);
            this.picBox.Name = "picBox";
            this.picBox.Size = new Size(253, 200);
            this.picBox.TabIndex = 0;
            // 
            // picInfo
            // 
            this.picInfo.AutoSize = false;
            this.picInfo.Font = new Font("宋体", 14F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.picInfo.ForeColor = Color.FromArgb(133, 133, 133);
            this.picInfo.Location = new Point(49, 203);
            this.picInfo.Margin = new Padding(0);
            this.picInfo.Name = "picInfo";
            this.picInfo.Size = new Size(202, 23);
            this.picInfo.TabIndex = 1;
            this.picInfo.Text = "暂无文件";
            this.picInfo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // fileShowCtl
            // 
            this.fileShowCtl.BZTCode = null;
            this.fileShowCtl.Dock = DockStyle.Fill;
            this.fileShowCtl.Location = new Point(15, 44);
            this.fileShowCtl.Margin = new Padding(0);
            this.fileShowCtl.Name = "fileShowCtl";
            this.fileShowCtl.PDFViewMode = 6;
            this.fileShowCtl.Size = new Size(495, 457);
            this.fileShowCtl.TabIndex = 6;
            this.fileShowCtl.Visible = false;
            // 
            // PaymentOrder
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(1021, 614);
            this.CloseBox.Size = new Size(45, 45);
            this.Name = "PaymentOrder";
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.Text = "付款单";
            this.mainPanel.ResumeLayout(false);
            this.flowPanelTop.ResumeLayout(false);
            this.flowPanelTop.PerformLayout();
            this.panelMid.ResumeLayout(false);
            this.panelMidright.ResumeLayout(false);
            this.controlHost.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvInfo)).EndInit();
            this.panelMidleft.ResumeLayout(false);
            this.pnlNoFile.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
