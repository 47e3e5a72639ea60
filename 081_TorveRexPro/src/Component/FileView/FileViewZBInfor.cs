/*
 * Shows file metadata as two-column name/value grids inside a WinForms user control. A caller
 * passes a ZBFileInfo to BindZBInfo or a TBFileInfo to BindTBInfo. Each builds a fresh DataTable,
 * takes row labels by index from getZBInfo/getAZTBInfo or getTBInfo, and binds the table to the
 * upper grid, replacing its previous contents. BindTBInfo can also fill the lower grid from the
 * file's KbInfor table when BasicDB.Instance.IsShowChangBiao is set. GetZQMC reads a label from a
 * signature XML file, and GetCertUnitName derives a unit name from a certificate's subject and
 * extensions.
 */
#region using

using DSkin;
using DSkin.Controls;
using Alvorio.ZTBIntelligentEvaluation;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using Alvorio.QB;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Alvorio.Minonor.Api;
using System.IO.Compression;
using System.Security.Cryptography.X509Certificates;

#endregion

namespace TorveRex.Pro.Component.FileView
{    
    public class FileViewZBInfor : UserControl
    {
        private IContainer components;
        private DSkinPanel Panelall;
        private DSkinPanel Panelbott;
        private DSkinPanel PanelTop;
        private Label labelTip1;
        private Label labelTip2;
        private Label labelTip4;
        private Label labelTip3;
        private ControlHost controlHost1;
        /// <summary>
        /// Lower grid; only BindTBInfo binds it, and it starts hidden until that method finds
        /// KbInfor rows.
        /// </summary>
        private NormalDataGridView TBXXDataGridView;
        /// <summary>
        /// Upper grid, bound by both BindZBInfo and BindTBInfo; its columns pick values by
        /// DataPropertyName, so every bound table must name its columns "txtName" and "txtContent".
        /// </summary>
        private NormalDataGridView ZBXXDataGridView;
        private DataGridViewTextBoxColumn txtName;
        private DataGridViewTextBoxColumn txtContent;
        private DataGridViewTextBoxColumn txtkey;
        private DataGridViewTextBoxColumn txtvalue;

        public FileViewZBInfor()
        {
            // The skin is applied to the control before InitializeComponent creates and adds its
            // children.
            SkinUtil.SetControlSkin(this);
            InitializeComponent();
        }

        public void ZBInfor_Load(object sender, EventArgs e)
        {
            DataTable tblProperty = new DataTable();
            tblProperty.Columns.Add("txtName");
            tblProperty.Columns.Add("txtContent");
        }

        public ArrayList getZBInfo(ZBFileInfo zbFileInfo)
        {
            string projectType = zbFileInfo.ProjectType;
            // The prequalification flag is set when the template name contains either phrase. Only
            // the "货物" branch of getAZTBInfo checks it.
            bool isZGYS = zbFileInfo.UseZBTempName != null && (zbFileInfo.UseZBTempName.Contains("资格预审文件") || zbFileInfo.UseZBTempName.Contains("资格预审公告"));
            ArrayList list = getAZTBInfo(projectType, isZGYS);
            return list;
        }
        /// <summary>
        /// The labels are fixed and do not depend on tbFileInfo; BindTBInfo reads indices 0 to 3 of
        /// this list.
        /// </summary>
        public ArrayList getTBInfo(TBFileInfo tbFileInfo)
        {
            ArrayList list = new ArrayList
            {
                "标段编号", "标段名称", "招标类型", "建设单位"
            };
            return list;
        }

