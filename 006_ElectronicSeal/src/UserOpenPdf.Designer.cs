namespace ElectronicSeal
{
    public class UserOpenPdf : System.Windows.Forms.UserControl
    {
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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1506, 930);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1500, 924);
            this.panel1.TabIndex = 0;
            // 
            // UserOpenPdf
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "UserOpenPdf";
            this.Size = new System.Drawing.Size(1506, 930);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;

        public string osealfilename = "";
        public int  flag_form = -21;
        public string errcodestr = "0";
        public string errmess = "成功";
        public string resultinfo = "";
        public string imginfo = "";
        private string systemCode = "";
        private string authCode = "";
        private int businessType = 1;
        private string entName = "";
        private string unisCid = "";
        private string qrid = "";
        private string licencesn = "";
        private string usertype = "";
        private string oper = "";
        public string fileName = "";
        private string ofileName = "";
        private string newqrid = "";
        private string serverurl = "";
        private long imgSize = 0;
        private float xvalues;
        private float yvalues;
        public  string callstr = "";
        public string modestr = "";
        private int sealcount = 0;
        private int ismodeintelephone = 0;
        private int isone = 0;
        private string SM2Clientkey = "";
        private string SM2Clientpubkey = "";
        private string SM2Clientprikey = "";
        public string telephonecall = "10000000001、10000000002、10000000003";
        string loginurlv4 = "/comm/basic/v4/commhttpserver";
        string urlv5= "/comm/basic/v5/commhttpserver";
        string newurl = "/comm/basic/ztb/commhttpserver";
        string proxyurl = "/SPcomm/proxy/check";
        string lgnewurl = "/comm/basic/ztb/commhttpserver";
        string appType = "SPcomm";
        string sm2pubkey = "SM2_PUBLIC_KEY_PLACEHOLDER";
        string sm2prikey = "SM2_PRIVATE_KEY_PLACEHOLDER";
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private string openfilename = "";
        private string httperrmsg = "";
        private int openstate = 0;
        private string bussTypeOne = "1";
        private string bussTypeTwo = "2";
        private string bussTypeThree = "3";
        private int isopenform = 0;
        Form1 sealform = null;
        CheckPDF openform = null;

        public UserOpenPdf()
        {
            InitializeComponent();
            timer.Interval = 1000;
            timer.Enabled = true;
            timer.Tick += new System.EventHandler(m_Timer_Tick);
        }

        void m_Timer_Tick(object O, System.EventArgs e)
        {
            try
            {
                if (FileNameClass.outfilename != "" && FileNameClass.outfilename != null)
                {
                    ofileName = FileNameClass.outfilename;
                    osealfilename = FileNameClass.outfilename;
                    newqrid = FileNameClass.newqrid;
                     flag_form = FileNameClass.outflag;
                    Newtonsoft.Json.Linq.JObject bodyJson2 = new Newtonsoft.Json.Linq.JObject();
                    bodyJson2.Add("sealpdfpath", osealfilename);
                    bodyJson2.Add("errorCode", errcodestr);
                    bodyJson2.Add("errorInfo", errmess);
                    resultinfo = Newtonsoft.Json.JsonConvert.SerializeObject(bodyJson2);
                }
            }
            catch
            {
            }
        }
      
        public void openSealPdf(string i_systemCode, string i_authCode, string i_fileName, string i_serverurl)
        {
            openstate = 0;
            string str = "";
            Newtonsoft.Json.Linq.JObject bodyJson = new Newtonsoft.Json.Linq.JObject();
            string errorcode = "";
            string errorinfo = "";
            int errorendflag2 = -1;
            string   i_systemCode2 = i_systemCode;
            string   i_authCode2 = i_authCode;

            string cloudsealurl = i_serverurl + loginurlv4;
            string cloudsealurl2 = i_serverurl + newurl;
            string cloudsealurl3 = i_serverurl + proxyurl;
            Newtonsoft.Json.Linq.JObject jobj = new Newtonsoft.Json.Linq.JObject();
            if (i_systemCode == "")
            {
                bodyJson.Add("sealpdfpath", "");
                bodyJson.Add("errorCode", "-42");
                bodyJson.Add("errorInfo", "系统代码为空， 请联系客服人员（" + telephonecall + "）处理！");
                str = Newtonsoft.Json.JsonConvert.SerializeObject(bodyJson);
                resultinfo= str;
                return;
            } 
            else if (i_authCode == "")
            {
                bodyJson.Add("sealpdfpath", "");
                bodyJson.Add("errorCode", "-43");
                bodyJson.Add("errorInfo", "系统授权码，请联系客服人员（" + telephonecall + "）处理！");
                str = Newtonsoft.Json.JsonConvert.SerializeObject(bodyJson);
                resultinfo = str;
                return;
            }
           
            if (!System.IO.File.Exists(i_fileName) )
            {
                System.Threading.Thread t = new System.Threading.Thread(delegate ()
                {
                    callopenfile();
                });
                t.SetApartmentState(System.Threading.ApartmentState.STA);
                t.Start();
                t.Join();
                while (true)
                {
                    if (openstate == 1)
                    {
                        i_fileName = openfilename;
                        break;
                    }
                    else
                    if (openstate == 2)
                    {
                        i_fileName = "";
                        break;
                    }
                }
            }
            if (openstate == 2)
            {
                bodyJson.Add("sealpdfpath", "");
                bodyJson.Add("errorCode", "-21");
                bodyJson.Add("errorInfo", "您手动点击了文件选择窗口的取消按钮，请重新操作，若还有问题请联系客服人员（" + telephonecall + "）处理！");
                str = Newtonsoft.Json.JsonConvert.SerializeObject(bodyJson);
                resultinfo = str;
                return;
            }
            Funtion funtion = new Funtion();
            //检查云服务地址网络是否畅通（如果服务器宕机，或者网络异常会增加访问时长，可以通过以下办法预先检测地址是否通畅，提前预防预访问地址不通的情况）
            int checkresult = funtion.CheckConnectbyAllUrl(i_serverurl);
            if (checkresult != 0)
            {
                errorcode = checkresult.ToString();
                errorinfo = "访问地址(" + i_serverurl + ")不通，请检查网络环境是否正常，若还有问题请联系客服人员（"+ telephonecall+"）处理！";
                bodyJson.Add("errorCode", errorcode);
                bodyJson.Add("errorInfo", errorinfo);
                str = Newtonsoft.Json.JsonConvert.SerializeObject(bodyJson);
                System.Windows.Forms.MessageBox.Show("访问地址(" + i_serverurl + ")不通，请检查网络环境是否正常，若还有问题请联系客服人员（" + telephonecall + "）处理！", "消息提示");
                resultinfo = str;
                return;
            }

            string sysPath = System.Environment.ExpandEnvironmentVariables("%systemdrive%");
            string syswowPath = sysPath + "\\Windows\\SysWOW64";
            if (System.IO.Directory.Exists(syswowPath))
            {
                string dllSysPath = syswowPath + "\\phSoftDll.dll";
                if (!System.IO.File.Exists(dllSysPath))
                {
                    errorendflag2 = -88;
                    bodyJson.Add("errorCode", errorendflag2.ToString());
                    bodyJson.Add("errorInfo", "“电子招投标支撑软件”未安装，请先安装“电子招投标支撑软件”，然后再操作，若还有问题请联系客服人员（" + telephonecall + "）处理！");
                    System.Windows.Forms.MessageBox.Show("“电子招投标支撑软件”未安装，请先安装“电子招投标支撑软件”，然后再操作，若还有问题请联系客服人员（" + telephonecall + "）处理！", "消息提示");
                    str = Newtonsoft.Json.JsonConvert.SerializeObject(bodyJson);
                    resultinfo = str;
                    return;
                }
            }
            else
            {
                syswowPath = sysPath + "\\Windows\\System32";
                string dllSysPath = syswowPath + "\\phSoftDll.dll";
                if (!System.IO.File.Exists(dllSysPath))
                {
                    errorendflag2 = -88;
                    bodyJson.Add("errorCode", errorendflag2.ToString());
                    bodyJson.Add("errorInfo", "“电子招投标支撑软件”未安装，请先安装“电子招投标支撑软件”，然后再操作，若还有问题请联系客服人员（" + telephonecall + "）处理！");
                    System.Windows.Forms.MessageBox.Show("“电子招投标支撑软件”未安装，请先安装“电子招投标支撑软件”，然后再操作，若还有问题请联系客服人员（" + telephonecall + "）处理！", "消息提示");
                    str = Newtonsoft.Json.JsonConvert.SerializeObject(bodyJson);
                    resultinfo = str;
                    return;
                }
            }
            
            
            systemCode = i_systemCode;
            authCode = i_authCode;
            fileName = i_fileName;
            serverurl = i_serverurl;

            if (sealform != null)
            {
                sealform.Form_Close();
            }
            if (openform != null)
            {
                openform.Form_Close();
            }
            CloseOpenForm();
            openform = OpenPdfFormNew(systemCode, authCode, businessType, i_fileName, serverurl);
            if (openform != null)
                openform.Show();
        }


        private void CloseOpenForm()
        {
            foreach (System.Windows.Forms.Control c in panel1.Controls)
            {
                if (c is CheckPDF)
                {
                    CheckPDF cc = (CheckPDF)c;
                    cc.Close();
                }
            }
        }

        public CheckPDF OpenPdfFormNew(string i_systemCode, string i_authCode, int i_businessType, string i_fileName, string i_serverurl)
        {
            CheckPDF tmpform = new CheckPDF(i_systemCode, i_authCode, i_businessType, i_fileName, i_serverurl);
            if (tmpform != null)
            {
                tmpform.TopLevel = false;
                tmpform.WindowState = System.Windows.Forms.FormWindowState.Maximized;

                tmpform.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                tmpform.Parent = this.panel1;
                tmpform.TopMost = true;
                return tmpform;
            }
            return null;
        }

        public void callopenfile()
        {
            System.Windows.Forms.OpenFileDialog openfileDialog = new System.Windows.Forms.OpenFileDialog();
            openfileDialog.Filter = "PDF Files (*.pdf)|*.pdf|All Files (*.*)|*.*";
            if (openfileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                openfilename = openfileDialog.FileName;
                openstate = 1;
            }
            else
            {
                openstate = 2;
            }
        }
    }
}
