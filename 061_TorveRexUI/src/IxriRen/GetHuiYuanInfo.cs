/*
 * Lets the user pick a unit identity type, then copies that unit's credit-library data from a web
 * service into the current project. On load, when the CA mode is certificate selection, the
 * certificate's details go to a type-list service, and each returned type code becomes a tile laid
 * out three per row, with one tile preselected; in other modes the base form's load runs instead.
 * Do reads the selected tile's type and stores it in the project. It then fetches the unit's XML
 * and passes it through a fixed sequence of Qy* save methods, sharing the project database handle
 * pdb and raising the progress bar between steps. A "sync in progress" extended value is set
 * before the save sequence and cleared in the finally block, which also closes pdb.
 */
using CefSharp;
using NorvoBex;
using TalreNex.Controls;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Helper;
using TorveRex.Bizlogic.lorvenia;
using LorroLin;
using Alvorio.Data;
using AlvorioWinLib.Common;
using log4net;
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ComFunction = TorveRex.Bizlogic.ComFunction;

namespace TorveRex.UI.IxriRen
{
	[TBUI("M_GetHYInfo", true)]
	public partial class GetHuiYuanInfo : LorroLin.GetHuiYuanInfo
    {
        /// <summary>
        /// Builds the identity-type tiles only in certificate-selection mode. Any failure while
        /// fetching the type list shows an error and closes the form before any tile exists.
        /// </summary>
        public override void GetHuiYuanInfo_Load(object sender, EventArgs e)
        {
            if (TorveRex.Bizlogic.@global.TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.选择证书)
            {
                // Styles the tile panel's vertical scrollbar and resets the progress bar to a
                // 0–100 range, which the later progress calls in Do assume.
                panUserList.DSkinVScrollBar.Fillet = true;
                panUserList.DSkinVScrollBar.ShowArrow = false;
                panUserList.DSkinVScrollBar.BackColor = Color.Transparent;
                panUserList.DSkinVScrollBar.Width = 8;
                panUserList.DSkinVScrollBar.ScrollBarNormalColor = Color.FromArgb(204, 204, 204);
                panUserList.DSkinVScrollBar.ScrollBarHoverColor = Color.FromArgb(46, 108, 249);
                panUserList.DSkinVScrollBar.ScrollBarPressColor = Color.FromArgb(46, 108, 249);
                progressBar.Minimum = 0;
                progressBar.Maximum = 100;
                progressBar.Value = 0;
                // 获取身份类型
                string[] typeList = null; ;
                // The validation code is built from CertSN, LoginID and BiaoShuDogNum between
                // fixed prefix and suffix strings. Both type-list services receive it as their
                // first argument.
                string strVolidata = ComFunction.GetValidateCode("**ALVORIO" + CertSN + LoginID + BiaoShuDogNum + "##");
                try
                {
                    object o = "";
                    // The inner try covers CA initialisation and the detailed service call. Any
                    // exception there, including one from the CA object, falls through to the
                    // simpler GetUserTypeList call with only six arguments. An exception from that
                    // fallback reaches the outer catch.
                    try
                    {
                        var ca = AlvoRioCA.GetCAInstance(TBContext.BasicDB.Bid_CAType);
                        ca.CAInit(TBContext.BasicDB.Bid_CAType);
                        var strPublicKey = ca.GetCertConext();
                        var strEncryptPublicKey = ca.GetCertEncrypt();
                        string strUnitOrgNum = ca.GetUnitOrgNum();
                        var strSignatureInfo = ca.GetSignatureInfo(TBContext.BasicDB.PdfDisplayCode);//取随机数  
                        string device = ca.GetDeviceNum();
                        var strCertUnitName = ca.GetCertUnitName();
                        var CertSKID = ca.GetCertSKID();
                        string certYourQi = ca.GetCertValidDate();
                        var cerType = ca.GetCerType();

                        Golobal.Log.Info("WebServiceIP:" + TBContext.BasicDB.WebServiceIP + ";CertSN:" + CertSN + ";UnitOrgNum:" + strUnitOrgNum + ";CerType:" + Convert.ToString(cerType) + ";SignatureInfo:" + strSignatureInfo + ";UnitName:" + strCertUnitName + ";PublicKey:" + strPublicKey + ";EnCryptPublicKey:" + strEncryptPublicKey + ";DeviceNumber:" + device + ";CertYouXiaoQi:" + certYourQi + ";CertSKID:" + CertSKID);
                        // Sends fifteen arguments, the validation code, account identifiers and
                        // every certificate field read above, in the order the service expects.
                        o = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP, "WebService", "GetUserTypeList_ZZJH", new object[] { strVolidata, "ALVORIO", "", CertSN, LoginID, BiaoShuDogNum, strUnitOrgNum, Convert.ToString(cerType), strSignatureInfo, strCertUnitName, strPublicKey, strEncryptPublicKey, device, certYourQi, CertSKID });
                        Golobal.Log.Info("GetUserTypeList_ZZJH返回值：" + o.ToString());
                        // A reply asking the user to register in the member system ends loading
                        // with an information box and closes the form, so no tiles are built.
                        if (o.ToString().Contains("请到会员系统注册诚信库信息"))
                        {
                            MsgBox.ShowInformation("请到会员系统注册诚信库信息！");
                            Close();
                            return;
                        }
                    }
                    catch (Exception e1)
                    {
                        Golobal.Log.Info("获取身份信息：GetUserTypeList_ZZJH接口未成功调用，开始调用GetUserTypeList", e1);
                        o = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP, "WebService", "GetUserTypeList", new object[] { strVolidata, "ALVORIO", "", CertSN, LoginID, BiaoShuDogNum });
                    }
                    var str = o.ToString();
                    // The reply is a semicolon-separated list of type codes; for example "12;13"
                    // yields two entries and therefore two tiles.
                    typeList = str.Trim().Split(';');
                    //获取身份类型为空时默认获取施工单位 “12”为建设单位 “13”为施工单位
                    if (string.IsNullOrEmpty(str))
                    {
                        typeList[0] = "13";
                    }
                }
                catch (Exception ex)
                {
                    MsgBox.ShowError("获取身份类型出错,请联系系统管理员！");
                    Golobal.Log.Error("获取身份类型出错", ex);
                    this.Close();
                    return;
                }

