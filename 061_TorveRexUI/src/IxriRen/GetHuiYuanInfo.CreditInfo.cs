/*
 * Rebuilds the QyXinYongList credit rows for one unit from an XML document of certificate data.
 * The override finds the Main node of type A0 and looks up which unit rows were chosen before. It
 * reads those chosen rows, then deletes every row for the unit, then builds new rows in an empty
 * table with the same schema and inserts them in one batch. Rows form a three-level tree marked by
 * IsNode: 0 for a unit, 1 for a DetailZheng certificate, 2 for a file under a certificate. Checks
 * on TBContext.DQInfo decide which XML fields fill which columns, and the lookups must run before
 * the delete or the earlier choices are lost.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using DSkin;
using Alvorio.Data;
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.lorvenia;
using ComFunction = TorveRex.Bizlogic.lorvenia.ComFunction;
using LorroLin;
using static TorveRex.UI.IxriRen.JSExtensions;

namespace TorveRex.UI.IxriRen
{
    /// <summary>
    /// 获取会员库信息
    /// </summary>
    [TBUI("M_GetHYInfo", true)]
    public partial class GetHuiYuanInfo : LorroLin.GetHuiYuanInfo
    {
        /// <summary>
        /// Expects a ZhengType root with a Main element whose Type is A0; each child of that Main
        /// element is treated as one unit, whatever its element name.
        /// </summary>
        protected override void QyXinYongInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db)
        {
            // Caldemex-area projects use this layout only when CaldeMexCheckIsNew passes. Every other
            // region, including Suqian and Changzhou, falls through to the else branch.
            if (ComFunction.IsCaldeMexArea(TBContext.DQInfo) && CaldeMexCheckIsNew())
            {
                // The A0 node's own mc and Type attributes label every unit row, so all unit rows
                // from one document share the same mc, which also forms half of the selection key
                // used below.
                XmlNode xn = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A0']");
                // Returning here happens before the delete, so existing rows for the unit are kept
                // when the document has no A0 section.
                if (xn == null) { return; }
                //获取是否已选择信用记录
                ArrayList selectdDWName = GetIsChooseGuidlst("QyXinYongList", "DWName,MC", "guid=@danweiguid and IsNode=0", new { danweiguid = strCurrDWGuid }, db);
                // The prefix is the text before the first '★': guid "abc★2" also matches rows
                // stored under "abc", and a guid with no '★' yields itself for both parameters.
                DataView view1 = db.ExecuteDataView("select * from QyXinYongList where (guid = @guid or guid = @guid0) and IsChoose=true and IsNode=0", new { guid = strCurrDWGuid, guid0 = strCurrDWGuid.Split('★')[0] });
                // New rows are always written under the full strCurrDWGuid, so rows that were
                // stored under the prefix are replaced by rows under the full guid.
                db.ExecuteNonQuery("delete from QyXinYongList where guid = @guid or guid = @guid0", new { guid = strCurrDWGuid, guid0 = strCurrDWGuid.Split('★')[0] });
                // The 1<>1 filter returns no rows, only the table schema, so NewRow gives rows
                // with exactly the QyXinYongList columns ready for InsertBatch.
                DataTable dt_child = db.ExecuteDataView("select * from QyXinYongList where 1<>1 ", null).Table;
                foreach (XmlNode item1 in xn.ChildNodes)
                {

                    // Unit row (IsNode 0): company details come from the item1 child elements
                    // through GetNodeValue.
                    DataRow drXinYong = dt_child.NewRow();
                    drXinYong["mc"] = xn.Attributes["mc"].Value;
                    drXinYong["Type"] = xn.Attributes["Type"].Value;
                    drXinYong["Guid"] = strCurrDWGuid;
                    drXinYong["DWName"] = GetNodeValue(item1, "DanWeiName");
                    drXinYong["ZhuCeAddress"] = GetNodeValue(item1, "AreaName");
                    drXinYong["LianXiRen"] = GetNodeValue(item1, "LocalLianXiRen");
                    drXinYong["TelPhone"] = GetNodeValue(item1, "LocalTel");
                    drXinYong["ChuanZhen"] = GetNodeValue(item1, "LocalFax");
                    drXinYong["NetAddress"] = GetNodeValue(item1, "WebAddress");
                    drXinYong["FaDingDBR"] = GetNodeValue(item1, "FaRen");
                    drXinYong["FaDingDBRZhiChen"] = GetNodeValue(item1, "FaRenZhiCheng");
                    drXinYong["JiShuFuZeRen"] = GetNodeValue(item1, "JiShuFuZheRenName");
                    drXinYong["JiShuFuZeRenZhiCheng"] = GetNodeValue(item1, "JiShuFuZheRenZhiCheng");
                    drXinYong["ChengLiDate"] = GetNodeValue(item1, "ChenLiTime");
                    drXinYong["ZiZhilevel"] = GetNodeValue(item1, "MainZiZhiDengJi");
                    drXinYong["YingYeZhiZhaoHao"] = GetNodeValue(item1, "LiCenCeNum");
                    drXinYong["ShenChanHao"] = GetNodeValue(item1, "AnQuanXuKeZhenNum");
                    drXinYong["KaiHuBank"] = GetNodeValue(item1, "BaoZhengJinBank");
                    drXinYong["ZhangHao"] = GetNodeValue(item1, "BaoZhengJinAccount");
                    // When a unit for the registered capital is given it is appended with no
                    // separator, e.g. ZhuCeZiBen "500" and ZhuCeZiBenDW "X" store "500X";
                    // otherwise the bare amount is stored.
                    string ZhuCeZiBenDw = GetNodeValue(item1, "ZhuCeZiBenDW");
                    if (!string.IsNullOrEmpty(ZhuCeZiBenDw))
                    {
                        drXinYong["ZhuCeZiBen"] = GetNodeValue(item1, "ZhuCeZiBen") + ZhuCeZiBenDw;
                    }
                    else
                    {
                        drXinYong["ZhuCeZiBen"] = GetNodeValue(item1, "ZhuCeZiBen");

                    }
                    drXinYong["JinYingFanWei"] = GetNodeValue(item1, "JinYingFanWei");
                    drXinYong["QYZiZhi"] = GetNodeValue(item1, "QYZiZhi");
                    drXinYong["ZuZhiJiGou"] = GetNodeValue(item1, "UnitOrgNum");

                    drXinYong["shdate"] = GetNodeValue(item1, "shdate");

                    // DanWeiType comes from the current project, not from the XML, so every unit
                    // row gets the same value.
                    drXinYong["DanWeiType"] = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                    drXinYong["IsNode"] = 0;
                    // The "MC" lookup reads the column set as "mc" above, since DataRow column
                    // names fall back to case-insensitive matching; a unit with DWName "A" and mc
                    // "B" is chosen when the list contains "A,B".
                    drXinYong["IsChoose"] = selectdDWName.Contains(drXinYong["DWName"]?.ToString() + "," + drXinYong["MC"]?.ToString());
                    if (selectdDWName.Contains(drXinYong["DWName"]?.ToString() + "," + drXinYong["MC"]?.ToString()))
                    {
                        // GetDBValue runs with view1 and the Guid column only for units that were
                        // chosen before; unchosen units skip this step.
                        GetDBValue(view1, "Guid", drXinYong);
                    }
                    // The unit row is added before its certificates and files, so the batch keeps
                    // the order unit, certificate, files.
                    dt_child.Rows.Add(drXinYong);

                    foreach (XmlNode item2 in item1.ChildNodes)
                    {
                        // Only DetailZheng children become certificate rows; other child elements
                        // are the field values read by GetNodeValue and are skipped here.
                        if (item2.Name != "DetailZheng")
                        {
                            continue;
                        }
                        {
                            // Certificate row (IsNode 1) carries the unit's DWName and Guid but
                            // its own mc and Type, and is always marked chosen.
                            DataRow drXinYongAttr = dt_child.NewRow();
                            drXinYongAttr["DWName"] = GetNodeValue(item1, "DanWeiName");
                            drXinYongAttr["Guid"] = strCurrDWGuid;
                            drXinYongAttr["mc"] = item2.Attributes["mc"].Value;
                            drXinYongAttr["Type"] = item2.Attributes["Type"].Value;
                            drXinYongAttr["IsNode"] = 1;
                            drXinYongAttr["IsChoose"] = true;
                            dt_child.Rows.Add(drXinYongAttr);
                            foreach (XmlNode item3 in item2.ChildNodes)
                            {
                                // File row (IsNode 2) repeats its certificate's Type and mc, which
                                // ties it to that certificate; FileID and FileGuid are read
                                // without a null check, so a file node lacking them throws.
                                DataRow drXinYongFile = dt_child.NewRow();
                                drXinYongFile["DWName"] = GetNodeValue(item1, "DanWeiName");
                                drXinYongFile["Guid"] = strCurrDWGuid;
                                drXinYongFile["Type"] = item2.Attributes["Type"].Value;
                                drXinYongFile["mc"] = item2.Attributes["mc"].Value;
                                drXinYongFile["FileId"] = item3.Attributes["FileID"].Value;
                                drXinYongFile["FileGuid"] = item3.Attributes["FileGuid"].Value;
                                // FileUrl is read only when IsZhuTi is true; otherwise Url stays
                                // unset.
                                if (TBContext.IsZhuTi())
                                    drXinYongFile["Url"] = item3.Attributes["FileUrl"].Value;
                                drXinYongFile["IsNode"] = 2;
                                drXinYongFile["IsChoose"] = true;
                                dt_child.Rows.Add(drXinYongFile);
                            }
                        }
                    }
                }
                // Nothing is written until every unit has been processed, and by then the delete
                // above has already run.
                db.InsertBatch("QyXinYongList", dt_child);
            }
            else
            {
                // Same lookup and early return as the other branch: nothing is deleted when the A0
                // node is absent.
                XmlNode xn = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A0']");
                if (xn == null) { return; }

                //获取是否已选择信用记录
                ArrayList selectdDWName = GetIsChooseGuidlst("QyXinYongList", "DWName,MC", "guid=@guid and IsNode=0", new { guid = strCurrDWGuid }, db);
                // Same order as the Caldemex branch: chosen rows are captured before the delete,
                // under both the full guid and its prefix before '★'.
                DataView view1 = db.ExecuteDataView("select * from QyXinYongList where (guid = @guid or guid = @guid0) and IsChoose=true and IsNode=0", new { guid = strCurrDWGuid, guid0 = strCurrDWGuid.Split('★')[0] });
                // As in the other branch, rows under either guid form are removed before the
                // rebuild.
                db.ExecuteNonQuery("delete from QyXinYongList where guid = @guid or guid = @guid0", new { guid = strCurrDWGuid, guid0 = strCurrDWGuid.Split('★')[0] });
                DataTable dt_child = db.ExecuteDataView("select * from QyXinYongList where 1<>1 ", null).Table;
                // Each unit follows one of two mappings, the Suqian one or the default, and then
                // the shared loop below adds its certificates and files.
                foreach (XmlNode item1 in xn.ChildNodes)
                {

                    DataRow drXinYong = dt_child.NewRow();
                    drXinYong["mc"] = xn.Attributes["mc"].Value;
                    drXinYong["Type"] = xn.Attributes["Type"].Value;

                    drXinYong["Guid"] = strCurrDWGuid;

                    drXinYong["DWName"] = GetNodeValue(item1, "DanWeiName");
                    // For DQSuQianX the unit row gets a wider set of contact and rating fields,
                    // and its certificate rows are added inside this block, not in the shared
                    // loop.
                    if (TBContext.DQInfo == "DQSuQianX")
                    {
                        drXinYong["DWName"] = GetNodeValue(item1, "DanWeiName");
                        drXinYong["YouZhengBianMa"] = GetNodeValue(item1, "ZipCode");
                        drXinYong["ZhuCeAddress"] = GetNodeValue(item1, "AreaName");
                        drXinYong["LianXiRen"] = GetNodeValue(item1, "LocalLianXiRen");
                        drXinYong["TelPhone"] = GetNodeValue(item1, "LocalTel");
                        drXinYong["ChuanZhen"] = GetNodeValue(item1, "LocalFax");
                        drXinYong["NetAddress"] = GetNodeValue(item1, "WebAddress");
                        drXinYong["ZiZhilevel"] = GetNodeValue(item1, "MainZiZhiDengJi");
                        drXinYong["FaDingDBR"] = GetNodeValue(item1, "FaRen");
                        drXinYong["FaDingDBRZhiChen"] = GetNodeValue(item1, "FaRenZhiCheng");
                        drXinYong["FaDingDaiBiaoTel"] = GetNodeValue(item1, "FaDingDaiBiaoRenMobile");
                        // Several Suqian fields go into columns with different names:
                        // FaDingDaiBiaoRenZhiWu to DangDiDaiBiaoChuYouBian, JiShuFuZeRenZhiWu to
                        // DangDiDaiBiaoChuAddress, ZhuCeAddress to NianDuChanZhi, and the two
                        // supplier fields to the rating columns; keep these pairs as they are.
                        drXinYong["DangDiDaiBiaoChuYouBian"] = GetNodeValue(item1, "FaDingDaiBiaoRenZhiWu");
                        drXinYong["JiShuFuZeRen"] = GetNodeValue(item1, "JiShuFuZheRenName");
                        drXinYong["JiShuFuZeRenZhiCheng"] = GetNodeValue(item1, "JiShuFuZheRenZhiCheng");
                        drXinYong["JiShuFuZeRenTel"] = GetNodeValue(item1, "JiShuFuZeRenMobile");
                        drXinYong["DangDiDaiBiaoChuAddress"] = GetNodeValue(item1, "JiShuFuZeRenZhiWu");
                        drXinYong["ChengLiDate"] = GetNodeValue(item1, "ChenLiTime");
                        drXinYong["GuanLiTiXiRenZhengQingKuang"] = GetNodeValue(item1, "guoshuino");
                        drXinYong["YingYeZhiZhaoHao"] = GetNodeValue(item1, "LiCenCeNum");
                        drXinYong["KaiHuBank"] = GetNodeValue(item1, "BaoZhengJinBank");
                        drXinYong["ZhangHao"] = GetNodeValue(item1, "BaoZhengJinAccount");
                        drXinYong["ZhuCeZiBen"] = GetNodeValue(item1, "ZhuCeZiBen");
                        drXinYong["JinYingFanWei"] = GetNodeValue(item1, "JinYingFanWei");
                        drXinYong["NianDuChanZhi"] = GetNodeValue(item1, "ZhuCeAddress");
                        drXinYong["XinYuDengJiQingKuang"] = GetNodeValue(item1, "GongYingShangLeiBie");
                        drXinYong["BabGongSheBeiHuoJianCeSheBei"] = GetNodeValue(item1, "ChengXinGongYingShangDengJi");
                        drXinYong["QYXingZhi"] = GetNodeValue(item1, "CompanyType");
                        drXinYong["EmailAddress"] = GetNodeValue(item1, "LocalEmail");


                        drXinYong["DanWeiType"] = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                        drXinYong["IsNode"] = 0;
                        // Same DWName,MC selection key and GetDBValue step as the default mapping;
                        // unlike that mapping, GetCreditInfo is not called for Suqian units.
                        drXinYong["IsChoose"] = selectdDWName.Contains(drXinYong["DWName"]?.ToString() + "," + drXinYong["MC"]?.ToString());
                        if (selectdDWName.Contains(drXinYong["DWName"]?.ToString() + "," + drXinYong["MC"]?.ToString()))
                        {
                            GetDBValue(view1, "Guid", drXinYong);
                        }
                        dt_child.Rows.Add(drXinYong);
                        // Suqian certificate rows are added here right after the unit row; the
                        // shared loop below then adds only their file rows, because it skips
                        // adding certificate rows for this region.
                        foreach (XmlNode item2 in item1.ChildNodes)
                        {
                            if (item2.Name != "DetailZheng")
                            {
                                continue;
                            }

                            DataRow drXinYongAttr = dt_child.NewRow();
                            drXinYongAttr["DWName"] = GetNodeValue(item1, "DanWeiName");
                            drXinYongAttr["Guid"] = strCurrDWGuid;
                            drXinYongAttr["mc"] = item2.Attributes["mc"].Value;
                            drXinYongAttr["Type"] = item2.Attributes["Type"].Value;
                            drXinYongAttr["IsNode"] = 1;
                            drXinYongAttr["IsChoose"] = true;
                            dt_child.Rows.Add(drXinYongAttr);
                        }
                    }
                    else
                    {

                        // The default mapping adds ShenChanHao, QYZiZhi, ZuZhiJiGou, shdate and
                        // YouZhengBianMa, and stores ZhuCeZiBen without the unit suffix used in
                        // the Caldemex branch.
                        drXinYong["ZhuCeAddress"] = GetNodeValue(item1, "AreaName");
                        drXinYong["LianXiRen"] = GetNodeValue(item1, "LocalLianXiRen");
                        drXinYong["TelPhone"] = GetNodeValue(item1, "LocalTel");
                        drXinYong["ChuanZhen"] = GetNodeValue(item1, "LocalFax");
                        drXinYong["NetAddress"] = GetNodeValue(item1, "WebAddress");
                        drXinYong["FaDingDBR"] = GetNodeValue(item1, "FaRen");
                        drXinYong["FaDingDBRZhiChen"] = GetNodeValue(item1, "FaRenZhiCheng");
                        drXinYong["JiShuFuZeRen"] = GetNodeValue(item1, "JiShuFuZheRenName");
                        drXinYong["JiShuFuZeRenZhiCheng"] = GetNodeValue(item1, "JiShuFuZheRenZhiCheng");
                        drXinYong["ChengLiDate"] = GetNodeValue(item1, "ChenLiTime");
                        drXinYong["ZiZhilevel"] = GetNodeValue(item1, "MainZiZhiDengJi");
                        drXinYong["YingYeZhiZhaoHao"] = GetNodeValue(item1, "LiCenCeNum");
                        drXinYong["ShenChanHao"] = GetNodeValue(item1, "AnQuanXuKeZhenNum");
                        drXinYong["KaiHuBank"] = GetNodeValue(item1, "BaoZhengJinBank");
                        drXinYong["ZhangHao"] = GetNodeValue(item1, "BaoZhengJinAccount");
                        drXinYong["ZhuCeZiBen"] = GetNodeValue(item1, "ZhuCeZiBen");
                        drXinYong["JinYingFanWei"] = GetNodeValue(item1, "JinYingFanWei");
                        drXinYong["QYZiZhi"] = GetNodeValue(item1, "QYZiZhi");
                        drXinYong["ZuZhiJiGou"] = GetNodeValue(item1, "UnitOrgNum");

                        drXinYong["shdate"] = GetNodeValue(item1, "shdate");

                        drXinYong["YouZhengBianMa"] = GetNodeValue(item1, "ZipCode"); 

                        drXinYong["DanWeiType"] = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                        drXinYong["IsNode"] = 0;
                        drXinYong["IsChoose"] = selectdDWName.Contains(drXinYong["DWName"]?.ToString() + "," + drXinYong["MC"]?.ToString());
                        if (selectdDWName.Contains(drXinYong["DWName"]?.ToString() + "," + drXinYong["MC"]?.ToString()))
                        {
                            GetDBValue(view1, "Guid", drXinYong);
                        }
                        // GetCreditInfo receives the row after the selection values are applied
                        // and before the row joins the table.
                        JSExtensions.GetCreditInfo(TBContext, drXinYong);
                        dt_child.Rows.Add(drXinYong);
                    }

                    // ZzNames is created for each unit and collects qualification grade to expiry
                    // pairs for DQChangZhouXin, used to build Kzzd4 after the loop.
                    Dictionary<string, string> ZzNames = new Dictionary<string, string>();

                    foreach (XmlNode item2 in item1.ChildNodes)
                    {
                        if (item2.Name == "DetailZheng")
                        {
                            DataRow drXinYongAttr = dt_child.NewRow();
                            drXinYongAttr["DWName"] = GetNodeValue(item1, "DanWeiName");
                            drXinYongAttr["Guid"] = strCurrDWGuid;
                            drXinYongAttr["mc"] = item2.Attributes["mc"].Value;
                            drXinYongAttr["Type"] = item2.Attributes["Type"].Value;
                            drXinYongAttr["IsNode"] = 1;
                            drXinYongAttr["IsChoose"] = true;
                            // A certificate row is still built for Suqian but not added, since the
                            // Suqian block already added one; its files are still added below.
                            if (TBContext.DQInfo != "DQSuQianX")
                                dt_child.Rows.Add(drXinYongAttr);
                            // For DQChangZhouXin the yxq attribute of a certificate of Type A003
                            // goes into the unit row's Kzzd3. The unit row is already in dt_child,
                            // and since DataRow is a reference the change still reaches the
                            // inserted table.
                            if (TBContext.DQInfo == "DQChangZhouXin" && item2.Attributes["Type"].Value == "A003")
                            {
                                drXinYong["Kzzd3"] = item2.Attributes["yxq"].Value;
                            }
                            foreach (XmlNode item3 in item2.ChildNodes)
                            {
                                DataRow drXinYongFile = dt_child.NewRow();
                                drXinYongFile["DWName"] = GetNodeValue(item1, "DanWeiName");
                                drXinYongFile["Guid"] = strCurrDWGuid;
                                drXinYongFile["Type"] = item2.Attributes["Type"].Value;
                                drXinYongFile["mc"] = item2.Attributes["mc"].Value;
                                drXinYongFile["FileId"] = item3.Attributes["FileID"].Value;
                                drXinYongFile["FileGuid"] = item3.Attributes["FileGuid"].Value;
                                if (TBContext.IsZhuTi())
                                    drXinYongFile["Url"] = item3.Attributes["FileUrl"].Value;
                                // Only this branch stores the file node's inner text in BeiZhu.
                                drXinYongFile["BeiZhu"] = item3.InnerText;
                                drXinYongFile["IsNode"] = 2;
                                drXinYongFile["IsChoose"] = true;
                                dt_child.Rows.Add(drXinYongFile);
                            }
                        }
                        else if (TBContext.DQInfo == "DQChangZhouXin" && item2.Name == "DetailZZs")
                        {
                            // For DQChangZhouXin, DetailZZs children supply grade and expiry pairs
                            // instead of certificate rows.
                            foreach (XmlNode item3 in item2.ChildNodes)
                            {
                                // Entries without a ZZDJ attribute are skipped, and for a repeated
                                // grade the first expiry wins; DetailZZYXQ is read without a null
                                // check.
                                if (item3.Attributes["ZZDJ"]!=null && !ZzNames.ContainsKey(item3.Attributes["ZZDJ"].Value))
                                {
                                    ZzNames.Add(item3.Attributes["ZZDJ"].Value,item3.Attributes["DetailZZYXQ"].Value);
                                }
                            }
                        }
                    }
                    // These Changzhou columns are set on the unit row after it was added, which
                    // again works because the row object is shared with the table.
                    if (TBContext.DQInfo == "DQChangZhouXin")
                    {
                        drXinYong["Kzzd1"] = GetNodeValue(item1,"CompanyTypeName");
                        drXinYong["Kzzd2"] = GetNodeValue(item1, "YingYeQiXian");
                        // Grades "A" (expiry x) and "B" (expiry y) give "A 有效期至：x<br/>B 有效期至：y"; a
                        // unit with no grades gets an empty string.
                        drXinYong["Kzzd4"] = string.Join("<br/>", ZzNames.Select(kv => kv.Key + " 有效期至：" + kv.Value));
                    }
                }
                // One batch insert after all units are processed, as in the other branch.
                db.InsertBatch("QyXinYongList", dt_child);
                // The count covers unit rows in the whole table through ProjectFileInfo, not only
                // this guid; when exactly one exists, every row in the table is marked chosen,
                // including certificate and file rows.
                if (TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList where IsNode=0",null)==1)
                {
                    TBContext.ProjectFileInfo.ExecuteNonQuery("update QyXinYongList set IsChoose=true ", null);
                }
            }
        }
    }
}
