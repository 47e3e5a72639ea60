/*
 * Fetches a company's member data from a web service and rewrites the local project tables with
 * it, but only for projects whose template code is one of five listed values; any other project
 * uses the inherited import. Do drives the run: it builds a request token from the caller's
 * credentials, lets the user pick a unit type, asks the service for one XML document, then passes
 * that document and one DBOper to the import methods in a fixed order (company basics, four
 * project-lead groups, eight performance categories, finances, awards). Each import method first
 * reads which existing rows were ticked. It then deletes the rows it owns, builds fresh rows from
 * the XML in an empty table with the target's schema, restores the ticks by key and batch-inserts.
 * Rows are partitioned by company guid and a MyType value, so several methods can share QyYeJiList
 * and QyXinYuList without erasing each other's rows. Afterwards the dependent PDFs are removed and
 * the fetch timestamp is reset.
 */
using LorroLin;
using System;
using TorveRex.Bizlogic;
using System.Windows.Forms;
using System.Xml;
using System.Data;
using System.Collections;
using AlvorioWinLib.Common;

namespace TorveRex.UI.DorneVik
{
    /// <summary>
    /// CertSN, LoginID, BiaoShuDogNum, GetNodeValue, GetIsChooseGuidlst and TBContext_DoProcess are
    /// used unqualified and are not declared here, so they come from the base class
    /// LorroLin.GetHuiYuanInfo.
    /// </summary>
    [TBUI("M_GetHYInfo", true)]
    public class GetHuiYuanInfo : LorroLin.GetHuiYuanInfo
    {
        /// <summary>
        /// Runs the whole fetch on the calling UI thread and reports the outcome by message box.
        /// Each exit inside the try sets the progress value to 100. Anything thrown inside the try
        /// stops the import at the failing step and shows the exception message. That includes an
        /// empty or malformed service reply and an amount in the XML that does not parse.
        /// </summary>
        protected override void Do()
        {
            // Only a UseZBTempCode equal to one of these five exact strings takes the custom
            // import below. Any other value, null included, calls the inherited Do and returns at
            // once. Putting another template on this path means adding one more comparison here.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZGHS" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZHPG" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZGHSFJ" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZGHSLH" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZGHSJTAQ")
            {
                base.Do();
                return;
            }
            // This single DBOper serves every import step and is closed in the finally block.
            // Several steps still delete through TBContext.ProjectFileInfo directly rather than
            // through db.
            DBOper db = new DBOper(TBContext.ProjectFileInfo.GetDbConnection());
            try
            {
                // Ver is the GetMD5 result of a fixed prefix, the certificate serial, the login
                // id, the dog number and a fixed suffix, concatenated in that order. It goes as
                // the first argument of each service call below, so changing any input or the
                // order changes every request.
                string Verstr = "**ALVORIO" + CertSN + LoginID + BiaoShuDogNum + "##";
                string Ver = ComFunction.GetMD5(Verstr);
                // DoEvents lets the form process pending messages and repaint before the blocking
                // service calls that follow.
                System.Windows.Forms.Application.DoEvents();
                // myDanweiType starts as the project's stored unit type, so that value is kept
                // when the type dialog is skipped by an error.
                string myDanweiType = TBContext.ProjectFileInfo.CurrentProject.DanWeType;

                #region 选择人员范围
                object objRet;
                // Any failure while fetching the type list or showing the dialog is swallowed by
                // the empty catch. The import then continues with the stored unit type instead of
                // stopping.
                try
                {
                    objRet = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP, "WebService", "GetUserTypeList", new object[] { Ver,"ALVORIO","", CertSN,LoginID,BiaoShuDogNum});
                    // The dialog receives the raw reply text as its list and the current type as
                    // its preselection. Only an OK result replaces myDanweiType.
                    SelUserType frm = new SelUserType();
                    frm.UserTypes = objRet.ToString();
                    frm.SelResult = myDanweiType;
                    // Cancelling resets the progress display and leaves before the database is
                    // opened or anything is written. The finally block below still runs.
                    if (frm.ShowDialog() != DialogResult.OK)
                    {
                        TBContext_DoProcess("", 0, 100, 100);
                        return;
                    }
                    myDanweiType = frm.SelResult;
                }
                catch
                {
                }
                #endregion

                System.Windows.Forms.Application.DoEvents();
                db.Open();
                // The chosen type is written to ProjectInfor and to the in-memory project before
                // the member query. It therefore stays saved even when the service later finds no
                // member or the import fails. SqlText doubles embedded quotes so that an
                // apostrophe in the type stays inside the SQL literal.
                db.ExecuteNonQuery("update ProjectInfor set danwetype = '" + SqlText(myDanweiType) + "'");
                TBContext.ProjectFileInfo.CurrentProject.DanWeType = myDanweiType;


                object objXmlRet = "";
                // BeiAnEndTime and XYDJType come from the project's extended info. They are sent
                // only in the GetAllQyInfoByJT request below.
                string BeiAnEndTime = TBContext.ProjectFileInfo.GetProjectInforEx("BeiAnEndTime");

                string XYDJType = TBContext.ProjectFileInfo.GetProjectInforEx("XYDJType");

                DataView dDataView = TBContext.ProjectFileInfo.GetProjectInforEx();

                // These three hold the extended-info values sent as extra filters. Each stays
                // empty when no key matches it.
                string QYYJZDYQ3 = string.Empty;
                string QYYJZDYQ4 = string.Empty;
                string QYYJZDYQ6 = string.Empty;
                // Keys are matched by substring, not equality, so a key such as QYYJZDYQ3_x also
                // fills QYYJZDYQ3. When several keys match the same slot, the last one in the view
                // wins. The else-if chain lets one key fill at most one slot, testing 3, then 4,
                // then 6.
                foreach (DataRowView drv in dDataView)
                {
                    if(drv["KeyName"].ToString().Contains("QYYJZDYQ3"))
                    {
                        QYYJZDYQ3 = drv["KeyValue"].ToString();
                    }
                    else if(drv["KeyName"].ToString().Contains("QYYJZDYQ4"))
                    {
                        QYYJZDYQ4 = drv["KeyValue"].ToString();
                    }
                    else if (drv["KeyName"].ToString().Contains("QYYJZDYQ6"))
                    {
                        QYYJZDYQ6 = drv["KeyValue"].ToString();
                    }
                }
                // When IsNeedCADogNum is the string "3", the lookup is keyed by the dog number and
                // unit type alone. Any other value sends the certificate serial, the login id, the
                // unit type and all five filters read above.
                if (TBContext.BasicDB.IsNeedCADogNum == "3")
                {
                   
                    objXmlRet = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP, "WebService", "GetAllQyInfoByBiaoShuDogNum", new object[] { Ver, "ALVORIO","", BiaoShuDogNum, myDanweiType });
                }
                else
                {
                    objXmlRet = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP, "WebService", "GetAllQyInfoByJT", new object[] { Ver, "ALVORIO", "", CertSN, LoginID, myDanweiType, BeiAnEndTime, XYDJType, QYYJZDYQ3, QYYJZDYQ4, QYYJZDYQ6 });
                }


                string CompanyBasicInfosStr = "";
                // A null reply becomes an empty string, which LoadXml rejects with an exception. A
                // missing reply therefore ends in the error message rather than the not-found
                // warning.
                if (objXmlRet != null)
                {
                    CompanyBasicInfosStr = objXmlRet.ToString();
                }
                //JTUnitInfo   单位基本信息
                XmlDocument xdoc = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities referenced in
                // the reply.
                xdoc.XmlResolver = null;
                xdoc.LoadXml(CompanyBasicInfosStr.ToString());

