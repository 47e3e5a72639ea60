/*
 * Refreshes a bid project's local copy of the bidding unit's registry data from a web service, for
 * a fixed set of area names and template codes; every other project goes to the base class. Do
 * reads the chosen identity type, stores it on the project, calls the service with an MD5 check
 * value and parses the XML reply into one XmlDocument. It then hands that document to a fixed
 * sequence of section loaders, each reading its own /ZhengType/Main[@Type=...] node.
 * QyXinYongInfo, QyZiZhiInfo and QyRenYuanZiZhiInfo each keep the user's earlier top-level
 * choices, delete the unit's old rows, rebuild a three-level row tree (IsNode 0, 1, 2) and
 * batch-insert it. All of them share the one DB connection that Do opens and closes in its finally
 * block.
 */
using System;
using System.Collections;
using System.Xml;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;

using AlvorioWinLib.Common;

using Newtonsoft.Json;
using TorveRex.Bizlogic;
using Alvorio.Data;
using Alvorio.Win.Tools;
using System.Windows.Forms;
using TorveRex.Bizlogic.JSON;
using System.Threading;

using TorveRex.PageValidator;

using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using Alvorio.Domain.UI;
using Alvorio.Domain.Core;
using TorveRex;

namespace TorveRex.UI.MibeZo
{
    /// <summary>
    /// Extends the LorroLin version of this form, overriding Do and QyXinYongInfo. It adds the two
    /// private certificate loaders, which are called only from this class's Do.
    /// </summary>
    [TBUI("M_GetHYInfo", true)]
    public class GetHuiYuanInfo : LorroLin.GetHuiYuanInfo
    {
        /// <summary>
        /// Runs the whole refresh on the UI thread in order: validate the selection, call the
        /// service, parse the XML, run each section loader while raising the progress value from 25
        /// to 100, then clear local files and report.
        /// </summary>
        protected override void Do()
        {
            // The custom path runs for nine area names or for either of two template codes. Any
            // other project runs the inherited Do unchanged.
            if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQQiDongXE" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_RuGao"
                || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_HaiAn" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_HaiAnXEPT"
                || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_NanTongKFQNew" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_NanTongKFQ"
                || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_HaiMen" || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_Tongzhouwanzhuanqu"
                || TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_BinHai" || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "DYGCZNFZPBYQDWFB"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "DYGCZNFZPBWQDWFB")
            {
                string strType = "";

                // Every control in panUserList is cast to RadioButton, so any other control type
                // there would throw here. The Tag of the first checked button becomes the identity
                // type.
                foreach (object item in panUserList.Controls)
                {
                    RadioButton rdCurr = (RadioButton)item;
                    if (rdCurr.Checked)
                    {
                        strType = rdCurr.Tag.ToString();
                        break;
                    }
                }
                // With nothing checked, or a checked button whose Tag text is empty, strType stays
                // empty. The user gets a warning and nothing is changed.
                if (string.IsNullOrEmpty(strType))
                {
                    MsgBox.ShowWarning("选择身份类型后开始同步诚信库信息！");
                    return;
                }
                // The buttons and the type panel are locked while the refresh runs. The empty-unit
                // return, the server-time failure and the general catch each unlock them again.
                btnOk.Enabled = false;
                btnClose.Enabled = false;
                panUserList.Enabled = false;

                // This connection is used by every section loader below and is closed only in the
                // finally block, so it also closes on the early returns inside the try.
                DB db = TBContext.ProjectFileInfo.GetProjectDB();

                try
                {
                    // The check value is the MD5 of a fixed prefix, the certificate serial, login
                    // ID, dog number and a fixed suffix, joined in that order. It is passed as the
                    // first argument to every service call in this method and to
                    // GetExtProjectInfor.
                    string strVolidata = ComFunction.GetMD5("**ALVORIO" + CertSN + LoginID + BiaoShuDogNum + "##");
                    // Processes pending window messages so the disabled controls repaint before
                    // the blocking service call that follows.
                    System.Windows.Forms.Application.DoEvents();
                    // Single quotes in the type are doubled before it is spliced into the SQL. The
                    // update has no WHERE clause, so it sets the column on every ProjectInfor row.
                    db.ExecuteNonQuery("update ProjectInfor set danwetype = '" + strType.Replace("'", "''") + "'", null);
                    TBContext.ProjectFileInfo.CurrentProject.DanWeType = strType;

                    object RetStr = "";

                    // A setting of "3" queries by dog number alone. Any other value queries by
                    // certificate serial plus login ID. Both calls pass strType as the last
                    // argument.
                    if (TBContext.BasicDB.IsNeedCADogNum == "3")
                    {
                        RetStr = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP, "WebService", "GetAllQyInfoByBiaoShuDogNum", new Object[] { strVolidata, "ALVORIO", "", BiaoShuDogNum, strType });
                    }
                    else
                    {
                        RetStr = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP, "WebService", "GetAllQyInfo", new Object[] { strVolidata, "ALVORIO", "", CertSN, LoginID, strType });
                    }

                    string strXML = "";


                    // A null reply leaves strXML empty. LoadXml then throws on the empty string,
                    // and the general catch handles it.
                    if (RetStr != null)
                    {
                        strXML = RetStr.ToString();
                    }
                    
                    Golobal.Log.Info("WebServiceIP:" + TBContext.BasicDB.WebServiceIP + ";CertSN:" + CertSN + ";DanWeiType:" + strType);
                    // For a service address containing "mirror" in any letter case, the server's
                    // time is fetched and stored. RetStr is reused here, but the XML has already
                    // been copied into strXML above.
                    if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
                    {
                        try
                        {
                            RetStr = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP, "WebService", "GetSysDate", new object[] { });
                            Golobal.Log.Info("GetSysDate:" + (RetStr == null ? null : RetStr.ToString()));
                            // DateTime.Parse uses the current culture. A null reply throws here as
                            // well and is caught just below.
                            DateTime now = DateTime.Parse(RetStr.ToString());
                            // The invariant pattern writes a 24-hour, zero-padded time, so seven
                            // seconds past five past nine in the evening is stored as 21:05:07
                            // after the date part.
                            TBContext.ProjectFileInfo.ExecuteNonQuery(string.Format("update ProjectInfor set FetchHuiYuanInfoDate='{0}'", now.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo)));
                        }
                        catch (Exception ex)
                        {
                            // A failed server-time step shows its own error, unlocks the controls
                            // and stops before the XML is parsed. No local table has been
                            // rewritten at that point apart from the identity type.
                            Bizlogic.Common.MsgBoxA.ShowError("获取服务器时间出错！");
                            Golobal.Log.Error("获取服务器时间出错!" + ex.ToString());
                            btnOk.Enabled = true;
                            btnClose.Enabled = true;
                            panUserList.Enabled = true;
                            return;
                        }
                    }

