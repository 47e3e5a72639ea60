/*
 * Runs a check of a project manager's in-progress construction projects against a remote web
 * service and shows the service's reply to the user. On load, the form fills the city list from a
 * local region-code database, extracting that database from embedded resources first if it is
 * missing. The city list's SelectedValueChanged handler then fills the district list with that
 * city's children. The query button validates the selected district, the ID number and network
 * access, then sends the request, logs the reply and displays it. The mask layer shown on load is
 * hidden on closing.
 */
using DSkin.Forms;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Pro;
using TorveRex.UI.IxriRen.Properties;
using AlvorioWinLib.Common;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;

namespace TorveRex.UI.IxriRen
{
    /// <summary>
    /// 项目经理在建项目检查
    /// </summary>
    [TBUI("M_ZaiJian")]
    public class CheckZaiJian : TorveRex.BaseForm
    {
        /// <summary>
        /// Region-code database beside the executable; InitCityDB writes it from resources when
        /// absent, and both list-filling methods open it.
        /// </summary>
        public string dbPath = Application.StartupPath + "\\CityCode.db3";
        /// <summary>
        /// Service endpoint used by btnJM_MouseClick; it is trimmed before the call.
        /// </summary>
        public static readonly string CheckPmIP = "http://203.0.113.10:8012/bzbwebservice/ProvinceYeJi.asmx";

        public CheckZaiJian()
        {
            InitializeComponent();
        }
        private void MNJMForm_Load(object sender, EventArgs e)
        {
            // The mask shown here is hidden in MNJMForm_FormClosing, so these two handlers act as
            // a pair.
            frmHomeBase.ShowMaskLayer();
            InitCityDB();
        }
        /// <summary>
        /// 查询在建项目
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnJM_MouseClick(object sender, MouseEventArgs e)
        {
            // The district list's ValueMember is the Code column, bound in
            // dplCity_SelectedValueChanged.
            string XiaQuCodes = Convert.ToString(dplCountry.SelectedValue);
            string ProjManIDCode = txtIDNo.Text;
            if (string.IsNullOrEmpty(XiaQuCodes))
            {
                MsgBox.ShowWarning("请选择查询地区！");
                return;
            }
            if (string.IsNullOrEmpty(ProjManIDCode))
            {
                MsgBox.ShowWarning("请填写项目经理身份证号！");
                return;
            }
            // Checks run in order (district, ID, network), and each failure returns before any
            // service call.
            if (!ComFunction.IsNetConnect())
            {
                MsgBox.ShowError("您的网络连接有问题，请确保在网络正常时操作！");
                return;
            }
            try
            {
                // The ID number and district code are spliced into the request XML as plain text,
                // and BDSecondType is fixed at 01.
                string strXMLKeys = @"<root>
                        <body>
                        <BDSecondType>01</BDSecondType>//施工在建
                        <ZhongBiaoPMIDNumber>" + ProjManIDCode + @"</ZhongBiaoPMIDNumber>//项目经理身份证号码
                        <XiaQuCode>" + XiaQuCodes + @"</XiaQuCode>//省库过滤项目经理在建工程XiaoQuCode
                        </body>
                    </root>";
                // SHA-1 of the ID number with a fixed suffix appended, sent alongside the plain
                // ID.
                string hsKey = CheckHashQD.Sha1(ProjManIDCode + "<HASH_SALT>");
                Golobal.Log.Info("CheckPmIP:" + CheckPmIP + ";XiaQuCode:" + XiaQuCodes + ";PmIDCode:" + ProjManIDCode);
                // The arguments are positional (XML, hash, ID, district code) and must match the
                // service method's parameter order.
                var returnVal = ComFunction.InvokeWebService(CheckPmIP.Trim(), "ProvinceYeJi", "GetRyYeJiInfo", new string[] { strXMLKeys, hsKey, ProjManIDCode, XiaQuCodes });
                // An empty reply means no in-progress projects were found; any other text is
                // logged and shown as a warning.
                if (string.IsNullOrEmpty(returnVal.ToString()))
                {
                    MsgBox.ShowInformation("未在省库中查询到在建信息。");
                }
                else
                {
                    Golobal.Log.Info(returnVal.ToString());
                    MsgBox.ShowWarning(returnVal.ToString());
                }
            }
            catch (Exception ex)
            {
                // Any failure, including the service call or reading the reply, is logged and
                // reported here.
                Golobal.Log.Error("查询在建查询Error", ex);
                MsgBox.ShowError("查询在建报错，请稍后再试！" + ex.Message);

                return;
            }

        }
        private void MNJMForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            frmHomeBase.HideMaskLayer();
        }
        public void InitCityDB()
        {
            // The file is only extracted when absent, so an existing copy is reused even if the
            // embedded resource changes.
            if (!File.Exists(dbPath))
            {
                File.WriteAllBytes(dbPath, Resources.CityCode);
            }
            Alvorio.Data.DB db = new Alvorio.Data.DB(dbPath);
            // Level-0 rows are the cities, and index 0 preselects the first one.
            DataView cityView = db.ExecuteDataView("select * from citycode where codelevel='0' ");
            dplCity.DisplayMember = "CityName";
            dplCity.ValueMember = "Code";
            dplCity.DataSource = cityView;
            dplCity.SelectedIndex = 0;
        }