        /// <summary>
        /// Always returns six labels, and BindZBInfo reads them by position 0 to 5. "服务" and
        /// "工程施工类" use project labels for the first two entries, while every other value uses
        /// section labels. A null or unknown strNm falls to default, because a C# string switch on
        /// null matches no case.
        /// </summary>
        public ArrayList getAZTBInfo(String strNm, Boolean isZGYS)
        {
            ArrayList list = new ArrayList();
            switch (strNm)
            {
                case "货物":
                    if (!isZGYS)
                    {
                        list.Add("标段编号");
                        list.Add("标段名称");
                        list.Add("招标类型");
                        list.Add("建设单位");
                        list.Add("开标时间");
                        list.Add("提交投标文件截止时间");
                    }
                    else
                    {
                        list.Add("标段编号");
                        list.Add("标段名称");
                        list.Add("招标类型");
                        list.Add("建设单位");
                        list.Add("开标时间");
                        list.Add("提交投标文件截止时间");
                    }
                    break;
                case "服务":
                    list.Add("项目编号");
                    list.Add("项目名称");
                    list.Add("招标类型");
                    list.Add("建设单位");
                    list.Add("开标时间");
                    list.Add("提交投标文件截止时间");
                    break;
                case "工程施工类":
                    list.Add("项目编号");
                    list.Add("项目名称");
                    list.Add("招标类型");
                    list.Add("建设单位");
                    list.Add("开标时间");
                    list.Add("提交投标文件截止时间");
                    break;
                case "其他":
                    list.Add("标段编号");
                    list.Add("标段名称");
                    list.Add("招标类型");
                    list.Add("建设单位");
                    list.Add("开标时间");
                    list.Add("提交投标文件截止时间");
                    break;
                default:
                    list.Add("标段编号");
                    list.Add("标段名称");
                    list.Add("招标类型");
                    list.Add("建设单位");
                    list.Add("开标时间");
                    list.Add("提交投标文件截止时间");
                    break;
            }
            return list;
        }

        public void BindZBInfo(ZBFileInfo zbFileInfo,string fileType, string tmpPathAll, string startInfo = "")
        {
            // isMult is true only when MultBiaoDuanNo has two or more entries. For example, with
            // {"A1","A2"} the first two rows show the joined arrays, while a single entry or null
            // shows BiaoDuanBM and BiaoDuanMC.
            bool isMult = zbFileInfo.MultBiaoDuanNo == null || zbFileInfo.MultBiaoDuanNo.Length <= 1 ? false : true;

            ArrayList list = getZBInfo(zbFileInfo);

            DataTable tblProperty = new DataTable();
            tblProperty.Columns.Add(new DataColumn("txtName", typeof(string)));
            tblProperty.Columns.Add(new DataColumn("txtContent", typeof(string)));

            DataRow rowBia = tblProperty.NewRow();
            rowBia["txtName"] = list[0];
            rowBia["txtContent"] = isMult ? ComFunction.ConvertArrayToString(zbFileInfo.MultBiaoDuanNo) : zbFileInfo.BiaoDuanBM;
            tblProperty.Rows.Add(rowBia);


            DataRow rowBiaModel = tblProperty.NewRow();
            rowBiaModel["txtName"] = list[1];
            rowBiaModel["txtContent"] = isMult ? ComFunction.ConvertArrayToString(zbFileInfo.MultBiaoDuanName) : zbFileInfo.BiaoDuanMC;
            tblProperty.Rows.Add(rowBiaModel);

            DataRow rowZBType = tblProperty.NewRow();
            rowZBType["txtName"] = list[2];
            rowZBType["txtContent"] = zbFileInfo.ZhaoBiaoDL;
            tblProperty.Rows.Add(rowZBType);

            DataRow rowBuild = tblProperty.NewRow();
            rowBuild["txtName"] = list[3];
            rowBuild["txtContent"] = zbFileInfo.JianSheDW;
            tblProperty.Rows.Add(rowBuild);

            // The fifth and sixth rows appear only when UseZBTempName is non-empty, so the grid
            // holds either four or six rows.
            if (!string.IsNullOrEmpty(zbFileInfo.UseZBTempName))
            {
                DataRow rowTmpName = tblProperty.NewRow();
                rowTmpName["txtName"] = list[4];
                rowTmpName["txtContent"] = zbFileInfo.UseZBTempName;
                tblProperty.Rows.Add(rowTmpName);

                DataRow rowTmpCode = tblProperty.NewRow();
                rowTmpCode["txtName"] = list[5];
                rowTmpCode["txtContent"] = zbFileInfo.UseZBTempCode;
                tblProperty.Rows.Add(rowTmpCode);
            }

            // Assigning a new DataSource replaces whatever a previous Bind call displayed.
            ZBXXDataGridView.DataSource = tblProperty;
        }

