/*
 * Asks a web service which identity types the current certificate holder has, shows one radio
 * button per type, and, once the user picks one, downloads that unit's credential data as XML and
 * rebuilds the project database tables from it. The Load handler reads certificate details from
 * the CA device and calls GetUserTypeList_ZZJH, falling back to GetUserTypeList on any exception,
 * then turns the ';'-separated reply into buttons in panUserList. Do reads the checked button's
 * Tag, stores it in ProjectInfor and CurrentProject.DanWeType, fetches the full XML, and passes
 * one document, one composite unit key and one DB connection to a fixed sequence of Qy* importers
 * while advancing progress. The two importers here follow one pattern: remember which rows were
 * chosen, delete the unit's old rows, rebuild a three-level row tree (entry, certificate group,
 * file) and batch insert it.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;
using TorveRex.Bizlogic;
using TorveRex.UI;
using Application = System.Windows.Forms.Application;
using Alvorio.Data;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.CtlSkin;
using System.Data.SqlClient;
using TorveRex.Bizlogic.Common;
using AlvorioWinLib.Common;
using NorvoBex;
using ComFunction = TorveRex.Bizlogic.ComFunction;
using static TorveRex.Bizlogic.Golobal;

namespace TorveRex.UI.DQSytaVik
{
    [TBUIAttribute("M_GetHYInfo", true)]
    public class GetHuiYuanInfo : LorroLin.GetHuiYuanInfo
    {
        /// <summary>
        /// Resets the progress bar, asks the service which identity types the holder has, and
        /// builds one radio button per non-empty type; any failure in the service step closes the
        /// form before buttons are built.
        /// </summary>
        public override void GetHuiYuanInfo_Load(object sender, EventArgs e)
        {
            progressBar.Minimum = 0;
            progressBar.Maximum = 100;
            progressBar.Value = 0;
            string[] arrShenFenType;
            // The validation string is the MD5 of a fixed prefix, CertSN, LoginID, BiaoShuDogNum
            // and a fixed suffix; Do recomputes it with the same formula, so both must change
            // together.
            string strVolidata = ComFunction.GetMD5("**ALVORIO" + CertSN + LoginID + BiaoShuDogNum + "##");

            ZtbCaExternalProxy externalProxy = new ZtbCaExternalProxy();
            externalProxy.GetCertInfo(TBContext.BasicDB.Bid_CAType, TBContext.BasicDB.Bid_KeyType, "GetCertUnitName", null);
            #region 网上身份获取
            try
            {
                object objResult = "";
                // Any exception while reading the CA device or calling the extended method drops
                // to the shorter GetUserTypeList call, which sends only the first six arguments;
                // if that also throws, the outer catch closes the form.
                try
                {
                    int UnitType;
                    CABase ca = global::AlvoRioCA.GetCAInstance(TBContext.BasicDB.Bid_CAType);
                    ca.CAInit(TBContext.BasicDB.Bid_CAType);
                    string PublicKey = ca.GetCertConext();
                    string EnCryptPublicKey = ca.GetCertEncrypt();
                    string UnitOrgNum = ca.GetUnitOrgNum();
                    string sign = ca.GetSignatureInfo(TBContext.BasicDB.PdfDisplayCode);
                    string strDeviceNumber = ca.GetDeviceNum();
                    string CertUnitName = ca.GetCertUnitName();
                    string strCertSKID = ca.GetCertSKID();
                    string strCertYouXiaoQi = ca.GetCertValidDate();
                    UnitType = ca.GetCerType();
                    Log.Info("WebServiceIP:" + TBContext.BasicDB.WebServiceIP + ";CertSN:" + CertSN + ";UnitOrgNum:" + UnitOrgNum + ";CerType:" + UnitType.ToString() + ";SignatureInfo:" + sign + ";UnitName:" + CertUnitName + ";PublicKey:" + PublicKey + ";EnCryptPublicKey:" + EnCryptPublicKey + ";DeviceNumber:" + strDeviceNumber + ";CertYouXiaoQi:" + strCertYouXiaoQi + ";CertSKID:" + strCertSKID);
                    // Arguments are positional, so their order must match the service method:
                    // validation string, the fixed caller name, an empty string, the three login
                    // identifiers, then the CA-derived values.
                    objResult = ComFunction.InvokeWebService(
                      TBContext.BasicDB.WebServiceIP, "WebService", "GetUserTypeList_ZZJH",
                      new object[]{strVolidata,"ALVORIO",string.Empty,
                        CertSN,
                        LoginID,
                        BiaoShuDogNum,
                        UnitOrgNum,
                        Convert.ToString(UnitType),
                        sign,
                        CertUnitName,
                        PublicKey,
                        EnCryptPublicKey,
                        strDeviceNumber, strCertYouXiaoQi, strCertSKID});

                    Log.Info("GetUserTypeList_ZZJH返回值：" + objResult.ToString());
                    // A reply containing this text means the unit has no registered record; the
                    // form closes before any button is built.
                    if (objResult.ToString().Contains("请到会员系统注册诚信库信息"))
                    {
                        MsgBox.ShowInformation("请到会员系统注册诚信库信息！");
                        this.Close();
                        return;
                    }
                }
                catch (Exception exInner)
                {
                    Log.Info("获取身份信息：GetUserTypeList_ZZJH接口未成功调用，开始调用GetUserTypeList", exInner);
                    objResult = ComFunction.InvokeWebService(
                      TBContext.BasicDB.WebServiceIP, "WebService", "GetUserTypeList",
                      new object[]{strVolidata,"ALVORIO",string.Empty,
                        CertSN,
                        LoginID,
                        BiaoShuDogNum});
                }


                // A null reply makes ToString throw here, which lands in the outer catch and
                // closes the form.
                string strHuiYuanInfo = objResult.ToString();
                // A reply such as "11;12;" splits into "11", "12" and a trailing empty entry;
                // empty entries are skipped when the buttons are built.
                arrShenFenType = strHuiYuanInfo.Trim().Split(';');

                // An empty reply still splits into a one-element array holding "", so index 0
                // exists and is replaced with "13", leaving a single type to show.
                if (string.IsNullOrEmpty(strHuiYuanInfo))
                {
                    arrShenFenType[0] = "13";
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError("获取身份类型出错,请联系系统管理员！");
                Log.Error("获取身份类型出错", ex);
                this.Close();
                return;
            }
            #endregion

            #region 动态构建控件显示身份类型

            try
            {
                // Buttons are laid out five per row, each 95 by 18 pixels, under a 13-pixel top
                // margin; for i = 7 the button goes to x = 2 * 95 = 190, y = 1 * 18 + 13 = 31.
                // Because i also counts skipped empty entries, a skipped entry leaves a gap in the
                // grid.
                for (int i = 0; i < arrShenFenType.Length; i++)
                {
                    if (!string.IsNullOrEmpty(arrShenFenType[i]))
                    {
                        // The description becomes the visible text and the type code goes into
                        // Tag, which is what Do later reads and stores.
                        DanWeiInfo danweiInfo = GetDanWeiInfo(arrShenFenType[i]);
                        RadioButton radioButton = new RadioButton();
                        radioButton.AutoEllipsis = true;
                        radioButton.Size = new Size(95, 18);
                        radioButton.Location = new Point(i % 5 * 95, i / 5 * 18 + 13);
                        radioButton.Text = danweiInfo.DanWeiDescription;
                        radioButton.Tag = danweiInfo.DanWeiType;
                        radioButton.Name = "radioButton" + i.ToString();
                        radioButton.ForeColor = Color.Black;
                        panUserList.Controls.Add(radioButton);
                        // With no stored type, only the entry at index 0 is preselected, so
                        // nothing is checked when that entry is empty; with a stored type, the
                        // button whose Tag equals it is checked. Radio buttons in one container
                        // exclude each other, so at most one stays checked.
                        if (string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.DanWeType))
                        {
                            if (i == 0)
                            {
                                radioButton.Checked = true;
                            }
                        }
                        else
                        {
                            if (TBContext.ProjectFileInfo.CurrentProject.DanWeType.Equals(danweiInfo.DanWeiType))
                            {
                                radioButton.Checked = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure while building buttons only logs and informs; the form stays open with
                // the buttons added so far.
                Log.Info(ex.Message + Environment.NewLine + ex.StackTrace);
                MsgBox.ShowInformation("获取身份类型出错,请联系系统管理员！");

            }

            #endregion
        }


        /// <summary>
        /// Stores the chosen identity type, fetches all unit information for it and runs every
        /// importer in order, reporting progress from 25 to 100; the project connection is closed
        /// in finally on every path.
        /// </summary>
        protected override void Do()
        {
            string strDanWeiType = "";
            foreach (Control ctrl in panUserList.Controls)
            {
                // Every control in panUserList is cast to RadioButton, so any other control type
                // placed there would throw before the try block starts.
                RadioButton rdBtn = (RadioButton)ctrl;
                if (rdBtn.Checked)
                {
                    strDanWeiType = rdBtn.Tag.ToString();
                    break;
                }
            }
            // Without a checked button nothing is written and no service is called.
            if (string.IsNullOrEmpty(strDanWeiType))
            {
                MsgBox.ShowWarning("选择身份类型后开始同步诚信库信息！");
                return;
            }
            Alvorio.Data.DB ProjectDb = TBContext.ProjectFileInfo.GetProjectDB();
            try
            {
                //计算验证串
                string strVolidata = ComFunction.GetMD5("**ALVORIO" + CertSN + LoginID + BiaoShuDogNum + "##");

                // Lets pending UI messages be processed before the blocking service calls that
                // follow.
                Application.DoEvents();

                // The type is written to the project before the fetch, with single quotes doubled
                // for the SQL literal; if a later step fails, the new type stays stored.
                ProjectDb.ExecuteNonQuery("update ProjectInfor set danwetype = '" + strDanWeiType.Replace("'", "''") + "'");
                TBContext.ProjectFileInfo.CurrentProject.DanWeType = strDanWeiType;
                object objResult = "";

                // When IsNeedCADogNum is "3" the unit is looked up by BiaoShuDogNum alone;
                // otherwise it is looked up by CertSN and LoginID.
                if (TBContext.BasicDB.IsNeedCADogNum == "3")
                {
                    objResult = ComFunction.InvokeWebService(
                    TBContext.BasicDB.WebServiceIP, "WebService", "GetAllQyInfoByBiaoShuDogNum",
                    new object[]{strVolidata,"ALVORIO",string.Empty,
                                BiaoShuDogNum,
                                strDanWeiType});
                }
                else
                {
                    objResult = ComFunction.InvokeWebService(
                        TBContext.BasicDB.WebServiceIP, "WebService", "GetAllQyInfo",
                        new object[]{strVolidata,"ALVORIO",string.Empty,
                                CertSN,
                                LoginID,
                                strDanWeiType});
                }

                string strHuiYuanInfo = "";
                // A null reply leaves an empty string, which LoadXml rejects below, so the import
                // ends in the general catch.
                if (objResult != null)
                {
                    strHuiYuanInfo = objResult.ToString();
                }

                Log.Info("WebServiceIP:" + TBContext.BasicDB.WebServiceIP + ";CertSN:" + CertSN + ";DanWeiType:" + strDanWeiType);

                // The fetch date is cleared on every run and is only filled in again on the mirror
                // branch below.
                TBContext.ProjectFileInfo.ExecuteNonQuery("update  ProjectInfor set FetchHuiYuanInfoDate=null");

                // For mirror addresses the date comes from the service's GetSysDate and is stored
                // in an invariant yyyy-MM-dd HH:mm:ss format, both in memory and in ProjectInfor.
                if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
                {
                    objResult = ComFunction.InvokeWebService(
                     TBContext.BasicDB.WebServiceIP, "WebService", "GetSysDate",
                     new object[] { });

                    DateTime dtCurrent = System.DateTime.Now;
                    DateTime.TryParse(objResult.ToString(), out  dtCurrent);
                    TBContext.ProjectFileInfo.CurrentProject.FetchHuiYuanInfoDate = dtCurrent.ToString(@"yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);

                    TBContext.ProjectFileInfo.ExecuteNonQuery("update  ProjectInfor set FetchHuiYuanInfoDate='" + TBContext.ProjectFileInfo.CurrentProject.FetchHuiYuanInfoDate + "'");
                }

                XmlDocument xdoc = new XmlDocument();
                xdoc.LoadXml(strHuiYuanInfo.ToString());

                // Each importer call below is preceded by a progress report whose last argument
                // rises in steps of five from 25.
                TBContext_DoProcess("", 0, 100, 25);

                //备份原始数据
                BackUpHuiYuanInfo(xdoc);

                //取出当前单位Guid和单位名称
                string strCurrDWGuid = GetNodeValue(xdoc.SelectSingleNode("/ZhengType/Main[@Type='A0']").ChildNodes[0], "DanWeiGuid").Split('★')[0];
                // The unit guid is taken from the first child of the A0 node, keeping only the
                // part before '★'; a missing A0 node or one without children throws and ends in
                // the general catch.
                string strCurrDWName = GetNodeValue(xdoc.SelectSingleNode("/ZhengType/Main[@Type='A0']").ChildNodes[0], "DanWeiName");
                // With no unit guid the user sees the HY001 tip, progress is set to 100 and the
                // overlay hidden, and nothing is imported.
                if (string.IsNullOrEmpty(strCurrDWGuid))
                {
                    new MsgTips("HY001").ShowDialog();
                    TBContext_DoProcess("", 0, 100, 100);
                    HideOpaqueLayer();
                    return;
                }
                // Example: guid "abc" with type "12" gives the key "abc★12". The importers delete
                // rows under both this key and the bare "abc", so rows stored under either form
                // are replaced.
                strCurrDWGuid = strCurrDWGuid + "★" + TBContext.ProjectFileInfo.CurrentProject.DanWeType;//为了区分同一个单位不同身份，将单位类型添加在Guid后面
                QyXinYongInfo(xdoc, strCurrDWGuid, strCurrDWName, ProjectDb);

                TBContext_DoProcess("", 0, 100, 30);
                QyPMListInfo(xdoc, strCurrDWGuid, strCurrDWName, ProjectDb, "");

                TBContext_DoProcess("", 0, 100, 35);
                QyAQSCInfo(xdoc, strCurrDWGuid, strCurrDWName, ProjectDb);
                TBContext_DoProcess("", 0, 100, 40);
                QyRyListInfo(xdoc, strCurrDWGuid, strCurrDWName, ProjectDb, "");

                TBContext_DoProcess("", 0, 100, 45);
                QyZCZJSInfo(xdoc, strCurrDWGuid, strCurrDWName, ProjectDb);

                TBContext_DoProcess("", 0, 100, 50);
                // QyYeJiInfo runs three times on the same document, once for each of the codes
                // "0", "1" and "2".
                QyYeJiInfo(xdoc, strCurrDWGuid, strCurrDWName, "0", ProjectDb);
                QyYeJiInfo(xdoc, strCurrDWGuid, strCurrDWName, "1", ProjectDb);
                QyYeJiInfo(xdoc, strCurrDWGuid, strCurrDWName, "2", ProjectDb);

                TBContext_DoProcess("", 0, 100, 55);
                QyCaiWuInfo(xdoc, strCurrDWGuid, strCurrDWName, ProjectDb);

                TBContext_DoProcess("", 0, 100, 60);
                QyXinYuInfo(xdoc, strCurrDWGuid, strCurrDWName, ProjectDb);

                TBContext_DoProcess("", 0, 100, 65);
                QySuSongInfo(xdoc, strCurrDWGuid, strCurrDWName, ProjectDb);

                TBContext_DoProcess("", 0, 100, 70);
                QyZaiJianXMInfo(xdoc, strCurrDWGuid, strCurrDWName, ProjectDb);

                TBContext_DoProcess("", 0, 100, 75);
                QyQiTaInfo(xdoc, strCurrDWGuid, strCurrDWName, ProjectDb);

                TBContext_DoProcess("", 0, 100, 80);
                QyZJLZGInfo(xdoc, strCurrDWGuid, strCurrDWName, ProjectDb);

                TBContext_DoProcess("", 0, 100, 85);
                QyQiTaZhengMingInfo(xdoc, strCurrDWGuid, strCurrDWName, ProjectDb);

                TBContext_DoProcess("", 0, 100, 90);
                QyOtherInfo(xdoc, strCurrDWGuid, strCurrDWName, ProjectDb);

                TBContext_DoProcess("", 0, 100, 95);
                // The extra project information is fetched only when the upload address contains
                // ".asmx".
                if (TBContext.BasicDB.TBFileUploadIP.ToLower().Contains(".asmx"))
                {
                    GetExtProjectInfor(strVolidata);
                }

                // Removes the stored PDFs of every form whose DisplayType is 5, 6, 7, 14 or 23.
                DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select FileName,FileCatalog from TBFileForm where DisplayType in (5,6,7,14,23)");
                foreach (DataRowView drv in dv)
                {
                    TBContext.ProjectFileInfo.DeletePDF(drv["FileName"].ToString(), drv["FileCatalog"].ToString());
                }
                xdoc = null;

                TBContext_DoProcess("", 0, 100, 100);
                // Clears IsQianZhang and IsPdfMarked for files whose catalog has DisplayType 5, 6,
                // 7 or 23; type 14 is not in this list.
                TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set IsQianZhang=0,IsPdfMarked=0 where FileCatalog in (select FileCatalog from TBFileForm "
                   + " where DisplayType =23 or DisplayType=5 or DisplayType=6 or DisplayType=7)");
                MsgBox.ShowInformation("获取成功!");
                // The current base form, when one exists, is refreshed so it shows the new data.
                if (TBContext.CurrentBaseForm != null)
                {
                    TBContext.CurrentBaseForm.RefreshPage();

                }
                return;
            }
            catch (System.Threading.ThreadAbortException ex)
            {
                // On a thread abort the error is logged and shown, but progress and the form's
                // controls are left as they are.
                Log.Error("获取失败!出错信息", ex);
                MsgBox.ShowError("获取失败,请尝试重新同步!");
                return;
            }
            catch (Exception ex)
            {
                // Any other failure resets progress to 0 and re-enables the OK and Close buttons
                // and the type list, so the user can try again; rows already rewritten by earlier
                // importers stay as they are.
                Log.Error("获取失败!出错信息", ex);
                MsgBox.ShowError("获取失败,请尝试重新同步!");
                TBContext_DoProcess("", 0, 100, 0);
                btnOk.Enabled = true;
                btnClose.Enabled = true;
                panUserList.Enabled = true;
                return;
            }
            finally
            {
                // Runs on every path, including the early returns, so the project connection is
                // always closed.
                ProjectDb.CloseConn();
            }
        }

        /// <summary>
        /// Rebuilds the QyXinYongList rows for the unit from the A0 node: one IsNode=0 row per unit
        /// entry, one IsNode=1 row per DetailZheng group and one IsNode=2 row per file in that
        /// group. A missing A0 node leaves the table untouched.
        /// </summary>
        protected override void QyXinYongInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db)
        {
            XmlNode nodeTemp = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A0']");
            if (nodeTemp == null)
            {
                return;
            }
            // Single quotes are doubled in both keys because they are placed inside SQL string
            // literals below; the second key is the bare guid before '★'.
            string strSafeGuid = strCurrDWGuid.Replace("'", "''");
            string strSafeMainGuid = strCurrDWGuid.Split('★')[0].Replace("'", "''");
            // The previous choice is tested below with strings of the form DWName + "," + MC, so
            // this list must hold keys in that form.
            ArrayList alIsChoose = GetIsChooseGuidlst("QyXinYongList", "DWName,MC", "guid = '" + strSafeGuid + "' and IsNode=0", db);
            // Previously chosen top-level rows are read before the delete below, since afterwards
            // they no longer exist; GetDBValue receives them for each new row that was chosen
            // before.
            DataView _dvQyXinYongList = db.ExecuteDataView("select * from QyXinYongList where (guid = '" + strSafeGuid + "' or guid ='" + strSafeMainGuid + "') and IsChoose=true and IsNode=0");

            // Removes rows under both the composite key and the bare guid, so no older row for
            // this unit survives the import.
            db.ExecuteNonQuery("delete from QyXinYongList where guid = '" + strSafeGuid + "' or guid ='" + strSafeMainGuid + "'");

            // The condition 1<>1 returns no rows but keeps the table's columns, giving an empty
            // table with the right schema to fill.
            DataTable dtInsert = db.ExecuteDataView("select * from QyXinYongList where 1<>1 ").Table;

            foreach (XmlNode node1 in nodeTemp.ChildNodes)
            {
                DataRow drNew = dtInsert.NewRow();

                // mc and Type come from the parent Main node, so all top-level rows share them,
                // while group rows take theirs from DetailZheng.
                drNew["mc"] = nodeTemp.Attributes["mc"].Value;
                drNew["Type"] = nodeTemp.Attributes["Type"].Value;
                drNew["Guid"] = strCurrDWGuid;
                drNew["DWName"] = GetNodeValue(node1, "DanWeiName");
                drNew["ZhuCeAddress"] = GetNodeValue(node1, "AreaName");
                drNew["LianXiRen"] = GetNodeValue(node1, "LocalLianXiRen");
                drNew["TelPhone"] = GetNodeValue(node1, "LocalTel");
                drNew["ChuanZhen"] = GetNodeValue(node1, "LocalFax");
                drNew["NetAddress"] = GetNodeValue(node1, "WebAddress");
                drNew["FaDingDBR"] = GetNodeValue(node1, "FaRen");
                drNew["FaDingDBRZhiChen"] = GetNodeValue(node1, "FaRenZhiCheng");
                drNew["JiShuFuZeRen"] = GetNodeValue(node1, "JiShuFuZheRenName");
                drNew["JiShuFuZeRenZhiCheng"] = GetNodeValue(node1, "JiShuFuZheRenZhiCheng");
                drNew["ChengLiDate"] = GetNodeValue(node1, "ChenLiTime");
                drNew["ZiZhilevel"] = GetNodeValue(node1, "MainZiZhiDengJi");
                drNew["YingYeZhiZhaoHao"] = GetNodeValue(node1, "LiCenCeNum");
                drNew["ShenChanHao"] = GetNodeValue(node1, "AnQuanXuKeZhenNum");
                drNew["KaiHuBank"] = GetNodeValue(node1, "BaoZhengJinBank");
                drNew["ZhangHao"] = GetNodeValue(node1, "BaoZhengJinAccount");
                drNew["ZhuCeZiBen"] = GetNodeValue(node1, "ZhuCeZiBen");
                drNew["JinYingFanWei"] = GetNodeValue(node1, "JinYingFanWei");
                drNew["QYZiZhi"] = GetNodeValue(node1, "QYZiZhi");
                drNew["ZuZhiJiGou"] = GetNodeValue(node1, "UnitOrgNum");
                drNew["DanWeiType"] = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                drNew["shdate"] = GetNodeValue(node1, "shdate");
                drNew["IsNode"] = 0;
                // A unit row is chosen only if its DWName,MC key was chosen before; a unit
                // imported for the first time starts unchosen unless the single-row rule at the
                // end applies.
                drNew["IsChoose"] = alIsChoose.Contains((drNew["DWName"]?.ToString() + "," + drNew["MC"]?.ToString()));

                if (alIsChoose.Contains((drNew["DWName"]?.ToString() + "," + drNew["MC"]?.ToString())))
                {
                    GetDBValue(_dvQyXinYongList, "Guid", drNew);
                }

                dtInsert.Rows.Add(drNew);

                foreach (XmlNode node2 in node1.ChildNodes)
                {
                    // Children not named DetailZheng are ignored; a DetailZheng without mc or Type
                    // makes .Value throw, which ends the whole import in Do's catch.
                    if (node2.Name == "DetailZheng")
                    {
                        DataRow drNewChild = dtInsert.NewRow();
                        drNewChild["DWName"] = GetNodeValue(node1, "DanWeiName");
                        drNewChild["Guid"] = strCurrDWGuid;
                        drNewChild["mc"] = node2.Attributes["mc"].Value;
                        drNewChild["Type"] = node2.Attributes["Type"].Value;
                        drNewChild["IsNode"] = 1;
                        drNewChild["IsChoose"] = true;
                        dtInsert.Rows.Add(drNewChild);
                        foreach (XmlNode node3 in node2.ChildNodes)
                        {
                            // File rows repeat the group's Type and mc and add FileId and FileGuid
                            // from the file node; a file node lacking either attribute throws the
                            // same way.
                            DataRow drNewDetail = dtInsert.NewRow();
                            drNewDetail["DWName"] = GetNodeValue(node1, "DanWeiName");
                            drNewDetail["Guid"] = strCurrDWGuid;
                            drNewDetail["Type"] = node2.Attributes["Type"].Value;
                            drNewDetail["mc"] = node2.Attributes["mc"].Value;
                            drNewDetail["FileId"] = node3.Attributes["FileID"].Value;
                            drNewDetail["FileGuid"] = node3.Attributes["FileGuid"].Value;
                            drNewDetail["IsNode"] = 2;
                            drNewDetail["IsChoose"] = true;
                            dtInsert.Rows.Add(drNewDetail);
                        }
                    }
                }
            }
            // All rows built above are inserted in one batch, after the delete, so a failure
            // before this point leaves the unit's rows deleted.
            db.InsertBatch("QyXinYongList", dtInsert);
            // If the whole table holds exactly one top-level row, whatever its guid, every row is
            // marked chosen, so a single unit needs no manual selection.
            if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList where IsNode=0") == 1)
            {
                TBContext.ProjectFileInfo.ExecuteNonQuery("update QyXinYongList set IsChoose=true ");
            }
        }

        /// <summary>
        /// Rebuilds the QyZJLGCSList rows from the A11 node for each person entry, keyed to the
        /// unit through danweiguid, while the Guid column holds the person's ZJGuid. Group and file
        /// rows follow the same three-level IsNode scheme as QyXinYongInfo.
        /// </summary>
        protected override void QyZJLZGInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db)
        {
            XmlNode nodeTemp = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A11']");
            if (nodeTemp == null)
            {
                return;
            }
            string strSafeGuid = strCurrDWGuid.Replace("'", "''");
            string strSafeMainGuid = strCurrDWGuid.Split('★')[0].Replace("'", "''");
            DataTable dtInsert = db.ExecuteDataView("select * from QyZJLGCSList where 1<>1 ").Table;
            // The previous choice is keyed as person Guid + "," + MC and read only under the
            // composite unit key, while the snapshot and the delete below cover the bare guid as
            // well.
            ArrayList alIsChoose = GetIsChooseGuidlst("QyZJLGCSList", "Guid,MC", "danweiguid = '" + strSafeGuid + "'", db);
            DataView _dvQyZJLGCSList = db.ExecuteDataView("select * from QyZJLGCSList where (danweiguid = '" + strSafeGuid + "' or danweiguid ='" + strSafeMainGuid + "') and IsChoose=true and IsNode=0");
            // Removes rows under both the composite key and the bare guid before the new rows are
            // inserted.
            db.ExecuteNonQuery("delete from QyZJLGCSList where danweiguid = '" + strSafeGuid + "'or danweiguid ='" + strSafeMainGuid + "'");
            foreach (XmlNode node1 in nodeTemp.ChildNodes)
            {
                DataRow dr = dtInsert.NewRow();
                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;
                dr["mc"] = nodeTemp.Attributes["mc"].Value;
                dr["Type"] = nodeTemp.Attributes["Type"].Value;

                // The person's guid becomes the row's Guid, which is both part of the choice key
                // and the link used by the group and file rows below.
                dr["Guid"] = GetNodeValue(node1, "ZJGuid");
                dr["Name"] = GetNodeValue(node1, "ZJName");
                dr["Age"] = GetNodeValue(node1, "ZJAge");
                dr["SFZH"] = GetNodeValue(node1, "ZJIDCardNo");
                dr["ZhiChen"] = GetNodeValue(node1, "ZhiCheng");
                dr["ZhiWu"] = GetNodeValue(node1, "ZhiWu");
                dr["ZhuanYe"] = GetNodeValue(node1, "ZJZhuanYe");
                dr["XueLi"] = GetNodeValue(node1, "XueLi");
                dr["shdate"] = GetNodeValue(node1, "shdate");
                dr["IsNode"] = 0;
                dr["IsChoose"] = alIsChoose.Contains((dr["Guid"]?.ToString() + "," + dr["MC"]?.ToString()));
                if (alIsChoose.Contains((dr["Guid"]?.ToString() + "," + dr["MC"]?.ToString())))
                {
                    GetDBValue(_dvQyZJLGCSList, "Guid", dr);
                }
                dtInsert.Rows.Add(dr);
                foreach (XmlNode temp in node1.ChildNodes)
                {
                    if ((temp.Name == "DetailZheng"))
                    {
                        // A DetailZheng without an mc attribute is skipped together with all of
                        // its file children.
                        if (temp.Attributes["mc"] != null)
                        {
                            DataRow drNewChild = dtInsert.NewRow();
                            drNewChild["danweiguid"] = strCurrDWGuid;
                            drNewChild["danweiname"] = strCurrDWName;
                            drNewChild["Guid"] = GetNodeValue(node1, "ZJGuid");
                            drNewChild["mc"] = temp.Attributes["mc"].Value;
                            drNewChild["Type"] = temp.Attributes["Type"].Value;
                            drNewChild["IsNode"] = 1;
                            drNewChild["IsChoose"] = true;
                            dtInsert.Rows.Add(drNewChild);
                            foreach (XmlNode detail in temp.ChildNodes)
                            {
                                DataRow drNewDetail = dtInsert.NewRow();
                                drNewDetail["danweiguid"] = strCurrDWGuid;
                                drNewDetail["danweiname"] = strCurrDWName;
                                drNewDetail["Guid"] = GetNodeValue(node1, "ZJGuid");
                                drNewDetail["Type"] = temp.Attributes["Type"].Value;
                                drNewDetail["mc"] = temp.Attributes["mc"].Value;
                                drNewDetail["FileId"] = detail.Attributes["FileID"].Value;
                                drNewDetail["FileGuid"] = detail.Attributes["FileGuid"].Value;
                                drNewDetail["IsNode"] = 2;
                                drNewDetail["IsChoose"] = true;
                                dtInsert.Rows.Add(drNewDetail);
                            }
                        }
                    }
                }
            }
            // Inserts all rebuilt rows at once; unlike QyXinYongInfo, no automatic choice is
            // applied afterwards.
            db.InsertBatch("QyZJLGCSList", dtInsert);
        }
    }
}
