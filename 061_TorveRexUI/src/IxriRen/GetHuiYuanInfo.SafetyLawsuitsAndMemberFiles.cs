/*
 * Imports company data from an XML document into local list tables, one table per data category,
 * and clears those tables on request. Each import method finds one `/ZhengType/Main` node by its
 * Type. It reads the items the user had already chosen for the current unit, then deletes that
 * unit's rows and rebuilds them from the XML as a three-level tree: IsNode 0 for an item, 1 for
 * each DetailZheng group, 2 for each file in a group. The rebuilt rows are inserted in one batch.
 * The chosen keys and saved rows must be read before the delete, because they are the only record
 * of earlier choices that survives it.
 */
using LorroLin;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using TorveRex.Bizlogic;
using Alvorio.Data;
using TorveRex.UI.IxriRen;
using System.Data;
namespace TorveRex.UI.IxriRen
{
    [TBUI("M_GetHYInfo", true)]
    public partial class GetHuiYuanInfo : LorroLin.GetHuiYuanInfo
    {
        /// <summary>
        /// Tables whose rows ClearQyinfo deletes. It includes tables that the import methods in
        /// this class never write.
        /// </summary>
        List<string> TableNameList = new List<string>(
            new string[] { "QyXinYongList","QyPMList","QyAQSCList","QyXMManageList","QyZCZJSList","QyYeJiList","QyCaiWuList","QyXinYuList",
                "QySuSongList","QyZaiJianXMList","QyQiTaList","QyZJLGCSList","QyQtTBCLZMList","QyZCZJSList","QyZiZhiList","QyRenYuanZiZhiList"});
        /// <summary>
        /// 企业安全生产
        /// </summary>
        /// <param name="strCurrDWGuid">工作区当前单位Guid</param>
        /// <param name="strCurrDWName">工作区当前单位名字</param>
        /// <param name="db">数据库</param>
        protected override void QyAQSCInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db)
        {
            // When the XML has no A2 section, the method returns before anything is deleted, so
            // the unit's existing rows stay as they were.
            XmlNode xmlNode = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A2']");
            if (xmlNode == null)
            {
                return;
            }
            //当前库中已选
            ArrayList arraylst = GetIsChooseGuidlst("QyAQSCList", "Guid,MC,HeGeZhengType", "danweiguid=@danweiguid", new { danweiguid = strCurrDWGuid }, db);
            // Saved top-level rows that were chosen, matched on either the full unit guid or the
            // part before '★'. For "abc★1", that part is "abc". For a guid without '★', Split
            // returns the whole string, so both parameters are equal.
            DataView dbdataView = db.ExecuteDataView("select * from QyAQSCList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
            // The condition 1<>1 matches no row, so this gives an empty table that has the list
            // table's column schema, ready to be filled and batch-inserted.
            DataTable ReDT = db.ExecuteDataView("select * from QyAQSCList where 1<>1 ", null).Table;
            // The delete runs only after arraylst and dbdataView have been read; swapping the
            // order would lose every earlier choice for this unit.
            db.ExecuteNonQuery("delete from QyAQSCList where danweiguid=@danweiguid or danweiguid=@danweiguid0", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
            // Each child of the A2 node becomes one IsNode 0 row. With no children, the unit is
            // left with no rows in this table, because the delete has already run.
            foreach (XmlNode child in xmlNode.ChildNodes)
            {
                DataRow NewRow = ReDT.NewRow();
                NewRow["danweiguid"] = strCurrDWGuid;//填自身企业的guid
                NewRow["danweiname"] = strCurrDWName;
                // mc and Type come from the parent Main node, so all top-level rows in this
                // section share them.
                NewRow["mc"] = xmlNode.Attributes["mc"].Value;
                NewRow["Type"] = xmlNode.Attributes["Type"].Value;
                // GetNodeValue reads named sub-elements of the item node. RYGuid becomes the row
                // Guid that every detail and file row below repeats.
                NewRow["Guid"] = GetNodeValue(child, "RYGuid");
                NewRow["RYName"] = GetNodeValue(child, "RYName");
                NewRow["RYAge"] = GetNodeValue(child, "RYAge");
                NewRow["RYSFZH"] = GetNodeValue(child, "RYIDCardNo");
                NewRow["RYZhiChen"] = GetNodeValue(child, "ZhiCheng");
                NewRow["RYZhiWu"] = GetNodeValue(child, "ZhiWu");
                NewRow["HeGeZhengType"] = GetNodeValue(child, "SafeType");
                NewRow["ZhengShuBM"] = GetNodeValue(child, "ZhengShuBianHao");
                NewRow["FaZhengJiGuan"] = GetNodeValue(child, "FaZhengJiGuan");
                NewRow["FaZhengDate"] = GetNodeValue(child, "FaZhengDate");
                NewRow["YouXiaoDate"] = GetNodeValue(child, "YouXiaoQi");
                NewRow["shdate"] = GetNodeValue(child, "shdate");
                NewRow["Auditstatus_cn"] = GetNodeValue(child, "Auditstatus_cn");
                // IsNode 0 marks an item row; its DetailZheng groups get 1 and their files get 2.
                NewRow["IsNode"] = 0;
                // The key joins Guid, MC and HeGeZhengType with commas, in the same order as the
                // field list passed to GetIsChooseGuidlst. For example, person "g1", name "M" and
                // type "T" give "g1,M,T".
                NewRow["IsChoose"] = arraylst.Contains(NewRow["Guid"]?.ToString()+ "," + NewRow["MC"]?.ToString()+ "," + NewRow["HeGeZhengType"]?.ToString());
                // For a chosen item, GetDBValue gets the rows saved before the delete, keyed on
                // Guid. This is the only use of dbdataView.
                if (arraylst.Contains(NewRow["Guid"]?.ToString() + "," + NewRow["MC"]?.ToString() + "," + NewRow["HeGeZhengType"]?.ToString()))
                    GetDBValue(dbdataView, "Guid", NewRow);

                // The item row is added before its detail rows, so rows go to InsertBatch in
                // parent-then-child order.
                ReDT.Rows.Add(NewRow);
                // Only children named DetailZheng produce rows; other sub-elements were read above
                // as item fields.
                foreach (XmlNode cchild in child.ChildNodes)
                {
                    if (cchild.Name == "DetailZheng")
                    {
                        // A group row takes mc and Type from the DetailZheng attributes, and it is
                        // always marked chosen.
                        DataRow NewRow1 = ReDT.NewRow();
                        NewRow1["danweiguid"] = strCurrDWGuid;//填自身企业的guid
                        NewRow1["danweiname"] = strCurrDWName;
                        NewRow1["Guid"] = GetNodeValue(child, "RYGuid");
                        NewRow1["mc"] = cchild.Attributes["mc"].Value;
                        NewRow1["Type"] = cchild.Attributes["Type"].Value;
                        NewRow1["IsNode"] = 1;
                        NewRow1["IsChoose"] = true;
                        ReDT.Rows.Add(NewRow1);
                        // Each child of a DetailZheng is treated as a file entry. It must carry
                        // FileID and FileGuid attributes, since reading .Value on a missing
                        // attribute throws.
                        foreach (XmlNode child0 in cchild.ChildNodes)
                        {
                            DataRow NewRow0 = ReDT.NewRow();
                            NewRow0["danweiguid"] = strCurrDWGuid;//填自身企业的guid
                            NewRow0["danweiname"] = strCurrDWName;
                            NewRow0["Guid"] = GetNodeValue(child, "RYGuid");
                            NewRow0["Type"] = cchild.Attributes["Type"].Value;
                            NewRow0["mc"] = cchild.Attributes["mc"].Value;
                            NewRow0["FileId"] = child0.Attributes["FileID"].Value;
                            NewRow0["FileGuid"] = child0.Attributes["FileGuid"].Value;
                            // Url is filled only when JSExtensions.IsZhuTi returns true for the
                            // context; otherwise the column keeps its default.
                            if (JSExtensions.IsZhuTi(TBContext))
                            {
                                NewRow0["Url"] = child0.Attributes["FileUrl"].Value;
                            }
                            // The file element's text is stored as its remark.
                            NewRow0["BeiZhu"] = child0.InnerText;
                            NewRow0["IsNode"] = 2;
                            NewRow0["IsChoose"] = true;
                            ReDT.Rows.Add(NewRow0);
                        }
                    }
                }
            }
            // All rebuilt rows for the unit are written in one call, after the delete above.
            db.InsertBatch("QyAQSCList", ReDT);
        }
        /// <summary>
        /// 资质资格
        /// </summary>
        /// <param name="strCurrDWGuid">工作区当前单位Guid</param>
        /// <param name="strCurrDWName">工作区当前单位名字</param>
        /// <param name="db">数据库</param>
        protected override void QyZCZJSInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db)
        {
            // Same flow as QyAQSCInfo, for the A4 section. Here the chosen key is only Guid and
            // MC.
            XmlNode xmlNode = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A4']");
            if (xmlNode == null)
            {
                return;
            }
            //当前库中已选
            ArrayList arraylst = GetIsChooseGuidlst("QyZCZJSList", "Guid,MC", "danweiguid=@danweiguid", new { danweiguid = strCurrDWGuid }, db);
            // The saved view and the delete both match the full unit guid and its part before '★',
            // while the chosen list is queried on the full guid only.
            DataView dbdataView = db.ExecuteDataView("select * from QyZCZJSList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
            // Empty result used only for its column schema.
            DataTable ReDT = db.ExecuteDataView("select * from QyZCZJSList where 1<>1 ", null).Table;
            // The delete must follow the two reads above; otherwise earlier choices are lost.
            db.ExecuteNonQuery("delete from QyZCZJSList where danweiguid=@danweiguid or danweiguid=@danweiguid0", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0]});
            foreach (XmlNode child in xmlNode.ChildNodes)
            {
                // One top-level row per child of the A4 node; its Guid comes from the ZJGuid
                // sub-element.
                DataRow NewRow = ReDT.NewRow();
                NewRow["danweiguid"] = strCurrDWGuid;//填自身企业的guid
                NewRow["danweiname"] = strCurrDWName;
                NewRow["mc"] = xmlNode.Attributes["mc"].Value;
                NewRow["Type"] = xmlNode.Attributes["Type"].Value;
                NewRow["Guid"] = GetNodeValue(child, "ZJGuid");
                NewRow["Name"] = GetNodeValue(child, "ZJGuidName");
                NewRow["ZhiYeZiGe"] = GetNodeValue(child, "ZhiYeZiZhi");
                NewRow["ZhiYeJiGou"] = GetNodeValue(child, "ZhiYeJiGou");
                NewRow["ZhiYeZhengHao"] = GetNodeValue(child, "ZhiYeZhengNo");
                NewRow["FaZhengJiGuan"] = GetNodeValue(child, "FaZhengJiGuan");
                NewRow["FaZhengDate"] = GetNodeValue(child, "FaZhengDate");
                NewRow["YouXiaoDate"] = GetNodeValue(child, "YouXiaoQi");
                NewRow["shdate"] = GetNodeValue(child, "shdate");
                NewRow["Auditstatus_cn"] = GetNodeValue(child, "Auditstatus_cn");
                NewRow["IsNode"] = 0;
                // The key is "Guid,MC". For example, "z1" and section name "N" give "z1,N".
                NewRow["IsChoose"] = arraylst.Contains(NewRow["Guid"]?.ToString() + "," + NewRow["MC"]?.ToString());
                if (arraylst.Contains(NewRow["Guid"]?.ToString() + "," + NewRow["MC"]?.ToString()))
                    GetDBValue(dbdataView, "Guid", NewRow);
                ReDT.Rows.Add(NewRow);
                // Detail and file rows repeat the item's ZJGuid so they stay linked to it.
                foreach (XmlNode cchild in child.ChildNodes)
                {
                    if (cchild.Name == "DetailZheng")
                    {
                        DataRow NewRow1 = ReDT.NewRow();
                        NewRow1["danweiguid"] = strCurrDWGuid;//填自身企业的guid
                        NewRow1["danweiname"] = strCurrDWName;
                        NewRow1["Guid"] = GetNodeValue(child, "ZJGuid");
                        NewRow1["mc"] = cchild.Attributes["mc"].Value;
                        NewRow1["Type"] = cchild.Attributes["Type"].Value;
                        NewRow1["IsNode"] = 1;
                        NewRow1["IsChoose"] = true;
                        ReDT.Rows.Add(NewRow1);
                        foreach (XmlNode child0 in cchild.ChildNodes)
                        {
                            // File rows copy Type and mc from their DetailZheng. FileID and
                            // FileGuid are required attributes.
                            DataRow NewRow0 = ReDT.NewRow();
                            NewRow0["danweiguid"] = strCurrDWGuid;//填自身企业的guid
                            NewRow0["danweiname"] = strCurrDWName;
                            NewRow0["Guid"] = GetNodeValue(child, "ZJGuid");
                            NewRow0["Type"] = cchild.Attributes["Type"].Value;
                            NewRow0["mc"] = cchild.Attributes["mc"].Value;
                            NewRow0["FileId"] = child0.Attributes["FileID"].Value;
                            NewRow0["FileGuid"] = child0.Attributes["FileGuid"].Value;
                            // The URL attribute is read only when IsZhuTi is true, and then it
                            // must exist.
                            if (JSExtensions.IsZhuTi(TBContext))
                            {
                                NewRow0["Url"] = child0.Attributes["FileUrl"].Value;
                            }
                            NewRow0["BeiZhu"] = child0.InnerText;
                            NewRow0["IsNode"] = 2;
                            NewRow0["IsChoose"] = true;
                            ReDT.Rows.Add(NewRow0);
                        }
                    }
                }
            }
            // Inserts the rebuilt A4 rows for the unit.
            db.InsertBatch("QyZCZJSList", ReDT);
        }