                    XmlDocument xdoc = new XmlDocument();

                    xdoc.LoadXml(strXML.ToString());

                    // The arguments are message, minimum, maximum and current value. Each later
                    // call raises the current value in steps of five, up to 100.
                    TBContext_DoProcess("", 0, 100, 25);
                    // The parsed reply is handed to the backup step before any section table is
                    // deleted or rewritten.
                    BackUpHuiYuanInfo(xdoc);

                    // Only the part before the first star is kept. For example, a DanWeiGuid of
                    // "G1★X" yields "G1". A missing A0 node makes SelectSingleNode return null and
                    // the chain throws into the general catch.
                    string strCurrDWGuid = GetNodeValue(xdoc.SelectSingleNode("/ZhengType/Main[@Type='A0']").ChildNodes[0], "DanWeiGuid").Split('★')[0];


                    string strCurrDWName = GetNodeValue(xdoc.SelectSingleNode("/ZhengType/Main[@Type='A0']").ChildNodes[0], "DanWeiName");

                    // An empty unit guid means the service returned no usable unit. A tip dialog
                    // is shown, the progress is set to 100, the overlay is hidden and the controls
                    // are unlocked.
                    if (string.IsNullOrEmpty(strCurrDWGuid))
                    {
                        // In scan-code mode the same tip is shown, but with a Msgcontent entry
                        // that replaces its text with two numbered checks.
                        if (!TBContext.IsScanCode)
                            new MsgTips("HY001").ShowDialog();
                        else
                            new MsgTips("HY001", new Dictionary<string, string>() { { "Msgcontent", "1、请确认当前使用的数字证书能正常登录会员系统\r\n\r\n2、请确认诚信库(主体库)信息已审核通过" } }).ShowDialog();
                        TBContext_DoProcess("", 0, 100, 100);
                        HideOpaqueLayer();
                        btnOk.Enabled = true;
                        btnClose.Enabled = true;
                        panUserList.Enabled = true;
                        return;
                    }

                    // The unit key stored in every section table is the bare guid plus a star plus
                    // the identity type. For example, "G1" with type "T" becomes "G1★T". The
                    // loaders also delete rows keyed by the bare "G1".
                    strCurrDWGuid = strCurrDWGuid + "★" + TBContext.ProjectFileInfo.CurrentProject.DanWeType;

                    //获取企业信用信息
                    QyXinYongInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                    //获取企业评次信息
                    TBContext_DoProcess("", 0, 100, 30);
                    // Each section loader reads its own Main node from the same xdoc, so their
                    // order only affects the progress display and the order in which tables are
                    // rewritten.
                    QyPMListInfo(xdoc, strCurrDWGuid, strCurrDWName, db, "");

                    //获取企业安全生产记录
                    TBContext_DoProcess("", 0, 100, 35);
                    QyAQSCInfo(xdoc, strCurrDWGuid, strCurrDWName, db);

                    //获取企业主管人员信息

                    TBContext_DoProcess("", 0, 100, 40);
                    QyRyListInfo(xdoc, strCurrDWGuid, strCurrDWName, db, "");



                    //获取企业注册造价师信息

                    TBContext_DoProcess("", 0, 100, 45);
                    QyZCZJSInfo(xdoc, strCurrDWGuid, strCurrDWName, db);