                // Progress runs 25, 30, 35, 55, 60, 95 and finally 100 out of 100 across the
                // import stages.
                TBContext_DoProcess("", 0, 100, 25);
                // The guid and name both come from JTUnitInfo. The guid is the key every later
                // step uses to delete and rebuild rows, so an empty one stops the run with a
                // warning. The unit type update above is already saved at that point.
                string strDWGuid = GetNodeValue(xdoc.SelectSingleNode("/DanWeiInfo/JTUnitInfo"), "DanWeiGuid");
                string strDWName = GetNodeValue(xdoc.SelectSingleNode("/DanWeiInfo/JTUnitInfo"), "DanWeiName");
                if (string.IsNullOrEmpty(strDWGuid))
                {
                    MsgBox.ShowWarning("未找到会员信息!");
                    TBContext_DoProcess("", 0, 100, 100);
                    return;
                }
                //取企业信息 "投标人基本情况信息"
                QyXinYongInfoJl(xdoc, strDWGuid, strDWName,db);
                //取企业拟委任的项目负责人     "拟委任的项目负责人情况表"
                TBContext_DoProcess("", 0, 100, 30);
                // The four calls differ only in myType, 10 to 13. Each deletes and rewrites only
                // its own myType rows, so their relative order does not matter. All four read the
                // same PMBasic node, so the same people are stored four times under four captions.
                QyPMListInfoJl(xdoc, strDWGuid, strDWName, db, "10");
                QyPMListInfoJl(xdoc, strDWGuid, strDWName, db, "11");
                QyPMListInfoJl(xdoc, strDWGuid, strDWName, db, "12");
                QyPMListInfoJl(xdoc, strDWGuid, strDWName, db, "13");

                //取工程业绩
                TBContext_DoProcess("", 0, 100, 35);
                // Each performance category gets its own MyType from 20 to 27, and that value
                // scopes its delete in QyYeJiList. These values must not overlap 10 to 13, which
                // QyPMListInfoJl uses for personal performance rows in the same table. LuMian,
                // LuJi, lvHua and JiaoTong all read the same QiYeYeJi node, so the same projects
                // appear under four captions with different column mappings.
                QyYeJiInfoJl_LuMian(xdoc, strDWGuid, strDWName, "20",db);
                QyYeJiInfoJl_LuJi(xdoc, strDWGuid, strDWName, "23", db);
                QyYeJiInfoJl_SuiDao(xdoc, strDWGuid, strDWName, "21",db);
                QyYeJiInfoJl_QiaoLiang(xdoc, strDWGuid, strDWName, "22",db);
                QyYeJiInfoJl_lvHua(xdoc, strDWGuid, strDWName, "24",db);
                QyYeJiInfoJl_JiaoTong(xdoc, strDWGuid, strDWName, "25",db);
                QyYeJiInfoJl_FangJian(xdoc, strDWGuid, strDWName, "26",db);
                QyYeJiInfoJl_JiDian(xdoc, strDWGuid, strDWName, "27",db);

                //取财务状况
                TBContext_DoProcess("", 0, 100, 55);
                // Finance rows are replaced for the whole company, whatever their type, before the
                // award import runs.
                QyCaiWuInfoJl(xdoc, strDWGuid, strDWName,db);

                //取信誉情况
                TBContext_DoProcess("", 0, 100, 60);
                QyXinYuInfoJl(xdoc, strDWGuid, strDWName,db);
                TBContext_DoProcess("", 0, 100, 95);
                // The extended project info is fetched with the same Ver token as the member
                // query.
                GetExtProjectInfor(Ver);

                // Generated PDFs for forms with these display types are removed once their source
                // rows have been replaced. The DisplayType list is what ties this step to those
                // forms.
                DataView dvForms = TBContext.ProjectFileInfo.ExecuteDataView("select FileName,FileCatalog from TBFileForm where DisplayType in (5,6,7,14,23)");
                foreach (DataRowView drvForm in dvForms)
                {
                    TBContext.ProjectFileInfo.DeletePDF(drvForm["FileName"].ToString(), drvForm["FileCatalog"].ToString());
                }
                // The fetch date is cleared here and set again only in the mirror branch below.
                // With any other configuration it stays null after a successful fetch.
                TBContext.ProjectFileInfo.ExecuteNonQuery("update  ProjectInfor set FetchHuiYuanInfoDate=null");