        private void dplCity_SelectedValueChanged(object sender, EventArgs e)
        {
            Alvorio.Data.DB db = new Alvorio.Data.DB(dbPath);
            // Selects level-1 rows whose parentCode is the chosen city's Code, doubling single
            // quotes so the value stays inside the SQL literal: a'b becomes a''b.
            DataView c_View = db.ExecuteDataView("select * from citycode where codelevel='1' and parentCode='" + Convert.ToString(dplCity.SelectedValue).Replace("'", "''") + "' ");
            dplCountry.DisplayMember = "CityName";
            dplCountry.ValueMember = "Code";
            dplCountry.DataSource = c_View;
            dplCountry.SelectedIndex = 0;
        }

        #region 设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CheckZaiJian));
            this.btnJM = new TalreNex.Controls.BlueButton();
            this.epLabelLS1 = new TalreNex.Controls.EpLabelLS(this.components);
            this.epLabelLS2 = new TalreNex.Controls.EpLabelLS(this.components);
            this.dplCity = new TalreNex.Controls.DropDownList();
            this.headerLabel1 = new TalreNex.Controls.HeaderLabel();
            this.headerLabel3 = new TalreNex.Controls.HeaderLabel();
            this.dplCountry = new TalreNex.Controls.DropDownList();
            this.contentLabel2 = new TalreNex.Controls.ContentLabel();
            this.txtIDNo = new TalreNex.Controls.NormalTextBox();
            this.contentLabel1 = new TalreNex.Controls.ContentLabel();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dplCity.InnerListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dplCountry.InnerListBox)).BeginInit();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Size = new System.Drawing.Size(774, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.txtIDNo);
            this.mainPanel.Controls.Add(this.contentLabel1);
            this.mainPanel.Controls.Add(this.contentLabel2);
            this.mainPanel.Controls.Add(this.headerLabel3);
            this.mainPanel.Controls.Add(this.headerLabel1);
            this.mainPanel.Controls.Add(this.dplCountry);
            this.mainPanel.Controls.Add(this.dplCity);
            this.mainPanel.Controls.Add(this.epLabelLS2);
            this.mainPanel.Controls.Add(this.epLabelLS1);
            this.mainPanel.Controls.Add(this.btnJM);
            this.mainPanel.Size = new System.Drawing.Size(774, 449);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // btnJM
            // 
            this.btnJM.BaseColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnJM.ButtonBorderWidth = 1;
            this.btnJM.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnJM.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnJM.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(46)))), ((int)(((byte)(108)))), ((int)(((byte)(249)))));
            this.btnJM.DuiBackgroundRender.Radius = 4;
            this.btnJM.DuiBackgroundRender.RenderBorders = true;
            this.btnJM.Font = new System.Drawing.Font("微软雅黑", 14F ,System.Drawing.FontStyle.Regular ,System.Drawing.GraphicsUnit.Pixel);
            this.btnJM.ForeColor = System.Drawing.Color.White;
            this.btnJM.HoverColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnJM.HoverImage = null;
            this.btnJM.Location = new System.Drawing.Point(327, 258);
            this.btnJM.Margin = new System.Windows.Forms.Padding(0);
            this.btnJM.Name = "btnJM";
            this.btnJM.NormalImage = null;
            this.btnJM.PressColor = System.Drawing.Color.FromArgb(((int)(((byte)(72)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnJM.PressedImage = null;
            this.btnJM.Radius = 4;
            this.btnJM.ShowButtonBorder = true;
            this.btnJM.Size = new System.Drawing.Size(60, 32);
            this.btnJM.TabIndex = 0;
            this.btnJM.Text = "查询";
            this.btnJM.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnJM.TextInnerPadding = new System.Windows.Forms.Padding(13, 6, 13, 5);
            this.btnJM.TextPadding = 0;
            this.btnJM.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.btnJM.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnJM_MouseClick);
            // 
            // epLabelLS1
            // 
            this.epLabelLS1.Font = new System.Drawing.Font("微软雅黑", 20F ,System.Drawing.FontStyle.Regular ,System.Drawing.GraphicsUnit.Pixel);
            this.epLabelLS1.LineDistance = 5;
            this.epLabelLS1.Location = new System.Drawing.Point(298, 18);
            this.epLabelLS1.Name = "epLabelLS1";
            this.epLabelLS1.Size = new System.Drawing.Size(308, 32);
            this.epLabelLS1.TabIndex = 38;
            this.epLabelLS1.Text = "在建项目检查";
            this.epLabelLS1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // epLabelLS2
            // 
            this.epLabelLS2.Font = new System.Drawing.Font("微软雅黑", 14F ,System.Drawing.FontStyle.Regular ,System.Drawing.GraphicsUnit.Pixel);
            this.epLabelLS2.LineDistance = 5;
            this.epLabelLS2.Location = new System.Drawing.Point(148, 65);
            this.epLabelLS2.Name = "epLabelLS2";
            this.epLabelLS2.Size = new System.Drawing.Size(212, 24);
            this.epLabelLS2.TabIndex = 39;
            this.epLabelLS2.Text = "请输入项目经理信息";
            // 
            // dplCity
            // 
            this.dplCity.AutoDrawSelecedItem = true;
            this.dplCity.ButtonBorderWidth = 1;
            this.dplCity.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dplCity.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dplCity.DisplayMember = null;
            this.dplCity.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.dplCity.DuiBackgroundRender.Radius = 4;
            this.dplCity.DuiBackgroundRender.RenderBorders = true;
            this.dplCity.Font = new System.Drawing.Font("微软雅黑", 14F ,System.Drawing.FontStyle.Regular ,System.Drawing.GraphicsUnit.Pixel);
            this.dplCity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.dplCity.HoverColor = System.Drawing.Color.White;
            this.dplCity.HoverImage = null;
            this.dplCity.Image = ((System.Drawing.Image)(resources.GetObject("dplCity.Image")));
            this.dplCity.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dplCity.ImageOffset = new System.Drawing.Point(-10, 0);
            // 
            // 
            // 
            this.dplCity.InnerListBox.BackColor = System.Drawing.Color.White;
            this.dplCity.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.dplCity.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dplCity.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dplCity.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.dplCity.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.dplCity.InnerListBox.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.dplCity.InnerListBox.DuiBackgroundRender.Radius = 4;
            this.dplCity.InnerListBox.DuiBackgroundRender.RenderBorders = true;
            this.dplCity.InnerListBox.Font = new System.Drawing.Font("微软雅黑", 12F ,System.Drawing.FontStyle.Regular ,System.Drawing.GraphicsUnit.Pixel);
            this.dplCity.InnerListBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.dplCity.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.dplCity.InnerListBox.Name = "";
            this.dplCity.InnerListBox.ScrollBarWidth = 12;
            this.dplCity.InnerListBox.TabIndex = 0;
            this.dplCity.InnerListBox.Value = 0D;
            this.dplCity.IsDrawText = false;
            this.dplCity.ItemHoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.dplCity.Location = new System.Drawing.Point(240, 107);
            this.dplCity.Margin = new System.Windows.Forms.Padding(0);
            this.dplCity.Name = "dplCity";
            this.dplCity.NormalImage = null;
            this.dplCity.PaddingLeft = 2;
            this.dplCity.PressColor = System.Drawing.Color.White;
            this.dplCity.PressedImage = null;
            this.dplCity.Radius = 0;
            this.dplCity.SelectedIndex = -1;
            this.dplCity.ShowArrow = false;
            this.dplCity.ShowButtonBorder = false;
            this.dplCity.Size = new System.Drawing.Size(147, 32);
            this.dplCity.TabIndex = 44;
            this.dplCity.Text = "lorvenia";
            this.dplCity.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dplCity.TextPadding = 3;
            this.dplCity.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // 
            // 
            this.dplCity.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.dplCity.ToolStripDropDown.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.dplCity.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.dplCity.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.dplCity.ToolStripDropDown.Name = "";
            this.dplCity.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.dplCity.ToolStripDropDown.Resizable = false;
            this.dplCity.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.dplCity.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.dplCity.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.dplCity.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.dplCity.ValueMember = null;
            this.dplCity.SelectedValueChanged += new System.EventHandler(this.dplCity_SelectedValueChanged);
            // 
            // headerLabel1
            // 
            this.headerLabel1.Font = new System.Drawing.Font("微软雅黑", 14F ,System.Drawing.FontStyle.Regular ,System.Drawing.GraphicsUnit.Pixel);
            this.headerLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.headerLabel1.Location = new System.Drawing.Point(144, 118);
            this.headerLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.headerLabel1.Name = "headerLabel1";
            this.headerLabel1.Size = new System.Drawing.Size(77, 21);
            this.headerLabel1.TabIndex = 45;
            this.headerLabel1.Text = "所在地区：";
            this.headerLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.headerLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // headerLabel3
            // 
            this.headerLabel3.Font = new System.Drawing.Font("微软雅黑", 14F ,System.Drawing.FontStyle.Regular ,System.Drawing.GraphicsUnit.Pixel);
            this.headerLabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.headerLabel3.Location = new System.Drawing.Point(144, 180);
            this.headerLabel3.Margin = new System.Windows.Forms.Padding(0);
            this.headerLabel3.Name = "headerLabel3";
            this.headerLabel3.Size = new System.Drawing.Size(77, 21);
            this.headerLabel3.TabIndex = 45;
            this.headerLabel3.Text = "身份证号：";
            this.headerLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.headerLabel3.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // dplCountry
            // 
            this.dplCountry.AutoDrawSelecedItem = true;
            this.dplCountry.ButtonBorderWidth = 1;
            this.dplCountry.Cursor = System.Windows.Forms.Cursors.Hand;
            this.dplCountry.DialogResult = System.Windows.Forms.DialogResult.None;
            this.dplCountry.DisplayMember = null;
            this.dplCountry.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.dplCountry.DuiBackgroundRender.Radius = 4;
            this.dplCountry.DuiBackgroundRender.RenderBorders = true;
            this.dplCountry.Font = new System.Drawing.Font("微软雅黑", 14F ,System.Drawing.FontStyle.Regular ,System.Drawing.GraphicsUnit.Pixel);
            this.dplCountry.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.dplCountry.HoverColor = System.Drawing.Color.White;
            this.dplCountry.HoverImage = null;
            this.dplCountry.Image = ((System.Drawing.Image)(resources.GetObject("dplCountry.Image")));
            this.dplCountry.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.dplCountry.ImageOffset = new System.Drawing.Point(-10, 0);
            // 
            // 
            // 
            this.dplCountry.InnerListBox.BackColor = System.Drawing.Color.White;
            this.dplCountry.InnerListBox.Borders.AllColor = System.Drawing.Color.Silver;
            this.dplCountry.InnerListBox.Borders.BottomColor = System.Drawing.Color.Silver;
            this.dplCountry.InnerListBox.Borders.LeftColor = System.Drawing.Color.Silver;
            this.dplCountry.InnerListBox.Borders.RightColor = System.Drawing.Color.Silver;
            this.dplCountry.InnerListBox.Borders.TopColor = System.Drawing.Color.Silver;
            this.dplCountry.InnerListBox.DuiBackgroundRender.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
            this.dplCountry.InnerListBox.DuiBackgroundRender.Radius = 4;
            this.dplCountry.InnerListBox.DuiBackgroundRender.RenderBorders = true;
            this.dplCountry.InnerListBox.Font = new System.Drawing.Font("微软雅黑", 12F ,System.Drawing.FontStyle.Regular ,System.Drawing.GraphicsUnit.Pixel);
            this.dplCountry.InnerListBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.dplCountry.InnerListBox.Location = new System.Drawing.Point(0, 0);
            this.dplCountry.InnerListBox.Name = "";
            this.dplCountry.InnerListBox.ScrollBarWidth = 12;
            this.dplCountry.InnerListBox.TabIndex = 0;
            this.dplCountry.InnerListBox.Value = 0D;
            this.dplCountry.IsDrawText = false;
            this.dplCountry.ItemHoverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(248)))), ((int)(((byte)(255)))));
            this.dplCountry.Location = new System.Drawing.Point(417, 107);
            this.dplCountry.Margin = new System.Windows.Forms.Padding(0);
            this.dplCountry.Name = "dplCountry";
            this.dplCountry.NormalImage = null;
            this.dplCountry.PaddingLeft = 2;
            this.dplCountry.PressColor = System.Drawing.Color.White;
            this.dplCountry.PressedImage = null;
            this.dplCountry.Radius = 0;
            this.dplCountry.SelectedIndex = -1;
            this.dplCountry.ShowArrow = false;
            this.dplCountry.ShowButtonBorder = false;
            this.dplCountry.Size = new System.Drawing.Size(147, 32);
            this.dplCountry.TabIndex = 44;
            this.dplCountry.Text = "lorvenia";
            this.dplCountry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.dplCountry.TextPadding = 3;
            this.dplCountry.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // 
            // 
            this.dplCountry.ToolStripDropDown.BorderColor = System.Drawing.Color.DarkGray;
            this.dplCountry.ToolStripDropDown.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.dplCountry.ToolStripDropDown.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.dplCountry.ToolStripDropDown.MinimumSize = new System.Drawing.Size(18, 18);
            this.dplCountry.ToolStripDropDown.Name = "";
            this.dplCountry.ToolStripDropDown.Padding = new System.Windows.Forms.Padding(0);
            this.dplCountry.ToolStripDropDown.Resizable = false;
            this.dplCountry.ToolStripDropDown.ResizeGridColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
            this.dplCountry.ToolStripDropDown.ResizeGridSize = new System.Drawing.Size(16, 16);
            this.dplCountry.ToolStripDropDown.Size = new System.Drawing.Size(18, 18);
            this.dplCountry.ToolStripDropDown.WhereIsResizeGrid = DSkin.ResizeGridLocation.BottomRight;
            this.dplCountry.ValueMember = null;
            // 
            // contentLabel2
            // 
            this.contentLabel2.AutoEllipsis = true;
            this.contentLabel2.AutoSize = false;
            this.contentLabel2.Font = new System.Drawing.Font("微软雅黑", 14F ,System.Drawing.FontStyle.Regular ,System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.contentLabel2.Location = new System.Drawing.Point(387, 118);
            this.contentLabel2.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel2.Name = "contentLabel2";
            this.contentLabel2.Size = new System.Drawing.Size(21, 19);
            this.contentLabel2.TabIndex = 46;
            this.contentLabel2.Text = "市";
            this.contentLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel2.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // txtIDNo
            // 
            this.txtIDNo.BackColor = System.Drawing.Color.White;
            this.txtIDNo.BitmapCache = false;
            this.txtIDNo.Location = new System.Drawing.Point(240, 175);
            this.txtIDNo.Margin = new System.Windows.Forms.Padding(0);
            this.txtIDNo.Name = "txtIDNo";
            this.txtIDNo.PasswordChar = '\0';
            this.txtIDNo.RightBottom = ((System.Drawing.Image)(resources.GetObject("txtIDNo.RightBottom")));
            this.txtIDNo.Size = new System.Drawing.Size(345, 33);
            this.txtIDNo.TabIndex = 47;
            this.txtIDNo.WateText = "项目经理身份证号";
            // 
            // contentLabel1
            // 
            this.contentLabel1.AutoEllipsis = true;
            this.contentLabel1.AutoSize = false;
            this.contentLabel1.Font = new System.Drawing.Font("微软雅黑", 14F ,System.Drawing.FontStyle.Regular ,System.Drawing.GraphicsUnit.Pixel);
            this.contentLabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(92)))), ((int)(((byte)(92)))), ((int)(((byte)(92)))));
            this.contentLabel1.Location = new System.Drawing.Point(564, 118);
            this.contentLabel1.Margin = new System.Windows.Forms.Padding(0);
            this.contentLabel1.Name = "contentLabel1";
            this.contentLabel1.Size = new System.Drawing.Size(42, 19);
            this.contentLabel1.TabIndex = 46;
            this.contentLabel1.Text = "区/县";
            this.contentLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.contentLabel1.TextRenderMode = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            // 
            // CheckZaiJian
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(774, 497);
            this.CloseBox.Size = new System.Drawing.Size(45, 45);
            this.DoubleClickMaximized = false;
            this.Name = "CheckZaiJian";
            this.ShadowColor = System.Drawing.Color.Gray;
            this.ShadowWidth = 12;
            this.ShowMaxButton = false;
            this.ShowMinButton = false;
            this.Text = "在建项目检查";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MNJMForm_FormClosing);
            this.Load += new System.EventHandler(this.MNJMForm_Load);
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dplCity.InnerListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dplCountry.InnerListBox)).EndInit();
            this.ResumeLayout(false);
        }

        private TalreNex.Controls.BlueButton btnJM;
        private TalreNex.Controls.EpLabelLS epLabelLS2;
        private TalreNex.Controls.EpLabelLS epLabelLS1;
        private TalreNex.Controls.HeaderLabel headerLabel1;
        private TalreNex.Controls.DropDownList dplCity;
        private TalreNex.Controls.HeaderLabel headerLabel3;
        private TalreNex.Controls.DropDownList dplCountry;
        private TalreNex.Controls.ContentLabel contentLabel2;
        private TalreNex.Controls.NormalTextBox txtIDNo;
        private TalreNex.Controls.ContentLabel contentLabel1;
        #endregion
    }
}