                    //获取企业业绩信息
                    TBContext_DoProcess("", 0, 100, 50);
                    // The same loader runs three times, with category codes "0", "1" and "2" and
                    // the flag false.
                    QyYeJiInfo(xdoc, strCurrDWGuid, strCurrDWName, "0", db, false);
                    QyYeJiInfo(xdoc, strCurrDWGuid, strCurrDWName, "1", db, false);
                    QyYeJiInfo(xdoc, strCurrDWGuid, strCurrDWName, "2", db, false);



                    //获取企业财务信息

                    TBContext_DoProcess("", 0, 100, 55);
                    QyCaiWuInfo(xdoc, strCurrDWGuid, strCurrDWName, db);

                    //获取企业信誉信息

                    TBContext_DoProcess("", 0, 100, 60);
                    QyXinYuInfo(xdoc, strCurrDWGuid, strCurrDWName, db);

                    //获取企业诉讼信息

                    TBContext_DoProcess("", 0, 100, 65);
                    QySuSongInfo(xdoc, strCurrDWGuid, strCurrDWName, db);

                    //获取企业在建项目信息

                    TBContext_DoProcess("", 0, 100, 70);
                    QyZaiJianXMInfo(xdoc, strCurrDWGuid, strCurrDWName, db);


                    //获取企业其他信息

                    TBContext_DoProcess("", 0, 100, 75);
                    QyQiTaInfo(xdoc, strCurrDWGuid, strCurrDWName, db);

                    //获取企业职称证件信息

                    TBContext_DoProcess("", 0, 100, 80);
                    // The progress stays at 80 through this loader and at 85 and 90 for the next
                    // ones. The two certificate loaders run under 90 before the jump to 95.
                    QyZJLZGInfo(xdoc, strCurrDWGuid, strCurrDWName, db);



                    TBContext_DoProcess("", 0, 100, 85);
                    QyQiTaZhengMingInfo(xdoc, strCurrDWGuid, strCurrDWName, db);

                    TBContext_DoProcess("", 0, 100, 90);
                    //获取企业其他证明
                    QyOtherInfo(xdoc, strCurrDWGuid, strCurrDWName, db);

                    //获取企业资质证书
                    QyZiZhiInfo(xdoc, strCurrDWGuid, strCurrDWName, db);