        /// <summary>
        /// Returns "" when the file is missing, when no node matches, or when loading or reading
        /// throws; any exception is swallowed.
        /// </summary>
        public string GetZQMC(string pbzbpath)
        {
            string strZQ = "";
            if (!File.Exists(pbzbpath))
            {
                return "";
            }
            try
            {
                XmlDocument xm01 = new XmlDocument();
                // With a null XmlResolver, the load does not fetch external DTDs or entities
                // referenced by the file.
                xm01.XmlResolver = null;
                xm01.Load(pbzbpath);
                // The path is relative to the document node, so it matches only when the root
                // element is Signature. A matched node without a "label" attribute throws a
                // NullReferenceException, which the catch turns into "".
                XmlNode tnscerts = xm01.SelectSingleNode("Signature/SignedInfo/Reference/X509Data");
                if (tnscerts != null)
                {
                    strZQ = tnscerts.Attributes["label"].Value;
                }
            }
            catch (Exception)
            { }
            return strZQ;
        }

        /// <summary>
        /// Tries the strategies in order, and each one runs only if the previous ones left the name
        /// empty. When the subject has both CN= and OU=, it uses the matching extension's bytes
        /// decoded as UTF-8, minus the first two characters. Otherwise, if the other extension's
        /// decoded text contains '@', it uses the O= component. The final fallback is the CN=
        /// component.
        /// </summary>
        private string GetCertUnitName(X509Certificate2 cer_sign)
        {
            string unitName = "";
            if (cer_sign.Subject.Contains("CN=") && cer_sign.Subject.Contains("OU="))
            {
                // The loop does not break, so if several extensions share the OID, the last one
                // wins.
                foreach (X509Extension ext in cer_sign.Extensions)
                {
                    if (ext.Oid.Value == "1.2.156.10260.4.1.3")
                    {
                        unitName = System.Text.Encoding.UTF8.GetString(ext.RawData);
                        unitName = unitName.Substring(2);
                    }
                }
            }
            else
            {
                string utf8 = "";
                foreach (X509Extension ext in cer_sign.Extensions)
                {
                    if (ext.Oid.Value == "2.5.29.17")
                    {
                        utf8 = System.Text.Encoding.UTF8.GetString(ext.RawData);
                    }
                }
                if (utf8.Contains("@"))
                {
                    string[] subjArray = cer_sign.Subject.Split(',');
                    // The subject is split on every comma, and the last O= entry found is kept.
                    foreach (string item in subjArray)
                    {
                        if (item.Trim().StartsWith("O="))
                        {
                            unitName = item.Trim().Substring(item.Trim().IndexOf("=") + 1);
                        }
                    }
                }
            }
            if (string.IsNullOrEmpty(unitName))
            {
                string[] subjArray = cer_sign.Subject.Split(',');
                foreach (string item in subjArray)
                {
                    // Only the first CN= entry is used. An entry such as "CN=abc@Unit" yields
                    // "Unit", the text after the first '@'. Without '@', the text after '=' is
                    // returned.
                    if (item.Trim().StartsWith("CN="))
                    {
                        if (item.Contains("@"))
                        {
                            unitName = item.Split('@')[1];
                        }
                        else
                        {
                            unitName = item.Trim().Substring(item.Trim().IndexOf("=") + 1);
                        }
                        break;
                    }
                }
            }
            return unitName;
        }

