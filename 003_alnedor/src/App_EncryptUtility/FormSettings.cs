/*
 * Loads the application's XML configuration (the assembly path with an .xml extension) and fills
 * two editable combo boxes with every stored service address and platform code. As soon as the
 * form is constructed, it publishes the selected values, the update URL, the version and the
 * endpoint overrides into the shared GlobalParams and HttpSvcUrl statics. Each stored value is an
 * appSettings child element, and the one marked checked="true" is the current choice. On confirm
 * the choice is validated, the checked marks are moved or a new element is appended, and the file
 * is rewritten only if something changed. Combo items and node lists are built in the same
 * document order, so a combo index doubles as a node index.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Drawing;

namespace App_EncryptUtility
{
    /// <summary>
    /// 客户端配置界面
    /// </summary>
    public class FormSettings : FormBase
    {
        /// <summary>
        /// Parsed configuration, kept for the form's lifetime so confirm can edit and save the same
        /// document it was loaded from.
        /// </summary>
        private XmlDocument xmlDoc;
        /// <summary>
        /// The appSettings element; newly typed values are appended here as child elements.
        /// </summary>
        private XmlNode nodeAppSettings;
        /// <summary>
        /// All serviceUrl elements in document order; position i matches item i of optServiceUrl.
        /// </summary>
        private XmlNodeList nodeListServiceUrl;
        /// <summary>
        /// All platformCode elements in document order; position i matches item i of
        /// optPlatformCode.
        /// </summary>
        private XmlNodeList nodeListPlatformCode;

        /// <summary>
        /// 配置文件路径
        /// </summary>
        public string ConfigPath { get; set; }

        /// <summary>
        /// 日志配置节点
        /// </summary>
        public XmlElement LogSetting { get; set; }

        /// <summary>
        /// 服务端URL
        /// </summary>
        public string ServiceUrl
        {
            // Backed by GlobalParams, so reading or assigning here changes the value every other
            // part of the program sees.
            get
            {
                return GlobalParams.serviceUrl;
            }
            set
            {
                GlobalParams.serviceUrl = value;
            }
        }

        /// <summary>
        /// 平台编码
        /// </summary>
        public string PlatformCode
        {
            // Also stored in GlobalParams; confirm compares the typed code against this to detect
            // a change.
            get
            {
                return GlobalParams.platformCode;
            }
            set
            {
                GlobalParams.platformCode = value;
            }
        }

        /// <summary>
        /// 更新路径
        /// </summary>
        public string UpdateUrl
        {
            // Stored in GlobalParams; FormSoftUpdate reads it and treats a value without "://" as
            // relative to the service address.
            get
            {
                return GlobalParams.updateUrl;
            }
            set
            {
                GlobalParams.updateUrl = value;
            }
        }

        /// <summary>
        /// 版本号
        /// </summary>
        public string Version
        {
            // Stored in GlobalParams; FormSoftUpdate compares it with the assembly's own version
            // and uses the larger one as the local version.
            get
            {
                return GlobalParams.version;
            }
            set
            {
                GlobalParams.version = value;
            }
        }

        /// <summary>
        /// 平台代码设置和服务地址设置权限
        /// </summary>
        public bool CanSet { get; set; }

        /// <summary>
        /// 匿名权限
        /// </summary>
        public bool CanAnonymous { get; set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        public FormSettings()
        {
            // Must run first so the combo boxes and buttons exist before handlers are wired and
            // items are added.
            InitializeComponent();

            SetFormType("设置", false, FormWindowState.Normal);
            this.buttonConfirm.Click += new EventHandler(buttonConfirm_Click);
            // Cancel goes to Form_Close and never touches the XML document.
            this.buttonCancel.Click += new EventHandler(Form_Close);

            //服务地址获取
            ConfigPath = Path.ChangeExtension(GlobalParams.assemblyPath, ".xml");
            xmlDoc = new XmlDocument();
            // XmlDocument.Load throws if the file is missing or malformed, and the exception
            // leaves the constructor, so the form cannot be created without a readable
            // configuration.
            xmlDoc.Load(ConfigPath);

            // LogSetting is always null here, since no setter can run before the constructor, so
            // the log4net element is always taken from the file.
            if (LogSetting == null)
            {
                LogSetting = (XmlElement)xmlDoc.SelectSingleNode("/configuration/log4net");
            }
            nodeAppSettings = xmlDoc.SelectSingleNode("/configuration/appSettings");

            System.Collections.Generic.List<object> list;
            // Returns the element marked checked="true", or "" when none is marked; list receives
            // every stored value so the user can pick an earlier one.
            ServiceUrl = ReadConfigSettings("serviceUrl", out nodeListServiceUrl, out list);
            this.optServiceUrl.Items.AddRange(list.ToArray());
            // Text is set after the items so the checked value shows in the edit area; with
            // nothing checked the box starts empty.
            this.optServiceUrl.Text = ServiceUrl;

            PlatformCode = ReadConfigSettings("platformCode", out nodeListPlatformCode, out list);
            this.optPlatformCode.Items.AddRange(list.ToArray());
            this.optPlatformCode.Text = PlatformCode;


            // A missing updateUrl leaves the value empty, which FormSoftUpdate takes as having no
            // update address.
            var node = xmlDoc.SelectSingleNode("/configuration/appSettings/updateUrl");
            if (node != null)
            {
                UpdateUrl = node.InnerText;
            }
            else
            {
                UpdateUrl = "";
            }

            node = xmlDoc.SelectSingleNode("/configuration/appSettings/version");
            if (node != null)
            {
                Version = node.InnerText;
            }
            else
            {
                // Default used when the file has no version element.
                Version = "1.0.0.0";
            }

            node = xmlDoc.SelectSingleNode("/configuration/appSettings/canSet");
            // Permission defaults to true; only an element whose text is exactly "0" turns it off,
            // so "false" or " 0" still grant it.
            if (node != null && node.InnerText == "0")
            {
                CanSet = false;
            }
            else
            {
                CanSet = true;
            }

            node = xmlDoc.SelectSingleNode("/configuration/appSettings/canAnonymous");
            // Same rule as canSet: anything but an exact "0", including a missing element, allows
            // anonymous use.
            if (node != null && node.InnerText == "0")
            {
                CanAnonymous = false;
            }
            else
            {
                CanAnonymous = true;
            }

            node = xmlDoc.SelectSingleNode("/configuration/appSettings/configUrl");
            // Endpoint overrides apply only when configUrl is exactly "1"; each HttpSvcUrl member
            // is replaced only if its element exists and is non-empty, otherwise it keeps its
            // existing value.
            if (node != null && node.InnerText == "1")
            {
                node = xmlDoc.SelectSingleNode("/configuration/appSettings/GetLoginQRCode");
                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    alnedor.Business.Dto.HttpSvcUrl.GetLoginQRCode = node.InnerText;
                }
                node = xmlDoc.SelectSingleNode("/configuration/appSettings/GetQRCodeIsScanned");
                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    alnedor.Business.Dto.HttpSvcUrl.GetQRCodeIsScanned = node.InnerText;
                }
                node = xmlDoc.SelectSingleNode("/configuration/appSettings/GetUserInfo");
                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    alnedor.Business.Dto.HttpSvcUrl.GetUserInfo = node.InnerText;
                }
                node = xmlDoc.SelectSingleNode("/configuration/appSettings/SetBingingInfo");
                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    alnedor.Business.Dto.HttpSvcUrl.SetBingingInfo = node.InnerText;
                }
                node = xmlDoc.SelectSingleNode("/configuration/appSettings/GetSignQRCode");
                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    alnedor.Business.Dto.HttpSvcUrl.GetSignQRCode = node.InnerText;
                }
                node = xmlDoc.SelectSingleNode("/configuration/appSettings/GetRemoveSignQRCode");
                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    alnedor.Business.Dto.HttpSvcUrl.GetRemoveSignQRCode = node.InnerText;
                }
                node = xmlDoc.SelectSingleNode("/configuration/appSettings/GetSealImageListInfo");
                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    alnedor.Business.Dto.HttpSvcUrl.GetSealImageListInfo = node.InnerText;
                }
                node = xmlDoc.SelectSingleNode("/configuration/appSettings/SetSignHashListToAppService");
                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    alnedor.Business.Dto.HttpSvcUrl.SetSignHashListToAppService = node.InnerText;
                }
                node = xmlDoc.SelectSingleNode("/configuration/appSettings/GetSignValue");
                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    alnedor.Business.Dto.HttpSvcUrl.GetSignValue = node.InnerText;
                }
                node = xmlDoc.SelectSingleNode("/configuration/appSettings/GetIsExitSignCntn");
                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    alnedor.Business.Dto.HttpSvcUrl.GetIsExitSignCntn = node.InnerText;
                }
                node = xmlDoc.SelectSingleNode("/configuration/appSettings/SetExitSignCntn");
                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    alnedor.Business.Dto.HttpSvcUrl.SetExitSignCntn = node.InnerText;
                }
                node = xmlDoc.SelectSingleNode("/configuration/appSettings/GetEncryptQRCode");
                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    alnedor.Business.Dto.HttpSvcUrl.GetEncryptQRCode = node.InnerText;
                }
                node = xmlDoc.SelectSingleNode("/configuration/appSettings/GetEncryptCert");
                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    alnedor.Business.Dto.HttpSvcUrl.GetEncryptCert = node.InnerText;
                }
                node = xmlDoc.SelectSingleNode("/configuration/appSettings/GetDecryptQRCode");
                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    alnedor.Business.Dto.HttpSvcUrl.GetDecryptQRCode = node.InnerText;
                }
                node = xmlDoc.SelectSingleNode("/configuration/appSettings/SetEncryptEnvelope");
                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    alnedor.Business.Dto.HttpSvcUrl.SetEncryptEnvelope = node.InnerText;
                }
                node = xmlDoc.SelectSingleNode("/configuration/appSettings/GetDecryptData");
                if (node != null && !string.IsNullOrEmpty(node.InnerText))
                {
                    alnedor.Business.Dto.HttpSvcUrl.GetDecryptData = node.InnerText;
                }
            }
        }

        /// <summary>
        /// 读取配置文件节点的值
        /// </summary>
        /// <param name="key">配置文件Key值</param>
        /// <param name="nodeList">节点列表</param>
        /// <param name="list">选项列表</param>
        /// <returns></returns>
        private string ReadConfigSettings(string key, out XmlNodeList nodeList, out System.Collections.Generic.List<object> list)
        {
            // Stays empty when no element of this key carries checked='true'.
            string value = "";
            //显示历史设定值
            nodeList = xmlDoc.SelectNodes("/configuration/appSettings/" + key);
            list = new System.Collections.Generic.List<object>();
            foreach (XmlNode node in nodeList)
            {
                // Items follow document order, which keeps list index i paired with nodeList[i].
                list.Add(node.InnerText);
            }
            //显示上次设定值 
            XmlNode currentUrlNode = xmlDoc.SelectSingleNode("/configuration/appSettings/" + key + "[@checked='true']");
            if (currentUrlNode != null)
            {
                value = currentUrlNode.InnerText;
            }
            return value;
        }

        /// <summary>
        /// 确定配置
        /// </summary>
        private void buttonConfirm_Click(object sender, EventArgs e)
        {
            try
            {
                // Set only when a field differs from its current value; decides whether the file
                // is rewritten.
                bool modified = false;
                // Platform code may be left empty, but if given it must be exactly 11 characters;
                // a 10-character code shows the warning and returns without setting DialogResult,
                // so the dialog stays open.
                if (!string.IsNullOrEmpty(this.optPlatformCode.Text) && this.optPlatformCode.Text.Length != 11)
                {
                    MessageBox.Show("平台编码长度11位，请确认输入正确", "提示", MessageBoxButtons.OK,
                                                    MessageBoxIcon.Warning);
                    return;
                }

                // Empty text or an unchanged value skips this block, so clearing the box never
                // clears the stored address.
                if (this.optServiceUrl.Text != "" && this.optServiceUrl.Text != ServiceUrl)
                {
                    //放弃上次服务
                    XmlNode lastServiceUrl = nodeListServiceUrl[this.optServiceUrl.Items.IndexOf(ServiceUrl)];
                    // The previous choice was found by its position in the combo list, which works
                    // because items and nodes share order; the checks cover a previous value with
                    // no node or no checked attribute.
                    if (lastServiceUrl != null && lastServiceUrl.Attributes["checked"] != null)
                    {
                        // The attribute is blanked rather than removed, which is enough for the
                        // [@checked='true'] query to stop matching it.
                        lastServiceUrl.Attributes["checked"].InnerText = "";
                    }

                    //增加或选择本次服务地址
                    if (this.optServiceUrl.Items.Contains(this.optServiceUrl.Text))
                    {
                        ((XmlElement)nodeListServiceUrl[this.optServiceUrl.Items.IndexOf(this.optServiceUrl.Text)]).SetAttribute("checked", "true");
                    }
                    else
                    {
                        // A typed value not in the list becomes a new serviceUrl element marked
                        // checked and appended to appSettings; it is not added to the combo list.
                        XmlNode node = xmlDoc.CreateNode(XmlNodeType.Element, "serviceUrl", null);
                        node.InnerText = this.optServiceUrl.Text;
                        XmlNode attr = xmlDoc.CreateNode(XmlNodeType.Attribute, "checked", null);
                        attr.InnerText = "true";
                        node.Attributes.SetNamedItem(attr);
                        nodeAppSettings.AppendChild(node);
                    }

                    // Updates GlobalParams immediately, before the file is written below.
                    ServiceUrl = this.optServiceUrl.Text;
                    modified = true;
                }

                // Same steps as for the service address, applied to platform codes.
                if (this.optPlatformCode.Text != "" && this.optPlatformCode.Text != PlatformCode)
                {
                    //放弃上次平台编码
                    XmlNode lastPlatformCode = nodeListPlatformCode[this.optPlatformCode.Items.IndexOf(PlatformCode)];
                    if (lastPlatformCode != null && lastPlatformCode.Attributes["checked"] != null)
                    {
                        lastPlatformCode.Attributes["checked"].InnerText = "";
                    }

                    //增加或选择本次平台编码
                    if (this.optPlatformCode.Items.Contains(this.optPlatformCode.Text))
                    {
                        ((XmlElement)nodeListPlatformCode[this.optPlatformCode.Items.IndexOf(this.optPlatformCode.Text)]).SetAttribute("checked", "true");
                    }
                    else
                    {
                        // An unlisted code is appended as a new platformCode element marked
                        // checked.
                        XmlNode node = xmlDoc.CreateNode(XmlNodeType.Element, "platformCode", null);
                        node.InnerText = this.optPlatformCode.Text;
                        XmlNode attr = xmlDoc.CreateNode(XmlNodeType.Attribute, "checked", null);
                        attr.InnerText = "true";
                        node.Attributes.SetNamedItem(attr);
                        nodeAppSettings.AppendChild(node);
                    }

                    PlatformCode = this.optPlatformCode.Text;
                    modified = true;
                }

                if (modified)
                {
                    // Reached only when at least one value changed; the old file is deleted and
                    // the whole document, including untouched elements, is saved back to the same
                    // path.
                    File.Delete(ConfigPath);
                    xmlDoc.Save(ConfigPath);
                }

                // Setting DialogResult on a modal form closes it with OK, also when nothing
                // changed.
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                // Errors are logged in full and shown briefly; DialogResult is not set, so the
                // dialog stays open, and values already assigned to ServiceUrl or PlatformCode
                // remain in GlobalParams.
                LogHelper.LogMessage("设置异常：" + ex.ToString());
                MessageBox.Show("设置异常：" + ex.Message, "提示", MessageBoxButtons.OK,
                                                MessageBoxIcon.Warning);
            }
        }

        #region 窗体设计

        /// <summary>
        /// Disposes the designer components, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds a top panel with labels and the address and platform-code combo boxes, and a
        /// bottom-docked panel holding the confirm and cancel buttons; panelMain and panelHeader
        /// come from the base form.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.optPlatformCode = new System.Windows.Forms.ComboBox();
            this.optServiceUrl = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonConfirm = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.panel9 = new System.Windows.Forms.Panel();
            this.panelMain.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.BackColor = System.Drawing.Color.GhostWhite;
            this.panelMain.Controls.Add(this.panel9);
            this.panelMain.Controls.Add(this.panel1);
            this.panelMain.Size = new System.Drawing.Size(958, 276);
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(958, 40);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.optPlatformCode);
            this.panel1.Controls.Add(this.optServiceUrl);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(958, 177);
            this.panel1.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label5.Location = new System.Drawing.Point(19, 168);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(920, 2);
            this.label5.TabIndex = 6;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label1.Location = new System.Drawing.Point(43, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 27);
            this.label1.TabIndex = 5;
            this.label1.Text = "▲ 投标人用户:";
            // 
            // optPlatformCode
            // 
            this.optPlatformCode.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.optPlatformCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.optPlatformCode.FormattingEnabled = true;
            this.optPlatformCode.Location = new System.Drawing.Point(258, 115);
            this.optPlatformCode.Name = "optPlatformCode";
            this.optPlatformCode.Size = new System.Drawing.Size(236, 32);
            this.optPlatformCode.TabIndex = 4;
            // 
            // optServiceUrl
            // 
            this.optServiceUrl.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.optServiceUrl.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.optServiceUrl.FormattingEnabled = true;
            this.optServiceUrl.Location = new System.Drawing.Point(258, 63);
            this.optServiceUrl.Name = "optServiceUrl";
            this.optServiceUrl.Size = new System.Drawing.Size(399, 32);
            this.optServiceUrl.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label4.Location = new System.Drawing.Point(504, 117);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(190, 27);
            this.label4.TabIndex = 2;
            this.label4.Text = "(平台编码长度11位)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label2.Location = new System.Drawing.Point(102, 68);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(121, 27);
            this.label2.TabIndex = 1;
            this.label2.Text = "◎  服务地址:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("微软雅黑", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.label3.Location = new System.Drawing.Point(102, 117);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(121, 27);
            this.label3.TabIndex = 0;
            this.label3.Text = "◎  平台编码:";
            // 
            // buttonConfirm
            // 
            this.buttonConfirm.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(143)))), ((int)(((byte)(253)))));
            this.buttonConfirm.FlatAppearance.BorderSize = 0;
            this.buttonConfirm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonConfirm.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonConfirm.ForeColor = System.Drawing.Color.White;
            this.buttonConfirm.Location = new System.Drawing.Point(635, 28);
            this.buttonConfirm.Name = "buttonConfirm";
            this.buttonConfirm.Size = new System.Drawing.Size(133, 40);
            this.buttonConfirm.TabIndex = 1;
            this.buttonConfirm.Text = "确定";
            this.buttonConfirm.UseVisualStyleBackColor = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(1)))), ((int)(((byte)(143)))), ((int)(((byte)(253)))));
            this.buttonCancel.FlatAppearance.BorderSize = 0;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.Font = new System.Drawing.Font("微软雅黑", 10.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonCancel.ForeColor = System.Drawing.Color.White;
            this.buttonCancel.Location = new System.Drawing.Point(807, 28);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(133, 40);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.UseVisualStyleBackColor = false;
            // 
            // panel9
            // 
            this.panel9.Controls.Add(this.buttonCancel);
            this.panel9.Controls.Add(this.buttonConfirm);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel9.Location = new System.Drawing.Point(0, 181);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(958, 95);
            this.panel9.TabIndex = 3;
            // 
            // FormSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(960, 318);
            this.Name = "FormSettings";
            this.ShowInTaskbar = false;
            this.Text = "设置";
            this.panelMain.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Both combo boxes are editable, so their text may differ from every listed item.
        /// </summary>
        private Panel panel1;
        private ComboBox optPlatformCode;
        private ComboBox optServiceUrl;
        private Label label4;
        private Label label2;
        private Label label3;
        private Label label1;
        private Label label5;
        private Button buttonCancel;
        private Button buttonConfirm;
        private Panel panel9;

        #endregion
    }
}
