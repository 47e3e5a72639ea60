/*
 * Rebuilds two per-company tables, QyXMManageList and QyZaiJianXMList, from an XML document under
 * /ZhengType/Main, keeping the IsChoose flags that were already stored. Both table-filling methods
 * follow the same order: read the existing selection keys (and, in most branches, the chosen
 * top-level rows), delete the company's old rows, build new rows in an empty-schema DataTable,
 * then write them with one InsertBatch. Each XML item becomes a row with IsNode 0, each
 * DetailZheng child a row with IsNode 1, and each child of that a row with IsNode 2, and the three
 * levels are tied together by a shared Guid. TBContext.DQInfo picks the branch and how XML fields
 * map to columns. Two helpers only read context or XML: one decides from region and template code
 * whether the new format applies, the other maps a DetailZheng Type prefix to a code.
 */
using Alvorio.Data;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.QYHuiYuanInfo;
using TorveRex.Pro.IBize;
using LorroLin;
using System;
using System.Collections;
using System.Data;
using System.Xml;

namespace TorveRex.UI.IxriRen
{
    /// <summary>
    /// 插件:获取企业会员信息
    /// </summary>
    [TBUIAttribute("M_GetHYInfo", true)]
    public partial class GetHuiYuanInfo : LorroLin.GetHuiYuanInfo
    {