                // 获取控件页面位置
                int xPosition = 0;
                int yPosition = 0;
                for (int i = 0; i < typeList.Length; i++)
                {
                    // Empty entries are skipped, but i still counts them, so they leave a gap in
                    // the grid. For "12;;13", the tiles take slots 0 and 2.
                    if (!string.IsNullOrEmpty(typeList[i]))
                    {
                        // Each tile takes its caption and type from GetDanWeiInfo for the code.
                        // Its name "hy" plus the index keeps tile names distinct.
                        DanWeiInfo danWeiInfo = GetDanWeiInfo(typeList[i]);
                        OneHyControl tempOneHy = new OneHyControl(danWeiInfo.DanWeiDescription, danWeiInfo.DanWeiType);
                        tempOneHy.Name = "hy" + i.ToString();
                        tempOneHy.IsSelected = false;

                        //计算控件的位置
                        xPosition = 20 * (i % 3 + 1) + tempOneHy.Width * (i % 3);
                        // Grid of three columns with 20-pixel margins. For i = 4, the column is 4
                        // % 3 = 1 and the row is 4 / 3 = 1, so x = 40 + width and y = 40 + height.
                        yPosition = 20 * (i / 3 + 1) + tempOneHy.Height * (i / 3);

                        tempOneHy.Location = new Point(xPosition, yPosition);
                        // Without a saved unit type, only the tile at index 0 is preselected,
                        // which needs the first entry to be non-empty. Otherwise the tile whose
                        // type equals the saved one is preselected.
                        if (string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.DanWeType))
                        {
                            if (i == 0)
                            {
                                tempOneHy.IsSelected = true;
                            }
                        }
                        else
                        {
                            if (TBContext.ProjectFileInfo.CurrentProject.DanWeType.Equals(danWeiInfo.DanWeiType))
                            {
                                tempOneHy.IsSelected = true;
                            }
                        }

                        // Clicks on both the tile and its name label are handled, so either area
                        // changes the selection.
                        tempOneHy.MouseClick += Onehy_MouseClick;
                        tempOneHy.lblName.MouseClick += OnehyName_MouseClick;
                        panUserList.Controls.Add(tempOneHy);
                    }
                }
                // Covers the case where no tile was preselected, such as a saved type that matches
                // none of the returned codes.
                if (NoHySelect())
                {
                    ((OneHyControl)panUserList.Controls[firstIndex]).IsSelected = true;
                }
            }
            else
            {
                base.GetHuiYuanInfo_Load(sender, e);
            }
        }
		/// <summary>
		/// Runs the full sync for the chosen type. Each early return still passes through the
		/// finally block, which clears the sync flag, closes pdb and hides the opaque layer.
		/// </summary>
		protected override void Do()
        {
            //选中的索引号
            string typeStr = "";
            // Takes the Tag of the first selected OneHyControl in the panel. Other control types
            // in the panel are ignored.
            foreach (Control item in panUserList.Controls)
            {
                if (item.GetType() == typeof(OneHyControl))
                {
                    OneHyControl one = (OneHyControl)item;
                    if (one.IsSelected)
                    {
                        typeStr = one.Tag.ToString();
                        break;
                    }
                }
            }
            if (string.IsNullOrEmpty(typeStr))
            {
                MsgBox.ShowWarning("选择身份类型后开始同步诚信库信息！");
                return;
            }
            //禁用“获取”，“返回”，和选择“单位类型”按钮
            btnOk.Enabled = false;
            btnCancel.Enabled = false;
            panUserList.Enabled = false;
            progressBar.Visible = true;
            // Progress calls use the last argument as the position on the 0–100 scale. It rises 5,
            // 25, 30 … 100 as each stage completes.
            TBContext_DoProcess("", 0, 100, 5);
            var pdb = TBContext.ProjectFileInfo.GetProjectDB();
            try
            {
                // Here the validation value is built with GetMD5 over the same concatenation that
                // load passes to GetValidateCode.
                string strVolidata = ComFunction.GetMD5("**ALVORIO" + CertSN + LoginID + BiaoShuDogNum + "##");
                // Lets pending window messages run, so the disabled controls and progress bar
                // repaint before the blocking database and service calls.
                Application.DoEvents();
                // Doubles single quotes before placing the type inside the SQL literal. The
                // statement has no WHERE clause, so it writes every ProjectInfor row. The
                // in-memory project is updated to match.
                pdb.ExecuteNonQuery("update ProjectInfor set danwetype = '" + typeStr.Replace("'", "''") + "'", null);
                TBContext.ProjectFileInfo.CurrentProject.DanWeType = typeStr;

                object o = "";
                // When IsNeedCADogNum is "3", the data is looked up by BiaoShuDogNum alone.
                // Otherwise CertSN and LoginID are sent.
                if (TBContext.BasicDB.IsNeedCADogNum == "3")
                {
                    o = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP, "WebService", "GetAllQyInfoByBiaoShuDogNum", new object[] { strVolidata, "ALVORIO", "", BiaoShuDogNum, typeStr });
                }
                else
                {
                    Golobal.Log.Info("WebServiceIP：" + TBContext.BasicDB.WebServiceIP + "；CertSN：" + CertSN + "；DanWeiType：" + typeStr + "\r\n");
                    Golobal.Log.Info("调用接口：GetAllQyInfo");
                    o = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP, "WebService", "GetAllQyInfo", new object[] { strVolidata, "ALVORIO", "", CertSN, LoginID, typeStr });
                }

                string s = "";
                // A null reply becomes "". That passes the registration check, then makes LoadXml
                // throw, which ends in the general catch.
                if (o != null)
                {
                    s = o.ToString();
                }
                if (s.Contains("请到会员系统注册诚信库信息"))
                {
                    Golobal.Log.Info("返回信息：" + s);
                    new MsgTips("HY001").ShowDialog(null);
                    TBContext_DoProcess("", 0, 100, 100);
                    HideOpaqueLayer();
                    SetViewStatus(true);
                    return;
                }
                //拿取一次服务器时间
                DateTime serverTime = DateTime.MinValue;
                // Server time is fetched only when ShowZhiLiaoIP contains "mirror" in any letter
                // case. Otherwise serverTime stays DateTime.MinValue and is passed that way to
                // BackUpHuiYuanInfo.
                if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
                {
                    try
                    {
                        // A failed call or a reply DateTime.Parse cannot read aborts the sync here
                        // with an error, before the XML is loaded or anything else is written.
                        o = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP, "WebService", "GetSysDate", new object[0]);
                        Golobal.Log.Info("GetSysDate:" + o?.ToString());
                        serverTime = DateTime.Parse(o.ToString());
                    }
                    catch (Exception ex)
                    {
                        MsgBox.ShowError("获取服务器时间出错！");
                        Golobal.Log.Error("获取服务器时间出错!" + ex.ToString());
                        SetViewStatus(true);
                        TBContext_DoProcess("", 0, 100, 100);
                        return;
                    }
                }

                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(s.ToString());//通过字符串格式的数据流 加载XML
                TBContext_DoProcess("", 0, 100, 25);

                // The unit record is the first child of the Main node whose Type is A0. Split
                // takes the text before the first '★'; for "abc★13" that gives "abc". If the node
                // is missing, the resulting NullReferenceException goes to the general catch.
                var danWeiGuid = GetNodeValue(xmlDoc.SelectSingleNode("/ZhengType/Main[@Type='A0']").ChildNodes[0], "DanWeiGuid").Split('★')[0];
                string danWeiName = GetNodeValue(xmlDoc.SelectSingleNode("/ZhengType/Main[@Type='A0']").ChildNodes[0], "DanWeiName");
                // An empty unit GUID is handled like the registration-required reply: the HY001
                // tip is shown, progress is completed and the view is restored.
                if (string.IsNullOrEmpty(danWeiGuid))
                {
                    new MsgTips("HY001").ShowDialog(null);
                    TBContext_DoProcess("", 0, 100, 100);
                    HideOpaqueLayer();
                    SetViewStatus(true);
                    return;
                }
                if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
                {
                    // Records the server fetch time in the invariant format yyyy-MM-dd HH:mm:ss,
                    // so the stored text does not depend on the machine's culture.
                    TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set FetchHuiYuanInfoDate='" + serverTime.ToString("yyyy-MM-dd HH:mm:ss", DateTimeFormatInfo.InvariantInfo) + "'", null);
                }
                //BackUp
                BackUpHuiYuanInfo(xmlDoc, serverTime);
                if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQChangZhouXin")
                {
                    // This file is named by the full DanWeiGuid node value, not the part before
                    // '★' kept in danWeiGuid.
                    xmlDoc.Save(TBContext.TemplateSavaPath + @"HyData\" + GetNodeValue(xmlDoc.SelectSingleNode("/ZhengType/Main[@Type='A0']").ChildNodes[0], "DanWeiGuid") + ".xml");
                }
                //区块链信息获取
                var xmlBlockChainResponse = new XmlDocument();
                // Blockchain data is optional. If GetBlockChainResponse throws,
                // xmlBlockChainResponse stays an empty document; the failure is only logged, and
                // the sync continues.
                if (!string.IsNullOrEmpty(TBContext.BasicDB.BlockChainIP))
                {
                    try
                    {
                        string unitOrgNum = GetNodeValue(xmlDoc.SelectSingleNode("/ZhengType/Main[@Type='A0']").ChildNodes[0], "UnitOrgNum");
                        xmlBlockChainResponse = GetBlockChainResponse(unitOrgNum);
                        BackBlockChainInfo(xmlBlockChainResponse);
                    }
                    catch (Exception e)
                    {
                        Golobal.Log.Info("获取区块信息失败：" + e?.ToString());
                    }
                }

                // DanWeType was set to typeStr above, so the key becomes GUID★type. For example,
                // "abc" and "13" give "abc★13", which names the XML files saved below.
                danWeiGuid += "★" + TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                if (TBContext.BasicDB.SendOutHyData)
                {
                    xmlDoc.Save(TBContext.TemplateHyDataPath + danWeiGuid + ".xml");
                }
                #region  建设单位数据保存特殊需求
                // Caldemex-area projects always keep the XML in both folders and register it as a
                // project file, whatever SendOutHyData says.
                if (TorveRex.Bizlogic.lorvenia.ComFunction.IsCaldeMexArea(TBContext.DQInfo))
                {
                    xmlDoc.Save(TBContext.TemplateHyDataPath + danWeiGuid + ".xml");
                    xmlDoc.Save(TBContext.TemplateSavaPath + danWeiGuid + ".xml");
                    TBContext.ProjectFileInfo.SaveFile(danWeiGuid + ".xml", "0", TBContext.TemplateSavaPath + danWeiGuid + ".xml", "88", "", true);
                }
                #endregion
                // The null-conditional chain treats a missing root or a missing IsZhuTi attribute
                // as "". Only the value "1" switches the project to main-library mode.
                if ((xmlDoc.SelectSingleNode("ZhengType")?.Attributes["IsZhuTi"]?.Value ?? "") == "1")
                {
                    int count = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList");
                    // Existing credit rows from non-main-library mode are cleared before the
                    // switch. First the PDFs for display types 5, 6, 7, 14 and 23 are deleted,
                    // then the signing and marking flags are reset, then ClearQyinfo runs.
                    if (!TBContext.IsZhuTi() && count > 0)
                    {
                        MsgBox.ShowInformation("检测到您将同步主体库数据，原诚信库数据为非主体库模式，即将清除原诚信库数据以适配主体库模式。");
                        // 先把文件删除
                        foreach (DataRowView drv in TBContext.ProjectFileInfo.ExecuteDataView("select FileName,FileCatalog from TBFileForm where DisplayType in (5,6,7,14,23)"))
                        {
                            TBContext.ProjectFileInfo.DeletePDF(drv["FileName"].ToString(), drv["FileCatalog"].ToString());
                        }

                        TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set IsQianZhang=0,IsPdfMarked=0 where FileCatalog in (select FileCatalog from TBFileForm  where DisplayType =23 or DisplayType=5 or DisplayType=6 or DisplayType=7)");

                        ClearQyinfo();
                    }
                    TBContext.ProjectFileInfo.SaveProjectExInfor("IsZhuTi", "1");
                }
                // This extended value marks the sync as running while the Qy* methods write data.
                // The finally block resets it to "" whatever the outcome.
                TBContext.SetExtDicValue("诚信库同步中", "1");
                //开始保存企业信息
                QyXinYongInfo(xmlDoc, danWeiGuid, danWeiName, pdb);
                TBContext_DoProcess("", 0, 100, 30);
                // The template code or the TZJSGCJLWFB_2025 extended setting decides which
                // category codes QyPMListInfo is called with. All other templates use a single
                // call with "".
                if (TBContext.ProjectFileInfo.GetProjectInforEx("TZJSGCJLWFB_2025") == "1" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JSJLHAHS2025" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CZJL2025" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGYSSGZCB2025" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXSFJSZJL_LJD2025" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXSFJSZJL2025" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGHSSGZCBSFWB2025" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGYSSGZCBSFWB2025")
                {
                    QyPMListInfo(xmlDoc, danWeiGuid, danWeiName, pdb, "1");
                    QyPMListInfo(xmlDoc, danWeiGuid, danWeiName, pdb, "2");
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ZJJLJ" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHGCZCB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCGCZCBWFB" || (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQYanCheng7.0" && (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YCSJWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YCHWWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YCHWWFBYQD")))
                {
                    //获取评标办法所需
                    QyPMListInfo(xmlDoc, danWeiGuid, danWeiName, pdb, "0");
                    QyPMListInfo(xmlDoc, danWeiGuid, danWeiName, pdb, "1");
                    QyPMListInfo(xmlDoc, danWeiGuid, danWeiName, pdb, "2");
                }
                else if (((TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZQITAX" && TBContext.ProjectFileInfo.GetProjectInforEx("NeedMyType").ToLower().Equals("true")) || (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQYanCheng7.0" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YCJLWFB")))
                {
                    //获取评标办法所需
                    QyPMListInfo(xmlDoc, danWeiGuid, danWeiName, pdb, "1");
                    QyPMListInfo(xmlDoc, danWeiGuid, danWeiName, pdb, "2");
                    QyPMListInfo(xmlDoc, danWeiGuid, danWeiName, pdb, "3");
                }
                else if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZWBGCQITAX")
                {
                    //获取评标办法所需
                    QyPMListInfo(xmlDoc, danWeiGuid, danWeiName, pdb, "0");
                    QyPMListInfo(xmlDoc, danWeiGuid, danWeiName, pdb, "2");
                    QyPMListInfo(xmlDoc, danWeiGuid, danWeiName, pdb, "3");
                }
                else
                {
                    //获取评标办法所需
                    QyPMListInfo(xmlDoc, danWeiGuid, danWeiName, pdb, "");
                }

                TBContext_DoProcess("", 0, 100, 35);
                //保存企业安全生产许可证信息
                QyAQSCInfo(xmlDoc, danWeiGuid, danWeiName, pdb);

                TBContext_DoProcess("", 0, 100, 40);
                //保存企业人员列表信息
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JWFJWQD" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JYFWSZ")
                {
                    QyRyListInfo(xmlDoc, danWeiGuid, danWeiName, pdb, "0");
                    QyRyListInfo(xmlDoc, danWeiGuid, danWeiName, pdb, "1");
                }
                else
                {
                    QyRyListInfo(xmlDoc, danWeiGuid, danWeiName, pdb, "");
                }

                TBContext_DoProcess("", 0, 100, 45);
                //保存企业资产组织结构信息
                QyZCZJSInfo(xmlDoc, danWeiGuid, danWeiName, pdb);

                TBContext_DoProcess("", 0, 100, 50);
                //保存近三年不良信用行为记录信息
                QyYeJiInfo(xmlDoc, danWeiGuid, danWeiName, "0", pdb);
                QyYeJiInfo(xmlDoc, danWeiGuid, danWeiName, "1", pdb);
                QyYeJiInfo(xmlDoc, danWeiGuid, danWeiName, "2", pdb);
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZSXYTHGCZCB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCGCZCBWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "TZJSGCJLWFB" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JSJLHAHS2025" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CZJL2025" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGYSSGZCB2025" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXSFJSZJL_LJD2025" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "WXSFJSZJL2025" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGHSSGZCBSFWB2025" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "YZZGYSSGZCBSFWB2025")
                {
                    QyYeJiInfo(xmlDoc, danWeiGuid, danWeiName, "4", pdb);
                }

                //区块链近三年不良行为信息
                if (!string.IsNullOrEmpty(TBContext.BasicDB.BlockChainIP))
                {
                    // Reads the blockchain document with the same categories, flagged as
                    // blockchain data. After a failed fetch, this document is the empty one
                    // created earlier.
                    QyYeJiInfo(xmlBlockChainResponse, danWeiGuid, danWeiName, "0", pdb, IsBlockChain: true);
                    QyYeJiInfo(xmlBlockChainResponse, danWeiGuid, danWeiName, "1", pdb, IsBlockChain: true);
                    QyYeJiInfo(xmlBlockChainResponse, danWeiGuid, danWeiName, "2", pdb, IsBlockChain: true);
                }

                TBContext_DoProcess("", 0, 100, 55);
                //保存企业主要财务信息
                QyCaiWuInfo(xmlDoc, danWeiGuid, danWeiName, pdb);

                TBContext_DoProcess("", 0, 100, 60);
                //保存企业信誉良好信息
                QyXinYuInfo(xmlDoc, danWeiGuid, danWeiName, pdb);

                TBContext_DoProcess("", 0, 100, 65);
                //保存企业诉讼情况信息
                QySuSongInfo(xmlDoc, danWeiGuid, danWeiName, pdb);

                TBContext_DoProcess("", 0, 100, 70);
                //在建项目信息，目前只有泰州需要，因为节点比较特殊
                QyZaiJianXMInfo(xmlDoc, danWeiGuid, danWeiName, pdb);

                TBContext_DoProcess("", 0, 100, 75);
                QyQiTaInfo(xmlDoc, danWeiGuid, danWeiName, pdb);

                TBContext_DoProcess("", 0, 100, 80);
                //人员注册信息
                QyZJLZGInfo(xmlDoc, danWeiGuid, danWeiName, pdb);
                TBContext_DoProcess("", 0, 100, 85);
                //其他资质证明
                QyQiTaZhengMingInfo(xmlDoc, danWeiGuid, danWeiName, pdb);
                TBContext_DoProcess("", 0, 100, 90);
                //企业资质信息
                if (TBContext.DQInfo == "DQNanTongGGZY" || TBContext.DQInfo == "DQNanTongNew")
                {
                    QyZiZhiInfo(xmlDoc, danWeiGuid, danWeiName, pdb);
                    TBContext_DoProcess("", 0, 100, 93);
                    //企业人员资质
                    QyRenYuanZiZhiInfo(xmlDoc, danWeiGuid, danWeiName, pdb, "");
                    TBContext_DoProcess("", 0, 100, 95);
                }
                if (TBContext.DQInfo == "DQChangZhouXin")
                {
                    QyZiZhiInfo(xmlDoc, danWeiGuid, danWeiName, pdb);
                    TBContext_DoProcess("", 0, 100, 93);
                    QyRenYuanZiZhiInfo(xmlDoc, danWeiGuid, danWeiName, pdb, "1");
                    QyRenYuanZiZhiInfo(xmlDoc, danWeiGuid, danWeiName, pdb, "2");
                    
                    TBContext_DoProcess("", 0, 100, 95);
                }
                //保存企业信息
                QyOtherInfo(xmlDoc, danWeiGuid, danWeiName, pdb);
                TBContext_DoProcess("", 0, 100, 95);
                QyHuiYuanZiLiaoEx(xmlDoc, danWeiGuid, danWeiName, pdb);
                TBContext_DoProcess("", 0, 100, 98);
                GetExtProjectInfor(strVolidata);
                // 先把文件删除
                foreach (DataRowView drv in TBContext.ProjectFileInfo.ExecuteDataView("select FileName,FileCatalog from TBFileForm where DisplayType in (5,6,7,14,23)"))
                {
                    TBContext.ProjectFileInfo.DeletePDF(drv["FileName"].ToString(), drv["FileCatalog"].ToString());
                }
                xmlDoc = null;
                // 保存社会组织的附件信息
                if (TBContext.IsNeedAttachmentNode())
                {
                    // 获取社会组织附件信息
                    foreach (DataRowView drv in TBContext.ProjectFileInfo.ExecuteDataView("select RealName from TBFiles where FileCatalog=0 "))
                    {
                        TBContext.ProjectFileInfo.DeletePDF(drv["RealName"].ToString(), "0");
                    }
                }
                TBContext_DoProcess("", 0, 100, 100);
                // Clears the signing and PDF-marking flags on files whose catalogs have display
                // type 5, 6, 7 or 23.
                TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set IsQianZhang=0,IsPdfMarked=0 where FileCatalog in (select FileCatalog from TBFileForm  where DisplayType =23 or DisplayType=5 or DisplayType=6 or DisplayType=7)");
                MsgBox.ShowInformation("获取成功!");
            }
            catch (ThreadAbortException ex1)
            {
                Golobal.Log.Error("获取失败!出错信息", ex1);
                MsgBox.ShowError("获取失败,请尝试重新同步!");
            }
            catch (Exception ex)
            {
                // Reports the failure, completes the progress bar and re-enables the buttons and
                // tile panel so the user can retry.
                Golobal.Log.Error("获取失败!出错信息", ex);
                MsgBox.ShowError("获取失败,请尝试重新同步!");
                TBContext_DoProcess("", 0, 100, 100);
                btnOk.Enabled = true;
                btnCancel.Enabled = true;
                panUserList.Enabled = true;
            }
            finally
            {
                // Runs on every exit, including the early returns. It clears the sync flag, closes
                // pdb and hides the opaque layer.
                TBContext.SetExtDicValue("诚信库同步中", "");
                pdb.CloseConn();
                HideOpaqueLayer();
            }
        }


    }
}