        /// <summary>
        /// 企业诉讼企业
        /// </summary>
        /// <param name="strCurrDWGuid">工作区当前单位Guid</param>
        /// <param name="strCurrDWName">工作区当前单位名字</param>
        /// <param name="db">数据库</param>
        protected override void QySuSongInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db)
        {
            // The A8 section; a missing node leaves the table untouched.
            XmlNode xmlNode = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A8']");
            if (xmlNode == null)
            {
                return;
            }
            // Here the schema table is built before the chosen list is read; the order only
            // matters for the delete, which still comes after both reads.
            DataTable ReDT = db.ExecuteDataView("select * from QySuSongList where 1<>1 ", null).Table;
            //当前库中已选
            ArrayList arraylst = GetIsChooseGuidlst("QySuSongList", "danweiname,Guid", "danweiguid=@danweiguid and IsNode=0", new { danweiguid = strCurrDWGuid }, db);
            // The chosen list is limited to IsNode 0 rows. Its key is the unit name then Guid, the
            // reverse of the other methods.
            DataView dbdataView = db.ExecuteDataView("select * from QySuSongList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
            // Removes every level of row for the unit before the rebuild.
            db.ExecuteNonQuery("delete from QySuSongList where danweiguid=@danweiguid or danweiguid=@danweiguid0", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0]});
            //判断是否有诉讼基本信息选择数据
            foreach (XmlNode child in xmlNode.ChildNodes)
            {
                // Each A8 child gives one item row; SSGuid becomes the Guid and BeiZhu the remark.
                DataRow NewRow = ReDT.NewRow();
                NewRow["danweiguid"] = strCurrDWGuid;//填自身企业的guid
                NewRow["danweiname"] = strCurrDWName;
                NewRow["mc"] = xmlNode.Attributes["mc"].Value;
                NewRow["Type"] = xmlNode.Attributes["Type"].Value;
                NewRow["Guid"] = GetNodeValue(child, "SSGuid");
                NewRow["ReMark"] = GetNodeValue(child, "BeiZhu");
                NewRow["shdate"] = GetNodeValue(child, "shdate");
                NewRow["Auditstatus_cn"] = GetNodeValue(child, "Auditstatus_cn");
                NewRow["IsNode"] = 0;
                // The key starts with danweiname, which is always strCurrDWName here. With name
                // "U" and SSGuid "s1", the key is "U,s1", so a renamed unit matches none of its
                // old choices.
                NewRow["IsChoose"] = arraylst.Contains(NewRow["danweiname"]?.ToString() + "," + NewRow["Guid"]?.ToString());
                if (arraylst.Contains(NewRow["danweiname"]?.ToString() + "," + NewRow["Guid"]?.ToString()))
                    GetDBValue(dbdataView, "Guid", NewRow);
                // The parent row is added first, then its DetailZheng groups and files.
                ReDT.Rows.Add(NewRow);
                foreach (XmlNode cchild in child.ChildNodes)
                {
                    if (cchild.Name == "DetailZheng")
                    {
                        DataRow NewRow1 = ReDT.NewRow();
                        NewRow1["danweiguid"] = strCurrDWGuid;//填自身企业的guid
                        NewRow1["danweiname"] = strCurrDWName;
                        NewRow1["Guid"] = GetNodeValue(child, "SSGuid");
                        NewRow1["mc"] = cchild.Attributes["mc"].Value;
                        NewRow1["Type"] = cchild.Attributes["Type"].Value;
                        NewRow1["IsNode"] = 1;
                        NewRow1["IsChoose"] = true;
                        ReDT.Rows.Add(NewRow1);
                        foreach (XmlNode child0 in cchild.ChildNodes)
                        {
                            // File row under an A8 detail group, linked by SSGuid.
                            DataRow NewRow0 = ReDT.NewRow();
                            NewRow0["danweiguid"] = strCurrDWGuid;//填自身企业的guid
                            NewRow0["danweiname"] = strCurrDWName;
                            NewRow0["Guid"] = GetNodeValue(child, "SSGuid");
                            NewRow0["Type"] = cchild.Attributes["Type"].Value;
                            NewRow0["mc"] = cchild.Attributes["mc"].Value;
                            NewRow0["FileId"] = child0.Attributes["FileID"].Value;
                            NewRow0["FileGuid"] = child0.Attributes["FileGuid"].Value;
                            if (JSExtensions.IsZhuTi(TBContext))
                            {
                                NewRow0["Url"] = child0.Attributes["FileUrl"].Value;
                            }
                            NewRow0["BeiZhu"] = child0.InnerText;
                            NewRow0["IsNode"] = 2;
                            NewRow0["IsChoose"] = true;
                            ReDT.Rows.Add(NewRow0);
                        }
                    }
                }
            }
            // Writes the rebuilt A8 rows.
            db.InsertBatch("QySuSongList", ReDT);
        }

        /// <summary>
        /// 职工力量构成
        /// </summary>
        /// <param name="strCurrDWGuid">工作区当前单位Guid</param>
        /// <param name="strCurrDWName">工作区当前单位名字</param>
        /// <param name="db">数据库</param>
        protected override void QyZJLZGInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db)
        {
            // The A11 section, stored in QyZJLGCSList.
            XmlNode xmlNode = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A11']");
            if (xmlNode == null)
            {
                return;
            }
            // Empty table with the list schema for the rebuilt rows.
            DataTable reDT = db.ExecuteDataView("select * from QyZJLGCSList where 1<>1 ", null).Table;
            //当前库中已选
            ArrayList arraylst = GetIsChooseGuidlst("QyZJLGCSList", "Guid,MC", "danweiguid=@danweiguid", new { danweiguid = strCurrDWGuid }, db);
            // Both reads happen before the delete on the next line, which they must precede.
            DataView dbdataView = db.ExecuteDataView("select * from QyZJLGCSList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
            db.ExecuteNonQuery("delete from QyZJLGCSList where danweiguid=@danweiguid or danweiguid=@danweiguid0", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
            // Each A11 child becomes an item row with person details taken from its sub-elements.
            foreach (XmlNode child in xmlNode.ChildNodes)
            {
                DataRow NewRow = reDT.NewRow();
                NewRow["danweiguid"] = strCurrDWGuid;//填自身企业的guid
                NewRow["danweiname"] = strCurrDWName;
                NewRow["mc"] = xmlNode.Attributes["mc"].Value;
                NewRow["Type"] = xmlNode.Attributes["Type"].Value;
                // ZJGuid links the item to the detail and file rows made below.
                NewRow["Guid"] = GetNodeValue(child, "ZJGuid");
                NewRow["Name"] = GetNodeValue(child, "ZJName");
                NewRow["Age"] = GetNodeValue(child, "ZJAge");
                NewRow["SFZH"] = GetNodeValue(child, "ZJIDCardNo");
                NewRow["ZhiChen"] = GetNodeValue(child, "ZhiCheng");
                NewRow["ZhiWu"] = GetNodeValue(child, "ZhiWu");
                NewRow["ZhuanYe"] = GetNodeValue(child, "ZJZhuanYe");
                NewRow["XueLi"] = GetNodeValue(child, "XueLi");
                NewRow["shdate"] = GetNodeValue(child, "shdate");
                NewRow["Auditstatus_cn"] = GetNodeValue(child, "Auditstatus_cn");
                NewRow["IsNode"] = 0;
                // The chosen key is "Guid,MC", matching the field list given to
                // GetIsChooseGuidlst.
                NewRow["IsChoose"] = arraylst.Contains(NewRow["Guid"]?.ToString() + "," + NewRow["MC"]?.ToString());
                if (arraylst.Contains(NewRow["Guid"]?.ToString() + "," + NewRow["MC"]?.ToString()))
                    GetDBValue(dbdataView, "Guid", NewRow);
                reDT.Rows.Add(NewRow);
                foreach (XmlNode cchild in child.ChildNodes)
                {
                    // Unlike the other sections, a DetailZheng without an mc attribute is skipped
                    // here, together with all of its files.
                    if (cchild.Name == "DetailZheng"&& cchild.Attributes["mc"]!=null)
                    {
                        DataRow NewRow1 = reDT.NewRow();
                        NewRow1["danweiguid"] = strCurrDWGuid;//填自身企业的guid
                        NewRow1["danweiname"] = strCurrDWName;
                        NewRow1["Guid"] = GetNodeValue(child, "ZJGuid");
                        NewRow1["mc"] = cchild.Attributes["mc"].Value;
                        NewRow1["Type"] = cchild.Attributes["Type"].Value;
                        NewRow1["IsNode"] = 1;
                        NewRow1["IsChoose"] = true;
                        reDT.Rows.Add(NewRow1);
                        // File rows need FileID and FileGuid attributes on each child of the
                        // group.
                        foreach (XmlNode child0 in cchild.ChildNodes)
                        {
                            DataRow NewRow0 = reDT.NewRow();
                            NewRow0["danweiguid"] = strCurrDWGuid;//填自身企业的guid
                            NewRow0["danweiname"] = strCurrDWName;
                            NewRow0["Guid"] = GetNodeValue(child, "ZJGuid");
                            NewRow0["Type"] = cchild.Attributes["Type"].Value;
                            NewRow0["mc"] = cchild.Attributes["mc"].Value;
                            NewRow0["FileId"] = child0.Attributes["FileID"].Value;
                            NewRow0["FileGuid"] = child0.Attributes["FileGuid"].Value;
                            if (JSExtensions.IsZhuTi(TBContext))
                            {
                                NewRow0["Url"] = child0.Attributes["FileUrl"].Value;
                            }
                            NewRow0["BeiZhu"] = child0.InnerText;
                            NewRow0["IsNode"] = 2;
                            NewRow0["IsChoose"] = true;
                            reDT.Rows.Add(NewRow0);
                        }
                    }
                }
            }
            // Writes the rebuilt A11 rows.
            db.InsertBatch("QyZJLGCSList", reDT);
        }

        /// <summary>
        /// 回馈报备资料
        /// </summary>
        /// <param name="xdoc">XML数据</param>
        /// <param name="strCurrDWGuid">工作区当前单位Guid</param>
        /// <param name="strCurrDWName">工作区当前单位名字</param>
        /// <param name="db">数据库</param>
        protected override void QyHuiYuanZiLiaoEx(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db)
        {
            // Each HyInfoConfig entry describes one section: its XML Type, target table, optional
            // filters and a column-to-element mapping. Each entry is imported independently with
            // the same delete-then-rebuild flow.
            foreach (var dItem in TBContext.ProjectFileInfo.HyInfoConfig)
            {
                // Keys starting with '@' are config settings; the remaining ones are used below as
                // column-to-element mappings.
                string strType = dItem["@Type"];
                string strTableName = dItem["@TableName"];
                // An optional extra SQL fragment that is appended after the unit filter, so it
                // must start with "and".
                string strWhere = "";
                if (dItem.ContainsKey("@Where"))
                {
                    strWhere = dItem["@Where"];
                }
                string strFieldName = "";
                string strValue = "";
                string sFlag = "";
                // @Condition replaces any @Where. "F:V" gives "and F=V". "F:V:1" quotes the value,
                // giving "and F='V'". "F:X:2" appends X as raw SQL.
                if (dItem.ContainsKey("@Condition"))
                {
                    // At least two colon-separated parts are needed, since sarry[1] is read
                    // without a length check.
                    var sarry = dItem["@Condition"].Split(':');
                    strFieldName = sarry[0];
                    strValue = sarry[1];
                    if (sarry.Length == 3 && sarry[2] == "1")
                    {
                        // Flag 1 quotes the value, for text columns. For example, "Kind:abc:1"
                        // gives "and Kind='abc'".
                        strWhere = "and " + sarry[0] + "='" + sarry[1] + "'";
                    }
                    else if (sarry.Length == 3 && sarry[2] == "2")
                    {
                        // Flag 2 only sets the filter. Because sFlag is "2", F and X are not
                        // written into the new rows below.
                        sFlag = sarry[2];
                        strWhere = "and " + sarry[1];
                    }
                    else
                    {
                        // Without a flag, the value is written unquoted. For example, "myType:3"
                        // gives "and myType=3".
                        strWhere = "and " + sarry[0] + "=" + sarry[1];
                    }
                }
                // Extra columns filled from the item node, written as
                // "Column:Element;Column:Element".
                Dictionary<string, string> dictionaryConditionExt = new Dictionary<string, string>();
                if (dItem.ContainsKey("@ConditionExt"))
                {
                    foreach (var kItem in dItem["@ConditionExt"].Split(';'))
                    {
                        // Parts without a colon are ignored. A column listed twice makes
                        // Dictionary.Add throw.
                        if (kItem.Split(':').Length > 1)
                            dictionaryConditionExt.Add(kItem.Split(':')[0], kItem.Split(':')[1]);
                    }
                }
                // The Type text is placed directly in the XPath predicate. Entries whose section
                // is absent are skipped, and their table is not touched.
                XmlNode xmlNode = xdoc.SelectSingleNode("/ZhengType/Main[@Type='" + strType + "']");
                if (xmlNode == null)
                {
                    continue;
                }

                // Placeholders; each branch below replaces both.
                ArrayList arraylst = new ArrayList();
                DataView dbdataView = new DataView();
                // Empty result used only for the schema of the configured table.
                DataTable ReDT = db.ExecuteDataView("select * from " + strTableName + " where 1<>1", null).Table;
                // Without a filter, the chosen key and the delete scope depend on the section
                // Type. With a filter, the filter narrows the read, the saved view and the delete
                // alike.
                if (string.IsNullOrEmpty(strWhere))
                {
                    // A1 rows are limited to myType null, so rows with a myType, possibly written
                    // by another entry into the same table, survive the delete.
                    if (strType == "A1")
                    {
                        // For A1, the key is the unit name and MC only, with no Guid.
                        arraylst = GetIsChooseGuidlst(strTableName, "danweiname,MC", "danweiguid=@danweiguid and myType is null", new { danweiguid = strCurrDWGuid }, db);
                        dbdataView = db.ExecuteDataView("select * from " + strTableName + " where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0 and myType is null", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
                        db.ExecuteNonQuery("delete from " + strTableName + " where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and myType is null", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
                    }
                    else if (strType == "A0")
                    {
                        // A0 identifies the unit by the guid column and its name by DWName, rather
                        // than danweiguid and danweiname.
                        arraylst = GetIsChooseGuidlst(strTableName, "DWName,MC", "guid=@guid", new { guid = strCurrDWGuid }, db);
                        dbdataView = db.ExecuteDataView("select * from " + strTableName + " where (guid=@guid or guid=@guid0) and IsChoose=true and IsNode=0", new { guid = strCurrDWGuid, guid0 = strCurrDWGuid.Split('★')[0] });
                        db.ExecuteNonQuery("delete from " + strTableName + " where guid=@guid or guid=@guid0", new { guid = strCurrDWGuid, guid0 = strCurrDWGuid.Split('★')[0] });
                    }
                    else
                    {
                        // For any other Type, the key is the unit name, MC and Guid.
                        arraylst = GetIsChooseGuidlst(strTableName, "danweiname,MC,Guid", "danweiguid=@danweiguid", new { danweiguid = strCurrDWGuid }, db);
                        dbdataView = db.ExecuteDataView("select * from " + strTableName + " where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
                        db.ExecuteNonQuery("delete from " + strTableName + " where danweiguid=@danweiguid or danweiguid=@danweiguid0", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
                    }
                }
                else
                {
                    //当前库中已选
                    arraylst = GetIsChooseGuidlst(strTableName, "danweiname,MC,Guid", "danweiguid=@danweiguid " + strWhere, new { danweiguid = strCurrDWGuid }, db);
                    // The filter is appended to the saved-rows query as well, so only rows in this
                    // filtered slice feed GetDBValue.
                    dbdataView = db.ExecuteDataView("select * from " + strTableName + " where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0 " + strWhere, new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
                    // The delete is scoped by the same filter, so rows outside it stay in the
                    // table.
                    db.ExecuteNonQuery("delete from " + strTableName + " where (danweiguid=@danweiguid or danweiguid=@danweiguid0) " + strWhere, new { danweiguid = strCurrDWGuid,danweiguid0 = strCurrDWGuid.Split('★')[0] });
                }
                // Column names for the unit id and name. A0 uses guid and DWName, which matches
                // the A0 queries above.
                string sFieldDanWeiGuid = "danweiguid", sFieldDanweiName = "danweiname";
                if (strType == "A0")
                {
                    sFieldDanWeiGuid = "guid";
                    sFieldDanweiName = "DWName";
                }
                // One item row per child of the section node, each followed by its detail groups
                // and files.
                foreach (XmlNode childNode in xmlNode.ChildNodes)
                {
                    DataRow NewRow = ReDT.NewRow();
                    NewRow[sFieldDanWeiGuid] = strCurrDWGuid;
                    NewRow[sFieldDanweiName] = strCurrDWName;
                    // A17 and A18 take each item's mc from ZiZhiName, and A12 from ZhengMingName;
                    // other sections use the section's mc.
                    if (strType == "A17" || strType == "A18")
                        NewRow["mc"] = GetNodeValue(childNode, "ZiZhiName");
                    else if (strType == "A12")
                        NewRow["mc"] = GetNodeValue(childNode, "ZhengMingName");
                    else
                        NewRow["mc"] = xmlNode.Attributes["mc"].Value;
                    NewRow["Type"] = xmlNode.Attributes["Type"].Value;
                    NewRow["shdate"] = GetNodeValue(childNode, "shdate");
                    NewRow["Auditstatus_cn"] = GetNodeValue(childNode, "Auditstatus_cn");
                    NewRow["IsNode"] = 0;
                    // For A0, the unit type comes from the current project.
                    if (strType == "A0")
                    {
                        NewRow["DanWeiType"] = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                    }
                    // Writing the condition value into the row keeps rebuilt rows inside the
                    // filter used for the delete and read. Flag 2 rows are excluded, because their
                    // filter is raw SQL.
                    if (!string.IsNullOrEmpty(strFieldName) && !string.IsNullOrEmpty(strValue) && sFlag != "2")
                        NewRow[strFieldName] = strValue;
                    // ConditionExt values are read from the item node, here and on its detail and
                    // file rows.
                    foreach (var key in dictionaryConditionExt.Keys)
                    {
                        NewRow[key] = GetNodeValue(childNode, dictionaryConditionExt[key]);
                    }
                    // A7 rows start with iszhengshu 0; a mapping entry named iszhengshu would
                    // overwrite it.
                    if (strType == "A7")
                        NewRow["iszhengshu"] = 0;
                    // The remaining config entries map column names (without '@') to element names
                    // under the item node.
                    foreach (var itemDc in dItem)
                    {
                        // Setting keys are not columns and are skipped.
                        if (itemDc.Key == "@TableName" || itemDc.Key == "@Where" || itemDc.Key == "@Condition" || itemDc.Key == "@McDZ" || itemDc.Key == "@ConditionExt" || itemDc.Key == "@Type")
                            continue;
                        // A7 mixes HJItem and ZhengItem children, and each kind has its own guid
                        // and mc mapping keys. For a child with another name, no mapped column is
                        // written.
                        if (strType == "A7")
                        {
                            // For an HJItem, the ZhengItem keys are skipped and @GuidHJItem and
                            // @McHJItem fill guid and mc.
                            if (childNode.Name == "HJItem")
                            {
                                if (itemDc.Key == "@GuidZhengItem" || itemDc.Key == "@McZhengItem")
                                    continue;
                                else if (itemDc.Key == "@GuidHJItem")
                                    NewRow["guid"] = GetNodeValue(childNode, itemDc.Value);
                                else if (itemDc.Key == "@McHJItem")
                                    NewRow["mc"] = GetNodeValue(childNode, itemDc.Value);
                                else
                                    NewRow[itemDc.Key.Replace("@", "")] = GetNodeValue(childNode, itemDc.Value);
                            }
                            else if (childNode.Name == "ZhengItem")
                            {
                                // For a ZhengItem, the HJItem keys are skipped and the ZhengItem
                                // keys fill guid and mc.
                                if (itemDc.Key == "@GuidHJItem" || itemDc.Key == "@McHJItem")
                                    continue;
                                else if (itemDc.Key == "@GuidZhengItem")
                                    NewRow["guid"] = GetNodeValue(childNode, itemDc.Value);
                                else if (itemDc.Key == "@McZhengItem")
                                    NewRow["mc"] = GetNodeValue(childNode, itemDc.Value);
                                else
                                    NewRow[itemDc.Key.Replace("@", "")] = GetNodeValue(childNode, itemDc.Value);
                            }
                        }
                        else
                        {
                            // ZhongBiaoJia ignores its configured element and reads ZhongBiaoPrice
                            // and ZhongBiaoPriceDW directly.
                            if (itemDc.Key.Replace("@", "") == "ZhongBiaoJia")
                            {
                                // When a unit text is present, it is appended to the price as is.
                                // For example, "12.5" and unit "U" give "12.5U".
                                if (!string.IsNullOrEmpty(GetNodeValue(childNode, "ZhongBiaoPriceDW")))
                                {

                                    NewRow["ZhongBiaoJia"] = GetNodeValue(childNode, "ZhongBiaoPrice")
                                        + GetNodeValue(childNode, "ZhongBiaoPriceDW");

                                }
                                else
                                {

                                    // With no unit and an empty price, the empty value is stored.
                                    if (string.IsNullOrEmpty(GetNodeValue(childNode, "ZhongBiaoPrice")))
                                    {

                                        NewRow["ZhongBiaoJia"] = GetNodeValue(childNode, "ZhongBiaoPrice");

                                    }
                                    else
                                    {
                                        //万元
                                        string price = GetNodeValue(childNode, "ZhongBiaoPrice");
                                        // With no unit, the price is scaled by 10000. For example,
                                        // "12.5" gives "125000". Parsing uses the current culture.
                                        try
                                        {
                                            // If the text does not parse as a number, the
                                            // exception is swallowed and the raw text is stored
                                            // unchanged.
                                            price = Convert.ToString(Convert.ToDouble(price) * 10000);
                                        }
                                        catch (Exception)
                                        { }

                                        NewRow["ZhongBiaoJia"] = price;

                                    }

                                }
                            }
                            else
                            {
                                // Any other mapped key becomes a column named as the key without
                                // '@', filled from the element named by its value.
                                NewRow[itemDc.Key.Replace("@", "")] = GetNodeValue(childNode, itemDc.Value);
                            }
                        }
                    }
                    // The key is the unit name and MC, plus Guid where the list above includes it. The order must match the
                    // "danweiname,MC,Guid" or "DWName,MC" lists above. Guid may already come from
                    // a config mapping at this point, so the key has to be built after the mapping
                    // loop.
                    string chooseKey = NewRow[sFieldDanweiName]?.ToString() + "," + NewRow["MC"]?.ToString() + (string.IsNullOrEmpty(strWhere) && (strType == "A1" || strType == "A0") ? "" : "," + NewRow["Guid"]?.ToString());
                    // For example, unit "U", MC "M" and Guid "g" give "U,M,g" for keyed types, or
                    // "U,M" for A1 and A0 without a filter.
                    NewRow["IsChoose"] = arraylst.Contains(chooseKey);
                    // Saved data is used only for chosen items, through the view read before the
                    // delete.
                    if (arraylst.Contains(chooseKey))
                        GetDBValue(dbdataView, "Guid", NewRow);
                    ReDT.Rows.Add(NewRow);

                    // Only DetailZheng children become group rows; other children were used as
                    // field values above.
                    foreach (XmlNode cchild in childNode.ChildNodes)
                    {
                        if (cchild.Name == "DetailZheng")
                        {
                            // Group rows take the unit columns chosen for this Type, so A0 groups
                            // fill guid and DWName.
                            DataRow NewRow1 = ReDT.NewRow();
                            NewRow1[sFieldDanWeiGuid] = strCurrDWGuid;//填自身企业的guid
                            NewRow1[sFieldDanweiName] = strCurrDWName;
                            NewRow1["Type"] = cchild.Attributes["Type"].Value;
                            NewRow1["IsNode"] = 1;
                            NewRow1["IsChoose"] = true;
                            // Group rows carry the same condition and ConditionExt values as their
                            // item, so the filtered delete also removes them on the next import.
                            if (!string.IsNullOrEmpty(strFieldName) && !string.IsNullOrEmpty(strValue) && sFlag != "2")
                                NewRow1[strFieldName] = strValue;
                            foreach (var key in dictionaryConditionExt.Keys)
                            {
                                NewRow1[key] = GetNodeValue(childNode, dictionaryConditionExt[key]);
                            }
                            if (strType == "A7")
                                NewRow1["iszhengshu"] = 0;
                            // Guid is copied from the item row once per config entry, which links
                            // the group to its item. @McDZ names the DetailZheng attribute that
                            // supplies mc; without it, mc stays unset.
                            foreach (KeyValuePair<string, string> itemDc in dItem)
                            {
                                NewRow1["Guid"] = NewRow["guid"];
                                if (itemDc.Key == "@McDZ")
                                    NewRow1["mc"] = cchild.Attributes[itemDc.Value].Value;
                            }

                            ReDT.Rows.Add(NewRow1);
                            // File rows in this method get no remark. Url is set only when IsZhuTi
                            // is true and the FileUrl attribute exists.
                            foreach (XmlNode child0 in cchild.ChildNodes)
                            {
                                // Like the group row, each file row repeats the unit columns,
                                // condition values, ConditionExt values and the item Guid, so the
                                // filter and delete treat it with its item.
                                DataRow NewRow0 = ReDT.NewRow();
                                NewRow0[sFieldDanWeiGuid] = strCurrDWGuid;//填自身企业的guid
                                NewRow0[sFieldDanweiName] = strCurrDWName;
                                NewRow0["Type"] = cchild.Attributes["Type"].Value;
                                NewRow0["FileId"] = child0.Attributes["FileID"].Value;
                                NewRow0["FileGuid"] = child0.Attributes["FileGuid"].Value;
                                if (JSExtensions.IsZhuTi(TBContext) && child0.Attributes["FileUrl"] != null)
                                {
                                    NewRow0["Url"] = child0.Attributes["FileUrl"].Value;
                                }
                                NewRow0["IsNode"] = 2;
                                NewRow0["IsChoose"] = true;
                                if (!string.IsNullOrEmpty(strFieldName) && !string.IsNullOrEmpty(strValue) && sFlag != "2")
                                    NewRow0[strFieldName] = strValue;
                                foreach (var key in dictionaryConditionExt.Keys)
                                {
                                    NewRow0[key] = GetNodeValue(childNode, dictionaryConditionExt[key]);
                                }
                                if (strType == "A7")
                                    NewRow0["iszhengshu"] = 0;
                                // The same @McDZ attribute gives the file row the group's mc.
                                foreach (KeyValuePair<string, string> itemDc in dItem)
                                {
                                    NewRow0["Guid"] = NewRow["guid"];
                                    if (itemDc.Key == "@McDZ")
                                        NewRow0["mc"] = cchild.Attributes[itemDc.Value].Value;


                                }
                                // The file row goes in after its group row.
                                ReDT.Rows.Add(NewRow0);
                            }
                        }
                    }
                }
                // Inserts all rows rebuilt for this config entry before the next entry is
                // processed.
                db.InsertBatch(strTableName, ReDT);
            }
        }

        /// <summary>
        /// Deletes every row from each listed table, then resets TBFileForm states.
        /// </summary>
        public void ClearQyinfo()
        {
            // Each table is cleared in its own try, so an exception on one table does not stop the
            // rest.
            foreach (string strTbName in TableNameList)
            {
                try
                {
                    // The delete is conditioned on sqlite_master listing the table, so its WHERE
                    // is true only when that table exists.
                    TBContext.ProjectFileInfo.ExecuteNonQuery("DELETE FROM " + strTbName + " WHERE EXISTS (SELECT 1 FROM sqlite_master WHERE type='table' AND name='" + strTbName + "');", null);
                }
                catch (Exception)
                {
                    // A table missing from this project is skipped.
                }
            }
            // State becomes 0 for DisplayType 24 forms, except rows whose State is null or 3,
            // which keep their value.
            TBContext.ProjectFileInfo.ExecuteNonQuery("UPDATE TBFileForm SET State=0 WHERE DisplayType = 24 AND State is not null AND State<>3 ", null);
        }
    }
}
