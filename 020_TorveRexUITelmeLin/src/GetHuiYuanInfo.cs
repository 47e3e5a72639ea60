/*
 * Downloads a company's records for the selected identity type from a web service and rebuilds the
 * local project database from the returned XML. Do runs the sync on the UI thread in a fixed
 * order. It stores the chosen type, fetches the XML, optionally stamps the server date, and reads
 * the unit from the first A0 entry. It then hands the same XmlDocument, the composite unit key and
 * the open DB to one loader per section, advancing the progress value from 25 to 100 along the
 * way. QyRyListInfo is one of those loaders: it replaces the rows from the A3 section in
 * QyXMManageList and keeps earlier user selections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Alvorio.Data;
using Alvorio.CtlSkin;
using System.Collections;
using System.Xml;
using System.Xml.XPath;
using Microsoft.Win32;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic;
using System.Drawing.Drawing2D;
using LorroLin;
using TBUtility;
using System.Security.Cryptography;
namespace TorveRex.UI.TelmeLin
{
    [TBUIAttribute("M_GetHYInfo", true)]
    public class GetHuiYuanInfo : LorroLin.GetHuiYuanInfo
    {

        /// <summary>
        /// Runs the whole sync. The first early return happens before the database is opened. Every
        /// return inside the try block still passes through the finally block, which closes the
        /// connection.
        /// </summary>
        protected override void Do()
        {
            string strDanWeiType = "";
            RadioButton t;
            // Every control in the panel is cast to RadioButton. The Tag of the first checked
            // button becomes the identity type. If none is checked, the type stays empty.
            foreach (Control ctl in panUserList.Controls)
            {
                t = (RadioButton)ctl;
                if (t.Checked)
                {
                    strDanWeiType = t.Tag.ToString();
                    break;
                }
            }


            if (string.IsNullOrEmpty(strDanWeiType))
            {
                MsgBoxA.ShowWarning("选择身份类型后开始同步诚信库信息！");
                return;
            }
            // Input is locked while the sync runs. The catch paths and the empty-DanWeiGuid path
            // re-enable it, but the success path leaves it disabled.
            btnOk.Enabled = false;
            btnClose.Enabled = false;
            panUserList.Enabled = false;

            DB db = TBContext.ProjectFileInfo.GetProjectDB();
            try
            {
                //webservice获取获取最新数据
                string strvolstr = "**ALVORIO" + CertSN + LoginID + BiaoShuDogNum + "##";
                // GetValidateCode turns the combined certificate serial, login ID and dongle
                // number into a code. That code is sent as the first argument of each data
                // request.
                string strVolidata = TorveRex.Bizlogic.ComFunction.GetValidateCode(strvolstr);
                // Lets pending window messages, such as the repaint of the just-disabled controls,
                // run before the blocking calls.
                Application.DoEvents();
                #region 添加会员类型
                db.ExecuteNonQuery("update ProjectInfor set danwetype = '" + strDanWeiType.Replace("'", "''") + "'", null);
                TBContext.ProjectFileInfo.CurrentProject.DanWeType = strDanWeiType;
                #endregion

                object result = "";
                // A setting of "3" requests the data by dongle number. Any other value requests it
                // by certificate serial and login ID. Both requests pass the identity type last.
                if (TBContext.BasicDB.IsNeedCADogNum == "3")
                {
                        result = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP,
                                                          "WebService", "GetAllQyInfoByBiaoShuDogNum", new string[] { strVolidata, "ALVORIO", "",BiaoShuDogNum, strDanWeiType });
                }
                else
                {
                    result = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP,
                                                          "WebService", "GetAllQyInfo", new string[] { strVolidata, "ALVORIO", "", CertSN, LoginID, 
                                                            strDanWeiType });
                }

                string strresult = "";
                // A null reply leaves the string empty. LoadXml then throws an XmlException, which
                // the general catch reports as a failed sync.
                if (result != null)
                {
                    strresult = result.ToString();
                }

                TorveRex.Bizlogic.Golobal.Log.Info("WebServiceIP:" + TBContext.BasicDB.WebServiceIP + ";CertSN:" + CertSN + ";DanWeiType:" + strDanWeiType);

                // Only when ShowZhiLiaoIP contains "mirror", in any letter case, is the server
                // date fetched and written as FetchHuiYuanInfoDate. The reply is parsed with the
                // current culture and stored in the invariant "yyyy-MM-dd HH:mm:ss" form. A
                // failure here stops the sync before any XML is read.
                if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
                {
                    try
                    {
                        object resultTime = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP,
                                                          "WebService", "GetSysDate", new string[0]);
                        TorveRex.Bizlogic.Golobal.Log.Info("GetSysDate:" + resultTime);
                        DateTime dt = DateTime.Parse(resultTime.ToString());
                        TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set FetchHuiYuanInfoDate='" + dt.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo) + "'");

                    }
                    catch (Exception ex)
                    {
                        MsgBoxA.ShowError("获取服务器时间出错！");
                        TorveRex.Bizlogic.Golobal.Log.Error("获取服务器时间出错!" + ex.ToString());
                        btnOk.Enabled = true;
                        btnClose.Enabled = true;
                        panUserList.Enabled = true;
                        return;
                    }


                }

                XmlDocument xdoc = new XmlDocument();
                xdoc.LoadXml(strresult.ToString());
                TBContext_DoProcess("", 0, 100, 25);
                BackUpHuiYuanInfo(xdoc);

                // The unit is taken from the first child of the A0 entry, and only the part before
                // '★' is kept. For example, "G1★X" becomes "G1". A missing A0 entry makes
                // SelectSingleNode return null, which ends in the general catch.
                string strCurrDWGuid = GetNodeValue(xdoc.SelectSingleNode(@"/ZhengType/Main[@Type='A0']").ChildNodes[0], "DanWeiGuid").Split('★')[0];
                string strCurrDWName = GetNodeValue(xdoc.SelectSingleNode(@"/ZhengType/Main[@Type='A0']").ChildNodes[0], "DanWeiName");

                // An empty unit key means the reply names no unit. The user sees the HY001 tip,
                // with extra text in scan-code mode. The progress value is set to 100, the layer
                // is hidden, and input is re-enabled before returning.
                if (string.IsNullOrEmpty(strCurrDWGuid))
                {
                    if (!TBContext.IsScanCode)
                    {
                        new MsgTips("HY001").ShowDialog();
                    }
                    else
                    {
                        new MsgTips("HY001", new Dictionary<string, string>{ { "Msgcontent", "1、请确认当前使用的数字证书能正常登录会员系统" + "\r\n" + "\r\n" + "2、请确认诚信库(主体库)信息已审核通过" } }).ShowDialog();
                    }
                    TBContext_DoProcess("", 0, 100, 100);
                    HideOpaqueLayer();
                    btnOk.Enabled = true;
                    btnClose.Enabled = true;
                    panUserList.Enabled = true;
                    return;
                }

                XmlDocument XmlLinkInfo = new XmlDocument();
                if (!string.IsNullOrEmpty(TBContext.BasicDB.BlockChainIP))
                {
                    string OrgNum = GetNodeValue(xdoc.SelectSingleNode(@"/ZhengType/Main[@Type='A0']").ChildNodes[0], "UnitOrgNum");
                    XmlLinkInfo = GetBlockChainResponse(OrgNum);
                }



                // The composite key passed to every loader joins the base GUID, '★' and the stored
                // type. For example, base "G1" and type "2" give "G1★2".
                strCurrDWGuid = strCurrDWGuid + '★' + TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                
                QyXinYongInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                TBContext_DoProcess("", 0, 100, 30);
                #region
                // For this template code, the PM list is loaded twice, with type "0" and then type
                // "1". Every other template uses a single untyped call.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFJSZJLFB")
                {
                    QyPMListInfo(xdoc, strCurrDWGuid, strCurrDWName, db, "0");
                    QyPMListInfo(xdoc, strCurrDWGuid, strCurrDWName, db, "1");
                }
                else
                {
                    QyPMListInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                }
                #endregion
                TBContext_DoProcess("", 0, 100, 35);

                QyAQSCInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                TBContext_DoProcess("", 0, 100, 40);

                #region
                // This template loads the staff list eleven times, with types "0" through "10".
                // Each typed call in QyRyListInfo deletes only the rows of its own MyType, so the
                // calls do not erase one another.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CJZFWSZZHPGF")
                {
                    QyRyListInfo(xdoc, strCurrDWGuid, strCurrDWName, db, "0");
                    QyRyListInfo(xdoc, strCurrDWGuid, strCurrDWName, db, "1");
                    QyRyListInfo(xdoc, strCurrDWGuid, strCurrDWName, db, "2");
                    QyRyListInfo(xdoc, strCurrDWGuid, strCurrDWName, db, "3");
                    QyRyListInfo(xdoc, strCurrDWGuid, strCurrDWName, db, "4");
                    QyRyListInfo(xdoc, strCurrDWGuid, strCurrDWName, db, "5");
                    QyRyListInfo(xdoc, strCurrDWGuid, strCurrDWName, db, "6");
                    QyRyListInfo(xdoc, strCurrDWGuid, strCurrDWName, db, "7");
                    QyRyListInfo(xdoc, strCurrDWGuid, strCurrDWName, db, "8");
                    QyRyListInfo(xdoc, strCurrDWGuid, strCurrDWName, db, "9");
                    QyRyListInfo(xdoc, strCurrDWGuid, strCurrDWName, db, "10");
                }
                else
                {
                    QyRyListInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                }
                #endregion
                TBContext_DoProcess("", 0, 100, 45);

                QyZCZJSInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                TBContext_DoProcess("", 0, 100, 50);

                // The three QyYeJiInfo calls are made per category "0" to "2" from the main reply.
                // When a block-chain address is configured, the same categories are repeated from
                // XmlLinkInfo with the last argument set to true.
                QyYeJiInfo(xdoc, strCurrDWGuid, strCurrDWName, "0", db, false);
                QyYeJiInfo(xdoc, strCurrDWGuid, strCurrDWName, "1", db, false);
                QyYeJiInfo(xdoc, strCurrDWGuid, strCurrDWName, "2", db, false);

                if (!string.IsNullOrEmpty(TBContext.BasicDB.BlockChainIP))
                {
                    
                    QyYeJiInfo(XmlLinkInfo, strCurrDWGuid, strCurrDWName, "0", db, true);
                    QyYeJiInfo(XmlLinkInfo, strCurrDWGuid, strCurrDWName, "1", db, true);
                    QyYeJiInfo(XmlLinkInfo, strCurrDWGuid, strCurrDWName, "2", db, true);
                }

                TBContext_DoProcess("", 0, 100, 55);

                QyCaiWuInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                TBContext_DoProcess("", 0, 100, 60);

                #region 企业信誉
                QyXinYuInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                TBContext_DoProcess("", 0, 100, 65);
                #endregion


                QySuSongInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                TBContext_DoProcess("", 0, 100, 70);

                QyZaiJianXMInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                TBContext_DoProcess("", 0, 100, 75);

                QyQiTaInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                TBContext_DoProcess("", 0, 100, 80);

                QyZJLZGInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                TBContext_DoProcess("", 0, 100, 85);

                QyQiTaZhengMingInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                TBContext_DoProcess("", 0, 100, 90);

                QyOtherInfo(xdoc, strCurrDWGuid, strCurrDWName, db);
                TBContext_DoProcess("", 0, 100, 95);

                // GetExtProjectInfor runs only when the upload address contains ".asmx", in any
                // letter case. It receives the same validation code as the data request.
                if (TBContext.BasicDB.TBFileUploadIP.ToLower().Contains(".asmx"))
                {
                    GetExtProjectInfor(strVolidata);
                }

                //清空模板文件中的PDF
                DataView dv = TBContext.ProjectFileInfo.ExecuteDataView("select FileName,FileCatalog from TBFileForm where DisplayType in (5,6,7,14,23)");
                // Every file whose form has DisplayType 5, 6, 7, 14 or 23 has its PDF deleted.
                foreach (DataRowView item in dv)
                {
                    //PDF文件删除
                    TBContext.ProjectFileInfo.DeletePDF(item["FileName"].ToString(), item["FileCatalog"].ToString());
                }
                xdoc = null;
                TBContext_DoProcess("", 0, 100, 100);
                // The flags are reset for DisplayType 23, 5, 6 and 7. DisplayType 14 is in the PDF
                // deletion above but not in this reset.
                TBContext.ProjectFileInfo.ExecuteNonQuery("update TBFiles set IsQianZhang=0,IsPdfMarked=0 where FileCatalog in (select FileCatalog from TBFileForm  where DisplayType =23 or DisplayType=5 or DisplayType=6 or DisplayType=7)");
                MsgBoxA.ShowInformation("获取成功!");

            }
            catch (System.Threading.ThreadAbortException ex)
            {
                // Unlike the general catch, this branch neither resets the progress value nor
                // re-enables the controls. The runtime rethrows a ThreadAbortException at the end
                // of the catch.
                TorveRex.Bizlogic.Golobal.Log.Error("获取失败!出错信息", ex);
                MsgBoxA.ShowError("获取失败,请尝试重新同步!");
            }
            catch (System.Exception ex)
            {
                TorveRex.Bizlogic.Golobal.Log.Error("获取失败!出错信息", ex);
                MsgBoxA.ShowError("获取失败,请尝试重新同步!");
                TBContext_DoProcess("", 0, 100, 0);
                btnOk.Enabled = true;
                btnClose.Enabled = true;
                panUserList.Enabled = true;
            }
            finally
            {
                // Runs on success, on both catches, and on the early returns inside the try block.
                db.CloseConn();
            }
        }

        /// <summary>
        /// Rebuilds the A3 rows of QyXMManageList as a three-level tree. Level 0 holds the people,
        /// level 1 their DetailZheng groups, and level 2 the files in each group. If the reply has
        /// no A3 entry, the method returns before anything is deleted.
        /// </summary>
        protected override void QyRyListInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db, string myType = "")
        {
            XmlNode node = xdoc.SelectSingleNode(@"/ZhengType/Main[@Type='A3']");
            if (node == null)
            {
                return;
            }

            string safeGuid = strCurrDWGuid.Replace("'", "''");
            // This matches rows stored under the bare GUID as well as the composite one. For
            // example, "G1★2" also matches "G1".
            string safeBaseGuid = strCurrDWGuid.Split('★')[0].Replace("'", "''");

            #region 保留在建项目选中
            ArrayList alProChoose = GetIsChooseGuidlst("QyXMManageList", "Guid,MC", "danweiguid = '" + safeGuid + "'", db);
            #endregion

            // The "1<>1" filter returns no rows, only the table's columns. New rows are built on
            // that schema and inserted together at the end.
            DataTable dtRyList = db.ExecuteDataView("select * from QyXMManageList where 1<>1 ", null).Table;

            #region 获取筛选数据
            DataView dvTemp = db.ExecuteDataView("select * from QyXMManageList where (danweiguid = '" + safeGuid + "' or danweiguid ='" + safeBaseGuid + "') and IsChoose=true and IsNode=0");

            #endregion

            // An untyped call clears every row for either key. A typed call clears only rows with
            // that MyType.
            if (string.IsNullOrEmpty(myType))
            {
                db.ExecuteNonQuery("delete from QyXMManageList where danweiguid = '" + safeGuid + "'or danweiguid ='" + safeBaseGuid + "'");
            }
            else
            {
                db.ExecuteNonQuery("delete from QyXMManageList where (danweiguid = '" + safeGuid + "'or danweiguid ='" + safeBaseGuid + "') and MyType=" + myType);
            }

            foreach (XmlNode secNode in node.ChildNodes)
            {
                DataRow dr = dtRyList.NewRow();
                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;
                // Top-level rows take mc and Type from the A3 entry itself. DetailZheng rows below
                // take them from their own node.
                dr["mc"] = node.Attributes["mc"].Value;
                dr["Type"] = node.Attributes["Type"].Value;
                dr["Guid"] = GetNodeValue(secNode, "XMGLPMGuid");
                dr["Name"] = GetNodeValue(secNode, "XMGLPMName");
                dr["ZhiChen"] = GetNodeValue(secNode, "ZhiCheng");
                dr["ZhiWu"] = GetNodeValue(secNode, "ZhiWu");
                dr["shdate"] = GetNodeValue(secNode, "shdate");
                dr["IsNode"] = 0;
                // DataRow column lookup ignores case, so "MC" reads the value just stored under
                // "mc". A person stays chosen only if the same Guid and MC pair was chosen before.
                dr["IsChoose"] = alProChoose.Contains(dr["Guid"] + "," + dr["MC"]);
                if (!string.IsNullOrEmpty(myType))
                {
                    dr["myType"] = myType;
                }
                //给dav赋值
                if (alProChoose.Contains(dr["Guid"] + "," + dr["MC"]))
                {
                    // Only rows that were chosen before go to GetDBValue, together with the
                    // snapshot taken before the delete.
                    GetDBValue(dvTemp, "Guid", dr);
                }
                dtRyList.Rows.Add(dr);

                foreach (XmlNode thrNode in secNode.ChildNodes)
                {
                    // Only DetailZheng children produce rows; all other child elements are
                    // skipped. Rows at levels 1 and 2 always count as chosen.
                    switch (thrNode.Name)
                    {
                        case "DetailZheng":
                            DataRow dr1 = dtRyList.NewRow();
                            dr1["danweiguid"] = strCurrDWGuid;
                            dr1["danweiname"] = strCurrDWName;
                            dr1["Guid"] = GetNodeValue(secNode, "XMGLPMGuid");
                            dr1["mc"] = thrNode.Attributes["mc"].Value;
                            dr1["Type"] = thrNode.Attributes["Type"].Value;
                            dr1["IsNode"] = 1;
                            dr1["IsChoose"] = true;
                            if (!string.IsNullOrEmpty(myType))
                            {
                                dr1["myType"] = myType;
                            }
                            dtRyList.Rows.Add(dr1);

                            foreach (XmlNode fouNode in thrNode.ChildNodes)
                            {
                                DataRow dr2 = dtRyList.NewRow();
                                dr2["danweiguid"] = strCurrDWGuid;
                                dr2["danweiname"] = strCurrDWName;
                                dr2["Guid"] = GetNodeValue(secNode, "XMGLPMGuid");
                                dr2["Type"] = thrNode.Attributes["Type"].Value;
                                dr2["mc"] = thrNode.Attributes["mc"].Value;
                                // A missing FileID or FileGuid attribute gives a null Attributes
                                // entry, and reading its Value throws.
                                dr2["FileId"] = fouNode.Attributes["FileID"].Value;
                                dr2["FileGuid"] = fouNode.Attributes["FileGuid"].Value;
                                dr2["IsNode"] = 2;
                                dr2["IsChoose"] = true;
                                if (!string.IsNullOrEmpty(myType))
                                {
                                    dr2["myType"] = myType;
                                }
                                dtRyList.Rows.Add(dr2);
                            }
                            break;
                    }
                }
            }
            //添加数据到数据库
            db.InsertBatch("QyXMManageList", dtRyList);
        }

    }
}
