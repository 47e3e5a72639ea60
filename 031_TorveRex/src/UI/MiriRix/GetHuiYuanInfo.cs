/*
 * Downloads a set of records from a web service and rebuilds local project tables from the XML it
 * returns. OnPrepareOpen puts one credential into CertSN, LoginID or BiaoShuDogNum. The Load
 * handler hashes those fields to request the identity types and adds one radio button per type.
 * Do, on its own path for DQChangXing, hashes them again, downloads the XML and passes it to the
 * section readers in a fixed order. Each reader has branches for particular DQInfo values. In a
 * branch it notes which rows were ticked, deletes the old rows for the guid, rebuilds them from
 * the XML and batch-inserts them.
 */
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Alvorio.Data;
using TorveRex.UI.MiriRix.WebReference;
using System.Xml;
using LorroLin;
using TorveRex.Bizlogic;
using Alvorio.Controls;
using System.Collections;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;

namespace TorveRex.UI.MiriRix
{
    using WebService = TorveRex.UI.MiriRix.WebReference.WebService;
    /// <summary>
    /// Overrides the open check, the Load handler, Do and the section readers of the base form. Do
    /// and every section reader fall back to the base implementation when no branch of theirs
    /// matches the current DQInfo or template.
    /// </summary>
    [TBUI("M_GetHYInfo", true)]
    public class GetHuiYuanInfo : LorroLin.GetHuiYuanInfo
    {

        /// <summary>
        /// Runs before the form opens, and a false return stops the open. It refuses projects whose
        /// UseZBTempCode contains one of four template codes. It asks before overwriting data
        /// already in QyXinYongList. Then, according to BasicDB.IsNeedCADogNum, it obtains one
        /// credential and stores it in CertSN, LoginID or BiaoShuDogNum. The Load handler and Do
        /// later read those fields to build the request hash.
        /// </summary>
        public override bool OnPrepareOpen()
        {
            // Contains is a substring test, so a template code that merely includes one of the
            // four codes is also rejected. The user sees an information box and nothing is
            // fetched.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Contains("LSSZFCGXM") || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Contains("LSSZFCGCS")
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Contains("LSZFCGXJWFB") || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Contains("LSZFCGGKZB"))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("此范本不需要同步诚信库！");
                return false;
            }