        public void BindTBInfo(TBFileInfo tbFileInfo)
        {
            ArrayList list = getTBInfo(tbFileInfo);

            DataTable tblProperty = new DataTable();
            tblProperty.Columns.Add(new DataColumn("txtName", typeof(string)));
            tblProperty.Columns.Add(new DataColumn("txtContent", typeof(string)));

            // The project-name row uses a literal label and comes first, so the list-driven rows
            // sit at grid positions 1 to 4, followed by the 投标单位 row.
            DataRow rowXiang = tblProperty.NewRow();
            rowXiang["txtName"] = "项目名称";
            rowXiang["txtContent"] = tbFileInfo.XiangMuMC;
            tblProperty.Rows.Add(rowXiang);

            DataRow rowBia = tblProperty.NewRow();
            rowBia["txtName"] = list[0];
            rowBia["txtContent"] = tbFileInfo.BiaoDuanBM;
            tblProperty.Rows.Add(rowBia);


            DataRow rowBiaModel = tblProperty.NewRow();
            rowBiaModel["txtName"] = list[1];
            rowBiaModel["txtContent"] = tbFileInfo.BiaoDuanMC;
            tblProperty.Rows.Add(rowBiaModel);

            //招标类别
            DataRow rowZBType = tblProperty.NewRow();
            rowZBType["txtName"] = list[2];
            rowZBType["txtContent"] = tbFileInfo.ZhaoBiaoDL;
            tblProperty.Rows.Add(rowZBType);

            //建设单位
            DataRow rowBuild = tblProperty.NewRow();
            rowBuild["txtName"] = list[3];
            rowBuild["txtContent"] = tbFileInfo.JianSheDW;
            tblProperty.Rows.Add(rowBuild);

            //投标单位
            DataRow rowTBUnit = tblProperty.NewRow();
            rowTBUnit["txtName"] = "投标单位";
            rowTBUnit["txtContent"] = tbFileInfo.TBDW;
            tblProperty.Rows.Add(rowTBUnit);
            ZBXXDataGridView.DataSource = tblProperty;
            // Nothing in this method hides the lower labels or grid again. Once one call shows
            // them, they stay visible for later calls, even if those calls find no rows or the
            // setting is off.
            if (BasicDB.Instance.IsShowChangBiao)
            {
                // KbInfor must provide columns named key, value and unit, or the indexers below
                // throw.
                DataTable tblKb = tbFileInfo.KbInfor;
                if (tblKb.Rows.Count > 0)
                {
                    labelTip3.Visible = true;
                    labelTip4.Visible = true;
                    TBXXDataGridView.Visible = true;
                    DataTable tblkey = new DataTable();
                    tblkey.Columns.Add(new DataColumn("txtkey", typeof(string)));
                    tblkey.Columns.Add(new DataColumn("txtvalue", typeof(string)));

                    for (int i = 0; i < tblKb.Rows.Count; i++)
                    {
                        DataRow rowKb = tblkey.NewRow();
                        rowKb["txtkey"] = tblKb.Rows[i]["key"];
                        rowKb["txtvalue"] = tblKb.Rows[i]["value"];
                        // Convert.ToString turns DBNull into "", so a null unit leaves the value
                        // alone. With value "100" and unit "万元", the cell reads "100     万元",
                        // joined by five spaces.
                        if (!string.IsNullOrEmpty(Convert.ToString(tblKb.Rows[i]["unit"])))
                        {
                            rowKb["txtvalue"] = tblKb.Rows[i]["value"]?.ToString() + "     " + tblKb.Rows[i]["unit"]?.ToString();
                        }
                        tblkey.Rows.Add(rowKb);
                    }
                    // The lower grid binds by DataPropertyName, so this table's column names must
                    // stay "txtkey" and "txtvalue".
                    TBXXDataGridView.DataSource = tblkey;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// PanelTop docks to the top at 280 pixels and holds the upper grid. Panelbott fills the
        /// remaining space and holds the lower grid with its hidden title. Because PanelTop is
        /// added to controlHost1 after Panelbott, WinForms docks it first, which lets Fill take
        /// only what is left. In each grid, the name column is 160 pixels wide and the value column
        /// fills the rest. labelTip1 and labelTip3 are 4-pixel accent bars beside the title labels.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FileViewZBInfor));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            this.Panelall = new DSkinPanel();
            this.controlHost1 = new ControlHost();
            this.Panelbott = new DSkinPanel();
            this.labelTip4 = new Label();
            this.labelTip3 = new Label();
            this.PanelTop = new DSkinPanel();
            this.labelTip2 = new Label();
            this.labelTip1 = new Label();
            this.ZBXXDataGridView = new NormalDataGridView();
            this.txtName = new DataGridViewTextBoxColumn();
            this.txtContent = new DataGridViewTextBoxColumn();
            this.TBXXDataGridView = new NormalDataGridView();
            this.txtkey = new DataGridViewTextBoxColumn();
            this.txtvalue = new DataGridViewTextBoxColumn();
            this.Panelall.SuspendLayout();
            this.controlHost1.SuspendLayout();
            this.Panelbott.SuspendLayout();
            this.PanelTop.SuspendLayout();
            ((ISupportInitialize)(this.ZBXXDataGridView)).BeginInit();
            ((ISupportInitialize)(this.TBXXDataGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // Panelall
            // 
            this.Panelall.AutoScroll = true;
            this.Panelall.BackColor = System.Drawing.Color.Transparent;
            this.Panelall.Controls.Add(this.controlHost1);
            this.Panelall.Dock = DockStyle.Fill;
            this.Panelall.Location = new System.Drawing.Point(0, 0);
            this.Panelall.Name = "Panelall";
            this.Panelall.RightBottom = ((System.Drawing.Image)(resources.GetObject("Panelall.RightBottom")));
            this.Panelall.Size = new System.Drawing.Size(896, 445);
            this.Panelall.TabIndex = 10;
            this.Panelall.Text = "";
            // 
            // controlHost1
            // 
            this.controlHost1.BackColor = System.Drawing.Color.White;
            this.controlHost1.Controls.Add(this.Panelbott);
            this.controlHost1.Controls.Add(this.PanelTop);
            this.controlHost1.Dock = DockStyle.Fill;
            this.controlHost1.Location = new System.Drawing.Point(0, 0);
            this.controlHost1.Name = "controlHost1";
            this.controlHost1.Size = new System.Drawing.Size(896, 445);
            this.controlHost1.TabIndex = 22;
            this.controlHost1.Text = "controlHost1";
            this.controlHost1.TransparencyKey = System.Drawing.Color.Empty;
            // 
            // Panelbott
            // 
            this.Panelbott.BackColor = System.Drawing.Color.Transparent;
            this.Panelbott.Controls.Add(this.TBXXDataGridView);
            this.Panelbott.Controls.Add(this.labelTip4);
            this.Panelbott.Controls.Add(this.labelTip3);
            this.Panelbott.Dock = DockStyle.Fill;
            this.Panelbott.Location = new System.Drawing.Point(0, 280);
            this.Panelbott.Margin = new Padding(0);
            this.Panelbott.Name = "Panelbott";
            this.Panelbott.RightBottom = ((System.Drawing.Image)(resources.GetObject("Panelbott.RightBottom")));
            this.Panelbott.Size = new System.Drawing.Size(896, 165);
            this.Panelbott.TabIndex = 13;
            this.Panelbott.Text = "";
            // 
            // labelTip4
            // 
            this.labelTip4.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelTip4.Location = new System.Drawing.Point(40, 20);
            this.labelTip4.Name = "labelTip4";
            this.labelTip4.Size = new System.Drawing.Size(86, 24);
            this.labelTip4.TabIndex = 23;
            this.labelTip4.Text = "开标信息";
            this.labelTip4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelTip4.Visible = false;
            // 
            // labelTip3
            // 
            this.labelTip3.BackColor = System.Drawing.Color.FromArgb(56, 121, 247);
            this.labelTip3.Location = new System.Drawing.Point(30, 20);
            this.labelTip3.Name = "labelTip3";
            this.labelTip3.Size = new System.Drawing.Size(4, 24);
            this.labelTip3.TabIndex = 22;
            this.labelTip3.Visible = false;
            // 
            // PanelTop
            // 
            this.PanelTop.BackColor = System.Drawing.Color.Transparent;
            this.PanelTop.Controls.Add(this.ZBXXDataGridView);
            this.PanelTop.Controls.Add(this.labelTip2);
            this.PanelTop.Controls.Add(this.labelTip1);
            this.PanelTop.Dock = DockStyle.Top;
            this.PanelTop.Location = new System.Drawing.Point(0, 0);
            this.PanelTop.Margin = new Padding(0);
            this.PanelTop.Name = "PanelTop";
            this.PanelTop.RightBottom = ((System.Drawing.Image)(resources.GetObject("PanelTop.RightBottom")));
            this.PanelTop.Size = new System.Drawing.Size(896, 280);
            this.PanelTop.TabIndex = 12;
            this.PanelTop.Text = "";
            // 
            // labelTip2
            // 
            this.labelTip2.Font = new System.Drawing.Font("微软雅黑", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.labelTip2.Location = new System.Drawing.Point(40, 20);
            this.labelTip2.Name = "labelTip2";
            this.labelTip2.Size = new System.Drawing.Size(86, 24);
            this.labelTip2.TabIndex = 21;
            this.labelTip2.Text = "基本信息";
            this.labelTip2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelTip1
            // 
            this.labelTip1.BackColor = System.Drawing.Color.FromArgb(56, 121, 247);
            this.labelTip1.Location = new System.Drawing.Point(30, 20);
            this.labelTip1.Name = "labelTip1";
            this.labelTip1.Size = new System.Drawing.Size(4, 24);
            this.labelTip1.TabIndex = 20;
            // 
            // ZBXXDataGridView
            // 
            this.ZBXXDataGridView.AllowUserToAddRows = false;
            this.ZBXXDataGridView.AllowUserToDeleteRows = false;
            this.ZBXXDataGridView.AlternatingCellBackColor = System.Drawing.Color.Empty;
            this.ZBXXDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ZBXXDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.ZBXXDataGridView.BorderStyle = BorderStyle.None;
            this.ZBXXDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.ZBXXDataGridView.ColumnFont = null;
            this.ZBXXDataGridView.ColumnForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.ZBXXDataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(247, 246, 239);
            dataGridViewCellStyle1.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            this.ZBXXDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.ZBXXDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ZBXXDataGridView.ColumnHeadersVisible = false;
            this.ZBXXDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.txtName,
            this.txtContent});
            this.ZBXXDataGridView.ColumnSelectBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            this.ZBXXDataGridView.ColumnSelectForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.ZBXXDataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.ZBXXDataGridView.EnableHeadersVisualStyles = false;
            this.ZBXXDataGridView.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ZBXXDataGridView.GridColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.ZBXXDataGridView.HeadFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.ZBXXDataGridView.HeadForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.ZBXXDataGridView.HeadSelectBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.ZBXXDataGridView.HeadSelectForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.ZBXXDataGridView.LineNumber = false;
            this.ZBXXDataGridView.LineNumberForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.ZBXXDataGridView.Location = new System.Drawing.Point(30, 54);
            this.ZBXXDataGridView.MouseCellBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.ZBXXDataGridView.Name = "ZBXXDataGridView";
            this.ZBXXDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.ZBXXDataGridView.RowHeadersVisible = false;
            this.ZBXXDataGridView.RowHeadersWidth = 50;
            this.ZBXXDataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.ZBXXDataGridView.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.ZBXXDataGridView.RowTemplate.Height = 36;
            this.ZBXXDataGridView.Size = new System.Drawing.Size(836, 226);
            this.ZBXXDataGridView.SkinGridColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.ZBXXDataGridView.TabIndex = 22;
            this.ZBXXDataGridView.TitleBack = null;
            this.ZBXXDataGridView.TitleBackColorBegin = System.Drawing.Color.FromArgb(250, 250, 250);
            this.ZBXXDataGridView.TitleBackColorEnd = System.Drawing.Color.FromArgb(250, 250, 250);
            // 
            // txtName
            // 
            this.txtName.DataPropertyName = "txtName";
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            dataGridViewCellStyle4.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtName.DefaultCellStyle = dataGridViewCellStyle4;
            this.txtName.HeaderText = "txtName";
            this.txtName.Name = "txtName";
            this.txtName.Width = 160;
            // 
            // txtContent
            // 
            this.txtContent.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.txtContent.DataPropertyName = "txtContent";
            this.txtContent.HeaderText = "txtContent";
            this.txtContent.Name = "txtContent";
            // 
            // TBXXDataGridView
            // 
            this.TBXXDataGridView.AllowUserToAddRows = false;
            this.TBXXDataGridView.AllowUserToDeleteRows = false;
            this.TBXXDataGridView.AlternatingCellBackColor = System.Drawing.Color.Empty;
            this.TBXXDataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.TBXXDataGridView.BackgroundColor = System.Drawing.Color.White;
            this.TBXXDataGridView.BorderStyle = BorderStyle.None;
            this.TBXXDataGridView.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
            this.TBXXDataGridView.ColumnFont = null;
            this.TBXXDataGridView.ColumnForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.TBXXDataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.FromArgb(247, 246, 239);
            dataGridViewCellStyle5.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle5.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            this.TBXXDataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.TBXXDataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.TBXXDataGridView.ColumnHeadersVisible = false;
            this.TBXXDataGridView.Columns.AddRange(new DataGridViewColumn[] {
            this.txtkey,
            this.txtvalue});
            this.TBXXDataGridView.ColumnSelectBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            this.TBXXDataGridView.ColumnSelectForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            dataGridViewCellStyle6.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle6.WrapMode = DataGridViewTriState.False;
            this.TBXXDataGridView.DefaultCellStyle = dataGridViewCellStyle6;
            this.TBXXDataGridView.EnableHeadersVisualStyles = false;
            this.TBXXDataGridView.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.TBXXDataGridView.GridColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.TBXXDataGridView.HeadFont = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.TBXXDataGridView.HeadForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.TBXXDataGridView.HeadSelectBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.TBXXDataGridView.HeadSelectForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.TBXXDataGridView.LineNumber = false;
            this.TBXXDataGridView.LineNumberForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.TBXXDataGridView.Location = new System.Drawing.Point(30, 54);
            this.TBXXDataGridView.MouseCellBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.TBXXDataGridView.Name = "TBXXDataGridView";
            this.TBXXDataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.TBXXDataGridView.RowHeadersVisible = false;
            this.TBXXDataGridView.RowHeadersWidth = 50;
            this.TBXXDataGridView.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            dataGridViewCellStyle7.ForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.FromArgb(243, 247, 255);
            dataGridViewCellStyle7.SelectionForeColor = System.Drawing.Color.FromArgb(92, 92, 92);
            this.TBXXDataGridView.RowsDefaultCellStyle = dataGridViewCellStyle7;
            this.TBXXDataGridView.RowTemplate.Height = 36;
            this.TBXXDataGridView.Size = new System.Drawing.Size(836, 81);
            this.TBXXDataGridView.SkinGridColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.TBXXDataGridView.TabIndex = 24;
            this.TBXXDataGridView.TitleBack = null;
            this.TBXXDataGridView.TitleBackColorBegin = System.Drawing.Color.FromArgb(250, 250, 250);
            this.TBXXDataGridView.TitleBackColorEnd = System.Drawing.Color.FromArgb(250, 250, 250);
            // 
            // txtkey
            // 
            this.txtkey.DataPropertyName = "txtkey";
            dataGridViewCellStyle8.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            dataGridViewCellStyle8.Font = new System.Drawing.Font("微软雅黑", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtkey.DefaultCellStyle = dataGridViewCellStyle8;
            this.txtkey.HeaderText = "txtkey";
            this.txtkey.Name = "txtkey";
            this.txtkey.Width = 160;
            // 
            // txtvalue
            // 
            this.txtvalue.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.txtvalue.DataPropertyName = "txtvalue";
            this.txtvalue.HeaderText = "txtvalue";
            this.txtvalue.Name = "txtvalue";
            // 
            // FileViewZBInfor
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.Panelall);
            this.Margin = new Padding(0);
            this.Name = "FileViewZBInfor";
            this.Size = new System.Drawing.Size(896, 445);
            this.Load += new EventHandler(this.ZBInfor_Load);
            this.Panelall.ResumeLayout(false);
            this.controlHost1.ResumeLayout(false);
            this.Panelbott.ResumeLayout(false);
            this.PanelTop.ResumeLayout(false);
            ((ISupportInitialize)(this.ZBXXDataGridView)).EndInit();
            ((ISupportInitialize)(this.TBXXDataGridView)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