                    //获取企业人员资质证书
                    QyRenYuanZiZhiInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                    TBContext_DoProcess("", 0, 100, 95);
                    // Extra project information is fetched only when the upload address contains
                    // ".asmx" in any letter case. The same check value is passed along.
                    if (TBContext.BasicDB.TBFileUploadIP.ToLower().Contains(".asmx"))
                    {
                        GetExtProjectInfor(strVolidata);
                    }
                    //删除掉本地已获取回来的文件
                    foreach (DataRowView drv in TBContext.ProjectFileInfo.ExecuteDataView("select FileName,FileCatalog from TBFileForm where DisplayType in (5,6,7,14,23)"))
                    {
                        // Each file listed for forms with DisplayType 5, 6, 7, 14 or 23 is removed
                        // locally through DeletePDF, using its file name and catalog.
                        TBContext.ProjectFileInfo.DeletePDF(drv["FileName"].ToString(), drv["FileCatalog"].ToString());
                    }
                    xdoc = null;
                    TBContext_DoProcess("", 0, 100, 100);
                    //将审核文件表中的签章及标记标识重置为0
                    TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set IsQianZhang=0,IsPdfMarked=0 where FileCatalog in (select FileCatalog from TBFileForm  where DisplayType =23 or DisplayType=5 or DisplayType=6 or DisplayType=7)");
                    // This success message appears only when every step above ran without
                    // throwing. Note that the flag reset above covers DisplayType 5, 6, 7 and 23,
                    // but not 14.
                    MsgBox.ShowInformation("获取成功!");
                }
                catch (ThreadAbortException ex2)
                {
                    // This handler logs the abort and shows the error. It does not reset the
                    // progress value or unlock the controls.
                    Golobal.Log.Error("获取失败!出错信息",ex2);
                    MsgBox.ShowError("获取失败,请尝试重新同步!");
                }
                catch (Exception ex)
                {
                    // Any other failure, including XML parse errors and missing nodes or
                    // attributes, lands here. The progress returns to 0 and the controls are
                    // unlocked. Tables already rewritten by earlier loaders keep their new rows.
                    Golobal.Log.Error("获取失败!出错信息", ex);
                    MsgBox.ShowError("获取失败,请尝试重新同步!");
                    TBContext_DoProcess("", 0, 100, 0);
                    btnOk.Enabled = true;
                    btnClose.Enabled = true;
                    panUserList.Enabled = true;
                }
                finally
                {
                    // Runs on every exit from the try, including the returns after the server-time
                    // failure and the empty unit guid.
                    db.CloseConn();
                }

            }
            else
                base.Do();
        }


        /// <summary>
        /// 按地区获取企业信用信息
        /// </summary>
        protected override void QyXinYongInfo(System.Xml.XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName,
            DB db)
        {
            // Only two area names get custom handling; all others use the base loader. Do reaches
            // the DQ_ZTWZGJZB branch only through the two template codes, because that area name
            // is not in its list. The two branches differ only in how a few columns are filled.
            if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQQiDongXE")
            {
                // The A0 node carries the unit's credit data. Without it the method returns and
                // leaves QyXinYongList untouched.
                XmlNode xnodeXinYong = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A0']");
                if (xnodeXinYong == null)
                    return;
                // The earlier choices must be read before the delete below, or they would be lost.
                // Each entry is matched against the same "DWName,MC" string built from a new row.
                ArrayList lstGuid = GetIsChooseGuidlst("QyXinYongList", "DWName,MC", "guid = '" + strCurrDWGuid.Replace("'", "''") + "' and IsNode=0", db);
                // Chosen top-level rows stored under either the composite key or the bare guid are
                // kept in memory. GetDBValue reads from this view once the rows are deleted.
                DataView ChooseGuid = db.ExecuteDataView("select * from QyXinYongList where (guid = '" + strCurrDWGuid.Replace("'", "''") + "' or guid ='" + strCurrDWGuid.Replace("'", "''").Split('★')[0] + "') and IsChoose=true and IsNode=0");
                // This removes the unit's rows stored under either key form. Rows of other units
                // stay.
                db.ExecuteNonQuery("delete from QyXinYongList where guid = '" + strCurrDWGuid.Replace("'", "''") + "' or guid ='" + strCurrDWGuid.Replace("'", "''").Split('★')[0] + "'");
                // The condition 1<>1 returns no rows, so the result is an empty table with
                // QyXinYongList's schema, which is then filled with new rows.
                DataTable dtbQyXinYongList = db.ExecuteDataView("select * from QyXinYongList where 1<>1 ").Table;
                foreach (XmlNode xnodeXinYongDetail in xnodeXinYong.ChildNodes)
                {
                    DataRow drNew = dtbQyXinYongList.NewRow();
                    // Every top-level row takes mc and Type from the A0 node itself, not from its
                    // child, so all of them share the section's values.
                    drNew["mc"] = xnodeXinYong.Attributes["mc"].Value;
                    drNew["Type"] = xnodeXinYong.Attributes["Type"].Value;
                    drNew["Guid"] = strCurrDWGuid;
                    drNew["DWName"] = GetNodeValue(xnodeXinYongDetail, "DanWeiName");
                    drNew["ZhuCeAddress"] = GetNodeValue(xnodeXinYongDetail, "AreaName");
                    drNew["LianXiRen"] = GetNodeValue(xnodeXinYongDetail, "LocalLianXiRen");
                    drNew["TelPhone"] = GetNodeValue(xnodeXinYongDetail, "LocalTel");
                    drNew["ChuanZhen"] = GetNodeValue(xnodeXinYongDetail, "LocalFax");
                    drNew["NetAddress"] = GetNodeValue(xnodeXinYongDetail, "WebAddress");
                    drNew["FaDingDBR"] = GetNodeValue(xnodeXinYongDetail, "FaRen");
                    drNew["FaDingDBRZhiChen"] = GetNodeValue(xnodeXinYongDetail, "FaRenZhiCheng");
                    drNew["JiShuFuZeRen"] = GetNodeValue(xnodeXinYongDetail, "JiShuFuZheRenName");
                    drNew["JiShuFuZeRenZhiCheng"] = GetNodeValue(xnodeXinYongDetail, "JiShuFuZheRenZhiCheng");
                    drNew["ChengLiDate"] = GetNodeValue(xnodeXinYongDetail, "ChenLiTime");
                    drNew["ZiZhilevel"] = GetNodeValue(xnodeXinYongDetail, "MainZiZhiDengJi");
                    drNew["YingYeZhiZhaoHao"] = GetNodeValue(xnodeXinYongDetail, "LiCenCeNum");
                    drNew["ShenChanHao"] = GetNodeValue(xnodeXinYongDetail, "AnQuanXuKeZhenNum");
                    drNew["KaiHuBank"] = GetNodeValue(xnodeXinYongDetail, "BaoZhengJinBank");
                    drNew["ZhangHao"] = GetNodeValue(xnodeXinYongDetail, "BaoZhengJinAccount");
                    drNew["ZhuCeZiBen"] = GetNodeValue(xnodeXinYongDetail, "ZhuCeZiBen");
                    drNew["JinYingFanWei"] = GetNodeValue(xnodeXinYongDetail, "JinYingFanWei");
                    drNew["QYZiZhi"] = GetNodeValue(xnodeXinYongDetail, "QYZiZhi");
                    drNew["ZuZhiJiGou"] = GetNodeValue(xnodeXinYongDetail, "UnitOrgNum");
                    // In this area the yxq column holds the AreaCode value.
                    drNew["yxq"] = GetNodeValue(xnodeXinYongDetail, "AreaCode");
                    drNew["DanWeiType"] = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                    drNew["IsNode"] = 0;
                    // A new top-level row is pre-selected only when its "DWName,MC" string, such
                    // as "UnitA,Credit", was among the earlier choices.
                    drNew["IsChoose"] = lstGuid.Contains(drNew["DWName"]?.ToString()+","+drNew["MC"]?.ToString());
                    if (lstGuid.Contains(drNew["DWName"]?.ToString()+","+drNew["MC"]?.ToString()))
                    {
                        // A row that was chosen before also gets values from the saved row,
                        // matched through the Guid column. This runs before the row is added.
                        GetDBValue(ChooseGuid, "Guid", drNew);
                    }
                    dtbQyXinYongList.Rows.Add(drNew);
                    // Only DetailZheng children become level-1 rows. Every other child element is
                    // skipped.
                    foreach (XmlNode xnodeData in xnodeXinYongDetail.ChildNodes)
                    {
                        if (xnodeData.Name != "DetailZheng")
                            continue;
                        DataRow drNewNode = dtbQyXinYongList.NewRow();
                        drNewNode["DWName"] = GetNodeValue(xnodeXinYongDetail, "DanWeiName");
                        drNewNode["Guid"] = strCurrDWGuid;
                        // Level-1 rows take mc and Type from their DetailZheng element and repeat
                        // the unit name and key. A missing mc or Type attribute throws.
                        drNewNode["mc"] = xnodeData.Attributes["mc"].Value;
                        drNewNode["Type"] = xnodeData.Attributes["Type"].Value;
                        drNewNode["IsNode"] = 1;
                        // Level-1 and level-2 rows are always selected. Only level-0 rows keep the
                        // user's earlier choice.
                        drNewNode["IsChoose"] = true;
                        dtbQyXinYongList.Rows.Add(drNewNode);
                        foreach (XmlNode xnodeFile in xnodeData.ChildNodes)
                        {
                            DataRow drNewNodeChildNode = dtbQyXinYongList.NewRow();
                            drNewNodeChildNode["DWName"] = GetNodeValue(xnodeXinYongDetail, "DanWeiName");
                            drNewNodeChildNode["Guid"] = strCurrDWGuid;
                            drNewNodeChildNode["Type"] = xnodeData.Attributes["Type"].Value;
                            drNewNodeChildNode["mc"] = xnodeData.Attributes["mc"].Value;
                            // Each child of a DetailZheng becomes a level-2 row carrying its
                            // FileID and FileGuid attributes. Every child must have both
                            // attributes, or the access throws.
                            drNewNodeChildNode["FileId"] = xnodeFile.Attributes["FileID"].Value;
                            drNewNodeChildNode["FileGuid"] = xnodeFile.Attributes["FileGuid"].Value;
                            drNewNodeChildNode["IsNode"] = 2;
                            drNewNodeChildNode["IsChoose"] = true;
                            dtbQyXinYongList.Rows.Add(drNewNodeChildNode);
                        }
                    }
                }
                // All new rows are written in one batch after the whole XML node has been read.
                db.InsertBatch("QyXinYongList", dtbQyXinYongList);
                // The count covers every unit's rows, not just this one. When exactly one level-0
                // row exists in the table, the update with no WHERE clause marks every row as
                // chosen.
                if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList where IsNode=0") == 1)
                {
                    TBContext.ProjectFileInfo.ExecuteNonQuery("update QyXinYongList set IsChoose=true ");
                }
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQ_ZTWZGJZB")
            {
                // Same steps as the branch above, with the column differences noted on the lines
                // below.
                XmlNode xnodeXinYong = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A0']");
                if (xnodeXinYong == null)
                    return;
                ArrayList lstGuid = GetIsChooseGuidlst("QyXinYongList", "DWName,MC", "guid = '" + strCurrDWGuid.Replace("'", "''") + "' and IsNode=0", db);
                DataView ChooseGuid = db.ExecuteDataView("select * from QyXinYongList where (guid = '" + strCurrDWGuid.Replace("'", "''") + "' or guid ='" + strCurrDWGuid.Replace("'", "''").Split('★')[0] + "') and IsChoose=true and IsNode=0");
                db.ExecuteNonQuery("delete from QyXinYongList where guid = '" + strCurrDWGuid.Replace("'", "''") + "' or guid ='" + strCurrDWGuid.Replace("'", "''").Split('★')[0] + "'");
                DataTable dtbQyXinYongList = db.ExecuteDataView("select * from QyXinYongList where 1<>1 ").Table;
                foreach (XmlNode xnodeXinYongDetail in xnodeXinYong.ChildNodes)
                {
                    DataRow drNew = dtbQyXinYongList.NewRow();
                    drNew["mc"] = xnodeXinYong.Attributes["mc"].Value;
                    drNew["Type"] = xnodeXinYong.Attributes["Type"].Value;
                    drNew["Guid"] = strCurrDWGuid;
                    drNew["DWName"] = GetNodeValue(xnodeXinYongDetail, "DanWeiName");
                    drNew["ZhuCeAddress"] = GetNodeValue(xnodeXinYongDetail, "AreaName");
                    drNew["LianXiRen"] = GetNodeValue(xnodeXinYongDetail, "LocalLianXiRen");
                    drNew["TelPhone"] = GetNodeValue(xnodeXinYongDetail, "LocalTel");
                    drNew["ChuanZhen"] = GetNodeValue(xnodeXinYongDetail, "LocalFax");
                    drNew["NetAddress"] = GetNodeValue(xnodeXinYongDetail, "WebAddress");
                    drNew["FaDingDBR"] = GetNodeValue(xnodeXinYongDetail, "FaRen");
                    drNew["FaDingDBRZhiChen"] = GetNodeValue(xnodeXinYongDetail, "FaRenZhiCheng");
                    drNew["JiShuFuZeRen"] = GetNodeValue(xnodeXinYongDetail, "JiShuFuZheRenName");
                    drNew["JiShuFuZeRenZhiCheng"] = GetNodeValue(xnodeXinYongDetail, "JiShuFuZheRenZhiCheng");
                    drNew["ChengLiDate"] = GetNodeValue(xnodeXinYongDetail, "ChenLiTime");
                    drNew["ZiZhilevel"] = GetNodeValue(xnodeXinYongDetail, "MainZiZhiDengJi");
                    drNew["YingYeZhiZhaoHao"] = GetNodeValue(xnodeXinYongDetail, "LiCenCeNum");
                    drNew["ShenChanHao"] = GetNodeValue(xnodeXinYongDetail, "AnQuanXuKeZhenNum");
                    drNew["KaiHuBank"] = GetNodeValue(xnodeXinYongDetail, "BaoZhengJinBank");
                    drNew["ZhangHao"] = GetNodeValue(xnodeXinYongDetail, "BaoZhengJinAccount");
                    // The capital figure and its unit text are joined with no separator. For
                    // example, "500" followed by "X" gives "500X".
                    drNew["ZhuCeZiBen"] = GetNodeValue(xnodeXinYongDetail, "ZhuCeZiBen") + GetNodeValue(xnodeXinYongDetail, "ZhuCeZiBenDW");
                    drNew["JinYingFanWei"] = GetNodeValue(xnodeXinYongDetail, "JinYingFanWei");
                    drNew["QYZiZhi"] = GetNodeValue(xnodeXinYongDetail, "QYZiZhi");
                    drNew["ZuZhiJiGou"] = GetNodeValue(xnodeXinYongDetail, "UnitOrgNum");
                    drNew["DanWeiType"] = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                    // This branch stores shdate and leaves yxq unset, where the branch above fills
                    // yxq.
                    drNew["shdate"] = GetNodeValue(xnodeXinYongDetail, "shdate");
                    drNew["IsNode"] = 0;
                    drNew["IsChoose"] = lstGuid.Contains(drNew["DWName"]?.ToString() + "," + drNew["MC"]?.ToString());
                    if (lstGuid.Contains(drNew["DWName"]?.ToString() + "," + drNew["MC"]?.ToString()))
                    {
                        GetDBValue(ChooseGuid, "Guid", drNew);
                    }
                    dtbQyXinYongList.Rows.Add(drNew);
                    foreach (XmlNode xnodeData in xnodeXinYongDetail.ChildNodes)
                    {
                        if (xnodeData.Name != "DetailZheng")
                            continue;
                        DataRow drNewNode = dtbQyXinYongList.NewRow();
                        drNewNode["DWName"] = GetNodeValue(xnodeXinYongDetail, "DanWeiName");
                        drNewNode["Guid"] = strCurrDWGuid;
                        drNewNode["mc"] = xnodeData.Attributes["mc"].Value;
                        drNewNode["Type"] = xnodeData.Attributes["Type"].Value;
                        drNewNode["IsNode"] = 1;
                        drNewNode["IsChoose"] = true;
                        dtbQyXinYongList.Rows.Add(drNewNode);
                        foreach (XmlNode xnodeFile in xnodeData.ChildNodes)
                        {
                            DataRow drNewNodeChildNode = dtbQyXinYongList.NewRow();
                            drNewNodeChildNode["DWName"] = GetNodeValue(xnodeXinYongDetail, "DanWeiName");
                            drNewNodeChildNode["Guid"] = strCurrDWGuid;
                            drNewNodeChildNode["Type"] = xnodeData.Attributes["Type"].Value;
                            drNewNodeChildNode["mc"] = xnodeData.Attributes["mc"].Value;
                            drNewNodeChildNode["FileId"] = xnodeFile.Attributes["FileID"].Value;
                            drNewNodeChildNode["FileGuid"] = xnodeFile.Attributes["FileGuid"].Value;
                            drNewNodeChildNode["IsNode"] = 2;
                            drNewNodeChildNode["IsChoose"] = true;
                            dtbQyXinYongList.Rows.Add(drNewNodeChildNode);
                        }
                    }
                }
                db.InsertBatch("QyXinYongList", dtbQyXinYongList);
                if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList where IsNode=0") == 1)
                {
                    TBContext.ProjectFileInfo.ExecuteNonQuery("update QyXinYongList set IsChoose=true ");
                }
            }
            else
                base.QyXinYongInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
        }

        //获取企业资质证书
        private void QyZiZhiInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db)
        {
            // The A17 section holds the unit's certificates. Without it the method returns and
            // leaves QyZiZhiList untouched.
            XmlNode dataNode = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A17']");

            if (dataNode == null)
                return;

            // The empty schema table is built first. The choices and the saved rows are read next,
            // before the delete.
            DataTable dtbQyZiZhiList = db.ExecuteDataView("select * from QyZiZhiList where 1<>1 ").Table;
            // The choice key here has three parts: "danweiname,MC,Guid". Two certificates with the
            // same name but different guids are kept apart.
            ArrayList lstGuid = GetIsChooseGuidlst("QyZiZhiList", "danweiname,MC,Guid", "danweiguid = '" + strCurrDWGuid.Replace("'", "''") + "' and IsNode=0", db);
            DataView ChooseGuid = db.ExecuteDataView("select * from QyZiZhiList where (danweiguid = '" + strCurrDWGuid.Replace("'", "''") + "' or danweiguid ='" + strCurrDWGuid.Replace("'", "''").Split('★')[0] + "') and IsChoose=true and IsNode=0");
            db.ExecuteNonQuery("delete from QyZiZhiList  where danweiguid = '" + strCurrDWGuid.Replace("'", "''") + "'or danweiguid ='" + strCurrDWGuid.Replace("'", "''").Split('★')[0] + "'");
            foreach (XmlNode xnode in dataNode.ChildNodes)
            {
                DataRow drNew = dtbQyZiZhiList.NewRow();
                drNew["danweiguid"] = strCurrDWGuid;
                // The unit name comes from the caller's A0 value, not from this node, so it
                // matches what the earlier choices were built from.
                drNew["danweiname"] = strCurrDWName;
                drNew["mc"] = GetNodeValue(xnode, "ZiZhiName");
                drNew["Type"] = dataNode.Attributes["Type"].Value;
                drNew["Guid"] = GetNodeValue(xnode, "ZiZhiGuid");
                drNew["ReMark"] = GetNodeValue(xnode, "BeiZhu");
                drNew["ZhengShuNO"] = GetNodeValue(xnode, "ZhengShuNO");
                drNew["ZiZhiLevel"] = GetNodeValue(xnode, "ZiZhiLevel");
                drNew["ZhengShuYXQ"] = GetNodeValue(xnode, "ZhengShuYXQ");
                // yxq holds the ZiZhiCode value.
                drNew["yxq"] =GetNodeValue(xnode, "ZiZhiCode");
                drNew["IsNode"] = 0;
                // The key is rebuilt from the new row in the same three-part form. For example,
                // "UnitA,Cert1,g7" restores the earlier choice only if that exact string is
                // present.
                drNew["IsChoose"] = lstGuid.Contains(drNew["danweiname"]?.ToString() + "," + drNew["MC"]?.ToString() + "," + drNew["Guid"]?.ToString());
                if (lstGuid.Contains(drNew["danweiname"]?.ToString() + "," + drNew["MC"]?.ToString() + "," + drNew["Guid"]?.ToString()))
                {
                    GetDBValue(ChooseGuid, "Guid", drNew);
                }
                dtbQyZiZhiList.Rows.Add(drNew);

                // Level-1 and level-2 rows repeat the certificate's ZiZhiGuid, which ties them to
                // their level-0 row.
                foreach (XmlNode xnodeData in xnode.ChildNodes)
                {

                    if (xnodeData.Name != "DetailZheng")
                        continue;

                    DataRow drNewNode = dtbQyZiZhiList.NewRow();
                    drNewNode["danweiguid"] = strCurrDWGuid;
                    drNewNode["danweiname"] = strCurrDWName;
                    drNewNode["Guid"] = GetNodeValue(xnode, "ZiZhiGuid");
                    drNewNode["mc"] = xnodeData.Attributes["mc"].Value;
                    drNewNode["Type"] = xnodeData.Attributes["Type"].Value;
                    drNewNode["IsNode"] = 1;
                    drNewNode["IsChoose"] = true;
                    dtbQyZiZhiList.Rows.Add(drNewNode);

                    foreach (XmlNode xnodeFile in xnodeData.ChildNodes)
                    {

                        DataRow drNewNodeChildNode = dtbQyZiZhiList.NewRow();
                        drNewNodeChildNode["danweiguid"] = strCurrDWGuid;
                        drNewNodeChildNode["danweiname"] = strCurrDWName;
                        drNewNodeChildNode["Guid"] = GetNodeValue(xnode, "ZiZhiGuid");
                        drNewNodeChildNode["Type"] = xnodeData.Attributes["Type"].Value;
                        drNewNodeChildNode["mc"] = xnodeData.Attributes["mc"].Value;
                        drNewNodeChildNode["FileId"] = xnodeFile.Attributes["FileID"].Value;
                        drNewNodeChildNode["FileGuid"] = xnodeFile.Attributes["FileGuid"].Value;
                        drNewNodeChildNode["IsNode"] = 2;
                        drNewNodeChildNode["IsChoose"] = true;
                        dtbQyZiZhiList.Rows.Add(drNewNodeChildNode);

                    }
                }
            }
            // Unlike the credit loader, no single-row auto-selection follows the insert.
            db.InsertBatch("QyZiZhiList", dtbQyZiZhiList);
        }

        //获取企业人员资质证书

        private void QyRenYuanZiZhiInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db)
        {

            // The A18 section holds the staff certificates. It goes through the same
            // delete-and-rebuild steps as QyZiZhiInfo, with its own table.
            XmlNode dataNode = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A18']");


            if (dataNode == null)
                return;

            DataTable dtbQyRenYuanZiZhiList = db.ExecuteDataView("select * from QyRenYuanZiZhiList where 1<>1 ").Table;
            // Uses the same three-part "danweiname,MC,Guid" key, so choices survive only when
            // name, certificate name and guid all match.
            ArrayList lstGuid = GetIsChooseGuidlst("QyRenYuanZiZhiList", "danweiname,MC,Guid", "danweiguid = '" + strCurrDWGuid.Replace("'", "''") + "' and IsNode=0", db);
            DataView ChooseGuid = db.ExecuteDataView("select * from QyRenYuanZiZhiList where (danweiguid = '" + strCurrDWGuid.Replace("'", "''") + "' or danweiguid ='" + strCurrDWGuid.Replace("'", "''").Split('★')[0] + "') and IsChoose=true and IsNode=0");
            db.ExecuteNonQuery("delete from QyRenYuanZiZhiList  where danweiguid = '" + strCurrDWGuid.Replace("'", "''") + "'or danweiguid ='" + strCurrDWGuid.Replace("'", "''").Split('★')[0] + "'");            
            foreach (XmlNode xnode in dataNode.ChildNodes)
            {
                DataRow drNew = dtbQyRenYuanZiZhiList.NewRow();
                drNew["danweiguid"] = strCurrDWGuid;
                drNew["danweiname"] = strCurrDWName;
                drNew["mc"] = GetNodeValue(xnode, "ZiZhiName");
                drNew["Type"] = dataNode.Attributes["Type"].Value;
                drNew["Guid"] = GetNodeValue(xnode, "ZiZhiGuid");
                // The BeiZhu column receives the PMGuid value, not a remark.
                drNew["BeiZhu"] = GetNodeValue(xnode, "PMGuid");
                drNew["ZhengShuNO"] = GetNodeValue(xnode, "ZhengShuNO");
                drNew["ZiZhiLevel"] = GetNodeValue(xnode, "ZiZhiLevel");
                drNew["ZhengShuYXQ"] = GetNodeValue(xnode, "ZhengShuYXQ");

                // The person's name and ID card number are stored only on level-0 rows. Level-1
                // and level-2 rows leave these columns unset.
                drNew["PMName"] = GetNodeValue(xnode, "PMName");
                drNew["PMIDCard"] = GetNodeValue(xnode, "PMIDCard");
                // yxq holds the ZiZhiCode value, as in the unit certificate table.
                drNew["yxq"] = GetNodeValue(xnode, "ZiZhiCode");
                drNew["IsNode"] = 0;
                drNew["IsChoose"] = lstGuid.Contains(drNew["danweiname"]?.ToString() + "," + drNew["MC"]?.ToString() + "," + drNew["Guid"]?.ToString());
                if (lstGuid.Contains(drNew["danweiname"]?.ToString() + "," + drNew["MC"]?.ToString() + "," + drNew["Guid"]?.ToString()))
                {
                    GetDBValue(ChooseGuid, "Guid", drNew);
                }
                dtbQyRenYuanZiZhiList.Rows.Add(drNew);
                foreach (XmlNode xnodeData in xnode.ChildNodes)
                {
                    if (xnodeData.Name != "DetailZheng")
                        continue;
                    DataRow drNewNode = dtbQyRenYuanZiZhiList.NewRow();
                    drNewNode["danweiguid"] = strCurrDWGuid;
                    drNewNode["danweiname"] = strCurrDWName;
                    drNewNode["Guid"] = GetNodeValue(xnode, "ZiZhiGuid");
                    drNewNode["mc"] = xnodeData.Attributes["mc"].Value;
                    drNewNode["Type"] = xnodeData.Attributes["Type"].Value;
                    drNewNode["IsNode"] = 1;
                    drNewNode["IsChoose"] = true;
                    dtbQyRenYuanZiZhiList.Rows.Add(drNewNode);
                    foreach (XmlNode xnodeFile in xnodeData.ChildNodes)
                    {
                        DataRow drNewNodeChildNode = dtbQyRenYuanZiZhiList.NewRow();
                        drNewNodeChildNode["danweiguid"] = strCurrDWGuid;
                        drNewNodeChildNode["danweiname"] = strCurrDWName;
                        drNewNodeChildNode["Guid"] = GetNodeValue(xnode, "ZiZhiGuid");
                        drNewNodeChildNode["Type"] = xnodeData.Attributes["Type"].Value;
                        drNewNodeChildNode["mc"] = xnodeData.Attributes["mc"].Value;
                        drNewNodeChildNode["FileId"] = xnodeFile.Attributes["FileID"].Value;
                        drNewNodeChildNode["FileGuid"] = xnodeFile.Attributes["FileGuid"].Value;
                        drNewNodeChildNode["IsNode"] = 2;
                        drNewNodeChildNode["IsChoose"] = true;
                        dtbQyRenYuanZiZhiList.Rows.Add(drNewNodeChildNode);
                    }
                }
            }
            // One batch insert writes the rebuilt tree. A throw earlier in the loop leaves the
            // table with the old rows deleted and nothing inserted.
            db.InsertBatch("QyRenYuanZiZhiList", dtbQyRenYuanZiZhiList);
        }

    }
}