                #region 保存服务器时间
                // The test is case-insensitive: ShowZhiLiaoIP only has to contain "mirror" in any
                // casing. Only then is the server time requested and stored as the fetch date.
                if (TBContext.BasicDB.ShowZhiLiaoIP.ToLower().Contains("mirror"))
                {
                    objXmlRet = ComFunction.InvokeWebService(TBContext.BasicDB.WebServiceIP, "WebService", "GetSysDate", new object[0]);
                    DateTime et = DateTime.Now;
                    // A reply that does not parse makes TryParse set et to DateTime.MinValue, not
                    // keep DateTime.Now. The stored text is then MinValue in the same pattern. A
                    // parsed value is stored in the yyyy-MM-dd HH:mm:ss form.
                    DateTime.TryParse(objXmlRet.ToString(), out et);
                    TBContext.ProjectFileInfo.CurrentProject.FetchHuiYuanInfoDate = et.ToString("yyyy-MM-dd HH:mm:ss");
                    TBContext.ProjectFileInfo.ExecuteNonQuery("update  ProjectInfor set FetchHuiYuanInfoDate='" + TBContext.ProjectFileInfo.CurrentProject.FetchHuiYuanInfoDate + "'");
                }
                #endregion
                xdoc = null;
                TBContext_DoProcess("", 0, 100, 100);
                MsgBox.ShowInformation("获取成功!");
                // CurrentBaseForm can be null when no page is open. Otherwise the page is
                // refreshed so it shows the new rows.
                if (TBContext.CurrentBaseForm != null)
                {
                    TBContext.CurrentBaseForm.RefreshPage();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and its message shown, and progress is set to 100 so the
                // display does not stay midway.
                Golobal.Log.Error("获取失败!出错信息", ex);
                MsgBox.ShowError("获取失败!出错信息:" + ex.Message);
                TBContext_DoProcess("", 0, 100, 100);
            }
            finally
            {
                // Close runs on every exit from the try, including the early returns for a
                // cancelled dialog and a missing member.
                db.Close();
            }
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string SqlText(string value)
        {
            // A null value stays null, and string concatenation then adds it as nothing. Otherwise
            // each single quote is doubled, so a'b becomes a''b inside the quoted SQL text.
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// 企业信用
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="strCurrDWGuid"></param>
        /// <param name="strCurrDWName"></param>
        protected void QyXinYongInfoJl(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DBOper db)
        {
            // Writes exactly one company row of Type A0 from JTUnitInfo. Without that node nothing
            // changes, not even the stored credit grade.
            XmlNode xNode = xdoc.SelectSingleNode("/DanWeiInfo/JTUnitInfo");
            if (xNode == null)
            {
                return;
            }
            // Ticks are read before the delete, keyed by DWName then MC, and the new row rebuilds
            // its key in the same order below. Called from Do, strCurrDWGuid and the node's
            // DanWeiGuid are the same value, so the read and the delete cover the same rows.
            ArrayList ischecks = GetIsChooseGuidlst("QyXinYongList", "DWName,MC", "guid = '" + SqlText(strCurrDWGuid) + "'",db);
            db.ExecuteNonQuery("delete * from QyXinYongList where guid = '" + SqlText(GetNodeValue(xNode, "DanWeiGuid")) + "'");

            // The condition 1<>1 is never true, so the query returns no rows but carries the full
            // schema. NewRow then yields rows with every column of QyXinYongList.
            DataTable dt = db.ExecuteDataView("select * from QyXinYongList where 1<>1 ").Table;

            DataRow drXinYong = dt.NewRow();
            drXinYong["mc"] = "投标人基本情况信息";
            drXinYong["Type"] = "A0";
            drXinYong["Guid"] = GetNodeValue(xNode, "DanWeiGuid");
            drXinYong["DWName"] = GetNodeValue(xNode, "DanWeiName");
            drXinYong["ZhuCeAddress"] = GetNodeValue(xNode, "AreaName");
            drXinYong["LianXiRen"] = GetNodeValue(xNode, "LocalLianXiRen");
            drXinYong["TelPhone"] =GetNodeValue(xNode, "LocalTel");
            drXinYong["ChuanZhen"] =GetNodeValue(xNode, "LocalFax");
            drXinYong["NetAddress"] =GetNodeValue(xNode, "WebAddress");
            drXinYong["FaDingDBR"] = GetNodeValue(xNode, "FaRen");
            drXinYong["FaDingDBRZhiChen"] = GetNodeValue(xNode, "FaRenZhiCheng");
            drXinYong["JiShuFuZeRen"] =GetNodeValue(xNode, "JiShuFuZheRenName");
            drXinYong["JiShuFuZeRenZhiCheng"] = GetNodeValue(xNode, "JiShuFuZheRenZhiCheng");
            drXinYong["ChengLiDate"] = GetNodeValue(xNode, "ChenLiTime");
            //信用等级
            string xydj = GetNodeValue(xNode, "XYDJ").ToString();
            // The credit grade is saved to the project's extended info under a fixed key, separate
            // from the row.
            TBContext.ProjectFileInfo.SaveProjectExInfor("信用等级", xydj);
            drXinYong["YingYeZhiZhaoHao"] = GetNodeValue(xNode, "LicenceNum");
            drXinYong["ShenChanHao"] = GetNodeValue(xNode, "AnQuanXuKeZhenNum");
            drXinYong["KaiHuBank"] = GetNodeValue(xNode, "BaoZhengJinBank");
            drXinYong["ZhangHao"] = GetNodeValue(xNode, "BaoZhengJinAccount");
            drXinYong["ZhuCeZiBen"] = GetNodeValue(xNode, "ZhuCeZiBen");
            drXinYong["JinYingFanWei"] = GetNodeValue(xNode, "JinYingFanWei");
            drXinYong["QYZiZhi"] = GetNodeValue(xNode, "ShowZY");
            drXinYong["yxq"] = GetNodeValue(xNode, "FaZhengEnd");
            drXinYong["IsNode"] = 0;

            // IsChoose is true only when a row with the same DWName and MC was ticked before the
            // delete. A selection therefore survives a refetch as long as the company name has not
            // changed.
            drXinYong["IsChoose"] = ischecks.Contains(drXinYong["DWName"] + "," + drXinYong["MC"]);
            dt.Rows.Add(drXinYong);
            db.InsertBatch("QyXinYongList", dt);
            // In the advanced version, the count of IsNode=0 rows covers the whole table, not just
            // this company. If exactly one such row exists, every row is marked chosen. With zero,
            // two or more, the restored ticks stay as they are.
            if (TBContext.IsAdvanceVersion)
            {
                int ct = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList where IsNode=0");
                if (ct == 1)
                {
                    TBContext.ProjectFileInfo.ExecuteNonQuery("update QyXinYongList set IsChoose=true ");
                }
            }
        }

        /// <summary>
        /// 企业拟委任的项目负责人
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="strCurrDWGuid"></param>
        /// <param name="strCurrDWName"></param>
        public void QyPMListInfoJl(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DBOper db,string myType = "")
        {
            // Each child of PMBasic is one person. Called with "11", this deletes and rewrites the
            // company's QyPMList, QyYeJiList and QyXinYuList rows with MyType 11 and leaves 10, 12
            // and 13 untouched.
            XmlNode xNode = xdoc.SelectSingleNode("/DanWeiInfo/PMBasic");
            if (xNode == null)
            {
                return;
            }
            // Only top-level rows of this myType that were ticked before are remembered, keyed by
            // Guid and MyType, so by person. myType is spliced unquoted into these statements, so
            // it must be a numeric string for them to parse.
            ArrayList ischecks = GetIsChooseGuidlst("QyPMList", "Guid,MyType", "danweiguid = '" + SqlText(strCurrDWGuid) + "'  and MyType=" + myType + " and IsChoose=true and IsNode=0", db);
            if (string.IsNullOrEmpty(myType))
            {
                db.ExecuteNonQuery("delete * from QyPMList where danweiguid = '" + SqlText(strCurrDWGuid) + "'");
            }
            else
            {
                db.ExecuteNonQuery("delete * from QyPMList where danweiguid = '" + SqlText(strCurrDWGuid) + "' and MyType=" + myType);
            }
            // dt takes person rows and their certificate sub-rows, dt1 takes personal performance
            // rows, and dt2 takes personal award rows. All three are inserted only after every
            // person has been read.
            DataTable dt = db.ExecuteDataView("select * from QyPMList where 1<>1 ").Table;
            DataTable dt1 = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ").Table;
            ArrayList ischecks1 = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0 and myType=" + myType, db);
            // Personal performance rows sit in QyYeJiList under MyType 10 to 13, apart from
            // company performance rows under 20 to 27.
            TBContext.ProjectFileInfo.ExecuteNonQuery("delete * from QyYeJiList where danweiguid = '" + SqlText(strCurrDWGuid) + "' and MyType=" + myType);

            ArrayList ischecks2 = GetIsChooseGuidlst("QyXinYuList", "danweiname,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
            db.ExecuteNonQuery("delete * from QyXinYuList where danweiguid = '" + SqlText(strCurrDWGuid) + "' and mytype=" + myType);
            DataTable dt2 = db.ExecuteDataView("select * from QyXinYuList where 1<>1 and mytype=" + myType).Table;
            foreach (XmlNode node in xNode.ChildNodes)
            {
                DataRow dr = dt.NewRow();
                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;

                // The caption depends on myType. Any value other than 11, 12 or 13 gets the same
                // caption as 10.
                switch (myType)
                {
                    case "10":
                        dr["MC"] = "拟委任的项目经理资历表";
                        break;
                    case "11":
                        dr["MC"] = "拟委任的项目经理（备选人）资历表";
                        break;
                    case "12":
                        dr["MC"] = "拟委任的项目总工资历表";
                        break;
                    case "13":
                        dr["MC"] = "拟委任的项目总工（备选人）资历表";
                        break;
                    default:
                        dr["MC"] = "拟委任的项目经理资历表";
                        break;
                }
                
                dr["Type"] ="A1";
                dr["Guid"] = GetNodeValue(node, "PMGuid");
                dr["Pmname"] = GetNodeValue(node, "PMName");
                dr["Birthday"] = GetNodeValue(node, "Birthday");
                dr["PmSFZH"] = GetNodeValue(node, "PMIDCardNo");
                dr["PmZhiChen"] = GetNodeValue(node, "ZhiChengZY");
                dr["PmJZSlevel"] = GetNodeValue(node, "ZhiChengLevel");
                dr["AQSCKHHGZS"] = GetNodeValue(node, "SafeZhengCode");

                // Several columns take elements with unrelated names: cjgznx gets AnQuanLeiBie,
                // csxmjlnx gets PMSex, PMXueLi gets ZhengNO and yanglaobaoxian gets ShowZy. This
                // mapping fixes what each column holds for person rows.
                dr["cjgznx"] = GetNodeValue(node, "AnQuanLeiBie");
                dr["yxq"] = GetNodeValue(node, "SafeZhengYouXiao");
                dr["GraduateSchool"] = GetNodeValue(node, "BiYeXueXiao");
                dr["PmZhuanYe"] = GetNodeValue(node, "StudyZy");
                dr["csxmjlnx"] = GetNodeValue(node, "PMSex");
                dr["PMXueLi"] = GetNodeValue(node, "ZhengNO");
                dr["yanglaobaoxian"] = GetNodeValue(node, "ShowZy");




                dr["myType"] = myType;
                dr["IsNode"] = 0;
                // The key is the person's Guid plus myType, matching the Guid,MyType column list
                // above. A person ticked under type 10 is restored as ticked under 10 only.
                dr["IsChoose"] = ischecks.Contains(dr["Guid"] + "," + dr["MyType"]);

                dt.Rows.Add(dr);

                // Children are matched by exact name: PMZheng, PersonalYeJi and PersonalAward each
                // add one sub-row, and any other child is ignored. Every sub-row carries the
                // person's PMGuid (in PGuid for performance rows) and is written with IsNode=1 and
                // IsChoose=true, so these rows are never restored from old ticks.
                foreach (XmlNode nodea in node.ChildNodes)
                {
                    if (nodea.Name == "PMZheng")
                    {
                        // dr is reused for the certificate sub-row. The person row was already
                        // added to dt, so reassigning the variable leaves it unchanged.
                        dr = dt.NewRow();
                        dr["danweiguid"] = strCurrDWGuid;
                        dr["danweiname"] = strCurrDWName;
                        dr["Guid"] = GetNodeValue(node, "PMGuid");
                        dr["PmZhiChen"] = GetNodeValue(nodea, "ShowZy");
                        dr["PmJZSlevel"] = GetNodeValue(nodea, "ZhengNO");
                        dr["IsNode"] = 1;
                        dr["IsChoose"] = true;
                        dr["myType"] = myType;

                        dt.Rows.Add(dr);
                    }
                    //PersonalYeJi
                    if (nodea.Name == "PersonalYeJi")
                    {
                        // dr now points at a new QyYeJiList row. Both Pname and chengdangongzuo
                        // take JTGangWei.
                        dr = dt1.NewRow();
                        dr["danweiguid"] = strCurrDWGuid;
                        dr["danweiname"] = strCurrDWName;
                        dr["PGuid"] = GetNodeValue(node, "PMGuid");
                        dr["Pname"] = GetNodeValue(nodea, "JTGangWei");
                        dr["XMname"] = GetNodeValue(nodea, "BiaoDuanName");
                        dr["dabaorendizhi"] = GetNodeValue(nodea, "ProjType");
                        dr["kaigongdate"] = GetNodeValue(nodea, "KaiGongDate");
                        dr["jungongdate"] = GetNodeValue(nodea, "JiaoGongDate");
                        dr["chengdangongzuo"] = GetNodeValue(nodea, "JTGangWei");
                        dr["myType"] = myType;
                        dr["IsNode"] = 1;
                        dr["IsChoose"] = true;

                        dt1.Rows.Add(dr);
                    }
                    //PersonalAward
                    if (nodea.Name == "PersonalAward")
                    {
                        // Award sub-rows use their own variable dr1 and go to dt2. MC holds the
                        // award name, not a caption.
                        DataRow dr1 = dt2.NewRow();
                        dr1["danweiguid"] = strCurrDWGuid;
                        dr1["danweiname"] = strCurrDWName;
                        dr1["Guid"] = GetNodeValue(node, "PMGuid");
                        dr1["MC"] = GetNodeValue(nodea, "PersonalAwardName");
                        dr1["ZhengShuName"] = GetNodeValue(nodea, "GetAwardLevel");
                        dr1["HuoJiangDate"] = GetNodeValue(nodea, "AwardDate");
                        dr1["myType"] = myType;
                        dr1["IsNode"] = 1;
                        dr1["IsChoose"] = true;
                        dt2.Rows.Add(dr1);
                    }
                }
            }
            db.InsertBatch("QyPMList", dt);
            db.InsertBatch("QyYeJiList", dt1);
            db.InsertBatch("QyXinYuList", dt2);
        }

        /// <summary>
        /// 取企业工程业绩 -路面
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="strCurrDWGuid"></param>
        /// <param name="strCurrDWName"></param>
        protected void QyYeJiInfoJl_LuMian(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, string MyType, DBOper db)
        {
            // Reads QiYeYeJi, the node shared with the LuJi, lvHua and JiaoTong imports. Those
            // differ only in caption, MyType and which elements fill which columns. A missing node
            // leaves existing rows of this MyType in place.
            XmlNode xNode = xdoc.SelectSingleNode("/DanWeiInfo/QiYeYeJi");
            if (xNode == null)
            {
                return;
            }
            DataTable dt = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ").Table;
            // Ticks are keyed by Guid and MC and read before the delete. MC is the fixed caption,
            // so a project ticked in this category is matched again by its YeJiGuid alone.
            ArrayList ischecks = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0 and myType=" + MyType, db);

            // The delete is scoped to this company and MyType, so the other categories and the
            // personal rows in the same table are kept.
            TBContext.ProjectFileInfo.ExecuteNonQuery("delete * from QyYeJiList where danweiguid = '" + SqlText(strCurrDWGuid) + "' and MyType=" + MyType);
            foreach (XmlNode node in xNode.ChildNodes)
            {
                DataRow dr = dt.NewRow();
                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;
                dr["MC"] = "近年完成的类似项目情况汇总表（路面工程）";
                dr["Type"] ="A5";
                dr["Guid"] = GetNodeValue(node, "YeJiGuid");
                dr["XMname"] = GetNodeValue(node, "BiaoDuanName");
                dr["WordJingYan"] = GetNodeValue(node, "HeTongDuanName");
                // An empty amount is stored as it is. Any other text is parsed as a double in the
                // current culture and written back, so 0012.300 becomes 12.3. Text that does not
                // parse throws FormatException, which aborts the whole import in Do.
                if (string.IsNullOrEmpty(GetNodeValue(node, "BiaoDuanMoney")))
                {
                    dr["ZhongBiaoJia"] = GetNodeValue(node, "BiaoDuanMoney");
                }
                else
                {
                    dr["ZhongBiaoJia"] = Convert.ToString(Convert.ToDouble(GetNodeValue(node, "BiaoDuanMoney").ToString()));
                }
                dr["BiaoDuanAddress"] = GetNodeValue(node, "JianSheXingZhi");
                // The columns act as generic slots. fabaorenmingcheng holds LuJiCheDaoShu and lxdh
                // holds LuMianCheDaoShu. The start date goes into fabaorenlianxiren, kaigongdate
                // holds JiaoGongDate and jungongdate holds SBR_Date.
                dr["fabaorenmingcheng"] = GetNodeValue(node, "LuJiCheDaoShu");
                dr["lxdh"] = GetNodeValue(node, "LuMianCheDaoShu");
                dr["dabaorendizhi"] = GetNodeValue(node, "ProjType");
                dr["fabaorenlianxiren"] = GetNodeValue(node, "KaiGongDate");
                dr["kaigongdate"] = GetNodeValue(node, "JiaoGongDate");
                dr["jungongdate"] = GetNodeValue(node, "SBR_Date");
                dr["chengdangongzuo"] = GetNodeValue(node, "LuJiChangDu");
                dr["gongchengzhiliang"] = GetNodeValue(node, "LuMianLeiXing");
                dr["jishufuzeren"] = GetNodeValue(node, "LuMianChangDu");
                dr["jianligongchengshi"] = GetNodeValue(node, "BiaoMianMianJi");
                dr["MyType"] = MyType;
                dr["IsNode"] = 0;
                dr["IsChoose"] = ischecks.Contains(dr["Guid"] + "," + dr["MC"]);
                dt.Rows.Add(dr);
            }
            // All rows go in as one batch after the loop. An empty node leaves this MyType with no
            // rows.
            db.InsertBatch("QyYeJiList", dt);
        }


        /// <summary>
        /// 取企业工程业绩 -路基
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="strCurrDWGuid"></param>
        /// <param name="strCurrDWName"></param>
        protected void QyYeJiInfoJl_LuJi(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, string MyType, DBOper db)
        {
            // Same source node, steps and column mapping as the LuMian import, except for the
            // caption and no lxdh value. The MyType passed in (23 from Do) keeps its rows apart.
            XmlNode xNode = xdoc.SelectSingleNode("/DanWeiInfo/QiYeYeJi");
            if (xNode == null)
            {
                return;
            }
            DataTable dt = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ").Table;
            
            ArrayList ischecks = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0 and myType=" + MyType,db);

            TBContext.ProjectFileInfo.ExecuteNonQuery("delete * from QyYeJiList where danweiguid = '" + SqlText(strCurrDWGuid) + "' and MyType=" + MyType);
            foreach (XmlNode node in xNode.ChildNodes)
            {
                DataRow dr = dt.NewRow();
                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;
                dr["MC"] = "近年完成的类似项目情况汇总表（路基工程）";
                dr["Type"] = "A5";
                dr["Guid"] = GetNodeValue(node, "YeJiGuid");
                dr["XMname"] = GetNodeValue(node, "BiaoDuanName");
                dr["WordJingYan"] = GetNodeValue(node, "HeTongDuanName");
                if (string.IsNullOrEmpty(GetNodeValue(node, "BiaoDuanMoney")))
                {
                    dr["ZhongBiaoJia"] = GetNodeValue(node, "BiaoDuanMoney");
                }
                else
                {
                    dr["ZhongBiaoJia"] = Convert.ToString(Convert.ToDouble(GetNodeValue(node, "BiaoDuanMoney").ToString()));
                }
                dr["BiaoDuanAddress"] = GetNodeValue(node, "JianSheXingZhi");
                dr["fabaorenmingcheng"] = GetNodeValue(node, "LuJiCheDaoShu");
                dr["dabaorendizhi"] = GetNodeValue(node, "ProjType");
                dr["fabaorenlianxiren"] = GetNodeValue(node, "KaiGongDate");
                dr["kaigongdate"] = GetNodeValue(node, "JiaoGongDate");
                dr["jungongdate"] = GetNodeValue(node, "SBR_Date");
                dr["chengdangongzuo"] = GetNodeValue(node, "LuJiChangDu");
                dr["gongchengzhiliang"] = GetNodeValue(node, "LuMianLeiXing");
                dr["jishufuzeren"] = GetNodeValue(node, "LuMianChangDu");
                dr["jianligongchengshi"] = GetNodeValue(node, "BiaoMianMianJi");
                dr["MyType"] = MyType;
                dr["IsNode"] = 0;
                dr["IsChoose"] = ischecks.Contains(dr["Guid"] + "," + dr["MC"]);
                dt.Rows.Add(dr);
            }
            db.InsertBatch("QyYeJiList", dt);
        }
        /// <summary>
        /// 取企业工程业绩 - 隧道
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="strCurrDWGuid"></param>
        /// <param name="strCurrDWName"></param>
        protected void QyYeJiInfoJl_SuiDao(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, string MyType, DBOper db)
        {
            // Reads its own QiYeYeJi_SuiDao node. Past the shared date and type columns, the
            // generic slots from chengdangongzuo to ZMR take the SuiDao elements in the order
            // written, ending with jiafenchangSDshu.
            XmlNode xNode = xdoc.SelectSingleNode("/DanWeiInfo/QiYeYeJi_SuiDao");
            if (xNode == null)
            {
                return;
            }
            DataTable dt = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ").Table;
            ArrayList ischecks = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0 and myType=" + MyType, db);
            TBContext.ProjectFileInfo.ExecuteNonQuery("delete * from QyYeJiList where danweiguid = '" + SqlText(strCurrDWGuid) + "' and MyType=" + MyType);
            foreach (XmlNode node in xNode.ChildNodes)
            {
                DataRow dr = dt.NewRow();
                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;
                dr["MC"] = "近年完成的类似项目情况汇总表（隧道工程）";
                dr["Type"] = "A5";
                dr["Guid"] = GetNodeValue(node, "YeJiGuid");
                dr["XMname"] = GetNodeValue(node, "BiaoDuanName");
                dr["WordJingYan"] = GetNodeValue(node, "HeTongDuanName");
                if (string.IsNullOrEmpty(GetNodeValue(node, "BiaoDuanMoney")))
                {
                    dr["ZhongBiaoJia"] = GetNodeValue(node, "BiaoDuanMoney");
                }
                else
                {
                    dr["ZhongBiaoJia"] = Convert.ToString(Convert.ToDouble(GetNodeValue(node, "BiaoDuanMoney").ToString()));
                }
                dr["BiaoDuanAddress"] = GetNodeValue(node, "JianSheXingZhi");
                dr["fabaorenmingcheng"] = GetNodeValue(node, "LuJiCheDaoShu");
                dr["dabaorendizhi"] = GetNodeValue(node, "ProjType");
                dr["fabaorenlianxiren"] = GetNodeValue(node, "KaiGongDate");
                dr["kaigongdate"] = GetNodeValue(node, "JiaoGongDate");
                dr["jungongdate"] = GetNodeValue(node, "SBR_Date");
                dr["chengdangongzuo"] = GetNodeValue(node, "ZongChang");
                dr["gongchengzhiliang"] = GetNodeValue(node, "TeChangSD");
                dr["jishufuzeren"] = GetNodeValue(node, "TeChangSDZongShu");
                dr["jianligongchengshi"] = GetNodeValue(node, "ChangSD");
                dr["gongchenghuojiangqingkuang"] = GetNodeValue(node, "ChangSDZongShu");
                dr["ZBRMC"] = GetNodeValue(node, "ZhongDuanSD");
                dr["ZBRDZ"] = GetNodeValue(node, "ZhongDuanSDZongShu");
                dr["ZMR"] = GetNodeValue(node, "jiafenchangSDshu");
                dr["MyType"] = MyType;
                dr["IsNode"] = 0;
                dr["IsChoose"] = ischecks.Contains(dr["Guid"] + "," + dr["MC"]);
                dt.Rows.Add(dr);
            }
            db.InsertBatch("QyYeJiList", dt);
        }

        /// <summary>
        /// 取企业工程业绩 -桥梁
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="strCurrDWGuid"></param>
        /// <param name="strCurrDWName"></param>
        protected void QyYeJiInfoJl_QiaoLiang(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, string MyType, DBOper db)
        {
            // Reads its own QiYeYeJi_QiaoLiang node and fills the most generic slots of any
            // category. It also uses GongChengXingZhi and LXDH for the two jiafen counts.
            XmlNode xNode = xdoc.SelectSingleNode("/DanWeiInfo/QiYeYeJi_QiaoLiang");
            if (xNode == null)
            {
                return;
            }
            DataTable dt = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ").Table;
            ArrayList ischecks = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0 and myType=" + MyType, db);
            TBContext.ProjectFileInfo.ExecuteNonQuery("delete * from QyYeJiList where danweiguid = '" + SqlText(strCurrDWGuid) + "' and MyType=" + MyType);
            foreach (XmlNode node in xNode.ChildNodes)
            {
                DataRow dr = dt.NewRow();
                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;
                dr["MC"] = "近年完成的类似项目情况汇总表（桥梁工程）";
                dr["Type"] = "A5";
                dr["Guid"] = GetNodeValue(node, "YeJiGuid");
                dr["XMname"] = GetNodeValue(node, "BiaoDuanName");
                dr["WordJingYan"] = GetNodeValue(node, "HeTongDuanName");
                if (string.IsNullOrEmpty(GetNodeValue(node, "BiaoDuanMoney")))
                {
                    dr["ZhongBiaoJia"] = GetNodeValue(node, "BiaoDuanMoney");
                }
                else
                {
                    dr["ZhongBiaoJia"] = Convert.ToString(Convert.ToDouble(GetNodeValue(node, "BiaoDuanMoney").ToString()));
                }
                dr["BiaoDuanAddress"] = GetNodeValue(node, "JianSheXingZhi");
                dr["fabaorenmingcheng"] = GetNodeValue(node, "LuJiCheDaoShu");
                dr["dabaorendizhi"] = GetNodeValue(node, "ProjType");
                dr["fabaorenlianxiren"] = GetNodeValue(node, "KaiGongDate");
                dr["kaigongdate"] = GetNodeValue(node, "JiaoGongDate");
                dr["jungongdate"] = GetNodeValue(node, "SBR_Date");
                dr["chengdangongzuo"] = GetNodeValue(node, "ZongChang");
                dr["gongchengzhiliang"] = GetNodeValue(node, "TeDaQiao");
                dr["jishufuzeren"] = GetNodeValue(node, "TeDaQiaoZongShu");
                dr["jianligongchengshi"] = GetNodeValue(node, "DaQiao");
                dr["gongchenghuojiangqingkuang"] = GetNodeValue(node, "DaQiaoZongShu");
                dr["ZBRMC"] = GetNodeValue(node, "TieLuQiao");
                dr["ZBRDZ"] = GetNodeValue(node, "TieLuQiaoZongShu");
                dr["GongChengXingZhi"] = GetNodeValue(node, "jiafenDaQiaoshu");
                // DataRow looks up a column by name case-insensitively when no exact match exists.
                // LXDH therefore lands in the same column that LuMian fills as lxdh.
                dr["LXDH"] = GetNodeValue(node, "jiafenZhukuaQiaoshu");
                dr["MyType"] = MyType;
                dr["IsNode"] = 0;
                dr["IsChoose"] = ischecks.Contains(dr["Guid"] + "," + dr["MC"]);
                dt.Rows.Add(dr);
            }
            db.InsertBatch("QyYeJiList", dt);
        }

        /// <summary>
        /// 取企业工程业绩 -绿化
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="strCurrDWGuid"></param>
        /// <param name="strCurrDWName"></param>
        protected void QyYeJiInfoJl_lvHua(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, string MyType, DBOper db)
        {
            // Shares the QiYeYeJi node. Only the columns up to chengdangongzuo are filled, with
            // LHCheDaoShu and LHZhuXianChang in the generic slots.
            XmlNode xNode = xdoc.SelectSingleNode("/DanWeiInfo/QiYeYeJi");
            if (xNode == null)
            {
                return;
            }
            DataTable dt = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ").Table;
            ArrayList ischecks = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0 and myType=" + MyType, db);
            TBContext.ProjectFileInfo.ExecuteNonQuery("delete * from QyYeJiList where danweiguid = '" + SqlText(strCurrDWGuid) + "' and MyType=" + MyType);
            foreach (XmlNode node in xNode.ChildNodes)
            {
                DataRow dr = dt.NewRow();
                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;
                dr["MC"] = "近年完成的类似项目情况汇总表（绿化工程）";
                dr["Type"] = "A5";
                dr["Guid"] = GetNodeValue(node, "YeJiGuid");
                dr["XMname"] = GetNodeValue(node, "BiaoDuanName");
                dr["WordJingYan"] = GetNodeValue(node, "HeTongDuanName");
                if (string.IsNullOrEmpty(GetNodeValue(node, "BiaoDuanMoney")))
                {
                    dr["ZhongBiaoJia"] = GetNodeValue(node, "BiaoDuanMoney");
                }
                else
                {
                    dr["ZhongBiaoJia"] = Convert.ToString(Convert.ToDouble(GetNodeValue(node, "BiaoDuanMoney").ToString()));
                }
                dr["BiaoDuanAddress"] = GetNodeValue(node, "JianSheXingZhi");
                dr["fabaorenmingcheng"] = GetNodeValue(node, "LHCheDaoShu");
                dr["dabaorendizhi"] = GetNodeValue(node, "ProjType");
                dr["fabaorenlianxiren"] = GetNodeValue(node, "KaiGongDate");
                dr["kaigongdate"] = GetNodeValue(node, "JiaoGongDate");
                dr["jungongdate"] = GetNodeValue(node, "SBR_Date");
                dr["chengdangongzuo"] = GetNodeValue(node, "LHZhuXianChang");
                dr["MyType"] = MyType;
                dr["IsNode"] = 0;
                dr["IsChoose"] = ischecks.Contains(dr["Guid"] + "," + dr["MC"]);
                dt.Rows.Add(dr);
            }
            db.InsertBatch("QyYeJiList", dt);
        }


        /// <summary>
        ///  取企业工程业绩 - 交通安全
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="strCurrDWGuid"></param>
        /// <param name="strCurrDWName"></param>
        protected void QyYeJiInfoJl_JiaoTong(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, string MyType, DBOper db)
        {
            // Shares the QiYeYeJi node and stores JTAQCheDaoShu, JTAQGongChengNeiRong and
            // JTAQZhuXianChang in the generic slots.
            XmlNode xNode = xdoc.SelectSingleNode("/DanWeiInfo/QiYeYeJi");
            if (xNode == null)
            {
                return;
            }
            DataTable dt = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ").Table;
            ArrayList ischecks = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0 and myType=" + MyType, db);
            TBContext.ProjectFileInfo.ExecuteNonQuery("delete * from QyYeJiList where danweiguid = '" + SqlText(strCurrDWGuid) + "' and MyType=" + MyType);
            foreach (XmlNode node in xNode.ChildNodes)
            {
                DataRow dr = dt.NewRow();
                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;
                dr["MC"] = "近年完成的类似项目情况汇总表（交通工程）";
                dr["Type"] = "A5";
                dr["Guid"] = GetNodeValue(node, "YeJiGuid");
                dr["XMname"] = GetNodeValue(node, "BiaoDuanName");
                dr["WordJingYan"] = GetNodeValue(node, "HeTongDuanName");
                if (string.IsNullOrEmpty(GetNodeValue(node, "BiaoDuanMoney")))
                {
                    dr["ZhongBiaoJia"] = GetNodeValue(node, "BiaoDuanMoney");
                }
                else
                {
                    dr["ZhongBiaoJia"] = Convert.ToString(Convert.ToDouble(GetNodeValue(node, "BiaoDuanMoney").ToString()));
                }
                dr["BiaoDuanAddress"] = GetNodeValue(node, "JianSheXingZhi");
                dr["fabaorenmingcheng"] = GetNodeValue(node, "JTAQCheDaoShu");
                dr["dabaorendizhi"] = GetNodeValue(node, "ProjType");
                dr["fabaorenlianxiren"] = GetNodeValue(node, "KaiGongDate");
                dr["kaigongdate"] = GetNodeValue(node, "JiaoGongDate");
                dr["jungongdate"] = GetNodeValue(node, "SBR_Date");
                dr["chengdangongzuo"] = GetNodeValue(node, "JTAQGongChengNeiRong");
                dr["gongchengzhiliang"] = GetNodeValue(node, "JTAQZhuXianChang");
                dr["MyType"] = MyType;
                dr["IsNode"] = 0;
                dr["IsChoose"] = ischecks.Contains(dr["Guid"] + "," + dr["MC"]);
                dt.Rows.Add(dr);
            }
            db.InsertBatch("QyYeJiList", dt);
        }


        /// <summary>
        /// 取企业工程业绩 -房建
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="strCurrDWGuid"></param>
        /// <param name="strCurrDWName"></param>
        protected void QyYeJiInfoJl_FangJian(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, string MyType, DBOper db)
        {
            // Reads its own QiYeYeJi_FangJian node. Unlike the other categories, one project can
            // produce several rows, one for each FangJianDanTiItem child.
            XmlNode xNode = xdoc.SelectSingleNode("/DanWeiInfo/QiYeYeJi_FangJian");
            if (xNode == null)
            {
                return;
            }
            DataTable dt = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ").Table;
            ArrayList ischecks = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0 and myType=" + MyType, db);
            TBContext.ProjectFileInfo.ExecuteNonQuery("delete * from QyYeJiList where danweiguid = '" + SqlText(strCurrDWGuid) + "' and MyType=" + MyType);
            foreach (XmlNode node in xNode.ChildNodes)
            {
                DataRow dr = dt.NewRow();
                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;
                dr["MC"] = "近年完成的类似项目情况汇总表（房建工程）";
                dr["Type"] = "A5";
                dr["Guid"] = GetNodeValue(node, "YeJiGuid");
                dr["XMname"] = GetNodeValue(node, "BiaoDuanName");
                dr["WordJingYan"] = GetNodeValue(node, "HeTongDuanName");
                if (string.IsNullOrEmpty(GetNodeValue(node, "BiaoDuanMoney")))
                {
                    dr["ZhongBiaoJia"] = GetNodeValue(node, "BiaoDuanMoney");
                }
                else
                {
                    dr["ZhongBiaoJia"] = Convert.ToString(Convert.ToDouble(GetNodeValue(node, "BiaoDuanMoney").ToString()));
                }
                // Here kaigongdate and jungongdate hold KaiGongDate and JiaoGongDate directly,
                // unlike the shared-node categories.
                dr["kaigongdate"] = GetNodeValue(node, "KaiGongDate");
                dr["jungongdate"] = GetNodeValue(node, "JiaoGongDate");
                dr["BiaoDuanAddress"] = GetNodeValue(node, "JianSheXingZhi");
                dr["dabaorendizhi"] = GetNodeValue(node, "ProjType");
                dr["fabaorenmingcheng"] = GetNodeValue(node, "FangJianZongMianJi");
                dr["fabaorenlianxiren"] = GetNodeValue(node, "DanTuJianZhuZongShu");
                dr["MyType"] = MyType;
                dr["IsNode"] = 0;
                dr["IsChoose"] = ischecks.Contains(dr["Guid"] + "," + dr["MC"]);


                // SelectNodes with a bare name finds only direct FangJianDanTiItem children. With
                // items, one row per item is added and dr itself is dropped; with none, dr alone
                // is added. A project with three items gives three rows sharing one Guid and MC.
                XmlNodeList xNodes = node.SelectNodes("FangJianDanTiItem");
                if (xNodes.Count != 0)
                {
                    for (int i = 0; i < xNodes.Count; i++)
                    {
                        DataRow row = dt.NewRow();
                        row["danweiguid"] = strCurrDWGuid;
                        row["danweiname"] = strCurrDWName;
                        row["MC"] = "近年完成的类似项目情况汇总表（房建工程）";
                        row["Type"] = "A5";
                        row["Guid"] = GetNodeValue(node, "YeJiGuid");
                        row["XMname"] = GetNodeValue(node, "BiaoDuanName");
                        row["WordJingYan"] = GetNodeValue(node, "HeTongDuanName");
                        if (string.IsNullOrEmpty(GetNodeValue(node, "BiaoDuanMoney")))
                        {
                            row["ZhongBiaoJia"] = GetNodeValue(node, "BiaoDuanMoney");
                        }
                        else
                        {
                            row["ZhongBiaoJia"] = Convert.ToString(Convert.ToDouble(GetNodeValue(node, "BiaoDuanMoney").ToString()));
                        }
                        row["kaigongdate"] = GetNodeValue(node, "KaiGongDate");
                        row["jungongdate"] = GetNodeValue(node, "JiaoGongDate");
                        row["BiaoDuanAddress"] = GetNodeValue(node, "JianSheXingZhi");
                        row["dabaorendizhi"] = GetNodeValue(node, "ProjType");
                        row["fabaorenmingcheng"] = GetNodeValue(node, "FangJianZongMianJi");
                        row["fabaorenlianxiren"] = GetNodeValue(node, "DanTuJianZhuZongShu");

                        // Each item row repeats the project's fields and adds the item's name,
                        // type, structure, area, height and storey count in the later slots.
                        row["chengdangongzuo"] = GetNodeValue(xNodes[i], "DanTiName");
                        row["gongchengzhiliang"] = GetNodeValue(xNodes[i], "LeiXing");
                        row["jiansheguimo"] = GetNodeValue(xNodes[i], "JieGouLeiXing");
                        row["XMMiaoShu"] = GetNodeValue(xNodes[i], "JianZhuMianJi");
                        row["JianLiFanWei"] = GetNodeValue(xNodes[i], "JianZhuGaoDu");
                        row["JianLiRenYuanShuLiang"] = GetNodeValue(xNodes[i], "CengShu");
                        row["MyType"] = MyType;
                        row["IsNode"] = 0;
                        // Item rows reuse the parent's key, so a previously ticked project comes
                        // back with all of its items ticked together.
                        row["IsChoose"] = ischecks.Contains(dr["Guid"] + "," + dr["MC"]);
                        dt.Rows.Add(row);
                    }
                }
                else
                {
                    dt.Rows.Add(dr);
                }
                

            }
            db.InsertBatch("QyYeJiList", dt);
        }

        /// <summary>
        /// 取企业工程业绩 - 机电
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="strCurrDWGuid"></param>
        /// <param name="strCurrDWName"></param>
        protected void QyYeJiInfoJl_JiDian(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, string MyType, DBOper db)
        {
            // Reads its own QiYeYeJi_JiDian node. kaigongdate takes KaiGongDate and jungongdate
            // takes SBR_Date. JianLiFanWei holds JiDianCheDaoShu, and six JiDian elements fill the
            // slots from chengdangongzuo on.
            XmlNode xNode = xdoc.SelectSingleNode("/DanWeiInfo/QiYeYeJi_JiDian");
            if (xNode == null)
            {
                return;
            }
            DataTable dt = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ").Table;
            ArrayList ischecks = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid = '" + SqlText(strCurrDWGuid) + "' and IsNode=0 and myType=" + MyType, db);
            TBContext.ProjectFileInfo.ExecuteNonQuery("delete * from QyYeJiList where danweiguid = '" + SqlText(strCurrDWGuid) + "' and MyType=" + MyType);
            foreach (XmlNode node in xNode.ChildNodes)
            {
                DataRow dr = dt.NewRow();
                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;
                dr["MC"] = "近年完成的类似项目情况汇总表（机电工程）";
                dr["Type"] = "A5";
                dr["Guid"] = GetNodeValue(node, "YeJiGuid");
                dr["XMname"] = GetNodeValue(node, "BiaoDuanName");
                dr["WordJingYan"] = GetNodeValue(node, "HeTongDuanName");
                if (string.IsNullOrEmpty(GetNodeValue(node, "BiaoDuanMoney")))
                {
                    dr["ZhongBiaoJia"] = GetNodeValue(node, "BiaoDuanMoney");
                }
                else
                {
                    dr["ZhongBiaoJia"] = Convert.ToString(Convert.ToDouble(GetNodeValue(node, "BiaoDuanMoney").ToString()));
                }
                dr["kaigongdate"] = GetNodeValue(node, "KaiGongDate");
                dr["jungongdate"] = GetNodeValue(node, "SBR_Date");
                dr["BiaoDuanAddress"] = GetNodeValue(node, "JianSheXingZhi");
                dr["dabaorendizhi"] = GetNodeValue(node, "ProjType");
                dr["JianLiFanWei"] = GetNodeValue(node, "JiDianCheDaoShu");
                dr["fabaorenmingcheng"] = GetNodeValue(node, "JiDianGongChengNeiRong");


                dr["chengdangongzuo"] = GetNodeValue(node, "JianKong");
                dr["gongchengzhiliang"] = GetNodeValue(node, "TongXin");
                dr["jishufuzeren"] = GetNodeValue(node, "ShouFei");
                dr["jianligongchengshi"] = GetNodeValue(node, "SuiDao");
                dr["gongchenghuojiangqingkuang"] = GetNodeValue(node, "ZongHe");
                dr["JianLiRenYuanShuLiang"] = GetNodeValue(node, "TongXinGuanDao");

                dr["MyType"] = MyType;
                dr["IsNode"] = 0;
                dr["IsChoose"] = ischecks.Contains(dr["Guid"] + "," + dr["MC"]);



                dt.Rows.Add(dr);
            }
            db.InsertBatch("QyYeJiList", dt);
        }
        

        /// <summary>
        /// 取企业财务状况
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="strCurrDWGuid"></param>
        /// <param name="strCurrDWName"></param>
        protected void QyCaiWuInfoJl(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DBOper db)
        {
            // Reads JTUnitCaiWu, one child per year. The delete removes all of the company's
            // QyCaiWuList rows, unlike the MyType-scoped deletes elsewhere.
            XmlNode xNode = xdoc.SelectSingleNode("/DanWeiInfo/JTUnitCaiWu");
            if (xNode == null)
            {
                return;
            }
            // The key order is danweiname then Guid, matching the key rebuilt for IsChoose below.
            // The company name is part of the key, so a renamed company gets no restored ticks.
            ArrayList ischecks = GetIsChooseGuidlst("QyCaiWuList", "danweiname,Guid", "danweiguid = '" + SqlText(strCurrDWGuid) + "'",db);
            db.ExecuteNonQuery("delete * from QyCaiWuList where danweiguid = '" + SqlText(strCurrDWGuid) + "'");
            DataTable dt = db.ExecuteDataView("select * from QyCaiWuList where 1<>1 ").Table;
            foreach (XmlNode node in xNode.ChildNodes)
            {
                DataRow dr = dt.NewRow();
                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;
                dr["MC"] = "近年财务状况表";
                dr["Type"] = "A6";
                dr["Guid"] = GetNodeValue(node, "CaiWuGuid");
                dr["Year"] = GetNodeValue(node, "NianDu");
                dr["ZCZiJin"] = GetNodeValue(node, "ZCZiJin");
                dr["F11"] = GetNodeValue(node, "F11");
                dr["F1"] = GetNodeValue(node, "F1");
                dr["GDZiChan"] = GetNodeValue(node, "GDZiChan");
                dr["LDZiChan"] = GetNodeValue(node, "LDZiChan");
                dr["LDFuZhai"] = GetNodeValue(node, "LDFuZhai");
                dr["FZHeJi"] = GetNodeValue(node, "FZHeJi");
                dr["YYShouRu"] = GetNodeValue(node, "YYShouRu");
                dr["JLiLun"] = GetNodeValue(node, "JLiLun");
                dr["XJLLJingE"] = GetNodeValue(node, "XJLLJingE");
                dr["JZCShouYiLv"] = GetNodeValue(node, "JZCShouYiLv");
                dr["ZZCBaoChou"] = GetNodeValue(node, "ZZCBaoChou");
                dr["ZYYWLiLunLv"] = GetNodeValue(node, "ZYYWLiLunLv");
                dr["F23"] = GetNodeValue(node, "F23");
                dr["LDBiLv"] = GetNodeValue(node, "LDBiLv");
                dr["SDBiLv"] = GetNodeValue(node, "SDBiLv");
                dr["IsNode"] = 0;

                dr["IsChoose"] = ischecks.Contains(dr["danweiname"] + "," + dr["Guid"]);
                dt.Rows.Add(dr);
            }
            db.InsertBatch("QyCaiWuList", dt);
        }

        /// <summary>
        /// 取企业信用
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="strCurrDWGuid"></param>
        /// <param name="strCurrDWName"></param>
        protected void QyXinYuInfoJl(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DBOper db)
        {
            // Company awards are written as Type A7 under MyType 2. The delete is limited to
            // MyType 2, so the personal award rows written by QyPMListInfoJl under 10 to 13
            // remain.
            XmlNode xNode = xdoc.SelectSingleNode("/DanWeiInfo/QiYeAward");
            if (xNode == null)
            {
                return;
            }
            // The tick lookup is not limited to MyType 2, so keys from personal award rows are
            // read as well. Matching uses danweiname then Guid.
            ArrayList ischecks = GetIsChooseGuidlst("QyXinYuList", "danweiname,Guid", "danweiguid = '" + SqlText(strCurrDWGuid) + "'", db);
            db.ExecuteNonQuery("delete * from QyXinYuList where danweiguid = '" + SqlText(strCurrDWGuid) + "' and MyType=2");
            DataTable dt = db.ExecuteDataView("select * from QyXinYuList where 1<>1 and MyType=2").Table;
            foreach (XmlNode node in xNode.ChildNodes)
            {
                DataRow dr = dt.NewRow();
                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;
                dr["MC"] = "近年申请人获奖情况汇总表";
                dr["Type"] = "A7";
                dr["Guid"] = GetNodeValue(node, "AwardGuid");
                dr["HuoJiangDate"] = GetNodeValue(node, "AwardDate");
                dr["AwardProject"] = GetNodeValue(node, "AwardProject");
                dr["yxq"] = GetNodeValue(node, "SHR_Date");

                // The stored MC is the AwardNameNew text, which replaces the caption assigned
                // above.
                dr["MC"] = GetNodeValue(node, "AwardNameNew");
                dr["ZhengShuName"] = GetNodeValue(node, "GetAwardLevel");
                dr["HuoJiangLeiBie"] = GetNodeValue(node, "GetAwardType");
                dr["MyType"] = "2";
                dr["iszhengshu"] = 0;
                dr["IsNode"] = 0;
                dr["IsChoose"] = ischecks.Contains(dr["danweiname"] + "," + dr["Guid"]);
                dt.Rows.Add(dr);
            }
            db.InsertBatch("QyXinYuList", dt);
        }
    }
}
