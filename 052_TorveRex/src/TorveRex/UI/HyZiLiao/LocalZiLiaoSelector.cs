/*
 * Lets the user pick a member unit type and then choose records from that unit's local data, which
 * are copied into the project database. OnPrepareOpen needs ListLocalFiles set before it runs. It
 * signs an identity and sends it to a web service to get the unit types, keeps only the types that
 * have a matching local .sqlite file, and shows them as selectable controls. ShowLoad then fills
 * the left menu from the file catalog. Each menu item loads an HTML template whose body attributes
 * name a table and a filter, then gets its own ZiLiaoSelector2 tab. Saving checks the local file
 * against a fresh server download by MD5, rewrites the marked rows, and replaces the project
 * tables.
 */
using DSkin.Controls;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.Helper;
using LorroLin;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.UI.HyZiLiao
{
    /// <summary>
    /// Lifecycle is OnPrepareOpen (progress bar, buttons, unit list), then ShowLoad (menu and
    /// tabs). Identity fields set during the first step are reused when saving.
    /// </summary>
    public class LocalZiLiaoSelector : BaseForm
    {
        /// <summary>
        /// Built in code rather than by the designer. SetFetchDate finds it by the name
        /// "lblFetchDate", so the Name must stay as set in the constructor.
        /// </summary>
        private readonly ContentLabel lblFetchDate;
        /// <summary>
        /// Must be assigned before OnPrepareOpen. If it is null, the foreach in InitDanWeiType
        /// throws, and OnPrepareOpen's catch turns that into a false return.
        /// </summary>
        private List<string> listLocalFiles;
        private string danWeType;
        /// <summary>
        /// GetDanWeiType fills CertSN, LoginID and BiaoShuDogNum according to the login mode.
        /// CompareHuiYuanInfo reuses them in its signature and service parameters. They start
        /// empty, so modes that leave a field unset add nothing to the signed string.
        /// </summary>
        protected string CertSN = "";
        protected string LoginID = "";
        protected string BiaoShuDogNum = "";
        /// <summary>
        /// Handshake flag between the wait loop in GetAllHuiYuanInfo and
        /// webBrowser_DocumentCompleted. Only the handler's finally block sets it to true.
        /// </summary>
        protected bool isLoadComplete = false;
        /// <summary>
        /// Read from the template body's "table" attribute. It becomes the tab's Tag, which
        /// SaveHuiYuanInfo matches against its table list.
        /// </summary>
        protected string TableName = "";
        /// <summary>
        /// Optional filter from the template's "tblwhere" attribute, stored with a leading space.
        /// </summary>
        protected string tblwhere = "";

        /// <summary>
        /// NodeType, SubNodeName and NodeFileCatalog are overwritten by each GetAllHuiYuanInfo call
        /// from the menu item's Tag segments.
        /// </summary>
        protected string NodeType = "";

        protected string SubNodeName = "";
        protected string NodeFileCatalog = "";

        private System.ComponentModel.IContainer components = null;
        private DSkinFlowLayoutPanel dflpanelTop;
        public DSkinNewPanel panUserList;
        public EpListMenu epListMenu;
        private DSkinPanel dPanelRight;
        private WebBrowser webBrowser;
        private DSkinTabControl dTabControlRight;

        /// <summary>
        /// Only creates and styles the label here. It joins the top panel later, in OnPrepareOpen.
        /// </summary>
        public LocalZiLiaoSelector()
        {
            InitializeComponent();
            lblFetchDate = new ContentLabel();
            lblFetchDate.Name = "lblFetchDate";
            lblFetchDate.AutoSize = true;
            lblFetchDate.Margin = new Padding(14, 12, 0, 0);
            lblFetchDate.ForeColor = Color.Black;
        }

        #region 属性
        /// <summary>
        /// 本次全部文件
        /// </summary>
        public List<string> ListLocalFiles
        {
            get { return listLocalFiles; }
            set { listLocalFiles = value; }
        }
        /// <summary>
        /// 本次选择的单位类型
        /// </summary>
        public string DanWeType
        {
            get { return danWeType; }
            set { danWeType = value; }
        }
        #endregion
        #region 方法
        /// <summary>
        /// Returns false when any step throws or no usable unit type is found. The finally block
        /// closes the progress bar even on those early returns. The base implementation runs only
        /// after success.
        /// </summary>
        public override bool OnPrepareOpen()
        {
            try
            {
                TBContext.FireInitProcessBar("正在处理...", 0, 100);
                TBContext.FireDoProcess("Top FlowPanel加载控件...", 20);

                TopFlowPanelAddControl("选取后保存", Save_Click);
                // Added after the save button, so the flow panel places the label to the button's
                // right.
                dflpanelTop.Controls.Add(lblFetchDate);

                TBContext.FireDoProcess("单位类型处理...", 30);
                if (!InitDanWeiType())
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                TBContext.FireDoProcess("预装载完成！", 100);
                TBContext.FireProcessEnd();
            }
            return base.OnPrepareOpen();
        }
        /// <summary>
        /// Calls InitHuiYuanInfo with isInit true, which rebuilds the menu from scratch before the
        /// base ShowLoad runs.
        /// </summary>
        public override void ShowLoad()
        {
            InitHuiYuanInfo();
            base.ShowLoad();
        }
        /// <summary>
        /// 设置数据时段
        /// </summary>
        /// <param name="danWeiType"></param>
        protected virtual void SetFetchDate(string danWeiType)
        {
            DanWeType = danWeiType;
            TBContext.LocalProjectDbPath = TBContext.LocalHuiYuanDQPath + @"\" + danWeiType + ".sqlite";
            LocalHyDB hyDb = new LocalHyDB(TBContext.LocalProjectDbPath);
            //显示获取文件时间
            var danweixx = hyDb.ExecuteToString("SELECT 'k1' from zzsocial where social_credit_code='k1'");
            // Indexing [0] depends on OnPrepareOpen having added the label. The label shows the
            // literal prefix followed by the scalar query result.
            dflpanelTop.Controls.Find("lblFetchDate", false)[0].Text = "当前数据【" + danweixx;
        }
        /// <summary>
        /// 操作窗体顶端的flowlayoutpanel，添加控件按钮。
        /// </summary>
        /// <param name="controlText"></param>
        /// <param name="eventHandler"></param>
        public virtual void TopFlowPanelAddControl(string controlText, MouseEventHandler eventHandler, TBContext.ControlType type = TBContext.ControlType.蓝)
        {
            switch (type)
            {
                case Bizlogic.@global.TBContext.ControlType.蓝:
                    BlueButton bBtn = new BlueButton();
                    bBtn.Name = controlText;
                    bBtn.Text = controlText;
                    bBtn.Margin = new Padding(10, 5, 0, 0);
                    bBtn.MouseClick += eventHandler;
                    dflpanelTop.Controls.Add(bBtn);
                    break;
                case Bizlogic.@global.TBContext.ControlType.白:
                    WhiteBlueButton wBtn = new WhiteBlueButton();
                    wBtn.Name = controlText;
                    wBtn.Text = controlText;
                    wBtn.Margin = new Padding(10, 5, 0, 0);
                    wBtn.MouseClick += eventHandler;
                    dflpanelTop.Controls.Add(wBtn);
                    break;
            }
            dflpanelTop.Invalidate();
        }
        /// <summary>
        /// 计算文件MD5值
        /// </summary>
        /// <returns>MD5</returns>
        public static string GetMD5HashFromFile(string fileName)
        {
            try
            {
                if (!FileOpi.Exists(fileName))
                {
                    return null;
                }
                using (FileStream file = new FileStream(fileName, FileMode.Open))
                {
                    System.Security.Cryptography.MD5 md5 = new MD5CryptoServiceProvider();
                    byte[] retVal = md5.ComputeHash(file);
                    file.Close();

                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < retVal.Length; i++)
                    {
                        // "x2" writes each of the 16 hash bytes as two lowercase digits and keeps
                        // leading zeros. For example, byte 0x0A becomes "0a".
                        sb.Append(retVal[i].ToString("x2"));
                    }
                    return sb.ToString();
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("[计算文件MD5值]GetMD5HashFromFile," + ex.Message, ex);
                return null;
            }
        }

        /// <summary>
        /// Works in two phases. First it collects an identity for the configured IsNeedCADogNum
        /// mode. Then it signs that identity and calls the web service, returning the unit types in
        /// lst. It returns false when the user cancels, an identity is missing, the service reports
        /// a message, or the call fails. A mode value matching no branch skips identity collection
        /// and goes straight to the service call.
        /// </summary>
        protected virtual bool GetDanWeiType(ref string[] lst)
        {
            #region 获取数字证书中加密狗号
            try
            {
                // A login mode must already be chosen; otherwise the user is told and nothing else
                // is queried.
                if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.未选中)
                {
                    MsgBox.ShowInformation("登录失败，请选择登录模式！");
                    return false;
                }

                // This mode only prompts for a login ID; CertSN keeps whatever value it already
                // has.
                if (TBContext.BasicDB.IsNeedCADogNum == "yes")
                {
                    //读取登录用户名。
                    InputHYLoginID inputHYLoginID = new InputHYLoginID();
                    inputHYLoginID.TopMost = true;
                    inputHYLoginID.LoginID = "";
                    inputHYLoginID.Text = "请输入交易系统密码";
                    if (inputHYLoginID.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                    LoginID = inputHYLoginID.LoginID;
                    if (String.IsNullOrEmpty(LoginID))
                    {
                        MsgBox.ShowWarning("登录用户名(身份证号或社会统一信用代码)为空!");
                        return false;
                    }
                }
                else if (TBContext.BasicDB.IsNeedCADogNum == "中锐ca")
                {
                    var certInfo = TBContext.ZtbCaExternalProxy.GetCertInfo("获取证书信息");
                    if (!String.IsNullOrEmpty(certInfo.ErrorInfo))
                    {
                        MsgBox.ShowError(certInfo.ErrorInfo);
                        return false;
                    }
                    CertSN = certInfo.CertSN;
                    if (String.IsNullOrEmpty(CertSN))
                    {
                        if (BasicDB.Instance.CAModeType == BasicDB.EpCAModeType.USBkey文件模式)
                        {
                            MsgBox.ShowWarning("未获取到数字证书，请确保数字证书有效并已插入！");
                        }
                        else
                        {
                            MsgBox.ShowWarning("未获取到CA身份秘钥，请确保数字证书有效并已登录CA");
                        }

                        return false;
                    }

                }
                else if (TBContext.BasicDB.IsNeedCADogNum == "yes-大连")
                {
                    var certInfo = TBContext.ZtbCaExternalProxy.GetCertInfo("获取证书信息");
                    CertSN = certInfo.CertSN;
                    if (String.IsNullOrEmpty(CertSN))
                    {
                        InputHYLoginID inputHYLoginID = new InputHYLoginID();
                        inputHYLoginID.TopMost = true;
                        inputHYLoginID.Text = "请输入交易系统密码";
                        inputHYLoginID.LoginID = "";

                        if (inputHYLoginID.ShowDialog() != DialogResult.OK)
                        {
                            return false;
                        }
                        LoginID = inputHYLoginID.LoginID;
                        if (String.IsNullOrEmpty(LoginID))
                        {
                            MsgBox.ShowWarning("登录用户名(身份证号或社会统一信用代码)为空!");
                            return false;
                        }
                        //未插入数字证书锁
                        if (CertSN == null)
                        {
                            CertSN = "";
                        }
                    }
                }
                else if (TBContext.BasicDB.IsNeedCADogNum == "DogNum")
                {
                    BiaoShuDogNum = Sense4.GetDogNum();
                    if (String.IsNullOrEmpty(BiaoShuDogNum))
                    {
                        MsgBox.ShowWarning("未获取到系统软件加密锁，请确保加密锁有效并已插入");
                        return false;
                    }
                }
                else if (TBContext.BasicDB.IsNeedCADogNum == "EntityAndDogNum")
                {
                    //读取用户名
                    InputHYLoginID inputHYLoginID = new InputHYLoginID();
                    inputHYLoginID.TopMost = true; inputHYLoginID.LoginID = "";
                    inputHYLoginID.Text = "请输入交易系统用户名";
                    inputHYLoginID.lblUserName.Text = "企业账号";
                    inputHYLoginID.txtUserName.WateText = "请输入福建省公共资源交易系统用户名";
                    if (inputHYLoginID.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                    CertSN = inputHYLoginID.LoginID;
                    if (String.IsNullOrEmpty(CertSN))
                    {
                        MsgBox.ShowWarning("未获取到福建省公共资源交易系统用户名，请确保用户名有效");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrows to the caller. OnPrepareOpen catches it and returns false.
                throw ex;
            }
            #endregion

            #region 判断会员单位证书并更新XML
            TBContext.FireDoProcess("单位类型处理...", 80);
            // The certificate's unit name is part of the first signature only.
            var certUnitName = TBContext.CAContext.GetCertUnitName();

            // The concatenation order of the fields is part of the signed value, so reordering
            // them changes the signature sent to the service.
            var sign = ComFunction.GetValidateCode("YOUR_SIGN_PREFIX" + CertSN + certUnitName + LoginID + BiaoShuDogNum + "YOUR_SIGN_SUFFIX");
            try
            {
                //联网获取会员单位信息
                object obj = "";
                bool issuccess = false;
                #region

                try
                {

                    Golobal.Log.Info("GetDanWeiTypeByQyTest WebServiceURL=" + TBContext.BasicDB.WebServiceIP + ",CertSN =" + CertSN + ",CertUnitName = " + certUnitName + ",LoginID = " + LoginID);
                    #region 农易通模式

                    // First attempt: passes the unit name as an extra argument. Only this path
                    // sets issuccess, which enables JSON parsing below.
                    obj = ComFunction.InvokeWebService(

                        TBContext.BasicDB.WebServiceIP,

                        "EvleriaWebService.GetAllQy",

                        "GetDanWeiTypeByQyTest",

                        sign,

                        "AH",

                        "",

                        CertSN,

                        certUnitName,

                        LoginID,

                        BiaoShuDogNum);
                    #endregion
                    issuccess = true;
                }
                catch (Exception ex)
                {
                    Golobal.Log.Info("GetDanWeiTypeByQyTest WebServiceURL=" + TBContext.BasicDB.WebServiceIP + ",CertSN =" + CertSN + ",LoginID = " + LoginID, ex);
                    sign = ComFunction.GetMD5("YOUR_SIGN_PREFIX" + CertSN + LoginID + BiaoShuDogNum + "YOUR_SIGN_SUFFIX");
                    #region 农易通模式

                    obj = ComFunction.InvokeWebService(

                        TBContext.BasicDB.WebServiceIP,

                        "EvleriaWebService.GetAllQy",

                        "EvleriaWebService.GetDanWeiTypeByQyTest",

                        sign,

                        "AH",

                        "",

                        CertSN,

                        LoginID,

                        BiaoShuDogNum);
                    #endregion
                }


                #endregion

                // A null service result throws here. The outer catch then shows an error, closes
                // the form and returns false.
                string AlvorioJson = obj.ToString();
                if (issuccess && !string.IsNullOrEmpty(AlvorioJson))
                {
                    HuiYuanInfo huiYuanInfo = new HuiYuanInfo();
                    huiYuanInfo = JSONHelper.DeserializeObject<HuiYuanInfo>(AlvorioJson);
                    // A non-empty msg from the service is shown in a tips dialog, and the form
                    // closes without any unit list.
                    if (!string.IsNullOrEmpty(huiYuanInfo.msg))
                    {
                        Golobal.Log.Info(AlvorioJson);
                        var pDicFormData = new Dictionary<string, string>
                       {
                         {"message",huiYuanInfo.msg}
                       };
                        var msgTips = new MsgTips("更新市场数据提醒", pDicFormData);
                        var dialogResult = msgTips.ShowDialog(null);
                        Close();
                        return false;
                    }
                    // Replaces the raw JSON with its danweitype field, so the split below works on
                    // the type list.
                    AlvorioJson = huiYuanInfo.danweitype;

                }
                // Types are separated by semicolons: "A;B" gives ["A","B"]. An empty string splits
                // to [""], and that single entry is then replaced by "AH".
                lst = AlvorioJson.Trim().Split(';');
                if (String.IsNullOrEmpty(AlvorioJson))
                {
                    lst[0] = "AH";
                }

            }
            catch (Exception ex)
            {
                MsgBox.ShowError("获取本地会员单位信息失败!");
                Golobal.Log.Error("[获取会员单位信息GetDanWeiType]程序退出！", ex);
                Close();
                return false;
            }
            #endregion

            return true;
        }

        /// <summary>
        /// Maps each service type through GetDanWeiInfo, keeps only the types that also exist as
        /// local .sqlite file names, and lays out one selectable control per match. It returns
        /// false with a message when nothing matches.
        /// </summary>
        protected virtual bool InitDanWeiType()
        {
            string[] lst = null;
            List<string> local = new List<string>();
            #region 获取市场单位列表，获取失败则取消操作。
            if (!GetDanWeiType(ref lst) && lst == null)
            {
                return false;
            }
            // Each raw type from the service is mapped through GetDanWeiInfo, and the result's
            // DanWeiType is what gets compared with local file names.
            for (int i = 0; i < lst.Length; i++)
            {
                DanWeiInfo danWeiInfo = new GetHuiYuanInfo().GetDanWeiInfo(lst[i]);
                local.Add(danWeiInfo.DanWeiType);
            }
            #endregion

            #region 获取本地本系统和会员单位都有的单位列表，无则终止操作。
            List<string> ssss = new List<string>();
            foreach (var item in ListLocalFiles)
            {
                // The extension comparison is ordinal and case-sensitive, so "X.SQLITE" is
                // skipped. The file name without its extension must equal a mapped type exactly.
                // Repeated paths produce repeated controls.
                if (Path.GetExtension(item).Equals(".sqlite"))
                {
                    var ss = Path.GetFileNameWithoutExtension(item);
                    if (local.Contains(ss))
                    {
                        ssss.Add(ss);
                    }
                }
            }
            #endregion

            #region 根据上面的两个List生成市场单位列表
            if (ssss.Count == 0)
            {
                MsgBox.ShowInformation("本地单位或者会员单位无本文件对应的市场信息!");
                return false;
            }

            // Three controls per row with 20-pixel gaps. For i = 4 with width W and height H:
            // column 1 and row 1 give x = 40 + W and y = 40 + H.
            int naa = 0, nab = 0;
            for (int i = 0; i < ssss.Count; i++)
            {
                DanWeiInfo danWeiInfo = new GetHuiYuanInfo().GetDanWeiInfo(ssss[i]);
                OneHyControl oneHyControl = new OneHyControl(danWeiInfo.DanWeiDescription, danWeiInfo.DanWeiType);
                oneHyControl.Name = "OneHyControl" + i.ToString();
                oneHyControl.IsSelected = false;
                naa = 20 * (i % 3 + 1) + oneHyControl.Width * (i % 3);
                nab = 20 * (i / 3 + 1) + oneHyControl.Height * (i / 3);
                oneHyControl.Location = new System.Drawing.Point(naa, nab);
                // The first control is selected and SetFetchDate runs, so the label and
                // LocalProjectDbPath are valid before ShowLoad builds the tabs.
                if (i == 0)
                {
                    oneHyControl.IsSelected = true;
                    SetFetchDate(ssss[i]);
                }
                // Clicks on the inner name label reach the label, not the control, so each gets
                // its own handler.
                oneHyControl.MouseClick += Onehy_MouseClick;
                oneHyControl.lblName.MouseClick += OnehyName_MouseClick;
                this.panUserList.Controls.Add(oneHyControl);
            }
            #endregion
            return true;
        }

        /// <summary>
        /// The sender is the name label, so its Parent's name identifies the clicked control. The
        /// selected control's Tag is used as the unit type. The tabs are then rebuilt with
        /// InitHuiYuanInfo(false), even when the clicked control was already selected.
        /// </summary>
        private void OnehyName_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Control pControl = (Control)sender;
                foreach (Control control in panUserList.Controls)
                {
                    if (control.GetType() == typeof(OneHyControl))
                    {
                        ((OneHyControl)control).IsSelected = (control.Name == pControl.Parent.Name);
                        if (((OneHyControl)control).IsSelected)
                        {
                            SetFetchDate(control.Tag.ToString());
                            InitHuiYuanInfo(false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same as the name-label handler, except the sender is the unit control itself and is
        /// matched by its own Name.
        /// </summary>
        private void Onehy_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Control pControl = (Control)sender;
                foreach (Control control in panUserList.Controls)
                {
                    if (control.GetType() == typeof(OneHyControl))
                    {
                        ((OneHyControl)control).IsSelected = (control.Name == pControl.Name);
                        if (((OneHyControl)control).IsSelected)
                        {
                            SetFetchDate(control.Tag.ToString());
                            InitHuiYuanInfo(false);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 初始化会员信息
        /// </summary>
        /// <param name="isInit">是否为初始化</param>
        protected void InitHuiYuanInfo(bool isInit = true)
        {
            try
            {
                TBContext.FireInitProcessBar("正在加载资料分类...", 0, 100);
                int index = 0;
                if (isInit)
                {
                    #region 顶级
                    if (epListMenu.Items.Count > 0)
                    {
                        epListMenu.Items.Clear();
                    }
                    DataView dataView = TBContext.ProjectFileInfo.ExecuteDataView("select ZLFLMC,parentflid,olddatasource,flid,denzh from DATA_FILECATALOG " + TBContext.ProjectFileInfo.GetFileCatalogOrderStr(), null);
                    dataView.RowFilter = @"flid is not null and parentflid !='' and parentflid IS NOT NULL and parentflid!='AH' and denzh = 0";

                    DataView listEvdebexName = new SelectZiLiaoInfo() { TBContext = TBContext }.SortNetZiLiao(dataView);
                    foreach (DataRowView row in listEvdebexName)
                    {
                        index++;
                        // Integer division: with 3 items, 100 / 3 = 33, so progress goes 33, 66,
                        // 99 before the finally block sets 100.
                        TBContext.FireDoProcess("正在加载[" + row["ZLFLMC"] + "]...", 100 / listEvdebexName.Count * index);
                        EpListMenuItem listMenuItem = new EpListMenuItem { Text = row["ZLFLMC"].ToString() };
                        epListMenu.Items.Add(listMenuItem);
                        GetAllHuiYuanInfo(listMenuItem);
                    }
                    #endregion
                }
                else
                {
                    // Menu items keep the Tag from their first load, so GetAllHuiYuanInfo skips
                    // the template and browser step when called from this branch.
                    dTabControlRight.TabPages.Clear();
                    foreach (EpListMenuItem listMenuItem in epListMenu.Items)
                    {
                        index++;
                        TBContext.FireDoProcess("正在加载[" + listMenuItem.Text + "]...", 100 / epListMenu.Items.Count * index);
                        GetAllHuiYuanInfo(listMenuItem);
                    }
                }
                epListMenu.SelectedItem = epListMenu.Items[0];
                epListMenu.Invalidate();
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("加载各章节资料信息失败", ex);
            }
            finally
            {
                TBContext.FireDoProcess("数据装载完成！", 100);
                TBContext.FireProcessEnd();
            }
        }
        /// <summary>
        /// 菜单选中改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void epListMenu_SelectedIndexChanged(object sender, EventArgs e)
        {
            EpListMenuItem listMenuItem = epListMenu.Items[epListMenu.SelectedIndex];
            foreach (TabPage page in this.dTabControlRight.TabPages)
            {
                if (page.Text == listMenuItem.Text)
                {
                    this.dTabControlRight.SelectedTab = page;
                }
            }
        }
        /// <summary>
        /// 获取会员某项信息
        /// </summary>
        /// <param name="curSelectItem">当前选择的项目</param>
        public virtual void GetAllHuiYuanInfo(EpListMenuItem curSelectItem)
        {

            if (curSelectItem.Tag == null)
            {
                DataView dvFlInfo = TBContext.ProjectFileInfo.ExecuteDataView("SELECT ZLFLBM,LOCALDATAROUTING,NETDATAROUTING from DATA_FILECATALOG WHERE denzh = 0 ", null);
                // The item text is passed as the {ph} parameter rather than concatenated into the
                // SQL.
                string zlflbm = TBContext.ProjectFileInfo.ExecuteToString("SELECT ZLFLBM from DATA_FILECATALOG WHERE denzh = 0  and zlflmc={ph}", new { ph = curSelectItem.Text });
                string localfff = curSelectItem.Text;
                // The row filter is built from the looked-up code. When no row matches, localfff
                // stays as the item text for GetHTMLPath.
                dvFlInfo.RowFilter = "ZLFLBM='" + zlflbm + "'";
                if (dvFlInfo.Count > 0)
                {
                    localfff = dvFlInfo[0]["LOCALDATAROUTING"].ToString();
                }
                // The flag, table name and filter are reset before loading, so values from the
                // previous template do not carry over.
                isLoadComplete = false;
                TableName = "";
                tblwhere = "";
                string HTMLPath;
                try
                {
                    // A failure here returns without setting Tag, so the next call for this item
                    // tries the template again.
                    HTMLPath = TBContext.ProjectFileInfo.GetHTMLPath(TBContext.TemplateTmpPath, curSelectItem.Text, localfff, zlflbm);
                }
                catch
                {
                    return;
                }
                // A template path not ending in .htm or .html also leaves Tag null and adds no
                // tab.
                if (HTMLPath.EndsWith(".htm") || HTMLPath.EndsWith(".html"))
                {
                    // A fresh browser replaces the field each time. The completion handler
                    // compares against this field, so only the newest browser's event counts.
                    webBrowser = new WebBrowser();
                    webBrowser.Url = new Uri(HTMLPath);
                    webBrowser.DocumentCompleted += webBrowser_DocumentCompleted;
                }
                else
                {
                    return;
                }
                // This loop blocks until webBrowser_DocumentCompleted sets isLoadComplete.
                // Application.DoEvents keeps pumping messages so the browser can load and raise
                // that event on the same thread. Only the handler's finally block ends the wait.
                while (!isLoadComplete)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(100);
                }
                // Converts the table name read from the template into the CLBM code stored as the
                // first Tag segment.
                localfff = new HyZhiLiaoManage().GetCLBMByTableName(TableName);
                curSelectItem.Tag = localfff + "★" + zlflbm;
                if (!string.IsNullOrEmpty(tblwhere))
                {
                    curSelectItem.Tag = curSelectItem.Tag?.ToString() + "★" + tblwhere;
                }
            }
            // For example, a Tag of "C1★01.02.03★ a=1" gives NodeType "C1", NodeFileCatalog
            // "01.02.03", tbwww " a=1" and FileCatalog "01.02". A Tag without a third segment
            // gives an empty filter.
            string[] ss = curSelectItem.Tag.ToString().Split('★');
            string tbwww = ss.Length == 3 ? ss[2] : "";
            NodeType = ss[0];
            SubNodeName = curSelectItem.Text;
            // Tags built above always contain at least one ★, so this sets NodeFileCatalog
            // whenever the Tag came from this method.
            if (curSelectItem.Tag.ToString().Split('★').Length > 1)
            {
                NodeFileCatalog = ss[1];
            }
            // The selector is fully configured before its panel is placed in the tab, and ShowLoad
            // runs only after the tab has been added to the control.
            ZiLiaoSelector2 myZiLiaoSelector = new ZiLiaoSelector2();
            myZiLiaoSelector.TBContext = TBContext;
            myZiLiaoSelector.DisplayType = DisplayType;
            myZiLiaoSelector.CLBM = NodeType;
            myZiLiaoSelector.tbwhere = tbwww;
            // Everything from the last dot on is dropped, so "01.02.03" becomes "01.02". A catalog
            // code without a dot is used whole.
            int dotIndex = NodeFileCatalog.LastIndexOf('.');
            myZiLiaoSelector.FileCatalog = dotIndex >= 0 ? NodeFileCatalog.Substring(0, dotIndex) : NodeFileCatalog;
            TabPage tabpage = new TabPage();
            tabpage.Text = curSelectItem.Text;
            // SaveHuiYuanInfo finds this tab by comparing its Tag with each table name it copies.
            tabpage.Tag = TableName;
            tabpage.Controls.Add(myZiLiaoSelector.GetMailPanel());
            dTabControlRight.TabPages.Add(tabpage);
            myZiLiaoSelector.ShowLoad();
            System.Threading.Thread.Sleep(50);
        }

        /// <summary>
        /// 浏览器加载完成后的事件,获取配置数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted also fires for each frame in the page. Any URL other than the top
            // document is ignored, and the wait continues for the top document.
            if (e.Url.ToString() != webBrowser.Url.ToString())
            {
                return;
            }
            // Reset before checking ReadyState, so a document that is not yet complete keeps the
            // wait loop running.
            isLoadComplete = false;
            if (webBrowser.ReadyState != WebBrowserReadyState.Complete) return;
            try
            {
                // The return at an empty attribute still runs the finally block, so the wait ends
                // with TableName empty. An exception ends it the same way, after logging and
                // showing the error.
                TableName = webBrowser.Document.Body.GetAttribute("table");
                if (string.IsNullOrEmpty(TableName))
                {
                    return;
                }
                tblwhere = webBrowser.Document.Body.GetAttribute("tblwhere");
                if (!string.IsNullOrEmpty(tblwhere))
                {
                    // The leading space lets the filter be appended directly after other SQL text.
                    // For example, "a=1" becomes " a=1".
                    tblwhere = " " + tblwhere;
                }
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("配置模板中查找Table值出错！", ex);
                MsgBox.ShowError(ex.ToString());
            }
            finally
            {
                isLoadComplete = true;
            }
        }

        /// <summary>
        /// Runs the MD5 check, then copies the tables, then replaces the project tables, in that
        /// order. DialogResult OK is set only after all three succeed. A null DataSet or any
        /// exception shows a message and leaves the dialog open.
        /// </summary>
        private void Save_Click(object sender, MouseEventArgs e)
        {
            TBContext.FireInitProcessBar("正在保存...", 0, 100);
            try
            {
                if (!CompareHuiYuanInfo())
                {
                    return;
                }
                DataSet dsLocal;
                SaveHuiYuanInfo(out dsLocal);

                if (dsLocal == null)
                {
                    MsgBox.ShowError("选取失败，可能程序版本过旧 ！");
                    return;
                }
                UpdateCurrentDB(dsLocal);
                TBContext.FireDoProcess("操作完成", 100);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("开标记录同步单一信息失败", ex);
                MsgBox.ShowError("同步失败！可能出现问题！");
            }
            finally
            {
                TBContext.FireProcessEnd();
            }

        }
        /// <summary>
        /// 查询会员单位XML信息(项目进行中增加会员信息)
        /// </summary>
        /// <returns>状态</returns>
        protected virtual bool CompareHuiYuanInfo()
        {
            string danwei_type = "";
            //获取选定的单位类型
            foreach (Control control in this.panUserList.Controls)
            {
                if (control.GetType() == typeof(OneHyControl))
                {
                    OneHyControl oneHyControl = (OneHyControl)control;
                    if (oneHyControl.IsSelected)
                    {
                        danwei_type = oneHyControl.Tag.ToString();
                        break;
                    }
                }
            }
            if (String.IsNullOrEmpty(danwei_type))
            {
                MsgBox.ShowWarning("未获取到已选定的会员单位");
                return false;
            }

            TBContext.FireDoProcess("正在生成数据校验串...", 20);
            try
            {
                var sign = ComFunction.GetValidateCode("YOUR_SIGN_PREFIX" + CertSN + LoginID + BiaoShuDogNum + "YOUR_SIGN_SUFFIX");
                
                object obj = "";
                #region 农易通模式
                // The DogNum mode sends the lock number and type. Other modes use the configured
                // function name (default "GetAllQy") with parameters from GetWebServiceParams, or
                // a fixed list when that returns null.
                if (TBContext.BasicDB.IsNeedCADogNum == "DogNum")
                {
                    obj = ComFunction.InvokeWebService(

                        TBContext.BasicDB.WebServiceIP,

                        "EvleriaWebService.GetAllQy",

                        "GetAllQy",

                        sign,

                        "AH",

                        "",

                        BiaoShuDogNum,

                        danwei_type

                        );
                }
                else
                {
                    //获取会员单位信息的方法名。
                    string getallqyfun = string.IsNullOrEmpty(TBContext.BasicDB.GetAllQyFunName) ? "GetAllQy" : TBContext.BasicDB.GetAllQyFunName;
                    string[] ss = new GetHuiYuanInfo().GetWebServiceParams(getallqyfun, sign, danwei_type);
                    if (ss == null)
                    {
                        ss = new string[] { sign, "AH", "", CertSN, LoginID, danwei_type };
                    }
                    #region 广州模式

                    obj = ComFunction.InvokeWebService(

                        TBContext.BasicDB.WebServiceIP,

                        "EvleriaWebService.GetAllQy",

                        getallqyfun,

                        ss);
                    #endregion
                }
                #endregion
                TBContext.FireDoProcess("正在生成数据校验串...", 30);
                if (obj != null)
                {
                    XmlDocument doc = new XmlDocument();
                    // With no resolver, LoadXml does not fetch external DTDs or entities
                    // referenced by the downloaded text.
                    doc.XmlResolver = null;
                    doc.LoadXml(obj.ToString());

                    //保存数据到指定位置
                    string dsFile_qy = TBContext.TemplateTmpPath + danwei_type + ".sqlite";
                    doc.Save(dsFile_qy);

                    string localMd5 = GetMD5HashFromFile(dsFile_qy);
                    string serverMd5 = GetMD5HashFromFile(TBContext.LocalHuiYuanDQPath + "\\" + danwei_type + ".sqlite");
                    // The hashes compare the saved XML bytes with the local file's bytes, so any
                    // difference in content or formatting counts as a mismatch.
                    if (String.IsNullOrEmpty(localMd5) || String.IsNullOrEmpty(serverMd5) || !localMd5.Equals(serverMd5))
                    {
                        //新下载数据文件和本地的会员单位文件MD5不一致
                        MsgBox.ShowInformation("本地文件已过期，请重启骑牛工具箱应用！");
                        TBContext.FireProcessEnd();
                        return false;
                    }
                }
                Golobal.Log.Info("UpdateHuiYuanXML WebServiceURL=" + TBContext.BasicDB.WebServiceIP + ",CertSN =" + CertSN + ",BiaoShuDogNum = " + danwei_type);
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("[会员单位XML信息UpdateHuiYuanXML]程序退出！", ex);
                TBContext.FireProcessEnd();
                return false;
            }
            return true;
        }
        /// <summary>
        /// 保存  省网会员信息
        /// </summary>
        /// <param name="dsLocal">待更新的数据</param>
        protected virtual void SaveHuiYuanInfo(out DataSet dsLocal)
        {
            List<string> ls = new List<string>() { "ZLZJDEFAULT", "EP_HY_HUANJIE", "EP_HY_ZHANKAI", "EP_HY_JINGJIAGOU_DEFAULT", "EP_HY_JINGJIAGOU_FJ", "EP_HY_PINGBIAOGOU_DEFAULT", "EP_HY_PINGBIAOGOU_FJ", "EP_HY_KAIBIAOGOU_DEFAULT", "EP_HY_KAIBIAOGOU_FJ", "EP_HY_PINGBIAOGOU1_DEFAULT", "EP_HY_PINGBIAOGOU1_FJ", "EP_HY_ZHUANJIA_DEFAULT", "EP_HY_ZHUANJIA_FJ" };
            dsLocal = new DataSet();
            int index = 0;
            foreach (string item in ls)
            {
                index++;
                // 30 / 13 is 2 in integer division, so progress runs 52, 54, … 76.
                TBContext.FireDoProcess("正在保存数据...", 50 + 30 / ls.Count * index);
                DataTable dt = new LocalHyDB(TBContext.LocalProjectDbPath).ExecuteDataView("select * from " + item, null).ToTable();
                foreach (TabPage tabpg in this.dTabControlRight.TabPages)
                {
                    if (item.Equals(tabpg.Tag.ToString()))
                    {
                        // Reaches the grid through a fixed chain of control names inside
                        // ZiLiaoSelector2's panel. Renaming any of them breaks this lookup.
                        var checkData = ((NormalDataGridView)tabpg.Controls["tabPage1"].Controls["TabControlDefaultForm"].Controls["TabPageDefaultForm"].Controls["panelDefaultLV"].Controls["panelDefaultTable"]).DataSource as DataView;
                        // Collects the EPTBGUID of grid rows with denzh 0 whose given_usn is the
                        // keep-identity value. Field<long> requires denzh to be stored as Int64,
                        // or the cast throws.
                        var lv = checkData.ToTable().AsEnumerable().Where(val => val.Field<long>("denzh") == 0).Where(val => val.Field<string>("given_usn") == "保留身份").Select(val => new { id = val["EPTBGUID"].ToString() }).ToList();
                        // When no row is kept, every denzh 0 row in the copied table gets the
                        // change-identity value, and the tab loop ends.
                        if (lv.Count() == 0)
                        {
                            foreach (DataRow row in dt.AsEnumerable())
                            {
                                if (row.Field<long>("denzh") == 0)
                                {
                                    row.SetField("given_usn", "改变身份");
                                }
                            }
                            break;
                        }
                        // Otherwise only the matching rows are set to keep-identity, compared by
                        // EPTBGUID as text; all other rows keep their stored given_usn.
                        foreach (var pp in lv)
                        {
                            foreach (DataRow row in dt.AsEnumerable())
                            {
                                if (pp.id == row.Field<long>("EPTBGUID").ToString())
                                {
                                    row.SetField("given_usn", "保留身份");
                                }
                            }
                        }
                        break;
                    }
                }
                dt.TableName = item;
                dsLocal.Tables.Add(dt);
            }
            if (dsLocal.Tables.Count != ls.Count)
            {
                dsLocal = null;
            }

        }

        /// <summary>
        /// For each table, it deletes every row in the project database's table of the same name
        /// and then inserts the copied rows. Progress uses 20 / 13 = 1, so it runs 81 to 93.
        /// </summary>
        protected virtual void UpdateCurrentDB(DataSet dsLocal)
        {
            Alvorio.Data.DB db = TBContext.ProjectFileInfo.GetProjectDB();
            var index = 0;
            foreach (DataTable dt in dsLocal.Tables)
            {
                index++;
                TBContext.FireDoProcess("正在保存数据...", 80 + 20 / dsLocal.Tables.Count * index);
                db.ExecuteNonQuery("delete from  " + dt.TableName);
                db.InsertBatch(dt.TableName, dt);
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer component container, if one was created, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The controls are added Fill first and top panel last, and WinForms
        /// docks the last-added control first. So the top panel sits at the top, the unit list
        /// below it, the menu on the left and the tab area filling the rest. The designer's
        /// zero-size browser in the top panel is replaced by GetAllHuiYuanInfo.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LocalZiLiaoSelector));
            this.dflpanelTop = new DSkinFlowLayoutPanel();
            this.webBrowser = new WebBrowser();
            this.panUserList = new DSkinNewPanel();
            this.epListMenu = new EpListMenu();
            this.dPanelRight = new DSkinPanel();
            this.dTabControlRight = new DSkinTabControl();
            this.mainPanel.SuspendLayout();
            this.dflpanelTop.SuspendLayout();
            this.dPanelRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.Size = new Size(1200, 48);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.dPanelRight);
            this.mainPanel.Controls.Add(this.epListMenu);
            this.mainPanel.Controls.Add(this.panUserList);
            this.mainPanel.Controls.Add(this.dflpanelTop);
            this.mainPanel.Size = new Size(1200, 602);
            // 
            // maxBox
            // 
            this.maxBox.BackgroundImage = ((Image)(resources.GetObject("maxBox.BackgroundImage")));
            // 
            // dflpanelTop
            // 
            this.dflpanelTop.BackColor = Color.Transparent;
            this.dflpanelTop.BitmapCache = false;
            this.dflpanelTop.Controls.Add(this.webBrowser);
            this.dflpanelTop.Dock = DockStyle.Top;
            this.dflpanelTop.Location = new Point(0, 0);
            this.dflpanelTop.Name = "dflpanelTop";
            this.dflpanelTop.RightBottom = ((Image)(resources.GetObject("dflpanelTop.RightBottom")));
            this.dflpanelTop.Size = new Size(1200, 42);
            this.dflpanelTop.TabIndex = 1;
            // 
            // webBrowser
            // 
            this.webBrowser.Location = new Point(3, 3);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.Size = new Size(0, 0);
            this.webBrowser.TabIndex = 0;
            // 
            // panUserList
            // 
            this.panUserList.BackColor = Color.Transparent;
            this.panUserList.Borders.BottomColor = Color.FromArgb(224, 224, 224);
            this.panUserList.Borders.TopColor = Color.FromArgb(224, 224, 224);
            this.panUserList.Dock = DockStyle.Top;
            this.panUserList.Location = new Point(0, 42);
            this.panUserList.Margin = new Padding(0);
            this.panUserList.Name = "panUserList";
            this.panUserList.Size = new Size(1200, 88);
            this.panUserList.TabIndex = 5;
            // 
            // epListMenu
            // 
            this.epListMenu.BorderStyle = BorderStyle.None;
            this.epListMenu.Dock = DockStyle.Left;
            this.epListMenu.DrawMode = DrawMode.OwnerDrawVariable;
            this.epListMenu.FormattingEnabled = true;
            this.epListMenu.ItemHeight = 50;
            this.epListMenu.Location = new Point(0, 130);
            this.epListMenu.Name = "epListMenu";
            this.epListMenu.Size = new Size(214, 472);
            this.epListMenu.TabIndex = 6;
            this.epListMenu.SelectedIndexChanged += new EventHandler(this.epListMenu_SelectedIndexChanged);
            // 
            // dPanelRight
            // 
            this.dPanelRight.BackColor = Color.Transparent;
            this.dPanelRight.Borders.LeftColor = Color.FromArgb(224, 224, 224);
            this.dPanelRight.Controls.Add(this.dTabControlRight);
            this.dPanelRight.Dock = DockStyle.Fill;
            this.dPanelRight.Location = new Point(214, 130);
            this.dPanelRight.Name = "dPanelRight";
            this.dPanelRight.RightBottom = ((Image)(resources.GetObject("dPanelRight.RightBottom")));
            this.dPanelRight.Size = new Size(986, 472);
            this.dPanelRight.TabIndex = 7;
            this.dPanelRight.Text = "dSkinPanel1";
            // 
            // dTabControlRight
            // 
            this.dTabControlRight.BitmapCache = false;
            this.dTabControlRight.Dock = DockStyle.Fill;
            this.dTabControlRight.HoverBackColors = new Color[] { Color.FromArgb(224, 224, 224) };
            this.dTabControlRight.ItemBackgroundImage = null;
            this.dTabControlRight.ItemBackgroundImageHover = null;
            this.dTabControlRight.ItemBackgroundImageSelected = null;
            this.dTabControlRight.ItemSize = new Size(1, 1);
            this.dTabControlRight.Location = new Point(0, 0);
            this.dTabControlRight.Name = "dTabControlRight";
            this.dTabControlRight.NormalBackColors = new Color[] { Color.FromArgb(100, 128, 128, 128) };
            this.dTabControlRight.PageImagePosition = ePageImagePosition.Left;
            this.dTabControlRight.SelectedBackColors = new Color[] { Color.White };
            this.dTabControlRight.SelectedBottomLineColor = Color.FromArgb(64, 158, 255);
            this.dTabControlRight.SelectedBottomLineHeight = 2U;
            this.dTabControlRight.Size = new Size(986, 472);
            this.dTabControlRight.SizeMode = TabSizeMode.Fixed;
            this.dTabControlRight.TabIndex = 0;
            this.dTabControlRight.UpdownBtnArrowNormalColor = Color.Black;
            this.dTabControlRight.UpdownBtnArrowPressColor = Color.Gray;
            this.dTabControlRight.UpdownBtnBackColor = Color.White;
            this.dTabControlRight.UpdownBtnBorderColor = Color.Black;
            // 
            // LocalZiLiaoSelector
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1200, 650);
            this.CloseBox.Size = new Size(45, 45);
            this.Name = "LocalZiLiaoSelector";
            this.ShowMaxButton = false;
            this.Text = "选取本地资料";
            this.mainPanel.ResumeLayout(false);
            this.dflpanelTop.ResumeLayout(false);
            this.dPanelRight.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