        #region 【业绩人员】
        /// <summary>
        /// Overrides the base fill for the A3 section. When myType is non-empty it narrows which
        /// old rows are deleted and is written into the myType column of every new row. The
        /// RaldaRio branch reassigns it while looping.
        /// </summary>
        protected override void QyRyListInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db, string myType = "")
        {
            // DQInfo is matched exactly and case-sensitively; any value other than the two named
            // ones falls through to the last branch.
            if (TBContext.DQInfo == "DQSuQianX")
            {
                XmlNode ryType = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A3']");
                // With no A3 section the method returns before anything is deleted, so the stored
                // rows stay as they were.
                if (ryType == null) return;

                // lstNow is read before the delete below, so it still holds the keys of the old
                // rows. It only covers rows whose danweiguid equals strCurrDWGuid exactly, not the
                // part before the ★ separator.
                ArrayList lstNow = GetIsChooseGuidlst("QyXMManageList", "Guid,MC", "danweiguid=@danweiguid",
                    new Share.ArrayListParam<string>(strCurrDWGuid), db);
                // The 1<>1 filter returns no rows but still carries the table's column schema.
                // dt.NewRow() therefore yields rows with every QyXMManageList column, and
                // InsertBatch can write dt as it is.
                DataView ds = db.ExecuteDataView("select * from QyXMManageList where 1<>1 ");
                DataTable dt = ds.Table;

                //获取已选中的人员数据集
                DataView dvQyXMManageList = db.ExecuteDataView("select * from QyXMManageList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0"
                    , new Share.ArrayListParam<string, string>(strCurrDWGuid, strCurrDWGuid.Split('★')[0]));

                // The chosen rows were read above before this delete removes them. With an empty
                // myType every row of the company is deleted; otherwise only rows with that MyType
                // go, and other kinds survive. Split('★')[0] keeps the text before the first ★, so
                // "g1★2" gives "g1". With no ★, both parameters are the same string.
                if (string.IsNullOrEmpty(myType))
                {
                    db.ExecuteNonQuery("delete from QyXMManageList where danweiguid=@danweiguid or danweiguid=@danweiguid0"
                       , new Share.ArrayListParam<string, string>(strCurrDWGuid, strCurrDWGuid.Split('★')[0]));
                }
                else
                {
                    db.ExecuteNonQuery("delete from QyXMManageList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and MyType=@MyType"
                      , new Share.ArrayListParam<string, string, string>(strCurrDWGuid, strCurrDWGuid.Split('★')[0], myType));
                }

                // One IsNode 0 row is built per child of the A3 node. mc and Type come from the A3
                // node itself, so every such row has Type "A3".
                foreach (XmlNode xdRY in ryType.ChildNodes)
                {
                    DataRow dr = dt.NewRow();
                    dr["danweiguid"] = strCurrDWGuid;
                    dr["danweiname"] = strCurrDWName;
                    dr["mc"] = ryType.Attributes["mc"].Value;
                    dr["Type"] = ryType.Attributes["Type"].Value;
                    // In this branch the row Guid is the item's ZhengGuid, while XMGLPMGuid goes
                    // into RyName. The IsNode 1 and 2 rows below use the same ZhengGuid, so they
                    // stay tied to this row.
                    dr["Guid"] = GetNodeValue(xdRY, "ZhengGuid");
                    dr["RyName"] = GetNodeValue(xdRY, "XMGLPMGuid");
                    dr["Name"] = GetNodeValue(xdRY, "XMGLPMName");
                    dr["ZhiChen"] = GetNodeValue(xdRY, "ZhiCheng");
                    dr["ZhiWu"] = GetNodeValue(xdRY, "ZhiWu");
                    dr["shdate"] = GetNodeValue(xdRY, "shdate");
                    dr["Sex"] = GetNodeValue(xdRY, "PMSex");
                    dr["SFZH"] = GetNodeValue(xdRY, "PMIDCardNo");
                    dr["zhuangye"] = GetNodeValue(xdRY, "StudyZy");
                    dr["CongYeNianXian"] = GetNodeValue(xdRY, "WorkYear");
                    dr["ZhengHao"] = GetNodeValue(xdRY, "PMJianLiZiGeNum");
                    dr["ZhengShuMingCheng"] = GetNodeValue(xdRY, "ZhengName");
                    dr["IsNode"] = 0;
                    // dr["MC"] reads the mc column because DataRow column lookup ignores case when
                    // the name is unambiguous. The key is Guid and mc joined by a comma, in the
                    // same order as the "Guid,MC" columns requested for lstNow; for Guid z1 and mc
                    // X it is "z1,X".
                    dr["IsChoose"] = lstNow.Contains(dr["Guid"]?.ToString() + "," + dr["MC"]?.ToString());
                    if (!string.IsNullOrEmpty(myType))
                    {
                        dr["myType"] = myType;
                    }
                    // Only rows whose key was found in lstNow get GetDBValue. It receives the
                    // chosen rows read before the delete, the Guid key column and the new row.
                    if (lstNow.Contains(dr["Guid"]?.ToString() + "," + dr["MC"]?.ToString()))
                    {
                        GetDBValue(dvQyXMManageList, "Guid", dr);
                    }
                    dt.Rows.Add(dr);

                    foreach (XmlNode xdOldFiles in xdRY.ChildNodes)
                    {
                        if (xdOldFiles.Name == "DetailZheng")
                        {
                            // IsNode 1 rows take mc and Type from the DetailZheng element rather
                            // than from A3, and are always marked chosen. The lstNow lookup
                            // therefore only decides IsChoose for IsNode 0 rows.
                            DataRow drZheng = dt.NewRow();
                            drZheng["danweiguid"] = strCurrDWGuid;
                            drZheng["danweiname"] = strCurrDWName;
                            drZheng["Guid"] = GetNodeValue(xdRY, "ZhengGuid");
                            drZheng["mc"] = xdOldFiles.Attributes["mc"].Value;
                            drZheng["Type"] = xdOldFiles.Attributes["Type"].Value; ;
                            drZheng["IsNode"] = 1;
                            drZheng["IsChoose"] = true;
                            if (!string.IsNullOrEmpty(myType))
                            {
                                drZheng["myType"] = myType;
                            }
                            dt.Rows.Add(drZheng);

                            foreach (XmlNode xdIdData in xdOldFiles.ChildNodes)
                            {
                                // One IsNode 2 row is built per child of DetailZheng. FileID and
                                // FileGuid must exist as attributes: .Value on a missing attribute
                                // throws and ends the method before InsertBatch, after the delete
                                // has already run.
                                DataRow drFiles = dt.NewRow();
                                drFiles["danweiguid"] = strCurrDWGuid;
                                drFiles["danweiname"] = strCurrDWName;
                                drFiles["Guid"] = GetNodeValue(xdRY, "ZhengGuid");
                                drFiles["Type"] = xdOldFiles.Attributes["Type"].Value;
                                drFiles["mc"] = xdOldFiles.Attributes["mc"].Value;
                                drFiles["FileId"] = xdIdData.Attributes["FileID"].Value;
                                drFiles["FileGuid"] = xdIdData.Attributes["FileGuid"].Value;
                                drFiles["IsNode"] = 2;
                                drFiles["IsChoose"] = true;
                                if (!string.IsNullOrEmpty(myType))
                                {
                                    drFiles["myType"] = myType;
                                }
                                dt.Rows.Add(drFiles);
                            }
                        }
                    }

                }
                // All rows of this branch go in a single InsertBatch at the end, so nothing new is
                // written unless the whole XML walk finished.
                db.InsertBatch("QyXMManageList", dt);
            }
            else if (TBContext.DQInfo == "RaldaRio")
            {
                // This branch takes no snapshot of chosen rows, so nothing is copied back from old
                // rows. Only the IsChoose flag carries over through lstNow.
                XmlNode ryType = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A3']");
                if (ryType == null) return;

                // The key is still Guid,MC, but here the Guid column holds XMGLPMGuid.
                ArrayList lstNow = GetIsChooseGuidlst("QyXMManageList", "Guid,MC", "danweiguid = @danweiguid",
                    new Share.ArrayListParam<string>(strCurrDWGuid), db);
                DataView ds = db.ExecuteDataView("select * from QyXMManageList where 1<>1 ");
                DataTable dt = ds.Table;

                if (string.IsNullOrEmpty(myType))
                {
                    db.ExecuteNonQuery("delete from QyXMManageList where danweiguid=@danweiguid or danweiguid=@danweiguid0"
                       , new Share.ArrayListParam<string, string>(strCurrDWGuid, strCurrDWGuid.Split('★')[0]));
                }
                else
                {
                    db.ExecuteNonQuery("delete from QyXMManageList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and MyType=@MyType"
                      , new Share.ArrayListParam<string, string, string>(strCurrDWGuid, strCurrDWGuid.Split('★')[0], myType));
                }

                foreach (XmlNode xdRY in ryType.ChildNodes)
                {
                    // The item's DataType text selects one of three column mappings for the
                    // top-level row. The comparison is an exact match on the literal value in the
                    // XML.
                    if (GetNodeValue(xdRY, "DataType") == "项目管理机构")
                    {
                        DataRow dr = dt.NewRow();
                        dr["danweiguid"] = strCurrDWGuid;
                        dr["danweiname"] = strCurrDWName;
                        dr["mc"] = ryType.Attributes["mc"].Value;
                        dr["Type"] = ryType.Attributes["Type"].Value;
                        dr["Guid"] = GetNodeValue(xdRY, "XMGLPMGuid");
                        dr["Name"] = GetNodeValue(xdRY, "Name");
                        dr["ZhiWu"] = GetNodeValue(xdRY, "ZhiWu");
                        dr["ZhiChen"] = GetNodeValue(xdRY, "ZhiCheng");
                        dr["ZhengShuMingCheng"] = GetNodeValue(xdRY, "ZhengName");
                        dr["JiBie"] = GetNodeValue(xdRY, "ZhengJiBie");
                        dr["ZhengHao"] = GetNodeValue(xdRY, "ZhengNo");
                        dr["zhuangye"] = GetNodeValue(xdRY, "ZhuanYe");
                        dr["YangLaoBaoXian"] = GetNodeValue(xdRY, "YLBX");
                        dr["Remark"] = GetNodeValue(xdRY, "Remark");
                        dr["shdate"] = GetNodeValue(xdRY, "shdate");
                        dr["IsNode"] = 0;
                        dr["IsChoose"] = lstNow.Contains(dr["Guid"]?.ToString() + "," + dr["MC"]?.ToString());
                        // Assigning the parameter changes myType for this item's IsNode 1 and 2
                        // rows and for every later item. For example, if an item with DataType
                        // 项目管理机构 is followed by one with another DataType, the second row's myType
                        // is "0" as well.
                        myType = "0";
                        dr["myType"] = myType;
                        dt.Rows.Add(dr);
                    }
                    else if (GetNodeValue(xdRY, "DataType") == "项目管理人员")
                    {
                        DataRow dr = dt.NewRow();
                        dr["danweiguid"] = strCurrDWGuid;
                        dr["danweiname"] = strCurrDWName;
                        dr["mc"] = ryType.Attributes["mc"].Value;
                        dr["Type"] = ryType.Attributes["Type"].Value;
                        dr["Guid"] = GetNodeValue(xdRY, "XMGLPMGuid");
                        dr["ZhiWu"] = GetNodeValue(xdRY, "PeopleType");
                        dr["Name"] = GetNodeValue(xdRY, "Name");
                        dr["Sex"] = GetNodeValue(xdRY, "Sex");
                        dr["Age"] = GetNodeValue(xdRY, "Age");
                        dr["GraduateSchool"] = GetNodeValue(xdRY, "GraduateSchool");
                        dr["StartWorkDate"] = GetNodeValue(xdRY, "GraduateTime");
                        dr["XueLi"] = GetNodeValue(xdRY, "Education");
                        dr["NowSubjet"] = GetNodeValue(xdRY, "Profession");
                        dr["RYType"] = GetNodeValue(xdRY, "ZhiYeZiGe");
                        dr["ZhiChen"] = GetNodeValue(xdRY, "ZhuanYeZhiCheng");
                        dr["ZhengHao"] = GetNodeValue(xdRY, "ZhengShuNo");
                        dr["CongYeNianXian"] = GetNodeValue(xdRY, "WorkingYears");
                        dr["ZYGZYZJDRDZYGZ"] = GetNodeValue(xdRY, "MajorWork");
                        dr["shdate"] = GetNodeValue(xdRY, "shdate");
                        dr["IsNode"] = 0;
                        dr["IsChoose"] = lstNow.Contains(dr["Guid"]?.ToString() + "," + dr["MC"]?.ToString());
                        // As above, this "1" stays in myType for the following items until another
                        // item of the two named types overwrites it.
                        myType = "1";
                        dr["myType"] = myType;
                        dt.Rows.Add(dr);
                    }
                    else
                    {
                        DataRow dr = dt.NewRow();
                        dr["danweiguid"] = strCurrDWGuid;
                        dr["danweiname"] = strCurrDWName;
                        dr["mc"] = ryType.Attributes["mc"].Value;
                        dr["Type"] = ryType.Attributes["Type"].Value;
                        dr["Guid"] = GetNodeValue(xdRY, "XMGLPMGuid");
                        dr["Name"] = GetNodeValue(xdRY, "XMGLPMName");
                        dr["ZhiChen"] = GetNodeValue(xdRY, "ZhiCheng");
                        dr["ZhiWu"] = GetNodeValue(xdRY, "ZhiWu");
                        dr["IsNode"] = 0;
                        dr["shdate"] = GetNodeValue(xdRY, "shdate");
                        dr["IsChoose"] = lstNow.Contains(dr["Guid"]?.ToString() + "," + dr["MC"]?.ToString());
                        // Items of any other DataType keep whatever myType holds at that point:
                        // the caller's value at first, or the last "0" or "1" set by an earlier
                        // item.
                        if (!string.IsNullOrEmpty(myType))
                        {
                            dr["myType"] = myType;
                        }
                        dt.Rows.Add(dr);
                    }



                    // The child rows use XMGLPMGuid, which is the same value the top-level row got
                    // in all three DataType mappings, so the levels stay linked.
                    foreach (XmlNode xdOldFiles in xdRY.ChildNodes)
                    {
                        if (xdOldFiles.Name == "DetailZheng")
                        {
                            DataRow drZheng = dt.NewRow();
                            drZheng["danweiguid"] = strCurrDWGuid;
                            drZheng["danweiname"] = strCurrDWName;
                            drZheng["Guid"] = GetNodeValue(xdRY, "XMGLPMGuid");
                            drZheng["mc"] = xdOldFiles.Attributes["mc"].Value;
                            drZheng["Type"] = xdOldFiles.Attributes["Type"].Value; ;
                            drZheng["IsNode"] = 1;
                            drZheng["IsChoose"] = true;
                            if (!string.IsNullOrEmpty(myType))
                            {
                                drZheng["myType"] = myType;
                            }
                            dt.Rows.Add(drZheng);

                            foreach (XmlNode xdIdData in xdOldFiles.ChildNodes)
                            {
                                DataRow drFiles = dt.NewRow();
                                drFiles["danweiguid"] = strCurrDWGuid;
                                drFiles["danweiname"] = strCurrDWName;
                                drFiles["Guid"] = GetNodeValue(xdRY, "XMGLPMGuid");
                                drFiles["Type"] = xdOldFiles.Attributes["Type"].Value;
                                drFiles["mc"] = xdOldFiles.Attributes["mc"].Value;
                                drFiles["FileId"] = xdIdData.Attributes["FileID"].Value;
                                drFiles["FileGuid"] = xdIdData.Attributes["FileGuid"].Value;
                                drFiles["IsNode"] = 2;
                                drFiles["IsChoose"] = true;
                                if (!string.IsNullOrEmpty(myType))
                                {
                                    drFiles["myType"] = myType;
                                }
                                dt.Rows.Add(drFiles);
                            }
                        }
                    }

                }
                // A single batch insert, as in the other branches.
                db.InsertBatch("QyXMManageList", dt);
            }
            else
            {
                // The default branch follows the DQSuQianX order. It keys rows by XMGLPMGuid
                // instead of ZhengGuid, adds Auditstatus_cn, and fills Url and BeiZhu on file
                // rows.
                XmlNode ryType = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A3']");
                if (ryType == null) return;

                // The selection keys are read before the delete below, and so is the chosen-row
                // view that follows.
                ArrayList lstNow = GetIsChooseGuidlst("QyXMManageList", "Guid,MC", "danweiguid=@danweiguid"
                    , new Share.ArrayListParam<string>(strCurrDWGuid), db);
                DataView ds = db.ExecuteDataView("select * from QyXMManageList where 1<>1 ");
                DataTable dt = ds.Table;

                //获取已选中的人员数据集
                DataView dvQyXMManageList = db.ExecuteDataView("select * from QyXMManageList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0"
                    , new Share.ArrayListParam<string, string>(strCurrDWGuid, strCurrDWGuid.Split('★')[0]));

                if (string.IsNullOrEmpty(myType))
                {
                    db.ExecuteNonQuery("delete from QyXMManageList where danweiguid=@danweiguid or danweiguid=@danweiguid0"
                       , new Share.ArrayListParam<string, string>(strCurrDWGuid, strCurrDWGuid.Split('★')[0]));
                }
                else
                {
                    db.ExecuteNonQuery("delete from QyXMManageList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and MyType=@MyType"
                      , new Share.ArrayListParam<string, string, string>(strCurrDWGuid, strCurrDWGuid.Split('★')[0], myType));
                }

                foreach (XmlNode xdRY in ryType.ChildNodes)
                {
                    DataRow dr = dt.NewRow();
                    dr["danweiguid"] = strCurrDWGuid;
                    dr["danweiname"] = strCurrDWName;
                    dr["mc"] = ryType.Attributes["mc"].Value;
                    dr["Type"] = ryType.Attributes["Type"].Value;
                    dr["Guid"] = GetNodeValue(xdRY, "XMGLPMGuid");
                    dr["Name"] = GetNodeValue(xdRY, "XMGLPMName");
                    dr["ZhiChen"] = GetNodeValue(xdRY, "ZhiCheng");
                    dr["ZhiWu"] = GetNodeValue(xdRY, "ZhiWu");
                    dr["shdate"] = GetNodeValue(xdRY, "shdate");
                    dr["Auditstatus_cn"] = GetNodeValue(xdRY, "Auditstatus_cn");
                    // This test uses the current project's AreaName, not DQInfo. Age, Sex and
                    // CongYeNianXian are filled only here; otherwise they keep the new row's
                    // default.
                    if (TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQYiXingX") //宜兴增加
                    {
                        dr["Age"] = GetNodeValue(xdRY, "Age");
                        dr["Sex"] = GetNodeValue(xdRY, "Sex");
                        dr["CongYeNianXian"] = GetNodeValue(xdRY, "CongYeNianXian");
                    }
                    dr["IsNode"] = 0;
                    dr["IsChoose"] = lstNow.Contains(dr["Guid"]?.ToString() + "," + dr["MC"]?.ToString());
                    if (!string.IsNullOrEmpty(myType))
                    {
                        dr["myType"] = myType;
                    }
                    // GetDBValue runs only for previously chosen keys and is given the view of
                    // chosen rows captured before the delete.
                    if (lstNow.Contains(dr["Guid"]?.ToString() + "," + dr["MC"]?.ToString()))
                    {
                        GetDBValue(dvQyXMManageList, "Guid", dr);
                    }
                    dt.Rows.Add(dr);


                    foreach (XmlNode xdOldFiles in xdRY.ChildNodes)
                    {
                        if (xdOldFiles.Name == "DetailZheng")
                        {
                            DataRow drZheng = dt.NewRow();
                            drZheng["danweiguid"] = strCurrDWGuid;
                            drZheng["danweiname"] = strCurrDWName;
                            drZheng["Guid"] = GetNodeValue(xdRY, "XMGLPMGuid");
                            drZheng["mc"] = xdOldFiles.Attributes["mc"].Value;
                            drZheng["Type"] = xdOldFiles.Attributes["Type"].Value; ;
                            drZheng["IsNode"] = 1;
                            drZheng["IsChoose"] = true;
                            if (!string.IsNullOrEmpty(myType))
                            {
                                drZheng["myType"] = myType;
                            }
                            dt.Rows.Add(drZheng);

                            foreach (XmlNode xdIdData in xdOldFiles.ChildNodes)
                            {
                                DataRow drFiles = dt.NewRow();
                                drFiles["danweiguid"] = strCurrDWGuid;
                                drFiles["danweiname"] = strCurrDWName;
                                drFiles["Guid"] = GetNodeValue(xdRY, "XMGLPMGuid");
                                drFiles["Type"] = xdOldFiles.Attributes["Type"].Value;
                                drFiles["mc"] = xdOldFiles.Attributes["mc"].Value;
                                drFiles["FileId"] = xdIdData.Attributes["FileID"].Value;
                                drFiles["FileGuid"] = xdIdData.Attributes["FileGuid"].Value;
                                // Url is filled only when IsZhuTi is true, and in that case each
                                // file element must carry a FileUrl attribute.
                                if (JSExtensions.IsZhuTi(TBContext))
                                {
                                    drFiles["Url"] = xdIdData.Attributes["FileUrl"].Value;
                                }
                                // BeiZhu stores the file element's InnerText, which is its
                                // concatenated text content and is empty when it has none.
                                drFiles["BeiZhu"] = xdIdData.InnerText;
                                drFiles["IsNode"] = 2;
                                drFiles["IsChoose"] = true;
                                if (!string.IsNullOrEmpty(myType))
                                {
                                    drFiles["myType"] = myType;
                                }
                                dt.Rows.Add(drFiles);
                            }

                        }


                    }

                }
                // Written in one batch after the whole A3 section has been walked.
                db.InsertBatch("QyXMManageList", dt);
            }

        }
        #endregion

        #region 【业绩证书】
        /// <summary>
        /// Fills QyZaiJianXMList from the A9 section with the same read, delete and rebuild order.
        /// There is no myType here, so every row of the company is deleted.
        /// </summary>
        protected override void QyZaiJianXMInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db)
        {
            if (TBContext.DQInfo == "RaldaRio")
            {
                XmlNode AnPai = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A9']");
                // Returning here, before the delete, leaves existing rows untouched when the XML
                // has no A9 section.
                if (AnPai == null) return;

                // The keys here have four parts, danweiname,Guid,isnode,Type. The IsChoose lookups
                // below build the same four values in the same order.
                ArrayList lstNow = GetIsChooseGuidlst("QyZaiJianXMList", "danweiname,Guid,isnode,Type",
                    "danweiguid=@danweiguid ", new Share.ArrayListParam<string>(strCurrDWGuid), db);
                DataView ds = db.ExecuteDataView("select * from QyZaiJianXMList where 1<>1 ");
                DataTable dt = ds.Table;

                db.ExecuteNonQuery("delete from QyZaiJianXMList where danweiguid=@danweiguid or danweiguid=@danweiguid0"
                    , new Share.ArrayListParam<string, string>(strCurrDWGuid, strCurrDWGuid.Split('★')[0]));


                foreach (XmlNode xdAN in AnPai.ChildNodes)
                {
                    DataRow dr = dt.NewRow();
                    dr["danweiguid"] = strCurrDWGuid;
                    dr["danweiname"] = strCurrDWName;
                    // In this branch the Year value fills mc, Guid and XMMC alike, and the
                    // contract text goes into XMMiaoShu.
                    dr["mc"] = GetNodeValue(xdAN, "Year");
                    dr["Type"] = AnPai.Attributes["Type"].Value;
                    dr["Guid"] = GetNodeValue(xdAN, "Year");
                    dr["XMMC"] = GetNodeValue(xdAN, "Year");
                    dr["XMMiaoShu"] = GetNodeValue(xdAN, "HeTongLvYueQK");
                    dr["shdate"] = GetNodeValue(xdAN, "shdate");
                    dr["IsNode"] = 0;
                    // dr["isnode"] reads the IsNode set just above through the case-insensitive
                    // lookup, so the third part is 0. For company name N and Year value Y the key
                    // is "N,Y,0,A9".
                    dr["IsChoose"] = lstNow.Contains(dr["danweiname"]?.ToString() + "," + dr["Guid"]?.ToString() + "," + dr["isnode"]?.ToString()
                        + "," + dr["Type"]?.ToString());
                    dt.Rows.Add(dr);

                    foreach (XmlNode xdOldFiles in xdAN.ChildNodes)
                    {
                        if (xdOldFiles.Name == "DetailZheng")
                        {
                            DataRow drZheng = dt.NewRow();
                            drZheng["danweiguid"] = strCurrDWGuid;
                            drZheng["danweiname"] = strCurrDWName;
                            // The IsNode 1 and 2 rows take YJGuid, whereas the top-level row's
                            // Guid holds the Year value in this branch.
                            drZheng["Guid"] = GetNodeValue(xdAN, "YJGuid");
                            drZheng["mc"] = xdOldFiles.Attributes["mc"].Value;
                            drZheng["Type"] = xdOldFiles.Attributes["Type"].Value; ;
                            drZheng["IsNode"] = 1;
                            drZheng["IsChoose"] = true;
                            dt.Rows.Add(drZheng);

                            foreach (XmlNode xdIdData in xdOldFiles.ChildNodes)
                            {
                                DataRow drFiles = dt.NewRow();
                                drFiles["danweiguid"] = strCurrDWGuid;
                                drFiles["danweiname"] = strCurrDWName;
                                drFiles["Guid"] = GetNodeValue(xdAN, "YJGuid");
                                drFiles["Type"] = xdOldFiles.Attributes["Type"].Value;
                                drFiles["mc"] = xdOldFiles.Attributes["mc"].Value;
                                drFiles["FileId"] = xdIdData.Attributes["FileID"].Value;
                                drFiles["FileGuid"] = xdIdData.Attributes["FileGuid"].Value;
                                drFiles["IsNode"] = 2;
                                drFiles["IsChoose"] = true;
                                dt.Rows.Add(drFiles);
                            }
                        }
                    }

                }
                // Written in one batch only after the loop completes.
                db.InsertBatch("QyZaiJianXMList", dt);
            }
            else
            {
                #region
                XmlNode AnPai = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A9']");
                if (AnPai == null) return;

                // The selection keys and the chosen-row view below are both read before the
                // delete, so they still reflect the old rows.
                ArrayList lstNow = GetIsChooseGuidlst("QyZaiJianXMList", "danweiname,Guid,isnode,Type",
                    "danweiguid=@danweiguid", new Share.ArrayListParam<string>(strCurrDWGuid), db);

                // GetDBValue later reads this view, so it has to be filled before the delete on
                // the next statements removes those rows.
                DataView dvQyZaiJianXMList = db.ExecuteDataView("select * from QyZaiJianXMList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0"
                    , new Share.ArrayListParam<string, string>(strCurrDWGuid, strCurrDWGuid.Split('★')[0]));

                DataView ds = db.ExecuteDataView("select * from QyZaiJianXMList where 1<>1 ");
                DataTable dt = ds.Table;
                db.ExecuteNonQuery("delete from QyZaiJianXMList where danweiguid=@danweiguid or danweiguid=@danweiguid0"
                    , new Share.ArrayListParam<string, string>(strCurrDWGuid, strCurrDWGuid.Split('★')[0]));

                foreach (XmlNode xdAN in AnPai.ChildNodes)
                {
                    DataRow dr = dt.NewRow();
                    dr["danweiguid"] = strCurrDWGuid;
                    dr["danweiname"] = strCurrDWName;
                    dr["mc"] = AnPai.Attributes["mc"].Value;
                    dr["Type"] = AnPai.Attributes["Type"].Value;
                    // Here the top-level row and its IsNode 1 and 2 rows all use YJGuid, so the
                    // three levels share one Guid.
                    dr["Guid"] = GetNodeValue(xdAN, "YJGuid");
                    dr["XMMC"] = GetNodeValue(xdAN, "YJName");
                    dr["pname"] = GetNodeValue(xdAN, "PMName");
                    dr["fabaorenmingcheng"] = GetNodeValue(xdAN, "JianSheDanWei");
                    dr["shdate"] = GetNodeValue(xdAN, "shdate");
                    dr["Auditstatus_cn"] = GetNodeValue(xdAN, "Auditstatus_cn");
                    // hetongjia is built as text. If a unit is given, price and unit are joined;
                    // for example, price "120" with unit "U" gives "120U". If there is no unit and
                    // the price is empty, the empty value is stored.
                    if (!string.IsNullOrEmpty(GetNodeValue(xdAN, "ZhongBiaoPriceDW")))
                    {
                        dr["hetongjia"] = GetNodeValue(xdAN, "ZhongBiaoPrice") + GetNodeValue(xdAN, "ZhongBiaoPriceDW");
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(GetNodeValue(xdAN, "ZhongBiaoPrice")))
                        {
                            dr["hetongjia"] = GetNodeValue(xdAN, "ZhongBiaoPrice");
                        }
                        else
                        {
                            string value = GetNodeValue(xdAN, "ZhongBiaoPrice");
                            try
                            {
                                value = Convert.ToString(Convert.ToDouble(value) * 10000);
                            }
                            catch
                            {

                            }
                            dr["hetongjia"] = value;
                        }
                    }
                    dr["IsNode"] = 0;
                    dr["IsChoose"] = lstNow.Contains(dr["danweiname"]?.ToString() + "," + dr["Guid"]?.ToString() + "," + dr["isnode"]?.ToString()
                   + "," + dr["Type"]?.ToString());
                    // This uses the same four-part key as the IsChoose line, so only rows that
                    // were chosen before get their stored values through GetDBValue.
                    if (lstNow.Contains(dr["danweiname"]?.ToString() + "," + dr["Guid"]?.ToString() + "," + dr["isnode"]?.ToString()
                   + "," + dr["Type"]?.ToString()))
                    {
                        GetDBValue(dvQyZaiJianXMList, "Guid", dr);
                    }
                    dt.Rows.Add(dr);

                    foreach (XmlNode xdOldFiles in xdAN.ChildNodes)
                    {
                        if (xdOldFiles.Name == "DetailZheng")
                        {
                            DataRow drZheng = dt.NewRow();
                            drZheng["danweiguid"] = strCurrDWGuid;
                            drZheng["danweiname"] = strCurrDWName;
                            drZheng["Guid"] = GetNodeValue(xdAN, "YJGuid");
                            drZheng["mc"] = xdOldFiles.Attributes["mc"].Value;
                            drZheng["Type"] = xdOldFiles.Attributes["Type"].Value; ;
                            drZheng["IsNode"] = 1;
                            drZheng["IsChoose"] = true;
                            dt.Rows.Add(drZheng);

                            foreach (XmlNode xdIdData in xdOldFiles.ChildNodes)
                            {
                                DataRow drFiles = dt.NewRow();
                                drFiles["danweiguid"] = strCurrDWGuid;
                                drFiles["danweiname"] = strCurrDWName;
                                drFiles["Guid"] = GetNodeValue(xdAN, "YJGuid");
                                drFiles["Type"] = xdOldFiles.Attributes["Type"].Value;
                                drFiles["mc"] = xdOldFiles.Attributes["mc"].Value;
                                drFiles["FileId"] = xdIdData.Attributes["FileID"].Value;
                                drFiles["FileGuid"] = xdIdData.Attributes["FileGuid"].Value;
                                // As in the staff list, Url requires IsZhuTi and a FileUrl
                                // attribute, and BeiZhu takes the element's text.
                                if (JSExtensions.IsZhuTi(TBContext))
                                {
                                    drFiles["Url"] = xdIdData.Attributes["FileUrl"].Value;
                                }
                                drFiles["BeiZhu"] = xdIdData.InnerText;
                                drFiles["IsNode"] = 2;
                                drFiles["IsChoose"] = true;
                                dt.Rows.Add(drFiles);
                            }
                        }
                    }

                }
                // One batch insert of every row built from the A9 section.
                db.InsertBatch("QyZaiJianXMList", dt);
                #endregion
            }
        }
        #endregion

        #region 苏州是否新版检测
        protected bool CaldeMexCheckIsNew()
        {
            // The result starts as true, and three template codes return true immediately whatever
            // the region. After that the region checks run in order and each may overwrite isNew,
            // so the last match decides.
            bool isNew = true;
            //新格式的模板,返回true
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZSGYSZBFB(WFB)"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZSGHSZBFB(WFB)"
                || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZZGYSFB(WFB)")
                return true;
            // The region test is a case-insensitive substring match, so any DQInfo that contains
            // "raldario" uses this template list.
            if (TBContext.DQInfo.ToLower().Contains("raldario"))
            {
                // For a DQInfo containing raldario, only the listed template codes give false; any
                // other code keeps true.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZZGYS"
                    || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZFWSZFB(JSGC)"
                    || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZFWSZFB"
                    || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZYSZBWJ"
                    || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZJLZBZGYS"
                    || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "SZJLZBWJ(ZGYS)"
                    )
                    isNew = false;
            }
            // The same kind of rule for regions containing dqchangshu, with its own list of
            // template codes.
            if (TBContext.DQInfo.ToLower().Contains("dqchangshu"))
            {
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSZGYSWJ(WFB)"
                    || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSYSZBWJ(WFB)"
                    || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSFWSZFB"
                    || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSJJX"
                    || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSJL_ZS"
                    || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSJLYSZB"
                    || TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "CSJL")
                    isNew = false;
            }
            // These two are exact lower-case comparisons, so only dqtaicang and dqtaicang2 match
            // here, while the other region tests match substrings.
            if (TBContext.DQInfo.ToLower() == "dqtaicang" || TBContext.DQInfo.ToLower() == "dqtaicang2")
            {
                isNew = false;
            }
            if (TBContext.DQInfo.ToLower().Contains("dqwujiang"))
            {
                isNew = false;
            }

            if (TBContext.DQInfo.ToLower().Contains("dqkunshan"))
            {
                isNew = false;
            }

            if (TBContext.DQInfo.ToLower().Contains("dqshengze"))
            {
                isNew = false;
            }
            // This check runs last. Because "dqwujiang3" also contains "dqwujiang", the earlier
            // test first sets false and this one sets true again. So "DQWuJiang3" gives true,
            // while "DQWuJiang" gives false.
            if (TBContext.DQInfo.ToLower().Contains("dqwujiang3"))
            {
                isNew = true;
            }
            return isNew;
        }

        /// <summary>
        /// 信用评价获取职称类型
        /// </summary>
        /// <param name="xmlNode"></param>
        /// <returns></returns>
        protected string GetDetailZhengType(XmlNode xmlNode)
        {
            // Children are scanned in order until the first DetailZheng whose Type begins with A15
            // (returns "0") or A16 (returns "1"). DetailZheng elements with other prefixes are
            // passed over, and "" is returned when none match.
            string value = "";
            try
            {
                foreach (XmlNode ryNode in xmlNode.ChildNodes)
                {
                    if (ryNode.Name == "DetailZheng")
                    {
                        // Only the first three characters are compared, so "A151" counts as A15. A
                        // Type shorter than three characters, or a missing Type attribute, throws.
                        // The catch turns that into "" and ends the scan, even if a later element
                        // would have matched.
                        string type = ryNode.Attributes["Type"].Value.Substring(0, 3);
                        switch (type)
                        {
                            case "A15":
                                value = "0";   //注册建造师
                                break;
                            case "A16":
                                value = "1";  //专技人员
                                break;
                        }
                        if (type.Equals("A15") || type.Equals("A16"))
                        {
                            return value;
                        }
                    }
                }
            }
            catch (Exception)
            {
                value = "";
            }
            return value;
        }
        #endregion
    }
}