            try
            {
                // A non-zero count means an earlier fetch stored rows. Answering No cancels the
                // open and keeps those rows. Answering Yes continues, and the later import deletes
                // and replaces them.
                if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList") > 0)
                {
                    if (!AlvorioWinLib.Common.MsgBox.ShowQuestionYesNo("企业信息已经获取，是否重新获取？"))
                    {
                        return false;
                    }
                }
                // Mode "0" uses a login name only. The dialog starts with an empty LoginID and a
                // custom title. Cancel, or confirming with an empty entry, ends the open with
                // false, so LoginID is non-empty whenever this mode returns true.
                if (TBContext.BasicDB.IsNeedCADogNum == "0")
                {
                    InputHYLoginID frmLogin = new InputHYLoginID();
                    frmLogin.LoginID = "";
                    frmLogin.Text = "输入登陆名";
                    if (frmLogin.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                    LoginID = frmLogin.LoginID;
                    if (string.IsNullOrEmpty(LoginID))
                    {
                        AlvorioWinLib.Common.MsgBox.ShowWarning("请输入登陆名");
                        return false;
                    }
                }
                else if (TBContext.BasicDB.IsNeedCADogNum == "1")
                {
                    // Mode "1" uses a certificate only. The serial is read through the CA proxy
                    // with the configured CA and key types. A non-empty ErrorInfo is shown as an
                    // error before the serial is looked at. An empty serial gives a warning to
                    // check the certificate device and returns false.
                    CaCerInfo caCerInfo = new ZtbCaExternalProxy().GetCertInfo(TBContext.BasicDB.Bid_CAType, TBContext.BasicDB.Bid_KeyType, "GetCertSN", null);
                    if (!string.IsNullOrEmpty(caCerInfo.ErrorInfo))
                    {
                        AlvorioWinLib.Common.MsgBox.ShowError(caCerInfo.ErrorInfo);

                        return false;
                    }
                    CertSN = caCerInfo.CertSN;
                    if (string.IsNullOrEmpty(CertSN))
                    {
                        AlvorioWinLib.Common.MsgBox.ShowWarning("请确认插入CA数字证书，如再不行，请重新插拔一下！");
                        return false;
                    }
                }
                else if (TBContext.BasicDB.IsNeedCADogNum == "2")
                {
                    // Mode "2" tries the certificate first and falls back to the login name.
                    // ErrorInfo is not inspected here. An empty CertSN simply opens the login
                    // dialog, so this mode ends with either CertSN or LoginID set. When a serial
                    // is present the dialog never appears and LoginID is left as it was.
                    CaCerInfo caCerInfo = new ZtbCaExternalProxy().GetCertInfo(TBContext.BasicDB.Bid_CAType, TBContext.BasicDB.Bid_KeyType, "GetCertSN", null);
                    CertSN = caCerInfo.CertSN;
                    if (string.IsNullOrEmpty(CertSN))
                    {
                        InputHYLoginID frmLogin = new InputHYLoginID();
                        frmLogin.LoginID = "";
                        if (frmLogin.ShowDialog() != DialogResult.OK)
                        {
                            return false;
                        }
                        LoginID = frmLogin.LoginID;
                        if (string.IsNullOrEmpty(LoginID))
                        {
                            AlvorioWinLib.Common.MsgBox.ShowWarning("请输入登陆名");
                            return false;
                        }
                    }
                }
                else if (TBContext.BasicDB.IsNeedCADogNum == "3")
                {
                    // Mode "3" stores the hardware key number in BiaoShuDogNum. Do sends this
                    // field to a different service method from the one the other modes use, and an
                    // empty number stops the open with a warning.
                    BiaoShuDogNum = AlvorioWinLib.Common.Sense4.GetDogNum();
                    if (string.IsNullOrEmpty(BiaoShuDogNum))
                    {
                        AlvorioWinLib.Common.MsgBox.ShowWarning("请插上白锁");
                        return false;
                    }
                }
                else if (TBContext.BasicDB.IsNeedCADogNum == "4")
                {
                    // Mode "4" reuses the same input dialog, retitled to ask for a certificate
                    // serial. The dialog's LoginID property holds what was typed, and that value
                    // goes into CertSN, not LoginID.
                    InputHYLoginID frmLogin = new InputHYLoginID();
                    frmLogin.LoginID = "";
                    frmLogin.Text = "输入证书序列号";
                    if (frmLogin.ShowDialog() != DialogResult.OK)
                    {
                        return false;
                    }
                    CertSN = frmLogin.LoginID;
                    if (string.IsNullOrEmpty(CertSN))
                    {
                        AlvorioWinLib.Common.MsgBox.ShowWarning("请输入证书序列号");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // Also reached when IsNeedCADogNum is none of "0" to "4". In that case no credential
            // field is set by this method and the open still proceeds.
            return true;
        }

        /// <summary>
        /// Runs the import for DQChangXing. The chosen type is saved to ProjectInfor and
        /// CurrentProject.DanWeType before the download, because the composite guid built later and
        /// the DanWeiType column written by the readers both read CurrentProject.DanWeType. The
        /// single connection opened here is passed to every reader and is closed in finally. Apart
        /// from ThreadAbortException, any exception from the download, parse or import is logged
        /// and reported, and the controls are re-enabled for a retry.
        /// </summary>
        protected override void Do()
        {
            // Compared with exact case, unlike the lowercased comparisons in the readers. A DQInfo
            // of "dqchangxing" in any other casing therefore takes the base path.
            if (TBContext.DQInfo == "DQChangXing")
            {
                string danWeiType = "";
                // Takes the Tag of the first checked button. The cast assumes the panel holds only
                // RadioButton controls, as the Load handler adds them. Any other control would
                // throw InvalidCastException here, outside the try block.
                foreach (Control obj in panUserList.Controls)
                {
                    RadioButton radioButton = (RadioButton)obj;
                    if (radioButton.Checked)
                    {
                        danWeiType = radioButton.Tag.ToString();
                        break;
                    }
                }
                // With no checked button, for example when the type list came back empty,
                // danWeiType stays empty. The method then warns and returns before any database or
                // network work.
                if (string.IsNullOrEmpty(danWeiType))
                {
                    AlvorioWinLib.Common.MsgBox.ShowWarning("选择身份类型后开始同步诚信库信息！");
                    return;
                }
                // These controls stay disabled during the import so the user cannot start a second
                // run or close the form. The early returns inside the try and the general catch
                // switch them back on.
                btnOk.Enabled = false;
                btnClose.Enabled = false;
                panUserList.Enabled = false;
                Alvorio.Data.DB db = TBContext.ProjectFileInfo.GetProjectDB();
                try
                {
                    // The validation hash covers the three credential fields placed between a
                    // fixed prefix and suffix. C# concatenation treats a null field as empty, so
                    // only the credentials actually set contribute. The Load handler builds the
                    // same string, so both requests carry the same hash while the fields are
                    // unchanged.
                    string strVolidata = ComFunction.GetMD5("**ALVORIO" + CertSN + LoginID + BiaoShuDogNum + "##");
                    // Lets the form handle pending messages, such as repainting the controls just
                    // disabled, before the blocking web calls below.
                    Application.DoEvents();
                    WebService ws = new WebService();
                    ws.Url = TBContext.BasicDB.WebServiceIP;
                    // The type code is quoted through SqlText and written to every ProjectInfor
                    // row, because the update has no where clause. It is then copied to
                    // CurrentProject so the in-memory project matches the file.
                    db.ExecuteNonQuery("update ProjectInfor set danwetype = '" + SqlText(danWeiType) + "'");
                    TBContext.ProjectFileInfo.CurrentProject.DanWeType = danWeiType;
                    object ret = "";
                    // Mode "3" has no certificate or login. It calls GetAllQyInfoByBiaoShuDogNum
                    // by name, with the key number in place of CertSN and LoginID. The other modes
                    // call GetAllQyInfo on the generated proxy, whose Url was set above from the
                    // same address.
                    if (TBContext.BasicDB.IsNeedCADogNum == "3")
                    {
                        ret = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP, "WebService", "GetAllQyInfoByBiaoShuDogNum", new string[] { strVolidata, "ALVORIO", "", BiaoShuDogNum, danWeiType });
                    }
                    else
                    {
                        ret = ws.GetAllQyInfo(strVolidata, "ALVORIO", "", CertSN, LoginID, danWeiType);
                    }
                    string res = "";
                    // A null reply leaves res as an empty string. LoadXml on an empty string
                    // throws XmlException, so an empty reply ends in the general catch instead of
                    // importing nothing.
                    if (ret != null)
                    {
                        res = ret.ToString();
                    }
                    // Written after the main call has returned. It records the endpoint, the
                    // serial and the type, but not LoginID or the hash.
                    TorveRex.Bizlogic.Golobal.Log.Info("WebServiceIP:" + TBContext.BasicDB.WebServiceIP + ";CertSN:" + CertSN + ";DanWeiType:" + danWeiType);
                    // The server date is fetched only when ShowZhiLiaoIP contains "mirror" in any
                    // casing. If that fetch fails, the import stops here with the controls
                    // re-enabled. The type update above has already been written by then.
                    if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
                    {
                        try
                        {//获取服务器时间
                            ret = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP, "WebService", "GetSysDate", new string[] { });
                            // DateTime.Parse reads the reply in the current culture. The value is
                            // written back with the invariant pattern yyyy-MM-dd HH:mm:ss, so the
                            // stored text has a four-digit year and 24-hour time whatever the
                            // locale. The update has no where clause, so every ProjectInfor row
                            // gets it.
                            DateTime dt = DateTime.Parse(ret.ToString());
                            TBContext.ProjectFileInfo.CurrentProject.FetchHuiYuanInfoDate = dt.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
                            TBContext.ProjectFileInfo.ExecuteNonQuery("update  ProjectInfor set FetchHuiYuanInfoDate='" + TBContext.ProjectFileInfo.CurrentProject.FetchHuiYuanInfoDate + "'");
                        }
                        catch (Exception tex)
                        {
                            // This return sits inside the outer try, so the finally below still
                            // closes db.
                            AlvorioWinLib.Common.MsgBox.ShowError("获取服务器时间出错！");
                            TorveRex.Bizlogic.Golobal.Log.Error("获取服务器时间出错!" + tex.ToString());
                            btnOk.Enabled = true;
                            btnClose.Enabled = true;
                            panUserList.Enabled = true;
                            return;
                        }
                    }

                    // The reply is parsed before any section table is touched, so malformed XML
                    // leaves those tables unchanged.
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.LoadXml(res.ToString());
                    // The fourth argument of TBContext_DoProcess rises 25, 30 and so on to 95 as
                    // sections finish, and reaches 100 at the end. The general catch sets it back
                    // to 0.
                    TBContext_DoProcess("", 0, 100, 25);
                    // BackUpHuiYuanInfo receives the whole parsed document before the first reader
                    // deletes any rows.
                    BackUpHuiYuanInfo(xdoc);
                    // The first child of the A0 section supplies DanWeiGuid, and only the text
                    // before its first '★' is kept; for "G1★7" that is "G1". If the A0 section is
                    // missing, SelectSingleNode returns null and this line throws, which the
                    // general catch reports.
                    string strCurrDWGuid = GetNodeValue(xdoc.SelectSingleNode("/ZhengType/Main[@Type='A0']").ChildNodes[0], "DanWeiGuid").Split('★')[0];
                    string strCurrDWName = GetNodeValue(xdoc.SelectSingleNode("/ZhengType/Main[@Type='A0']").ChildNodes[0], "DanWeiName");
                    // An empty guid stops the import. MsgTips "HY001" is shown, progress is set to
                    // 100, the overlay is hidden and the controls are re-enabled, and no table is
                    // written.
                    if (string.IsNullOrEmpty(strCurrDWGuid))
                    {
                        new MsgTips("HY001").ShowDialog();
                        TBContext_DoProcess("", 0, 100, 100);
                        HideOpaqueLayer();
                        btnOk.Enabled = true;
                        btnClose.Enabled = true;
                        panUserList.Enabled = true;
                        return;
                    }
                    // The guid gets the chosen type appended, so "G1" with type "13" becomes
                    // "G1★13". Every reader stores rows under this composite value and deletes
                    // rows under both it and the bare "G1", so rows saved under either form are
                    // replaced. This line relies on CurrentProject.DanWeType having been set
                    // above.
                    strCurrDWGuid = strCurrDWGuid + "★" + TBContext.ProjectFileInfo.CurrentProject.DanWeType;

                    //企业信用
                    QyXinYongInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                    // The readers run one after another on the same document and connection. A
                    // throw in any of them skips the remaining ones, while the sections already
                    // processed stay rewritten.
                    TBContext_DoProcess("", 0, 100, 30);
                    //拟派出的项目负责人
                    QyPMListInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                    TBContext_DoProcess("", 0, 100, 35);
                    //企业安全生产信息
                    QyAQSCInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                    TBContext_DoProcess("", 0, 100, 40);
                    //拟派出的人员
                    QyRyListInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                    TBContext_DoProcess("", 0, 100, 45);
                    //住场专家
                    QyZCZJSInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                    TBContext_DoProcess("", 0, 100, 50);
                    //业绩信息
                    QyYeJiInfo(xdoc, strCurrDWGuid, strCurrDWName, "0", db);
                    QyYeJiInfo(xdoc, strCurrDWGuid, strCurrDWName, "1", db);
                    QyYeJiInfo(xdoc, strCurrDWGuid, strCurrDWName, "2", db);
                    TBContext_DoProcess("", 0, 100, 55);
                    //财务信息
                    QyCaiWuInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                    TBContext_DoProcess("", 0, 100, 60);
                    //信用信息
                    QyXinYuInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                    TBContext_DoProcess("", 0, 100, 65);
                    //诉讼信息
                    QySuSongInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                    TBContext_DoProcess("", 0, 100, 70);
                    //在建项目信息
                    QyZaiJianXMInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                    TBContext_DoProcess("", 0, 100, 75);
                    //其他获奖信息
                    QyQiTaInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                    TBContext_DoProcess("", 0, 100, 80);
                    //在建监理工程师
                    QyZJLZGInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                    TBContext_DoProcess("", 0, 100, 85);
                    //其他资格证明
                    QyQiTaZhengMingInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                    TBContext_DoProcess("", 0, 100, 90);
                    //其他企业信息
                    QyOtherInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                    TBContext_DoProcess("", 0, 100, 95);

                    // GetExtProjectInfor runs only when the upload address contains ".asmx". It
                    // receives the same validation hash as the main request.
                    if (TBContext.BasicDB.TBFileUploadIP.ToLower().Contains(".asmx"))
                    {
                        GetExtProjectInfor(strVolidata);
                    }
                    //清空电子签章缓存
                    foreach (System.Data.DataRowView drv in TBContext.ProjectFileInfo.ExecuteDataView("select FileName,FileCatalog from TBFileForm where DisplayType in (5,6,7,14,23)"))
                    {
                        // Each matching form row's FileName and FileCatalog are passed to
                        // DeletePDF. The loop finishes before the TBFiles flags are reset below.
                        TBContext.ProjectFileInfo.DeletePDF(drv["FileName"].ToString(), drv["FileCatalog"].ToString());
                    }
                    // The document is not used after this point, so the reference is dropped
                    // before the final progress call.
                    xdoc = null;
                    TBContext_DoProcess("", 0, 100, 100);
                    // Clears IsQianZhang and IsPdfMarked on TBFiles whose FileCatalog belongs to a
                    // form of DisplayType 5, 6, 7 or 23. This runs after the PDFs above were
                    // removed and before the success message.
                    TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set IsQianZhang=0,IsPdfMarked=0 where FileCatalog in (select FileCatalog from TBFileForm  where DisplayType =23 or DisplayType=5 or DisplayType=6 or DisplayType=7)");
                    AlvorioWinLib.Common.MsgBox.ShowInformation("获取成功!");

                }
                catch (System.Threading.ThreadAbortException tex)
                {
                    // The exception is logged and reported. The runtime raises it again at the end
                    // of this catch, and the finally still closes db.
                    TorveRex.Bizlogic.Golobal.Log.Error("获取失败!出错信息", tex);
                    AlvorioWinLib.Common.MsgBox.ShowError("获取失败,请尝试重新同步!");
                    return;
                }
                catch (Exception ex)
                {
                    // Handles every other failure, including an empty or unparseable reply and a
                    // missing XML attribute inside a reader. The exception is logged, progress is
                    // reset to 0 and the controls are re-enabled so the user can retry.
                    TorveRex.Bizlogic.Golobal.Log.Error("获取失败!出错信息", ex);
                    AlvorioWinLib.Common.MsgBox.ShowError("获取失败,请尝试重新同步!");
                    TBContext_DoProcess("", 0, 100, 0);
                    btnOk.Enabled = true;
                    btnClose.Enabled = true;
                    panUserList.Enabled = true;
                    return;
                }
                finally
                {
                    // Runs on each exit from the try, whether by return or by either catch, so the
                    // connection from GetProjectDB is closed once per run.
                    db.CloseConn();
                }
            }
            else
            {
                // Any DQInfo other than the exact "DQChangXing" uses the base import unchanged.
                base.Do();
            }
        }

        /// <summary>
        /// Pairs a type code with its label. The Load handler puts DanWeiType into a radio button's
        /// Tag, which Do reads back, and DanWeiDescription into the button's Text.
        /// </summary>
        public class DanWeiInfo
        {
            public string DanWeiType { get; set; }
            public string DanWeiDescription { get; set; }
        }
        /// <summary>
        /// Builds the identity-type choices. It calls GetUserTypeList with the same hash that Do
        /// builds, splits the reply on ';' and adds a radio button for each non-empty entry. A
        /// saved CurrentProject.DanWeType is pre-selected; otherwise the first entry is. If the
        /// call fails, the form closes before any button is added.
        /// </summary>
        public override void GetHuiYuanInfo_Load(object sender, EventArgs e)
        {
            // Only the miririx value changes the label and caption text. DQInfo is lowercased
            // first, so any casing matches.
            if (TBContext.DQInfo.ToLower() == "miririx")
            {
                label1.Text = "正在下载交易主体信息库信息，请稍候....";
                this.Text = "同步交易主体信息库";
            }

            // Resets the bar to 0 in a 0 to 100 range before anything is fetched.
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            progressBar.Value = 0;
            string[] usertypes = null;
            string strVolidata = ComFunction.GetMD5("**ALVORIO" + CertSN + LoginID + BiaoShuDogNum + "##");
            try
            {
                // Calling ToString on a null reply throws, so a null result reaches the catch
                // below, just as a network or service error does. BiaoShuDogNum is passed along
                // with CertSN and LoginID.
                string res = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP, "WebService", "GetUserTypeList", new string[] { strVolidata, "ALVORIO", "", CertSN, LoginID, BiaoShuDogNum }).ToString();
                // Trim followed by Split(';') always yields at least one element. A reply "13;14;"
                // gives "13", "14" and an empty last entry, which the loop skips.
                usertypes = res.Trim().Split(';');
                // An empty reply splits into one empty string, so index 0 exists. It is set to
                // "13", which produces a single button for that code.
                if (string.IsNullOrEmpty(res))
                {
                    //默认全部是施工
                    usertypes[0] = "13";
                }
            }
            catch (Exception ex)
            {
                AlvorioWinLib.Common.MsgBox.ShowError("获取身份类型出错,请联系系统管理员！");
                TorveRex.Bizlogic.Golobal.Log.Error("获取身份类型出错", ex);
                // The form closes and the method returns before the loop, so no buttons are built
                // after a failed call.
                this.Close();
                return;
            }

            // i counts every entry, including the skipped empty ones. A skipped entry therefore
            // leaves its slot in the grid unused.
            for (int i = 0; i < usertypes.Length; i++)
            {
                if (string.IsNullOrEmpty(usertypes[i]))
                {
                    continue;
                }
                // An entry that is neither "code|label" nor a number makes GetDanWeiInfo throw
                // FormatException. This loop is outside the try, so that exception leaves the Load
                // handler.
                DanWeiInfo info = GetDanWeiInfo(usertypes[i]);
                RadioButton rbtn = new RadioButton();
                rbtn.AutoSize = true;
                rbtn.Size = new System.Drawing.Size(75, 20);
                // Places six buttons per row, 75 pixels apart, with rows 20 pixels apart starting
                // 13 pixels down. For i = 7, x = 7 % 6 × 75 = 75 and y = 7 / 6 × 20 + 13 = 33,
                // using integer division. Because AutoSize is on, a long label can make a button
                // wider than its 75-pixel slot.
                rbtn.Location = new System.Drawing.Point(i % 6 * 75, i / 6 * 20 + 13);
                rbtn.Text = info.DanWeiDescription;
                // Tag holds the bare code. Do reads it back from whichever button is checked and
                // saves it as the project's type.
                rbtn.Tag = info.DanWeiType;
                rbtn.Name = "radioButton" + i;
                rbtn.ForeColor = System.Drawing.Color.Black;
                panUserList.Controls.Add(rbtn);

                // With no saved type only i == 0 is checked. If the first entry was empty and
                // skipped, no button starts checked, and Do then asks the user to choose one.
                if (string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.DanWeType))
                {
                    if (i == 0)
                    {
                        rbtn.Checked = true;
                    }
                }
                else
                {
                    // Equals is an exact, case-sensitive string match. If the same code appears
                    // twice, checking the later button unchecks the earlier one, because radio
                    // buttons in one container are mutually exclusive.
                    if (TBContext.ProjectFileInfo.CurrentProject.DanWeType.Equals(info.DanWeiType))
                    {
                        rbtn.Checked = true;
                    }
                }
            }


        }

        /// <summary>
        /// Codes and labels used only when DQInfo is "dqhuzhou". GetDanWeiInfo casts a numeric code
        /// to this enum and uses the member name as the label. The values are neither contiguous
        /// nor sorted. A code with no member, such as 50, makes ToString return "50".
        /// </summary>
        public enum Sys_HZ_DanWeiType
        {
            自然人 = 7,
            建设单位 = 11,
            采购单位 = 12,
            施工单位 = 13,
            监理单位 = 14,
            勘察单位 = 15,
            设计单位 = 16,
            供应商 = 17,
            招标代理 = 18,
            项目管理 = 19,
            园林单位 = 20,
            政府采购代理 = 21,
            拍卖代理 = 33,
            咨询 = 42,
            单位A = 51,
            单位B = 52,
            土地拍卖 = 44,
            房建及市政施工单位 = 131,
            交通施工单位 = 132,
            水利施工单位 = 133,
            材设单位 = 49,
            专家 = 59,
            投标人 = 81,

        }

        /// <summary>
        /// Turns one reply entry into a code and a label. A "code|label" entry is split at '|':
        /// "13|A" gives type "13" and label "A", and any third piece is ignored. A plain number
        /// keeps itself as the code. Its label comes from Sys_HZ_DanWeiType for "dqhuzhou" and from
        /// Sys_DanWeiType otherwise. int.Parse throws on text that is not a number.
        /// </summary>
        public DanWeiInfo GetDanWeiInfo(string val)
        {
            DanWeiInfo info = new DanWeiInfo();
            if (val.Contains("|"))
            {
                info.DanWeiType = val.Split('|')[0];
                info.DanWeiDescription = val.Split('|')[1];
            }
            else
            {
                info.DanWeiType = val;
                if (TBContext.DQInfo.ToLower() == "dqhuzhou")
                {
                    info.DanWeiDescription = ((Sys_HZ_DanWeiType)(int.Parse(val))).ToString();
                }
                else
                {
                    info.DanWeiDescription = ((Sys_DanWeiType)(int.Parse(val))).ToString();
                }
            }
            return info;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal or a
        /// RowFilter string. "G'1" becomes "G''1", and null becomes an empty string. The guid
        /// values the readers put into their queries and filters go through it.
        /// </summary>
        private static string SqlText(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }

        #region 各表单的数据获取

        /// <summary>
        /// Reads section A0 into QyXinYongList. Each branch builds rows at three levels, in
        /// parent-first order: IsNode 0 for a record, IsNode 1 for a DetailZheng group and IsNode 2
        /// for a file in that group. Group and file rows are always ticked. A record is ticked only
        /// if a matching key was ticked before the delete.
        /// </summary>
        protected override void QyXinYongInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db)
        {
            // The miririx branch is the only A0 branch that shows a reminder and copies
            // user-entered columns from the old chosen record.
            if (TBContext.DQInfo.ToLower() == "miririx")
            {

                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A0']");
                if (nodeSub == null)
                {
                    return;
                }
                // Read before the delete. It holds the chosen record rows (IsChoose true, IsNode
                // 0) stored under the composite guid only. Its first row supplies columns the XML
                // does not carry, and every new record row receives them whatever its DWName.
                DataView dvOld = db.ExecuteDataView("select * from QyXinYongList where  IsChoose=true and guid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0");
                // A modal reminder shown before any delete. The import waits until the user
                // dismisses it.
                MessageBox.Show("请不要忘记修改填写的相关信息!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // The keys of ticked records are built from DWName and MC and matched below
                // against the same two columns joined by a comma. They are read before the delete,
                // which removes the rows they come from.
                ArrayList arrGuids = GetIsChooseGuidlst("QyXinYongList", "DWName,MC", "guid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0", db);
                // Removes rows under both the composite and the bare guid at every IsNode level,
                // so old group and file rows go along with their records.
                db.ExecuteNonQuery("delete from QyXinYongList where guid = '" + SqlText(strCurrDWGuid) + "' or guid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                // The condition 1<>1 returns no rows but the table's full column set. NewRow then
                // matches QyXinYongList's schema, and any column never assigned stays DBNull.
                DataTable newdtable = db.ExecuteDataView("select * from QyXinYongList where 1<>1 ").Table;
                // Each child of A0 becomes one record. Its mc and Type come from the A0 element
                // itself, not from the child.
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = strCurrDWGuid;

                    newDr["DWName"] = GetNodeValue(node, "DanWeiName");
                    newDr["ZhuCeAddress"] = GetNodeValue(node, "AreaName");
                    newDr["LianXiRen"] = GetNodeValue(node, "LocalLianXiRen");
                    newDr["TelPhone"] = GetNodeValue(node, "LocalTel");
                    newDr["ChuanZhen"] = GetNodeValue(node, "LocalFax");
                    newDr["NetAddress"] = GetNodeValue(node, "WebAddress");
                    newDr["FaDingDBR"] = GetNodeValue(node, "FaRen");
                    newDr["FaDingDBRZhiChen"] = GetNodeValue(node, "FaRenZhiCheng");
                    newDr["JiShuFuZeRen"] = GetNodeValue(node, "JiShuFuZheRenName");
                    newDr["JiShuFuZeRenZhiCheng"] = GetNodeValue(node, "JiShuFuZheRenZhiCheng");
                    //企业资质
                    newDr["ChengLiDate"] = GetNodeValue(node, "ChenLiTime");
                    newDr["ZiZhilevel"] = GetNodeValue(node, "MainZiZhiDengJi");
                    newDr["YingYeZhiZhaoHao"] = GetNodeValue(node, "LiCenCeNum");
                    newDr["ShenChanHao"] = GetNodeValue(node, "AnQuanXuKeZhenNum");
                    newDr["KaiHuBank"] = GetNodeValue(node, "BaoZhengJinBank");
                    newDr["ZhangHao"] = GetNodeValue(node, "BaoZhengJinAccount");
                    newDr["ZhuCeZiBen"] = GetNodeValue(node, "ZhuCeZiBen");
                    newDr["JinYingFanWei"] = GetNodeValue(node, "JinYingFanWei");
                    newDr["QYZiZhi"] = GetNodeValue(node, "QYZiZhi");
                    newDr["ZuZhiJiGou"] = GetNodeValue(node, "UnitOrgNum");
                    newDr["DanWeiType"] = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["IsNode"] = 0;
                    // DataRow name lookup falls back to a case-insensitive match, so "MC" reads
                    // the "mc" value set above. A record with DWName "X" in a section with mc "M"
                    // is looked up as "X,M" and is re-ticked only if that key was ticked before.
                    newDr["IsChoose"] = arrGuids.Contains(newDr["DWName"].ToString() + "," + newDr["MC"].ToString());

                    // When an earlier chosen record existed, ten columns are copied from it as
                    // text. DBNull values become empty strings through ToString.
                    if (dvOld.Count > 0)
                    {
                        newDr["YouZhengBianMa"] = dvOld[0]["YouZhengBianMa"].ToString();
                        newDr["FaDingDaiBiaoTel"] = dvOld[0]["FaDingDaiBiaoTel"].ToString();
                        newDr["JiShuFuZeRenTel"] = dvOld[0]["JiShuFuZeRenTel"].ToString();
                        newDr["YuanGongZRS"] = dvOld[0]["YuanGongZRS"].ToString();
                        newDr["XMJingli"] = dvOld[0]["XMJingli"].ToString();
                        newDr["GaoJiZhiChenRY"] = dvOld[0]["GaoJiZhiChenRY"].ToString();
                        newDr["ZhongJiZhiChenRY"] = dvOld[0]["ZhongJiZhiChenRY"].ToString();
                        newDr["ChuJiZhiChenRY"] = dvOld[0]["ChuJiZhiChenRY"].ToString();
                        newDr["JiGong"] = dvOld[0]["JiGong"].ToString();
                        newDr["ReMark"] = dvOld[0]["ReMark"].ToString();
                    }
                    newdtable.Rows.Add(newDr);
                    // Only child elements named DetailZheng create group and file rows. Other
                    // children of the record are skipped in this loop.
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        // The group row takes mc and Type from the DetailZheng element. A missing
                        // mc or Type attribute throws NullReferenceException, which stops the
                        // import before the insert.
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["DWName"] = GetNodeValue(node, "DanWeiName");
                        newfilenode["Guid"] = strCurrDWGuid;
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            // Each file row repeats the group's mc and Type and adds the FileID
                            // and FileGuid attributes of the file element.
                            DataRow newdr = newdtable.NewRow();
                            newdr["DWName"] = GetNodeValue(node, "DanWeiName");
                            newdr["Guid"] = strCurrDWGuid;
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                // All rows are inserted by one InsertBatch call after the loop. One record with
                // one DetailZheng holding two files gives four rows. A throw during the loop
                // leaves the old rows deleted and nothing inserted.
                db.InsertBatch("QyXinYongList", newdtable);
            }
            else if (TBContext.DQInfo.ToLower() == "dqsydaza")
            {
                // The dqsydaza branch follows the miririx flow without the reminder or the copied
                // columns. It maps more columns from the XML and saves several values as project
                // extra information.
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A0']");
                if (nodeSub == null)
                {
                    return;
                }

                ArrayList arrGuids = GetIsChooseGuidlst("QyXinYongList", "DWName,MC", "guid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0", db);
                db.ExecuteNonQuery("delete from QyXinYongList where guid = '" + SqlText(strCurrDWGuid) + "' or guid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                DataTable newdtable = db.ExecuteDataView("select * from QyXinYongList where 1<>1 ").Table;
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = strCurrDWGuid;

                    newDr["DWName"] = GetNodeValue(node, "DanWeiName");
                    newDr["ZhuCeAddress"] = GetNodeValue(node, "AreaName");
                    newDr["LianXiRen"] = GetNodeValue(node, "LocalLianXiRen");
                    newDr["TelPhone"] = GetNodeValue(node, "LocalTel");
                    newDr["ChuanZhen"] = GetNodeValue(node, "LocalFax");
                    newDr["NetAddress"] = GetNodeValue(node, "WebAddress");
                    newDr["FaDingDBR"] = GetNodeValue(node, "FaRen");
                    newDr["FaDingDBRZhiChen"] = GetNodeValue(node, "FaRenZhiCheng");
                    newDr["JiShuFuZeRen"] = GetNodeValue(node, "JiShuFuZheRenName");
                    newDr["JiShuFuZeRenZhiCheng"] = GetNodeValue(node, "JiShuFuZheRenZhiCheng");
                    //企业资质
                    newDr["ChengLiDate"] = GetNodeValue(node, "ChenLiTime");
                    // ZiZhiLevel comes from QYZiZhiPJ here. The miririx and dqlishui branches use
                    // MainZiZhiDengJi, and the "00" branch uses QYZiZhi.
                    newDr["ZiZhiLevel"] = GetNodeValue(node, "QYZiZhiPJ");
                    newDr["YingYeZhiZhaoHao"] = GetNodeValue(node, "LiCenCeNum");
                    newDr["ShenChanHao"] = GetNodeValue(node, "AnQuanXuKeZhenNum");
                    newDr["KaiHuBank"] = GetNodeValue(node, "BaoZhengJinBank");
                    newDr["ZhangHao"] = GetNodeValue(node, "BaoZhengJinAccount");
                    newDr["ZhuCeZiBen"] = GetNodeValue(node, "ZhuCeZiBen");
                    newDr["JinYingFanWei"] = GetNodeValue(node, "JinYingFanWei");
                    newDr["QYZiZhi"] = GetNodeValue(node, "QYZiZhi");
                    newDr["ZuZhiJiGou"] = GetNodeValue(node, "UnitOrgNum");
                    // YuanGongRS is taken from OfficeLianXiRen, and the two DangDiDaiBiaoChu
                    // columns from OfficeMobile and OfficeAddress, exactly as mapped here.
                    newDr["YouZhengBianMa"] = GetNodeValue(node, "ZipCode");
                    newDr["YuanGongRS"] = GetNodeValue(node, "OfficeLianXiRen");
                    newDr["DangDiDaiBiaoChuYouBian"] = GetNodeValue(node, "OfficeMobile");
                    newDr["DangDiDaiBiaoChuAddress"] = GetNodeValue(node, "OfficeAddress");
                    newDr["QYXingZhi"] = GetNodeValue(node, "CompanyDes");

                    // Each non-empty value is saved under its own key through SaveProjectExInfor.
                    // An empty value makes no call, so whatever was stored before for that key is
                    // left alone. With several records the calls repeat once per record, in
                    // document order.
                    if (!string.IsNullOrEmpty(GetNodeValue(node, "AreaName")))
                    {
                        TBContext.ProjectFileInfo.SaveProjectExInfor("Address", GetNodeValue(node, "AreaName"));
                    }
                    if (!string.IsNullOrEmpty(GetNodeValue(node, "CompanyType")))
                    {
                        TBContext.ProjectFileInfo.SaveProjectExInfor("CompanyType", GetNodeValue(node, "CompanyType"));
                    }
                    if (!string.IsNullOrEmpty(GetNodeValue(node, "YingYeQiXian")))
                    {
                        TBContext.ProjectFileInfo.SaveProjectExInfor("YingYeQiXian", GetNodeValue(node, "YingYeQiXian"));
                    }
                    if (!string.IsNullOrEmpty(GetNodeValue(node, "FaRen")))
                    {
                        TBContext.ProjectFileInfo.SaveProjectExInfor("FaRen", GetNodeValue(node, "FaRen"));
                    }
                    if (!string.IsNullOrEmpty(GetNodeValue(node, "LocalTel")))
                    {
                        TBContext.ProjectFileInfo.SaveProjectExInfor("LocalTel", GetNodeValue(node, "LocalTel"));
                    }
                    if (!string.IsNullOrEmpty(GetNodeValue(node, "LocalFax")))
                    {
                        TBContext.ProjectFileInfo.SaveProjectExInfor("LocalFax", GetNodeValue(node, "LocalFax"));
                    }
                    if (!string.IsNullOrEmpty(GetNodeValue(node, "ZipCode")))
                    {
                        TBContext.ProjectFileInfo.SaveProjectExInfor("ZipCode", GetNodeValue(node, "ZipCode"));
                    }
                    if (!string.IsNullOrEmpty(GetNodeValue(node, "BaoZhengJinBank")))
                    {
                        TBContext.ProjectFileInfo.SaveProjectExInfor("BaoZhengJinBank", GetNodeValue(node, "BaoZhengJinBank"));
                    }
                    if (!string.IsNullOrEmpty(GetNodeValue(node, "BaoZhengJinAccount")))
                    {
                        TBContext.ProjectFileInfo.SaveProjectExInfor("BaoZhengJinAccount", GetNodeValue(node, "BaoZhengJinAccount"));
                    }
                    if (!string.IsNullOrEmpty(GetNodeValue(node, "FaRenIDCard")))
                    {
                        TBContext.ProjectFileInfo.SaveProjectExInfor("FaRenIDCard", GetNodeValue(node, "FaRenIDCard"));
                    }
                    if (!string.IsNullOrEmpty(GetNodeValue(node, "ChenLiTime")))
                    {
                        TBContext.ProjectFileInfo.SaveProjectExInfor("ChenLiTime", GetNodeValue(node, "ChenLiTime"));
                    }
                    newDr["DanWeiType"] = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["IsNode"] = 0;
                    newDr["IsChoose"] = arrGuids.Contains(newDr["DWName"].ToString() + "," + newDr["MC"].ToString());
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["DWName"] = GetNodeValue(node, "DanWeiName");
                        newfilenode["Guid"] = strCurrDWGuid;
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["DWName"] = GetNodeValue(node, "DanWeiName");
                            newdr["Guid"] = strCurrDWGuid;
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                db.InsertBatch("QyXinYongList", newdtable);
            }
            else if (TBContext.DQInfo.ToLower() == "00")
            {
                //企业信用
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A0']");
                if (nodeSub == null)
                {
                    return;
                }

                ArrayList arrGuids = GetIsChooseGuidlst("QyXinYongList", "DWName,MC", "guid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0", db);
                db.ExecuteNonQuery("delete from QyXinYongList where guid = '" + SqlText(strCurrDWGuid) + "' or guid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                DataTable newdtable = db.ExecuteDataView("select * from QyXinYongList where 1<>1 ").Table;
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = strCurrDWGuid;

                    newDr["DWName"] = GetNodeValue(node, "DanWeiName");
                    newDr["ZhuCeAddress"] = GetNodeValue(node, "AreaName");
                    newDr["LianXiRen"] = GetNodeValue(node, "LocalLianXiRen");
                    newDr["TelPhone"] = GetNodeValue(node, "LocalTel");
                    newDr["ChuanZhen"] = GetNodeValue(node, "LocalFax");
                    newDr["NetAddress"] = GetNodeValue(node, "WebAddress");
                    newDr["FaDingDBR"] = GetNodeValue(node, "FaRen");
                    newDr["FaDingDBRZhiChen"] = GetNodeValue(node, "FaRenZhiCheng");
                    newDr["JiShuFuZeRen"] = GetNodeValue(node, "JiShuFuZheRenName");
                    newDr["JiShuFuZeRenZhiCheng"] = GetNodeValue(node, "JiShuFuZheRenZhiCheng");
                    //企业资质
                    newDr["ChengLiDate"] = GetNodeValue(node, "ChenLiTime");
                    // ZiZhilevel and QYZiZhi both take the QYZiZhi value in this branch.
                    newDr["ZiZhilevel"] = GetNodeValue(node, "QYZiZhi");
                    newDr["YingYeZhiZhaoHao"] = GetNodeValue(node, "LiCenCeNum");
                    newDr["ShenChanHao"] = GetNodeValue(node, "AnQuanXuKeZhenNum");
                    newDr["KaiHuBank"] = GetNodeValue(node, "BaoZhengJinBank");
                    newDr["ZhangHao"] = GetNodeValue(node, "BaoZhengJinAccount");
                    newDr["ZhuCeZiBen"] = GetNodeValue(node, "ZhuCeZiBen");
                    newDr["JinYingFanWei"] = GetNodeValue(node, "JinYingFanWei");
                    newDr["QYZiZhi"] = GetNodeValue(node, "QYZiZhi");
                    newDr["ZuZhiJiGou"] = GetNodeValue(node, "UnitOrgNum");

                    newDr["DanWeiType"] = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["IsNode"] = 0;
                    newDr["IsChoose"] = arrGuids.Contains(newDr["DWName"].ToString() + "," + newDr["MC"].ToString());
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["DWName"] = GetNodeValue(node, "DanWeiName");
                        newfilenode["Guid"] = strCurrDWGuid;
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["DWName"] = GetNodeValue(node, "DanWeiName");
                            newdr["Guid"] = strCurrDWGuid;
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                db.InsertBatch("QyXinYongList", newdtable);
            }
            else if (TBContext.DQInfo.ToLower() == "dqlishui")
            {
                // The dqlishui branch keeps a view of the old chosen records from before the
                // delete. It restores the stored values of records that are ticked again through
                // GetDBValue.
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A0']");
                if (nodeSub == null)
                {
                    return;
                }
                ArrayList arrGuids = GetIsChooseGuidlst("QyXinYongList", "DWName,MC", "guid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0", db);
                // Unlike the miririx dvOld, this view covers both the composite and the bare guid,
                // so records saved under the bare form can still be restored.
                DataView dv = db.ExecuteDataView("select * from QyXinYongList where (guid = '" + SqlText(strCurrDWGuid) + "' or guid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and IsChoose=true and IsNode=0");
                db.ExecuteNonQuery("delete from QyXinYongList where guid = '" + SqlText(strCurrDWGuid) + "' or guid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                DataTable newdtable = db.ExecuteDataView("select * from QyXinYongList where 1<>1 ").Table;
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = strCurrDWGuid;

                    newDr["DWName"] = GetNodeValue(node, "DanWeiName");
                    newDr["ZhuCeAddress"] = GetNodeValue(node, "AreaName");
                    newDr["LianXiRen"] = GetNodeValue(node, "LocalLianXiRen");
                    newDr["TelPhone"] = GetNodeValue(node, "LocalTel");
                    newDr["ChuanZhen"] = GetNodeValue(node, "LocalFax");
                    newDr["NetAddress"] = GetNodeValue(node, "WebAddress");
                    newDr["FaDingDBR"] = GetNodeValue(node, "FaRen");
                    newDr["FaDingDBRZhiChen"] = GetNodeValue(node, "FaRenZhiCheng");
                    newDr["JiShuFuZeRen"] = GetNodeValue(node, "JiShuFuZheRenName");
                    newDr["JiShuFuZeRenZhiCheng"] = GetNodeValue(node, "JiShuFuZheRenZhiCheng");
                    //企业资质
                    newDr["ChengLiDate"] = GetNodeValue(node, "ChenLiTime");
                    newDr["ZiZhilevel"] = GetNodeValue(node, "MainZiZhiDengJi");
                    newDr["YingYeZhiZhaoHao"] = GetNodeValue(node, "LiCenCeNum");
                    newDr["ShenChanHao"] = GetNodeValue(node, "AnQuanXuKeZhenNum");
                    newDr["KaiHuBank"] = GetNodeValue(node, "BaoZhengJinBank");
                    newDr["ZhangHao"] = GetNodeValue(node, "BaoZhengJinAccount");
                    newDr["ZhuCeZiBen"] = GetNodeValue(node, "ZhuCeZiBen");
                    newDr["JinYingFanWei"] = GetNodeValue(node, "JinYingFanWei");
                    newDr["QYZiZhi"] = GetNodeValue(node, "QYZiZhi");
                    newDr["ZuZhiJiGou"] = GetNodeValue(node, "UnitOrgNum");
                    // Inside this branch only the template test can vary. For template LSFJSGWFB
                    // five more columns are filled from the XML, with NianDuChanZhi taken from
                    // FaRenZhiWu as written.
                    if (TBContext.DQInfo.ToLower() == "dqlishui" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "LSFJSGWFB")
                    {
                        newDr["YouZhengBianMa"] = GetNodeValue(node, "ZipCode");
                        newDr["JiShuFuZeRenTel"] = GetNodeValue(node, "OfficeTel");
                        newDr["QYXingZhi"] = GetNodeValue(node, "CompanyType");
                        newDr["yxq"] = GetNodeValue(node, "YingYeQiXian");
                        newDr["NianDuChanZhi"] = GetNodeValue(node, "FaRenZhiWu");
                    }
                    newDr["DanWeiType"] = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["IsNode"] = 0;
                    newDr["IsChoose"] = arrGuids.Contains(newDr["DWName"].ToString() + "," + newDr["MC"].ToString());
                    // Runs only for records whose DWName and MC key was ticked before. GetDBValue
                    // is given the old view, the key column "Guid" and the new row.
                    if (arrGuids.Contains(newDr["DWName"].ToString() + "," + newDr["MC"].ToString()))
                    {
                        GetDBValue(dv, "Guid", newDr);
                    }
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["DWName"] = GetNodeValue(node, "DanWeiName");
                        newfilenode["Guid"] = strCurrDWGuid;
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["DWName"] = GetNodeValue(node, "DanWeiName");
                            newdr["Guid"] = strCurrDWGuid;
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                db.InsertBatch("QyXinYongList", newdtable);
                // Runs after the insert. When QyXinYongList holds exactly one record row, every
                // row of the table is ticked, because this update has no where clause. With two or
                // more records, the restored ticks stay as they are.
                if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList where IsNode=0") == 1)
                {
                    TBContext.ProjectFileInfo.ExecuteNonQuery("update QyXinYongList set IsChoose=true ");
                }
            }
            else
            {
                // Any other DQInfo uses the base reader.
                base.QyXinYongInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
            }
        }

        #region 项目负责人信息
        /// <summary>
        /// Reads section A1 into QyPMList, one record per PMGuid. A given myType limits each delete
        /// to rows of that MyType and is stored on every new row. An empty myType deletes all rows
        /// for the guid and leaves MyType unset. Do calls this method without myType.
        /// </summary>
        public override void QyPMListInfo(System.Xml.XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db, string myType = "")
        {
            if (TBContext.DQInfo.ToLower() == "miririx")
            {
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A1']");
                if (nodeSub == null)
                {
                    return;
                }
                // Old chosen records, used to carry four user-entered columns over to the new
                // rows. The view is narrowed per person below with RowFilter.
                DataView dvOld = db.ExecuteDataView("select * from QyPMList where  IsChoose=true and danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0");
                // Keys are Guid then MC. Unlike the A0 reader, this where clause has no IsNode
                // filter.
                ArrayList arrGuids = GetIsChooseGuidlst("QyPMList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
                if (string.IsNullOrEmpty(myType))
                {
                    db.ExecuteNonQuery("delete from QyPMList where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                }
                else
                {
                    // myType is added to the SQL without quotes, so it has to be numeric text such
                    // as "1".
                    db.ExecuteNonQuery("delete from QyPMList where (danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and MyType=" + myType);
                }
                DataTable newdtable = db.ExecuteDataView("select * from QyPMList where 1<>1 ").Table;
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    // danweiguid is the composite guid and danweiname the name read from A0 in Do,
                    // so all rows written here carry the same pair.
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;

                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = GetNodeValue(node, "PMGuid");
                    newDr["Pmname"] = GetNodeValue(node, "PMName");
                    newDr["PmAge"] = GetNodeValue(node, "PMAge");
                    newDr["PMSex"] = GetNodeValue(node, "PMSex");
                    newDr["PmSFZH"] = GetNodeValue(node, "PMIDCardNo");
                    newDr["PmZhiChen"] = GetNodeValue(node, "ZhiCheng");
                    newDr["PmZhiWu"] = GetNodeValue(node, "ZhiWu");
                    newDr["PmJZSlevel"] = GetNodeValue(node, "PMZheng");
                    newDr["PmXueLi"] = GetNodeValue(node, "XueLi");
                    newDr["PmZhuanYe"] = GetNodeValue(node, "StudyZy");
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["IsNode"] = 0;
                    if (!string.IsNullOrEmpty(myType))
                    {
                        newDr["myType"] = myType;
                    }
                    newDr["IsChoose"] = arrGuids.Contains(newDr["Guid"].ToString() + "," + newDr["MC"].ToString());

                    // Narrows dvOld to the old chosen row with this PMGuid. The doubled quotes
                    // keep a guid containing an apostrophe inside the filter literal. When a row
                    // is found, four columns are copied from it; otherwise they stay DBNull.
                    dvOld.RowFilter = "Guid='" + SqlText(GetNodeValue(node, "PMGuid")) + "'";
                    if (dvOld.Count > 0)
                    {
                        newDr["nzbhtrz"] = dvOld[0]["nzbhtrz"].ToString();
                        newDr["GraduateYear"] = dvOld[0]["GraduateYear"].ToString();
                        newDr["GraduateSchool"] = dvOld[0]["GraduateSchool"].ToString();
                        newDr["PMZhuanYe"] = dvOld[0]["PMZhuanYe"].ToString();
                    }
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        newfilenode["Guid"] = GetNodeValue(node, "PMGuid");
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        if (!string.IsNullOrEmpty(myType))
                        {
                            newfilenode["myType"] = myType;
                        }
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = GetNodeValue(node, "PMGuid");
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            if (!string.IsNullOrEmpty(myType))
                            {
                                newdr["myType"] = myType;
                            }
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                db.InsertBatch("QyPMList", newdtable);
            }
            else if (TBContext.DQInfo.ToLower() == "dqanji" || TBContext.DQInfo.ToLower() == "dqanjinew")
            {
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A1']");
                if (nodeSub == null)
                {
                    return;
                }
                ArrayList arrGuids = GetIsChooseGuidlst("QyPMList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
                if (string.IsNullOrEmpty(myType))
                {
                    db.ExecuteNonQuery("delete from QyPMList where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                }
                else
                {
                    db.ExecuteNonQuery("delete from QyPMList where (danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and MyType=" + myType);
                }
                DataTable newdtable = db.ExecuteDataView("select * from QyPMList where 1<>1 ").Table;
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;

                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = GetNodeValue(node, "PMGuid");
                    newDr["Pmname"] = GetNodeValue(node, "PMName");
                    newDr["PmAge"] = GetNodeValue(node, "PMAge");
                    newDr["PmSFZH"] = GetNodeValue(node, "PMIDCardNo");
                    newDr["PmZhiChen"] = GetNodeValue(node, "ZhiCheng");
                    newDr["PmZhiWu"] = GetNodeValue(node, "ZhiWu");
                    newDr["PmJZSlevel"] = GetNodeValue(node, "PMZheng");
                    newDr["PmXueLi"] = GetNodeValue(node, "XueLi");
                    newDr["PmZhuanYe"] = GetNodeValue(node, "StudyZy");
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    if (TBContext.DQInfo.ToLower() == "dqanji" || TBContext.DQInfo.ToLower() == "dqanjinew")
                    {
                        newDr["PMSex"] = GetNodeValue(node, "PMSex");
                        newDr["AQSCKHHGZS"] = GetNodeValue(node, "SafeZhengNo");
                    }
                    newDr["IsNode"] = 0;
                    if (!string.IsNullOrEmpty(myType))
                    {
                        newDr["myType"] = myType;
                    }
                    newDr["IsChoose"] = arrGuids.Contains(newDr["Guid"].ToString() + "," + newDr["MC"].ToString());
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        newfilenode["Guid"] = GetNodeValue(node, "PMGuid");
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        if (!string.IsNullOrEmpty(myType))
                        {
                            newfilenode["myType"] = myType;
                        }
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = GetNodeValue(node, "PMGuid");
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            if (!string.IsNullOrEmpty(myType))
                            {
                                newdr["myType"] = myType;
                            }
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                db.InsertBatch("QyPMList", newdtable);
            }
            else if (TBContext.DQInfo.ToLower() == "dqsydaza")
            {
                //拟派出的项目负责人
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A1']");
                if (nodeSub == null)
                {
                    return;
                }
                ArrayList arrGuids = GetIsChooseGuidlst("QyPMList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
                if (string.IsNullOrEmpty(myType))
                {
                    db.ExecuteNonQuery("delete from QyPMList where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                }
                else
                {
                    db.ExecuteNonQuery("delete from QyPMList where (danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and MyType=" + myType);
                }
                DataTable newdtable = db.ExecuteDataView("select * from QyPMList where 1<>1 ").Table;
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;

                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = GetNodeValue(node, "PMGuid");
                    newDr["Pmname"] = GetNodeValue(node, "PMName");
                    newDr["PMSex"] = GetNodeValue(node, "PMSex");
                    newDr["Birthday"] = GetNodeValue(node, "Birthday");
                    newDr["cjgznx"] = GetNodeValue(node, "WorkYear");
                    newDr["csxmjlnx"] = GetNodeValue(node, "WorkJLYear");
                    newDr["NowSubject"] = GetNodeValue(node, "ZiGeZhengShuNO");
                    newDr["PmAge"] = GetNodeValue(node, "PMAge");
                    newDr["PmSFZH"] = GetNodeValue(node, "PMIDCardNo");
                    newDr["PmZhiChen"] = GetNodeValue(node, "ZhiCheng");
                    newDr["PmZhiWu"] = GetNodeValue(node, "ZhiWu");
                    newDr["PmJZSlevel"] = GetNodeValue(node, "PMZheng");
                    newDr["PmXueLi"] = GetNodeValue(node, "XueLi");
                    newDr["PmZhuanYe"] = GetNodeValue(node, "StudyZy");
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["PMZJNo"] = GetNodeValue(node, "SafeZhengCode");
                    newDr["IsNode"] = 0;
                    if (!string.IsNullOrEmpty(myType))
                    {
                        newDr["myType"] = myType;
                    }
                    newDr["IsChoose"] = arrGuids.Contains(newDr["Guid"].ToString() + "," + newDr["MC"].ToString());
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        newfilenode["Guid"] = GetNodeValue(node, "PMGuid");
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        if (!string.IsNullOrEmpty(myType))
                        {
                            newfilenode["myType"] = myType;
                        }
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = GetNodeValue(node, "PMGuid");
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            if (!string.IsNullOrEmpty(myType))
                            {
                                newdr["myType"] = myType;
                            }
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                db.InsertBatch("QyPMList", newdtable);
            }
            else
            {
                // Any other DQInfo uses the base reader, with myType passed on.
                base.QyPMListInfo(xdoc, strCurrDWGuid, strCurrDWName, db, myType);
            }
        }

        #endregion

        #region 企业安全生产信息
        /// <summary>
        /// For miririx, reads section A2 into QyAQSCList. Old rows are replaced under both guid
        /// forms, and no user-entered columns are carried over.
        /// </summary>
        protected override void QyAQSCInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db)
        {
            if (TBContext.DQInfo.ToLower() == "miririx")
            {
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A2']");
                if (nodeSub == null)
                {
                    return;
                }
                // The tick key adds HeGeZhengType. The same person and mc with different
                // certificate types, such as "G1,M,T1" and "G1,M,T2", keep separate tick states.
                ArrayList arrGuids = GetIsChooseGuidlst("QyAQSCList", "Guid,MC,HeGeZhengType", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
                // The empty schema table is taken before the delete. Because the query returns no
                // rows, the order does not change the columns it provides.
                DataTable newdtable = db.ExecuteDataView("select * from QyAQSCList where 1<>1 ").Table;
                db.ExecuteNonQuery("delete from QyAQSCList where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;

                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = GetNodeValue(node, "RYGuid");
                    newDr["RYName"] = GetNodeValue(node, "RYName");
                    newDr["RYAge"] = GetNodeValue(node, "RYAge");
                    newDr["RYSFZH"] = GetNodeValue(node, "RYIDCardNo");
                    newDr["RYZhiChen"] = GetNodeValue(node, "ZhiCheng");
                    newDr["RYZhiWu"] = GetNodeValue(node, "ZhiWu");
                    newDr["HeGeZhengType"] = GetNodeValue(node, "SafeType");
                    newDr["ZhengShuBM"] = GetNodeValue(node, "ZhengShuBianHao");
                    newDr["FaZhengJiGuan"] = GetNodeValue(node, "FaZhengJiGuan");
                    newDr["FaZhengDate"] = GetNodeValue(node, "FaZhengDate");
                    newDr["YouXiaoDate"] = GetNodeValue(node, "YouXiaoQi");
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["IsNode"] = 0;
                    // The key is built in the same column order as the list passed to
                    // GetIsChooseGuidlst: Guid, MC, HeGeZhengType.
                    newDr["IsChoose"] = arrGuids.Contains(newDr["Guid"].ToString() + "," + newDr["MC"].ToString() + "," + newDr["HeGeZhengType"].ToString());
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        newfilenode["Guid"] = GetNodeValue(node, "RYGuid");
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = GetNodeValue(node, "RYGuid");
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                db.InsertBatch("QyAQSCList", newdtable);
            }
            else
            {
                base.QyAQSCInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
            }
        }
        #endregion

        #region 拟派出的人员
        /// <summary>
        /// Reads section A3 into QyXMManageList. Its five branches differ in which columns come
        /// from the XML and whether old values are restored. myType limits deletes as in
        /// QyPMListInfo. The last special branch is chosen by CurrentProject.AreaName rather than
        /// DQInfo.
        /// </summary>
        protected override void QyRyListInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db, string myType = "")
        {
            if (TBContext.DQInfo.ToLower() == "miririx")
            {
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A3']");
                if (nodeSub == null)
                {
                    return;
                }

                // Carries over six user-entered columns from the old chosen row with the same
                // XMGLPMGuid, in the same way QyPMListInfo does.
                DataView dvOld = db.ExecuteDataView("select * from QyXMManageList where  IsChoose=true and danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0");
                ArrayList arrGuids = GetIsChooseGuidlst("QyXMManageList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
                DataTable newdtable = db.ExecuteDataView("select * from QyXMManageList where 1<>1 ").Table;
                if (string.IsNullOrEmpty(myType))
                {
                    db.ExecuteNonQuery("delete from QyXMManageList where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                }
                else
                {
                    db.ExecuteNonQuery("delete from QyXMManageList where (danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and MyType=" + myType);
                }
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;

                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = GetNodeValue(node, "XMGLPMGuid");
                    newDr["Name"] = GetNodeValue(node, "XMGLPMName");
                    newDr["ZhiChen"] = GetNodeValue(node, "ZhiCheng");
                    newDr["ZhiWu"] = GetNodeValue(node, "ZhiWu");
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["IsNode"] = 0;
                    newDr["IsChoose"] = arrGuids.Contains(newDr["Guid"].ToString() + "," + newDr["MC"].ToString());
                    if (!string.IsNullOrEmpty(myType))
                    {
                        newDr["myType"] = myType;
                    }
                    // A person with no earlier chosen row keeps DBNull in the six carried columns.
                    dvOld.RowFilter = "Guid='" + SqlText(GetNodeValue(node, "XMGLPMGuid")) + "'";
                    if (dvOld.Count > 0)
                    {
                        newDr["ZhengShuMingCheng"] = dvOld[0]["ZhengShuMingCheng"].ToString();
                        newDr["JiBie"] = dvOld[0]["JiBie"].ToString();
                        newDr["ZhengHao"] = dvOld[0]["ZhengHao"].ToString();
                        newDr["Zhuangye"] = dvOld[0]["Zhuangye"].ToString();
                        newDr["YangLaoBaoXian"] = dvOld[0]["YangLaoBaoXian"].ToString();
                        newDr["Remark"] = dvOld[0]["Remark"].ToString();
                    }
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        newfilenode["Guid"] = GetNodeValue(node, "XMGLPMGuid");
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        if (!string.IsNullOrEmpty(myType))
                        {
                            newfilenode["myType"] = myType;
                        }
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = GetNodeValue(node, "XMGLPMGuid");
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            if (!string.IsNullOrEmpty(myType))
                            {
                                newdr["myType"] = myType;
                            }
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                db.InsertBatch("QyXMManageList", newdtable);
            }
            else if (TBContext.DQInfo.ToLower() == "dqsydaza")
            {
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A3']");
                if (nodeSub == null)
                {
                    return;
                }

                ArrayList arrGuids = GetIsChooseGuidlst("QyXMManageList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
                DataTable newdtable = db.ExecuteDataView("select * from QyXMManageList where 1<>1 ").Table;
                if (string.IsNullOrEmpty(myType))
                {
                    db.ExecuteNonQuery("delete from QyXMManageList where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                }
                else
                {
                    db.ExecuteNonQuery("delete from QyXMManageList where (danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and MyType=" + myType);
                }
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;

                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = GetNodeValue(node, "XMGLPMGuid");
                    newDr["Name"] = GetNodeValue(node, "XMGLPMName");
                    newDr["ZhiWu"] = GetNodeValue(node, "ZhiWu");
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    //此处修改为了舟山的接口
                    newDr["XueLi"] = GetNodeValue(node, "XueLi");
                    newDr["ZhengShuMingCheng"] = GetNodeValue(node, "ZhengShuName");
                    newDr["JiBie"] = GetNodeValue(node, "JiBie");
                    newDr["ZhengHao"] = GetNodeValue(node, "ZhenShuNO");
                    newDr["zhuangye"] = GetNodeValue(node, "ZhuanYe");
                    newDr["ZhiChen"] = GetNodeValue(node, "ZhiCheng");
                    newDr["CongYeNianXian"] = GetNodeValue(node, "ChongYeDate");
                    newDr["SFZH"] = GetNodeValue(node, "SFZNO");
                    newDr["IsNode"] = 0;
                    newDr["IsChoose"] = arrGuids.Contains(newDr["Guid"].ToString() + "," + newDr["MC"].ToString());
                    if (!string.IsNullOrEmpty(myType))
                    {
                        newDr["myType"] = myType;
                    }
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        newfilenode["Guid"] = GetNodeValue(node, "XMGLPMGuid");
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        if (!string.IsNullOrEmpty(myType))
                        {
                            newfilenode["myType"] = myType;
                        }
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = GetNodeValue(node, "XMGLPMGuid");
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            if (!string.IsNullOrEmpty(myType))
                            {
                                newdr["myType"] = myType;
                            }
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                db.InsertBatch("QyXMManageList", newdtable);
            }
            else if (TBContext.DQInfo.ToLower() == "dqchangxing" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "ZJCXJZSG")
            {
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A3']");
                if (nodeSub == null)
                {
                    return;
                }

                ArrayList arrGuids = GetIsChooseGuidlst("QyXMManageList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
                DataTable newdtable = db.ExecuteDataView("select * from QyXMManageList where 1<>1 ").Table;
                if (string.IsNullOrEmpty(myType))
                {
                    db.ExecuteNonQuery("delete from QyXMManageList where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                }
                else
                {
                    db.ExecuteNonQuery("delete from QyXMManageList where (danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and MyType=" + myType);
                }
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;

                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = GetNodeValue(node, "XMGLPMGuid");
                    newDr["Name"] = GetNodeValue(node, "XMGLPMName");
                    newDr["ZhiChen"] = GetNodeValue(node, "ZhiCheng");
                    newDr["ZhiWu"] = GetNodeValue(node, "ZhiWu");
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["XueLi"] = GetNodeValue(node, "XueLi");
                    newDr["ZhengHao"] = GetNodeValue(node, "ZhengHao");
                    newDr["IsNode"] = 0;
                    newDr["IsChoose"] = arrGuids.Contains(newDr["Guid"].ToString() + "," + newDr["MC"].ToString());
                    if (!string.IsNullOrEmpty(myType))
                    {
                        newDr["myType"] = myType;
                    }
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        newfilenode["Guid"] = GetNodeValue(node, "XMGLPMGuid");
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        if (!string.IsNullOrEmpty(myType))
                        {
                            newfilenode["myType"] = myType;
                        }
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = GetNodeValue(node, "XMGLPMGuid");
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            if (!string.IsNullOrEmpty(myType))
                            {
                                newdr["myType"] = myType;
                            }
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                db.InsertBatch("QyXMManageList", newdtable);
            }
            else if (TBContext.DQInfo.Equals("DQLiShui") && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("LSFJSGWFB"))
            {
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A3']");
                if (nodeSub == null)
                {
                    return;
                }

                ArrayList arrGuids = GetIsChooseGuidlst("QyXMManageList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
                DataTable newdtable = db.ExecuteDataView("select * from QyXMManageList where 1<>1 ").Table;
                // Taken before the delete and covering both guid forms, so the values can still be
                // read after the rows are gone.
                DataView dvOld = db.ExecuteDataView("select * from QyXMManageList where (danweiguid = '" + SqlText(strCurrDWGuid) + "' or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and IsChoose=true and IsNode=0");
                if (string.IsNullOrEmpty(myType))
                {
                    db.ExecuteNonQuery("delete from QyXMManageList where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                }
                else
                {
                    db.ExecuteNonQuery("delete from QyXMManageList where (danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and MyType=" + myType);
                }
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;

                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = GetNodeValue(node, "XMGLPMGuid");
                    newDr["Name"] = GetNodeValue(node, "XMGLPMName");
                    newDr["ZhiChen"] = GetNodeValue(node, "ZhiCheng");
                    newDr["ZhiWu"] = GetNodeValue(node, "ZhiWu");
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["zhuangye"] = GetNodeValue(node, "ZhuanYe");
                    newDr["ZhengHao"] = GetNodeValue(node, "ZhiChengNo");
                    newDr["IsNode"] = 0;
                    newDr["IsChoose"] = arrGuids.Contains(newDr["Guid"].ToString() + "," + newDr["MC"].ToString());
                    if (!string.IsNullOrEmpty(myType))
                    {
                        newDr["myType"] = myType;
                    }
                    if (arrGuids.Contains(newDr["Guid"].ToString() + "," + newDr["MC"].ToString()))
                    {
                        GetDBValue(dvOld, "Guid", newDr);
                    }
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        newfilenode["Guid"] = GetNodeValue(node, "XMGLPMGuid");
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        if (!string.IsNullOrEmpty(myType))
                        {
                            newfilenode["myType"] = myType;
                        }
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = GetNodeValue(node, "XMGLPMGuid");
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            if (!string.IsNullOrEmpty(myType))
                            {
                                newdr["myType"] = myType;
                            }
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                db.InsertBatch("QyXMManageList", newdtable);
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQAnJiNew" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "ANBZSHFB（S）")
            {
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A3']");
                if (nodeSub == null)
                {
                    return;
                }

                ArrayList arrGuids = GetIsChooseGuidlst("QyXMManageList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
                DataTable newdtable = db.ExecuteDataView("select * from QyXMManageList where 1<>1 ").Table;
                DataView dvOld = db.ExecuteDataView("select * from QyXMManageList where (danweiguid = '" + SqlText(strCurrDWGuid) + "' or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and IsChoose=true and IsNode=0");
                if (string.IsNullOrEmpty(myType))
                {
                    db.ExecuteNonQuery("delete from QyXMManageList where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                }
                else
                {
                    db.ExecuteNonQuery("delete from QyXMManageList where (danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and MyType=" + myType);
                }
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    // zigexulie is read once per record. It is written to RYType on the record and
                    // on each of its group and file rows, so all three levels share the value.
                    string zigexulie = GetNodeValue(node, "zigexulie");
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;

                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = GetNodeValue(node, "XMGLPMGuid");
                    newDr["Name"] = GetNodeValue(node, "XMGLPMName");
                    newDr["ZhiChen"] = GetNodeValue(node, "ZhiCheng");
                    newDr["ZhiWu"] = GetNodeValue(node, "ZhiWu");
                    newDr["RYType"] = zigexulie;
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["IsNode"] = 0;
                    newDr["IsChoose"] = arrGuids.Contains(newDr["Guid"].ToString() + "," + newDr["MC"].ToString());
                    if (!string.IsNullOrEmpty(myType))
                    {
                        newDr["myType"] = myType;
                    }
                    if (arrGuids.Contains(newDr["Guid"].ToString() + "," + newDr["MC"].ToString()))
                    {
                        GetDBValue(dvOld, "Guid", newDr);
                    }
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        newfilenode["Guid"] = GetNodeValue(node, "XMGLPMGuid");
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        newfilenode["RYType"] = zigexulie;
                        if (!string.IsNullOrEmpty(myType))
                        {
                            newfilenode["myType"] = myType;
                        }
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = GetNodeValue(node, "XMGLPMGuid");
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            newdr["RYType"] = zigexulie;
                            if (!string.IsNullOrEmpty(myType))
                            {
                                newdr["myType"] = myType;
                            }
                            newdtable.Rows.Add(newdr);
                        }
                    }

                }
                db.InsertBatch("QyXMManageList", newdtable);
            }
            else
            {
                base.QyRyListInfo(xdoc, strCurrDWGuid, strCurrDWName, db, myType);
            }
        }

        #endregion

        #region 住场专家
        /// <summary>
        /// For miririx, reads section A4 into QyZCZJSList. It is a plain replace: ticks are
        /// restored by Guid and MC, and no columns are carried over.
        /// </summary>
        protected override void QyZCZJSInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db)
        {
            if (TBContext.DQInfo.ToLower() == "miririx")
            {
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A4']");
                if (nodeSub == null)
                {
                    return;
                }
                ArrayList arrGuids = GetIsChooseGuidlst("QyZCZJSList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
                DataTable newdtable = db.ExecuteDataView("select * from QyZCZJSList where 1<>1 ").Table;
                db.ExecuteNonQuery("delete from QyZCZJSList  where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;

                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = GetNodeValue(node, "ZJGuid");
                    newDr["Name"] = GetNodeValue(node, "ZJGuidName");
                    newDr["ZhiYeZiGe"] = GetNodeValue(node, "ZhiYeZiZhi");
                    newDr["ZhiYeJiGou"] = GetNodeValue(node, "ZhiYeJiGou");
                    newDr["ZhiYeZhengHao"] = GetNodeValue(node, "ZhiYeZhengNo");
                    newDr["FaZhengJiGuan"] = GetNodeValue(node, "FaZhengJiGuan");
                    newDr["FaZhengDate"] = GetNodeValue(node, "FaZhengDate");
                    newDr["YouXiaoDate"] = GetNodeValue(node, "YouXiaoQi");
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["IsNode"] = 0;
                    newDr["IsChoose"] = arrGuids.Contains(newDr["Guid"].ToString() + "," + newDr["MC"].ToString());
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        newfilenode["Guid"] = GetNodeValue(node, "ZJGuid");
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = GetNodeValue(node, "ZJGuid");
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                db.InsertBatch("QyZCZJSList", newdtable);
            }
            else
            {
                base.QyZCZJSInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
            }

        }
        #endregion

        #region 企业业绩
        /// <summary>
        /// Reads section A5 into QyYeJiList for one MyType. Because Do calls it with "0", "1" and
        /// "2" on the same document, each record is stored three times, once per MyType. Ticks and
        /// carried columns are kept separately per MyType.
        /// </summary>
        protected override void QyYeJiInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, string MyType, DB db)
        {
            if (TBContext.DQInfo.ToLower() == "miririx")
            {
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A5']");
                if (nodeSub == null)
                {
                    return;
                }
                // Old chosen records of this MyType only. MyType is added to the SQL without
                // quotes, so it has to be numeric text.
                DataView dvOld = db.ExecuteDataView("select * from QyYeJiList where  IsChoose=true and danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0 and myType=" + MyType);
                DataTable newdtable = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ").Table;
                ArrayList arrGuids = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0 and myType=" + MyType, db);
                DataView dv = db.ExecuteDataView("select XMname,Guid from QyYeJiList where  IsChoose=true and IsNode=0 and MyType=0 and danweiguid = '" + SqlText(strCurrDWGuid) + "'");
                // Deletes through TBContext.ProjectFileInfo instead of db, and only rows of this
                // MyType, so rows written by the other passes survive.
                TBContext.ProjectFileInfo.ExecuteNonQuery("delete from QyYeJiList where (danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "') and MyType=" + MyType);
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;

                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = GetNodeValue(node, "YJGuid");
                    newDr["XMname"] = GetNodeValue(node, "YJName");
                    newDr["JianSheDW"] = GetNodeValue(node, "JianSheDanWei"); ;
                    // PGuid and PName link the record to the PMGuid and PMName given in the XML.
                    newDr["PGuid"] = GetNodeValue(node, "PMGuid");
                    newDr["PName"] = GetNodeValue(node, "PMName");
                    // An empty price is stored as-is. Any other value is multiplied by 10000
                    // before saving; for example, "12.5" is stored as "125000". The parse uses the
                    // current culture, and text that is not numeric is stored as given.
                    if (string.IsNullOrEmpty(GetNodeValue(node, "ZhongBiaoPrice")))
                    {
                        newDr["ZhongBiaoJia"] = GetNodeValue(node, "ZhongBiaoPrice");
                    }
                    else
                    {
                        string price = GetNodeValue(node, "ZhongBiaoPrice");
                        try
                        {
                            price = Convert.ToString(Convert.ToDouble(price) * 10000);
                        }
                        catch
                        {
                        }
                        newDr["ZhongBiaoJia"] = price;
                    }
                    newDr["ZhongBiaoFL"] = GetNodeValue(node, "ZhongBiaoFeiLv");
                    newDr["ZhongBiaoDate"] = GetNodeValue(node, "ZhongBiaoDate");
                    newDr["kaigongdate"] = GetNodeValue(node, "KaiGongDate");
                    newDr["jungongdate"] = GetNodeValue(node, "JunGongDate");
                    newDr["MyType"] = MyType;
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["IsNode"] = 0;
                    newDr["IsChoose"] = arrGuids.Contains(newDr["Guid"].ToString() + "," + newDr["MC"].ToString());

                    // Copies chengdangongzuo and XMMiaoShu from the old chosen row of the same
                    // YJGuid and MyType, when one exists.
                    dvOld.RowFilter = "Guid='" + SqlText(GetNodeValue(node, "YJGuid")) + "'";
                    if (dvOld.Count > 0)
                    {
                        newDr["chengdangongzuo"] = dvOld[0]["chengdangongzuo"].ToString();
                        newDr["XMMiaoShu"] = dvOld[0]["XMMiaoShu"].ToString();
                    }
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        newfilenode["Guid"] = GetNodeValue(node, "YJGuid");
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["MyType"] = MyType;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = GetNodeValue(node, "YJGuid");
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["MyType"] = MyType;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                // Inserts only this MyType's rows. The next pass from Do adds its own.
                db.InsertBatch("QyYeJiList", newdtable);
            }
            else
            {
                base.QyYeJiInfo(xdoc, strCurrDWGuid, strCurrDWName, MyType, db);
            }
        }
        #endregion

        #region 财务信息
        /// <summary>
        /// For miririx, reads section A6 into QyCaiWuList. The tick key is danweiname then Guid,
        /// the reverse of the Guid-first readers. It must follow the column order given to
        /// GetIsChooseGuidlst: name "N" with guid "C1" gives "N,C1".
        /// </summary>
        protected override void QyCaiWuInfo(System.Xml.XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db)
        {
            if (TBContext.DQInfo.ToLower() == "miririx")
            {
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A6']");
                if (nodeSub == null)
                {
                    return;
                }
                ArrayList arrGuids = GetIsChooseGuidlst("QyCaiWuList", "danweiname,Guid", "danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0", db);
                db.ExecuteNonQuery("delete from QyCaiWuList where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                DataTable newdtable = db.ExecuteDataView("select * from QyCaiWuList where 1<>1 ").Table;
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;

                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = GetNodeValue(node, "CWGuid");
                    newDr["Year"] = GetNodeValue(node, "CWYear");
                    newDr["ReMark"] = GetNodeValue(node, "BeiZhu");
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["IsNode"] = 0;
                    newDr["IsChoose"] = arrGuids.Contains(newDr["danweiname"].ToString() + "," + newDr["Guid"].ToString());
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        newfilenode["Guid"] = GetNodeValue(node, "CWGuid");
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = GetNodeValue(node, "CWGuid");
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                db.InsertBatch("QyCaiWuList", newdtable);
            }
            else
            {
                base.QyCaiWuInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
            }
        }
        #endregion

        #region 信用档案
        /// <summary>
        /// Reads section A7 into QyXinYuList. An HJItem child takes Guid and MC from HJGuid and
        /// HJName; any other child takes them from ZhengGuid and ZhengShuName. Type is fixed to
        /// "A7" rather than read from the section, and iszhengshu is 0 at every level.
        /// </summary>
        protected override void QyXinYuInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db)
        {
            if (TBContext.DQInfo.ToLower() == "miririx")
            {

                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A7']");
                if (nodeSub == null)
                {
                    return;
                }
                ArrayList arrGuids = GetIsChooseGuidlst("QyXinYuList", "danweiname,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0", db);

                db.ExecuteNonQuery("delete from QyXinYuList where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                DataTable newdtable = db.ExecuteDataView("select * from QyXinYuList where 1<>1 ").Table;
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;

                    if (node.Name == "HJItem")
                    {
                        newDr["Guid"] = GetNodeValue(node, "HJGuid");
                        newDr["MC"] = GetNodeValue(node, "HJName");
                    }
                    else
                    {
                        newDr["Guid"] = GetNodeValue(node, "ZhengGuid");
                        newDr["MC"] = GetNodeValue(node, "ZhengShuName");
                    }
                    newDr["AwardProject"] = GetNodeValue(node, "AwardProject");
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["Type"] = "A7";
                    newDr["iszhengshu"] = 0;
                    newDr["IsNode"] = 0;
                    // danweiname is the same on every row here, so two items with the same MC
                    // share one tick state.
                    newDr["IsChoose"] = arrGuids.Contains(newDr["danweiname"].ToString() + "," + newDr["MC"].ToString());
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        // Group and file rows copy the record's Guid from newDr, so they follow
                        // whichever field the element kind chose.
                        newfilenode["Guid"] = newDr["Guid"];
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["iszhengshu"] = 0;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = newDr["Guid"];
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["iszhengshu"] = 0;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            newdtable.Rows.Add(newdr);
                        }
                    }

                }
                db.InsertBatch("QyXinYuList", newdtable);
            }
            else if (TBContext.DQInfo.ToLower().ToString() == "dqhuzhou" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.ToString() == "HZZBWFB")
            {
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A7']");
                if (nodeSub == null)
                {
                    return;
                }
                ArrayList arrGuids = GetIsChooseGuidlst("QyXinYuList", "danweiname,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0", db);

                db.ExecuteNonQuery("delete from QyXinYuList where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                DataTable newdtable = db.ExecuteDataView("select * from QyXinYuList where 1<>1 ").Table;
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;
                    //标准文件中上传的三个型的荣誉
                    if (node.Name == "HJItem")
                    {
                        newDr["Guid"] = GetNodeValue(node, "HJGuid");
                        newDr["MC"] = GetNodeValue(node, "HJName");
                        newDr["MyType"] = "0";
                    }
                    else if (node.Name == "ZLItem")
                    {
                        // ZLItem reads the same HJGuid and HJName fields as HJItem; only MyType
                        // differs.
                        newDr["Guid"] = GetNodeValue(node, "HJGuid");
                        newDr["MC"] = GetNodeValue(node, "HJName");
                        newDr["MyType"] = "1";
                    }
                    else
                    {
                        // Other elements take Guid from QYGuid here, not from ZhengGuid as in the
                        // miririx branch.
                        newDr["Guid"] = GetNodeValue(node, "QYGuid");
                        newDr["MC"] = GetNodeValue(node, "ZhengShuName");
                        newDr["MyType"] = "2";
                    }
                    newDr["AwardProject"] = GetNodeValue(node, "AwardProject");
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    // For MyType "2" the department and date come from BFDanWei and BFDate; for
                    // "0" and "1" they come from AwardDepartment and HJDate.
                    if (newDr["MyType"].ToString() != "2")
                    {
                        newDr["BanJiangBuMen"] = GetNodeValue(node, "AwardDepartment");
                        newDr["HuoJiangDate"] = GetNodeValue(node, "HJDate");
                    }
                    else
                    {
                        newDr["BanJiangBuMen"] = GetNodeValue(node, "BFDanWei");
                        newDr["HuoJiangDate"] = GetNodeValue(node, "BFDate");
                    }
                    newDr["ZhengShuName"] = GetNodeValue(node, "HJDiQu");
                    newDr["PmName"] = GetNodeValue(node, "XMFZRen");
                    newDr["BeiZhu"] = GetNodeValue(node, "ZhuanYeTyp");
                    // HuoJiangLeiBie is filled only for "0" and "1", each from a different field.
                    // For "2" it stays DBNull.
                    if (newDr["MyType"].ToString() == "0")
                    {
                        newDr["HuoJiangLeiBie"] = GetNodeValue(node, "AwardGradeAQTyp");
                    }
                    else if (newDr["MyType"].ToString() == "1")
                    {
                        newDr["HuoJiangLeiBie"] = GetNodeValue(node, "AwardGradeZLTyp");
                    }
                    newDr["ZhengShuGuid"] = GetNodeValue(node, "ZhengShuNo");
                    newDr["Type"] = "A7";
                    newDr["iszhengshu"] = 0;
                    newDr["IsNode"] = 0;
                    newDr["IsChoose"] = arrGuids.Contains(newDr["danweiname"].ToString() + "," + newDr["MC"].ToString());
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        newfilenode["Guid"] = newDr["Guid"];
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["iszhengshu"] = 0;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        newfilenode["MyType"] = newDr["MyType"];
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = newDr["Guid"];
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["iszhengshu"] = 0;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            newdr["MyType"] = newDr["MyType"];
                            newdtable.Rows.Add(newdr);
                        }
                    }

                }
                db.InsertBatch("QyXinYuList", newdtable);
            }
            else
            {
                base.QyXinYuInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
            }
        }
        #endregion

        #region 诉讼信息
        /// <summary>
        /// For miririx, reads section A8 into QySuSongList. The tick key is danweiname then the
        /// SSGuid value.
        /// </summary>
        protected override void QySuSongInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db)
        {
            if (TBContext.DQInfo.ToLower() == "miririx")
            {
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A8']");
                if (nodeSub == null)
                {
                    return;
                }
                DataTable newdtable = db.ExecuteDataView("select * from QySuSongList where 1<>1 ").Table;
                ArrayList arrGuids = GetIsChooseGuidlst("QySuSongList", "danweiname,Guid", "danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0", db);
                db.ExecuteNonQuery("delete from QySuSongList where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;

                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = GetNodeValue(node, "SSGuid");
                    newDr["ReMark"] = GetNodeValue(node, "BeiZhu");
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["IsNode"] = 0;
                    newDr["IsChoose"] = arrGuids.Contains(newDr["danweiname"].ToString() + "," + newDr["Guid"].ToString());
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        newfilenode["Guid"] = GetNodeValue(node, "SSGuid");
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = GetNodeValue(node, "SSGuid");
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                db.InsertBatch("QySuSongList", newdtable);
            }
            else
            {
                base.QySuSongInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
            }
        }
        #endregion

        #region 在建工程
        /// <summary>
        /// For miririx, reads section A9 into QyZaiJianXMList. The tick key has four parts:
        /// danweiname, Guid, isnode and Type. No user-entered columns are carried over.
        /// </summary>
        protected override void QyZaiJianXMInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db)
        {
            if (TBContext.DQInfo.ToLower() == "miririx")
            {
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A9']");
                if (nodeSub == null)
                {
                    return;
                }
                ArrayList arrGuids = GetIsChooseGuidlst("QyZaiJianXMList", "danweiname,Guid,isnode,Type", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
                DataTable newdtable = db.ExecuteDataView("select * from QyZaiJianXMList where 1<>1 ").Table;
                db.ExecuteNonQuery("delete from QyZaiJianXMList where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;

                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = GetNodeValue(node, "YJGuid");
                    newDr["XMMC"] = GetNodeValue(node, "YJName");
                    newDr["fabaorenmingcheng"] = GetNodeValue(node, "JianSheDanWei");
                    newDr["shdate"] = GetNodeValue(node, "shdate");

                    newDr["Pname"] = GetNodeValue(node, "PMName");
                    // Applies the same price conversion as QyYeJiInfo but stores the result in
                    // hetongjia.
                    if (string.IsNullOrEmpty(GetNodeValue(node, "ZhongBiaoPrice")))
                    {
                        newDr["hetongjia"] = GetNodeValue(node, "ZhongBiaoPrice");
                    }
                    else
                    {
                        string price = GetNodeValue(node, "ZhongBiaoPrice");
                        try
                        {
                            price = Convert.ToString(Convert.ToDouble(price) * 10000);
                        }
                        catch
                        {
                        }
                        newDr["hetongjia"] = price;
                    }
                    newDr["IsNode"] = 0;
                    // isnode reads the IsNode value 0 set just above, through the case-insensitive
                    // lookup. Type is "A9" because the section was selected by that attribute. A
                    // record named "N" with guid "Y1" is looked up as "N,Y1,0,A9".
                    newDr["IsChoose"] = arrGuids.Contains(newDr["danweiname"].ToString() + "," + newDr["Guid"].ToString() + "," + newDr["isnode"].ToString() + "," + newDr["Type"].ToString());
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        newfilenode["Guid"] = GetNodeValue(node, "YJGuid");
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = GetNodeValue(node, "YJGuid");
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;

                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                db.InsertBatch("QyZaiJianXMList", newdtable);
            }
            else
            {
                base.QyZaiJianXMInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
            }
        }
        #endregion

        #region 其他获奖信息
        /// <summary>
        /// For miririx, reads section A10 into QyQiTaList. ZhengName comes from ZhengShuName, and
        /// the tick key is danweiname then Guid.
        /// </summary>
        protected override void QyQiTaInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db)
        {
            if (TBContext.DQInfo.ToLower() == "miririx")
            {
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A10']");
                if (nodeSub == null)
                {
                    return;
                }
                DataTable newdtable = db.ExecuteDataView("select * from QyQiTaList where 1<>1 ").Table;
                ArrayList arrGuids = GetIsChooseGuidlst("QyQiTaList", "danweiname,Guid", "danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0", db);
                db.ExecuteNonQuery("delete from QyQiTaList where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;

                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = GetNodeValue(node, "ZhengGuid");
                    newDr["ZhengName"] = GetNodeValue(node, "ZhengShuName");

                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["IsNode"] = 0;
                    newDr["IsChoose"] = arrGuids.Contains(newDr["danweiname"].ToString() + "," + newDr["Guid"].ToString());
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        newfilenode["Guid"] = GetNodeValue(node, "ZhengGuid");
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = GetNodeValue(node, "ZhengGuid");
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                db.InsertBatch("QyQiTaList", newdtable);
            }
            else
            {
                base.QyQiTaInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
            }
        }

        #endregion

        #region 在建监理工程师
        /// <summary>
        /// For miririx, reads section A11 into QyZJLGCSList. Records are keyed by ZJGuid and the
        /// section mc.
        /// </summary>
        protected override void QyZJLZGInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db)
        {
            if (TBContext.DQInfo.ToLower() == "miririx")
            {
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A11']");
                if (nodeSub == null)
                {
                    return;
                }
                DataTable newdtable = db.ExecuteDataView("select * from QyZJLGCSList where 1<>1 ").Table;
                ArrayList arrGuids = GetIsChooseGuidlst("QyZJLGCSList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
                db.ExecuteNonQuery("delete from QyZJLGCSList where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;

                    newDr["mc"] = nodeSub.Attributes["mc"].Value;
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = GetNodeValue(node, "ZJGuid");
                    newDr["Name"] = GetNodeValue(node, "ZJName");
                    newDr["Age"] = GetNodeValue(node, "ZJAge");
                    newDr["SFZH"] = GetNodeValue(node, "ZJIDCardNo");
                    newDr["ZhiChen"] = GetNodeValue(node, "ZhiCheng");
                    newDr["ZhiWu"] = GetNodeValue(node, "ZhiWu");
                    newDr["ZhuanYe"] = GetNodeValue(node, "ZJZhuanYe");
                    newDr["XueLi"] = GetNodeValue(node, "XueLi");
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["IsNode"] = 0;
                    newDr["IsChoose"] = arrGuids.Contains(newDr["Guid"].ToString() + "," + newDr["MC"].ToString());
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng" || (node1.Name == "DetailZheng" && node1.Attributes["mc"] == null))//解决安吉企业信息企业信息中在建项目负责人里面无node节点，只有两个属性
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        newfilenode["Guid"] = GetNodeValue(node, "ZJGuid");
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = GetNodeValue(node, "ZJGuid");
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                db.InsertBatch("QyZJLGCSList", newdtable);
            }
            else
            {
                base.QyZJLZGInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
            }
        }
        #endregion

        #region 其他资格证明
        /// <summary>
        /// For miririx, reads section A12 into QyQtTBCLZMList. A record's mc comes from its own
        /// ZhengMingName rather than the section attribute.
        /// </summary>
        protected override void QyQiTaZhengMingInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db)
        {
            if (TBContext.DQInfo.ToLower() == "miririx")
            {
                XmlNode nodeSub = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A12']");
                if (nodeSub == null)
                {
                    return;
                }
                DataTable newdtable = db.ExecuteDataView("select * from QyQtTBCLZMList where 1<>1 ").Table;
                ArrayList arrGuids = GetIsChooseGuidlst("QyQtTBCLZMList", "danweiname,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
                db.ExecuteNonQuery("delete from QyQtTBCLZMList  where danweiguid = '" + SqlText(strCurrDWGuid) + "'or danweiguid ='" + SqlText(strCurrDWGuid.Split('★')[0]) + "'");
                foreach (XmlNode node in nodeSub.ChildNodes)
                {
                    DataRow newDr = newdtable.NewRow();
                    newDr["danweiguid"] = strCurrDWGuid;
                    newDr["danweiname"] = strCurrDWName;

                    newDr["mc"] = GetNodeValue(node, "ZhengMingName");
                    newDr["Type"] = nodeSub.Attributes["Type"].Value;
                    newDr["Guid"] = GetNodeValue(node, "ZMGuid");
                    newDr["ReMark"] = GetNodeValue(node, "BeiZhu");
                    newDr["shdate"] = GetNodeValue(node, "shdate");
                    newDr["IsNode"] = 0;
                    // The tick key is danweiname and MC, and danweiname is constant, so two items
                    // with the same ZhengMingName share one tick state.
                    newDr["IsChoose"] = arrGuids.Contains(newDr["danweiname"].ToString() + "," + newDr["MC"].ToString());
                    newdtable.Rows.Add(newDr);
                    foreach (XmlNode node1 in node.ChildNodes)
                    {
                        if (node1.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow newfilenode = newdtable.NewRow();
                        newfilenode["danweiguid"] = strCurrDWGuid;
                        newfilenode["danweiname"] = strCurrDWName;
                        newfilenode["Guid"] = GetNodeValue(node, "ZMGuid");
                        newfilenode["mc"] = node1.Attributes["mc"].Value;
                        newfilenode["Type"] = node1.Attributes["Type"].Value;
                        newfilenode["IsNode"] = 1;
                        newfilenode["IsChoose"] = true;
                        newdtable.Rows.Add(newfilenode);
                        foreach (XmlNode filenode in node1.ChildNodes)
                        {
                            DataRow newdr = newdtable.NewRow();
                            newdr["danweiguid"] = strCurrDWGuid;
                            newdr["danweiname"] = strCurrDWName;
                            newdr["Guid"] = GetNodeValue(node, "ZMGuid");
                            newdr["Type"] = node1.Attributes["Type"].Value;
                            newdr["mc"] = node1.Attributes["mc"].Value;
                            newdr["FileId"] = filenode.Attributes["FileID"].Value;
                            newdr["FileGuid"] = filenode.Attributes["FileGuid"].Value;
                            newdr["IsNode"] = 2;
                            newdr["IsChoose"] = true;
                            newdtable.Rows.Add(newdr);
                        }
                    }
                }
                // The last section of Do's sequence. It inserts its rows in one batch, like the
                // others.
                db.InsertBatch("QyQtTBCLZMList", newdtable);
            }
            else
            {
                base.QyQiTaZhengMingInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
            }
        }
        #endregion
        #endregion
    }
}
