/*
 * Rebuilds a unit's stored member-information rows from an XML export, one routine per section: A1
 * personnel into QyPMList, A6 finance into QyCaiWuList and A17 qualifications into QyZiZhiList.
 * Each routine first reads which top-level keys were marked chosen, and the chosen rows
 * themselves. It then deletes the unit's rows, walks the section's children to fill a schema-only
 * DataTable and inserts that table in one batch. Rows form three levels that share one Guid:
 * IsNode 0 for the record, 1 for each DetailZheng certificate and 2 for each file under it. The
 * personnel routine picks one of three branches from the region and template code; the branches
 * differ in columns and in how MyType limits the delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using Alvorio.Data;
using LorroLin;
using TorveRex.Bizlogic;
using System.Collections;
using Newtonsoft.Json;
using CefSharp;
using CefSharp.WinForms;
using System.Windows.Forms;
using System.Data;
using NorvoBex;
using System.Runtime.CompilerServices;

namespace TorveRex.UI.IxriRen
{
    /// <summary>
    /// 江苏_会员信息
    /// </summary>
    public partial class GetHuiYuanInfo : LorroLin.GetHuiYuanInfo
    {

        /// <summary>
        /// 江苏项目经理处理
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="strCurrDWGuid">html传值的当前用户单位Guid</param>
        public override void QyPMListInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db, string myType = "")
        {
            // There are three branches: region DQSuQianX first, then any of three template codes,
            // then all others. Each branch returns early, without touching the database, when the
            // XML has no A1 section.
            if (this.TBContext.DQInfo == "DQSuQianX")
            {
                #region A1 管理人员                   
                // The XPath picks the first Main under the ZhengType root whose Type is A1; its mc
                // and Type attributes are copied onto every person row below.
                XmlNode main = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A1']");
                // Returning before the delete leaves the unit's existing rows intact when the
                // section is absent.
                if (main == null) { return; }
                // Keys are read before the delete below, which would otherwise erase them; each
                // person row is later matched against the string PMGuid + "," + mc. This filter
                // uses only the full unit Guid, not the shortened form the delete also matches.
                ArrayList arrListA1 = this.GetIsChooseGuidlst("QyPMList", "Guid,MC", "danweiguid=@danweiguid", new
                {
                    danweiguid = strCurrDWGuid
                }, db);
                // Chosen person rows (IsNode 0) are captured for both Guid forms before they are
                // deleted. The second form is the text before the first '★': for a unit Guid
                // "abc★2" the queries match "abc★2" or "abc". Without a '★', Split returns the
                // whole string and both parameters are equal.
                DataView PM = db.ExecuteDataView("select * from QyPMList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0", new
                {
                    danweiguid = strCurrDWGuid,
                    danweiguid0 = strCurrDWGuid.Split('★')[0]
                });
                // With no myType, every row of the unit is removed; with one, only rows of that
                // MyType, so rows saved under other types survive this call.
                if (string.IsNullOrEmpty(myType))
                {

                    db.ExecuteNonQuery("delete from QyPMList where danweiguid=@danweiguid or danweiguid=@danweiguid0", new
                    {
                        danweiguid = strCurrDWGuid,
                        danweiguid0 = strCurrDWGuid.Split('★')[0]
                    });
                }
                else
                {
                    db.ExecuteNonQuery("delete from QyPMList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and MyType=@MyType", new
                    {
                        danweiguid = strCurrDWGuid,
                        danweiguid0 = strCurrDWGuid.Split('★')[0],
                        MyType = myType
                    });

                }

                // The always-false condition returns no rows but gives a table with QyPMList's
                // column schema, which the loop fills and InsertBatch writes.
                DataTable dt = db.ExecuteDataView("select * from QyPMList where 1<>1 ").Table;
                foreach (XmlNode node in main.ChildNodes)
                {
                    // One person row with IsNode 0 is made per child of the A1 section; every
                    // child is treated as a person, whatever its element name.
                    DataRow dr = dt.NewRow();
                    dr["danweiguid"] = strCurrDWGuid;
                    dr["danweiname"] = strCurrDWName;
                    dr["mc"] = main.Attributes["mc"].Value;
                    dr["Type"] = main.Attributes["Type"].Value;
                    // GetNodeValue reads named values of the person node; PMGuid becomes the Guid
                    // shared by this person's certificate and file rows below.
                    dr["Guid"] = this.GetNodeValue(node, "PMGuid");
                    dr["Pmname"] = this.GetNodeValue(node, "PMName");
                    dr["PmAge"] = this.GetNodeValue(node, "PMAge");
                    dr["PmSFZH"] = this.GetNodeValue(node, "PMIDCardNo");
                    dr["PmZhiChen"] = this.GetNodeValue(node, "ZhiCheng");
                    dr["PmZhiWu"] = this.GetNodeValue(node, "ZhiWu");
                    dr["PmJZSlevel"] = this.GetNodeValue(node, "PMZheng");
                    dr["PmXueLi"] = this.GetNodeValue(node, "XueLi");
                    dr["PmZhuanYe"] = this.GetNodeValue(node, "StudyZy");
                    dr["PMSex"] = this.GetNodeValue(node, "PMSex");
                    dr["cjgznx"] = this.GetNodeValue(node, "WorkYear");
                    // The ZZType value is stored in the PMZJNo column.
                    dr["PMZJNo"] = this.GetNodeValue(node, "ZZType");
                    dr["IsNode"] = 0;
                    // The MyType column stays unset when myType is empty.
                    if (!string.IsNullOrEmpty(myType))
                    {
                        dr["myType"] = myType;
                    }
                    // dr["MC"] finds the mc column because DataRow's name lookup falls back to a
                    // case-insensitive match. A person stays chosen only if its Guid and section
                    // name were chosen before the delete; for Guid "g1" and mc "M" the key is
                    // "g1,M".
                    dr["IsChoose"] = arrListA1.Contains(dr["Guid"]?.ToString() + "," + dr["MC"]?.ToString());
                    if (arrListA1.Contains(dr["Guid"]?.ToString() + "," + dr["MC"]?.ToString()))
                    {
                        // Only previously chosen persons are passed to GetDBValue, with the
                        // captured view PM and the Guid column as key.
                        this.GetDBValue(PM, "Guid", dr);
                    }

                    dt.Rows.Add(dr);
                    // Only DetailZheng children produce certificate rows; any other child element
                    // is skipped.
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        if (childNode.Name != "DetailZheng")
                        {
                            continue;
                        }
                        // Certificate rows (IsNode 1) take mc and Type from the DetailZheng
                        // element rather than from the section, and are always chosen.
                        DataRow drinfo = dt.NewRow();
                        drinfo["danweiguid"] = strCurrDWGuid;
                        drinfo["danweiname"] = strCurrDWName;
                        drinfo["Guid"] = this.GetNodeValue(node, "PMGuid");
                        drinfo["mc"] = childNode.Attributes["mc"].Value;
                        drinfo["Type"] = childNode.Attributes["Type"].Value;
                        drinfo["IsNode"] = 1;
                        drinfo["IsChoose"] = true;
                        if (!string.IsNullOrEmpty(myType))
                        {
                            drinfo["myType"] = myType;
                        }
                        dt.Rows.Add(drinfo);
                        foreach (XmlNode chNode in childNode.ChildNodes)
                        {
                            // File rows (IsNode 2) repeat the certificate's mc and Type and add
                            // FileID and FileGuid from each child. Every child must carry both
                            // attributes, since Attributes returns null for an absent name and
                            // reading Value then throws.
                            DataRow drch = dt.NewRow();
                            drch["danweiguid"] = strCurrDWGuid;
                            drch["danweiname"] = strCurrDWName;
                            drch["Guid"] = this.GetNodeValue(node, "PMGuid");
                            drch["Type"] = childNode.Attributes["Type"].Value;
                            drch["mc"] = childNode.Attributes["mc"].Value;
                            drch["FileId"] = chNode.Attributes["FileID"].Value;
                            drch["FileGuid"] = chNode.Attributes["FileGuid"].Value;
                            drch["IsNode"] = 2;
                            drch["IsChoose"] = true;
                            if (!string.IsNullOrEmpty(myType))
                            {
                                drch["myType"] = myType;
                            }
                            dt.Rows.Add(drch);
                        }
                    }
                }
                // All rows go to the database in one batch after the loop, so nothing is inserted
                // if building a row throws; the delete has already been issued at that point.
                db.InsertBatch("QyPMList", dt);
                #endregion
            }
            else if ((this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("SZKCSJZGYSFB")) ||
                (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("SZKCSJYSZBFB")) ||
                (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("SZKCSJHSZBFB"))
                )
            {
                #region A1 管理人员                   
                // Taken for the three template codes when the region is not DQSuQianX. It matches
                // the first branch except for the per-person MyType, and it stores Birthday and
                // shdate in place of sex, work years and ZZType.
                XmlNode main = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A1']");
                if (main == null) { return; }
                ArrayList arrListA1 = this.GetIsChooseGuidlst("QyPMList", "Guid,MC", "danweiguid=@danweiguid ", new
                {
                    danweiguid = strCurrDWGuid
                }, db);
                DataView PM = db.ExecuteDataView("select * from QyPMList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0", new
                {
                    danweiguid = strCurrDWGuid,
                    danweiguid0 = strCurrDWGuid.Split('★')[0]
                });
                if (string.IsNullOrEmpty(myType))
                {

                    db.ExecuteNonQuery("delete from QyPMList where danweiguid=@danweiguid or danweiguid=@danweiguid0", new
                    {
                        danweiguid = strCurrDWGuid,
                        danweiguid0 = strCurrDWGuid.Split('★')[0]
                    });
                }
                else
                {
                    // The caller's type and each person's type are cleared, each distinct type once.
                    foreach (string pmType in new[] { myType }.Concat(main.ChildNodes.Cast<XmlNode>().Select(this.GetDetailZhengType)).Distinct())
                    {
                        db.ExecuteNonQuery("delete from QyPMList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and MyType=@MyType", new
                        {
                            danweiguid = strCurrDWGuid,
                            danweiguid0 = strCurrDWGuid.Split('★')[0],
                            MyType = pmType
                        });
                    }

                }

                DataTable dt = db.ExecuteDataView("select * from QyPMList where 1<>1 ").Table;
                foreach (XmlNode node in main.ChildNodes)
                {
                    // myType is overwritten for each person from its certificate type. The delete
                    // above cleared the caller's type and each person's type, and each person's
                    // rows, including its certificate and file rows, carry that person's own type.
                    myType = this.GetDetailZhengType(node);
                    DataRow dr = dt.NewRow();
                    dr["danweiguid"] = strCurrDWGuid;
                    dr["danweiname"] = strCurrDWName;
                    dr["mc"] = main.Attributes["mc"].Value;
                    dr["Type"] = main.Attributes["Type"].Value;
                    dr["Guid"] = this.GetNodeValue(node, "PMGuid");
                    dr["Pmname"] = this.GetNodeValue(node, "PMName");
                    dr["PmAge"] = this.GetNodeValue(node, "PMAge");
                    dr["PmSFZH"] = this.GetNodeValue(node, "PMIDCardNo");
                    dr["PmZhiChen"] = this.GetNodeValue(node, "ZhiCheng");
                    dr["PmZhiWu"] = this.GetNodeValue(node, "ZhiWu");
                    dr["PmJZSlevel"] = this.GetNodeValue(node, "PMZheng");
                    dr["PmXueLi"] = this.GetNodeValue(node, "XueLi");
                    dr["PmZhuanYe"] = this.GetNodeValue(node, "StudyZy");
                    dr["Birthday"] = this.GetNodeValue(node, "Birthday");
                    dr["shdate"] = this.GetNodeValue(node, "shdate");
                    dr["IsNode"] = 0;
                    if (!string.IsNullOrEmpty(myType))
                    {
                        dr["myType"] = myType;
                    }
                    // IsChoose is still matched on Guid and mc only, so a chosen person keeps its
                    // choice whatever type GetDetailZhengType gives it.
                    dr["IsChoose"] = arrListA1.Contains(dr["Guid"]?.ToString() + "," + dr["MC"]?.ToString());
                    if (arrListA1.Contains(dr["Guid"]?.ToString() + "," + dr["MC"]?.ToString()))
                    {
                        this.GetDBValue(PM, "Guid", dr);
                    }

                    dt.Rows.Add(dr);
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        if (childNode.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow drinfo = dt.NewRow();
                        drinfo["danweiguid"] = strCurrDWGuid;
                        drinfo["danweiname"] = strCurrDWName;
                        drinfo["Guid"] = this.GetNodeValue(node, "PMGuid");
                        drinfo["mc"] = childNode.Attributes["mc"].Value;
                        drinfo["Type"] = childNode.Attributes["Type"].Value;
                        drinfo["IsNode"] = 1;
                        drinfo["IsChoose"] = true;
                        if (!string.IsNullOrEmpty(myType))
                        {
                            drinfo["myType"] = myType;
                        }
                        dt.Rows.Add(drinfo);
                        foreach (XmlNode chNode in childNode.ChildNodes)
                        {
                            DataRow drch = dt.NewRow();
                            drch["danweiguid"] = strCurrDWGuid;
                            drch["danweiname"] = strCurrDWName;
                            drch["Guid"] = this.GetNodeValue(node, "PMGuid");
                            drch["Type"] = childNode.Attributes["Type"].Value;
                            drch["mc"] = childNode.Attributes["mc"].Value;
                            drch["FileId"] = chNode.Attributes["FileID"].Value;
                            drch["FileGuid"] = chNode.Attributes["FileGuid"].Value;
                            drch["IsNode"] = 2;
                            drch["IsChoose"] = true;
                            if (!string.IsNullOrEmpty(myType))
                            {
                                drch["myType"] = myType;
                            }
                            dt.Rows.Add(drch);
                        }
                    }
                }
                db.InsertBatch("QyPMList", dt);
                #endregion
            }
            else
            {

                #region A1拟派项目经理 及其他项目人员                  

                // Default branch for all other regions and templates. It also records the new
                // major, review date and audit status, applies per-region overrides and, for
                // DQChangZhouXin, condenses qualification entries into two columns.
                XmlNode main = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A1']");
                if (main == null) { return; }
                ArrayList arrListA1 = this.GetIsChooseGuidlst("QyPMList", "Guid,MC", "danweiguid=@danweiguid", new
                {
                    danweiguid = strCurrDWGuid
                }, db);
                // With a myType, the chosen-key list is replaced by one limited to that MyType, so
                // only persons chosen under the same type stay chosen; the first query's result is
                // then discarded.
                if (!string.IsNullOrEmpty(myType))
                {
                    arrListA1 = this.GetIsChooseGuidlst("QyPMList", "Guid,MC", "danweiguid=@danweiguid and MyType=@MyType", new
                    {
                        danweiguid = strCurrDWGuid,
                        MyType = myType
                    }, db);
                }
                // Unlike the key list, this view is not filtered by MyType.
                DataView PM = db.ExecuteDataView("select * from QyPMList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0", new
                {
                    danweiguid = strCurrDWGuid,
                    danweiguid0 = strCurrDWGuid.Split('★')[0]
                });
                if (string.IsNullOrEmpty(myType))
                {

                    db.ExecuteNonQuery("delete from QyPMList where danweiguid=@danweiguid or danweiguid=@danweiguid0", new
                    {
                        danweiguid = strCurrDWGuid,
                        danweiguid0 = strCurrDWGuid.Split('★')[0]
                    });
                }
                else
                {
                    db.ExecuteNonQuery("delete from QyPMList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and MyType=@MyType", new
                    {
                        danweiguid = strCurrDWGuid,
                        danweiguid0 = strCurrDWGuid.Split('★')[0],
                        MyType = myType
                    });
                }

                DataTable dt = db.ExecuteDataView("select * from QyPMList where 1<>1 ").Table;
                foreach (XmlNode node in main.ChildNodes)
                {
                    // Besides the fields shared with the other branches, this one records
                    // StudyZyNew, shdate and Auditstatus_cn, and not WorkYear or ZZType.
                    DataRow dr = dt.NewRow();
                    dr["danweiguid"] = strCurrDWGuid;
                    dr["danweiname"] = strCurrDWName;
                    dr["mc"] = main.Attributes["mc"].Value;
                    dr["Type"] = main.Attributes["Type"].Value;
                    dr["Guid"] = this.GetNodeValue(node, "PMGuid");
                    dr["Pmname"] = this.GetNodeValue(node, "PMName");
                    dr["PmAge"] = this.GetNodeValue(node, "PMAge");
                    dr["PmSFZH"] = this.GetNodeValue(node, "PMIDCardNo");
                    dr["PmZhiChen"] = this.GetNodeValue(node, "ZhiCheng");
                    dr["PmZhiWu"] = this.GetNodeValue(node, "ZhiWu");
                    dr["PmJZSlevel"] = this.GetNodeValue(node, "PMZheng");
                    dr["PmXueLi"] = this.GetNodeValue(node, "XueLi");
                    dr["PmZhuanYe"] = this.GetNodeValue(node, "StudyZy");
                    dr["PmZhuanYeNew"] = this.GetNodeValue(node, "StudyZyNew");
                    dr["PMSex"] = this.GetNodeValue(node, "PMSex");
                    dr["shdate"] = this.GetNodeValue(node, "shdate");
                    dr["Auditstatus_cn"] = this.GetNodeValue(node, "Auditstatus_cn");
                    // The regional blocks below add or overwrite single columns after the common
                    // fields. DQSytaVikBSQX reads the sex from "Sex" instead of "PMSex".
                    if (this.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQJiangYinNew")
                    {
                        // DQJiangYinNew re-reads PMSex as the common fields did and adds Birthday.
                        dr["PMSex"] = this.GetNodeValue(node, "PMSex");
                        dr["Birthday"] = this.GetNodeValue(node, "Birthday");
                    }
                    if (this.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQChangZhou" || this.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQChangZhouXin")
                    {
                        dr["PMSex"] = this.GetNodeValue(node, "PMSex");
                    }
                    if (this.TBContext.ProjectFileInfo.CurrentProject.AreaName == "DQSytaVikBSQX")
                    {
                        dr["PMSex"] = this.GetNodeValue(node, "Sex");
                    }
                    // The match ignores case, so "DQELBEREX" also takes this path.
                    if (this.TBContext.DQInfo.ToUpper() == "DQElbeRex".ToUpper())
                    {
                        // The ElbeRex region stores YangLaoNo in yanglaobaoxian and ZhengJianNo in
                        // PMZJNo.
                        dr["yanglaobaoxian"] = this.GetNodeValue(node, "YangLaoNo");
                        dr["PMZJNo"] = this.GetNodeValue(node, "ZhengJianNo");
                    }
                    dr["IsNode"] = 0;
                    if (!string.IsNullOrEmpty(myType))
                    {
                        dr["myType"] = myType;
                    }
                    dr["IsChoose"] = arrListA1.Contains(dr["Guid"]?.ToString() + "," + dr["MC"]?.ToString());
                    if (arrListA1.Contains(dr["Guid"]?.ToString() + "," + dr["MC"]?.ToString()))
                    {
                        this.GetDBValue(PM, "Guid", dr);
                    }

                    dt.Rows.Add(dr);

                    // Both dictionaries are rebuilt for each person and keyed by ZZDJ; they are
                    // filled only for DQChangZhouXin.
                    Dictionary<string, string> dic1 = new Dictionary<string, string>();
                    Dictionary<string, string> dic2 = new Dictionary<string, string>();
                    foreach (XmlNode childNode in node.ChildNodes)
                    {
                        // This loop tests for DetailZheng instead of skipping other children, so
                        // that the DetailZZs handling below can still run for the same children.
                        if (childNode.Name == "DetailZheng")
                        {
                            DataRow drinfo = dt.NewRow();
                            drinfo["danweiguid"] = strCurrDWGuid;
                            drinfo["danweiname"] = strCurrDWName;
                            drinfo["Guid"] = this.GetNodeValue(node, "PMGuid");
                            drinfo["mc"] = childNode.Attributes["mc"].Value;
                            drinfo["Type"] = childNode.Attributes["Type"].Value;

                            // Only for template czsgbjm7.0 is the certificate's yxq attribute
                            // stored in NowTel; that attribute must then be present.
                            if (this.TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode.Equals("czsgbjm7.0"))
                            {
                                drinfo["NowTel"] = childNode.Attributes["yxq"].Value;
                            }
                   

                            drinfo["IsNode"] = 1;
                            drinfo["IsChoose"] = true;
                            if (!string.IsNullOrEmpty(myType))
                            {
                                drinfo["myType"] = myType;
                            }
                            dt.Rows.Add(drinfo);
                            foreach (XmlNode chNode in childNode.ChildNodes)
                            {
                                DataRow drch = dt.NewRow();
                                drch["danweiguid"] = strCurrDWGuid;
                                drch["danweiname"] = strCurrDWName;
                                drch["Guid"] = this.GetNodeValue(node, "PMGuid");
                                drch["Type"] = childNode.Attributes["Type"].Value;
                                drch["mc"] = childNode.Attributes["mc"].Value;
                                drch["FileId"] = chNode.Attributes["FileID"].Value;
                                drch["FileGuid"] = chNode.Attributes["FileGuid"].Value;
                                // When IsZhuTi is true, each file element must also have FileUrl,
                                // which is stored in Url; the element's inner text goes to BeiZhu.
                                if (this.TBContext.IsZhuTi())
                                {
                                    drch["Url"] = chNode.Attributes["FileUrl"].Value;
                                }
                                drch["BeiZhu"] = chNode.InnerText;
                                drch["IsNode"] = 2;
                                drch["IsChoose"] = true;
                                if (!string.IsNullOrEmpty(myType))
                                {
                                    drch["myType"] = myType;
                                }
                                dt.Rows.Add(drch);
                            }
                        }
                        // For regions other than DQChangZhouXin the loop body ends here, so
                        // DetailZZs elements are ignored.
                        if (this.TBContext.DQInfo != "DQChangZhouXin")
                            continue;
                        if (childNode.Name == "DetailZZs")
                        {
                            foreach (XmlNode detailZZ in childNode.ChildNodes)
                            {
                                // Entries lacking any of ZZType, ZZDJ or DetailZZYXQ are skipped.
                                if (detailZZ.Attributes["ZZType"] != null && detailZZ.Attributes["ZZDJ"] != null && detailZZ.Attributes["DetailZZYXQ"] != null)
                                {
                                    // An entry with ZZType 999001 whose ZZDJ is not yet in dic1
                                    // goes there; every other entry goes to dic2 if its ZZDJ is
                                    // new there. Values are the DetailZZYXQ text.
                                    if (detailZZ.Attributes["ZZType"].Value == "999001" && !dic1.ContainsKey(detailZZ.Attributes["ZZDJ"].Value))
                                    {
                                        dic1.Add(detailZZ.Attributes["ZZDJ"].Value, detailZZ.Attributes["DetailZZYXQ"].Value);
                                    }
                                    else if (!dic2.ContainsKey(detailZZ.Attributes["ZZDJ"].Value))
                                    {
                                        dic2.Add(detailZZ.Attributes["ZZDJ"].Value, detailZZ.Attributes["DetailZZYXQ"].Value);
                                    }
                                }
                            }
                        }
                    }

                    if (this.TBContext.DQInfo == "DQChangZhouXin")
                    {
                        // The person row is already in dt, and setting columns on it still reaches
                        // InsertBatch. Example: dic2 {"A": "X", "B": "Y"} gives Kzzd1 "A
                        // 有效期至：X<br/>B 有效期至：Y", and an empty dic2 gives an empty string. Kzzd2
                        // takes the value of dic1's first entry, or null when dic1 is empty.
                        dr["Kzzd1"] = string.Join("<br/>", dic2.Select(kv => kv.Key + " 有效期至：" + kv.Value));
                        dr["Kzzd2"] = dic1.Count > 0 ? dic1.First().Value : null;
                    }
                }
                db.InsertBatch("QyPMList", dt);
                #endregion

            }

        }
        /// <summary>
        /// 企业财务
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="strCurrDWGuid"></param>
        /// <param name="strCurrDWName"></param>
        /// <param name="db"></param>
        protected override void QyCaiWuInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db)
        {
            #region A6企业财务                 
            // The finance routine follows the personnel pattern with the A6 section and has no
            // MyType handling.
            XmlNode main = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A6']");
            if (main == null) { return; }
            // Chosen keys are danweiname + "," + Guid from top-level rows only, in that order,
            // e.g. "Unit,c1". The row's danweiname comes from strCurrDWName, so a record keeps its
            // choice only when the current unit name equals the stored one.
            ArrayList arrListA6 = this.GetIsChooseGuidlst("QyCaiWuList", "danweiname,Guid", "danweiguid=@danweiguid and IsNode=0", new
            {
                danweiguid = strCurrDWGuid

            }, db);
            DataView MyCaiWu = db.ExecuteDataView("select * from QyCaiWuList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0", new
            {
                danweiguid = strCurrDWGuid,
                danweiguid0 = strCurrDWGuid.Split('★')[0]
            });
            // Every finance row of the unit, under either Guid form, is deleted.
            db.ExecuteNonQuery("delete from QyCaiWuList where danweiguid=@danweiguid or danweiguid=@danweiguid0", new
            {
                danweiguid = strCurrDWGuid,
                danweiguid0 = strCurrDWGuid.Split('★')[0]
            });
            DataTable dt = db.ExecuteDataView("select * from QyCaiWuList where 1<>1 ").Table;

            // Each child of A6 becomes one record row with CWGuid, CWYear, BeiZhu stored as
            // ReMark, the review date and the audit status.
            foreach (XmlNode node in main.ChildNodes)
            {
                DataRow dr = dt.NewRow();
                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;
                dr["mc"] = main.Attributes["mc"].Value;
                dr["Type"] = main.Attributes["Type"].Value;

                dr["Guid"] = this.GetNodeValue(node, "CWGuid");
                dr["Year"] = this.GetNodeValue(node, "CWYear");
                dr["ReMark"] = this.GetNodeValue(node, "BeiZhu");
                dr["shdate"] = this.GetNodeValue(node, "shdate");
                dr["Auditstatus_cn"] = this.GetNodeValue(node, "Auditstatus_cn");
                dr["IsNode"] = 0;
                dr["IsChoose"] = arrListA6.Contains(dr["danweiname"]?.ToString() + "," + dr["Guid"]?.ToString());
                if (arrListA6.Contains(dr["danweiname"]?.ToString() + "," + dr["Guid"]?.ToString()))
                {
                    // Only previously chosen records are passed to GetDBValue, with the captured
                    // view MyCaiWu and Guid as key.
                    this.GetDBValue(MyCaiWu, "Guid", dr);
                }

                dt.Rows.Add(dr);
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (childNode.Name != "DetailZheng")
                    {
                        continue;
                    }
                    // Certificate rows carry the record's CWGuid so all three levels share one
                    // Guid; they are always chosen.
                    DataRow drinfo = dt.NewRow();
                    drinfo["danweiguid"] = strCurrDWGuid;
                    drinfo["danweiname"] = strCurrDWName;
                    drinfo["Guid"] = this.GetNodeValue(node, "CWGuid");
                    drinfo["mc"] = childNode.Attributes["mc"].Value;
                    drinfo["Type"] = childNode.Attributes["Type"].Value;
                    drinfo["IsNode"] = 1;
                    drinfo["IsChoose"] = true;
                    dt.Rows.Add(drinfo);
                    foreach (XmlNode chNode in childNode.ChildNodes)
                    {
                        // File rows also store Url when IsZhuTi is true, which then requires a
                        // FileUrl attribute, and the element's inner text as BeiZhu.
                        DataRow drch = dt.NewRow();
                        drch["danweiguid"] = strCurrDWGuid;
                        drch["danweiname"] = strCurrDWName;
                        drch["Guid"] = this.GetNodeValue(node, "CWGuid");
                        drch["Type"] = childNode.Attributes["Type"].Value;
                        drch["mc"] = childNode.Attributes["mc"].Value;
                        drch["FileId"] = chNode.Attributes["FileID"].Value;
                        drch["FileGuid"] = chNode.Attributes["FileGuid"].Value;
                        if (this.TBContext.IsZhuTi())
                        {
                            drch["Url"] = chNode.Attributes["FileUrl"].Value;
                        }
                        drch["BeiZhu"] = chNode.InnerText;
                        drch["IsNode"] = 2;
                        drch["IsChoose"] = true;
                        dt.Rows.Add(drch);
                    }
                }
            }
            db.InsertBatch("QyCaiWuList", dt);
            #endregion
        }
        /// <summary>
        /// 企业资质
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="strCurrDWGuid"></param>
        /// <param name="strCurrDWName"></param>
        /// <param name="db"></param>
        private void QyZiZhiInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db)
        {
            #region A17 企业资质            
            // The qualification routine follows the same read, delete and rebuild order for the
            // A17 section.
            XmlNode main = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A17']");
            if (main == null) { return; }
            // The schema table is built before the delete here; the order does not matter because
            // the table holds no rows.
            DataTable dt = db.ExecuteDataView("select * from QyZiZhiList where 1<>1 ").Table;

            ArrayList arrListA17;
            DataView MyZiZhiCaiWu;
            // The two branches differ only in DQSuQianX limiting the key list to top-level rows;
            // the view queries are identical.
            if (this.TBContext.DQInfo == "DQSuQianX")
            {
                // Keys are danweiname, MC and Guid joined by commas, e.g. "Unit,Name,z1".
                arrListA17 = this.GetIsChooseGuidlst("QyZiZhiList", "danweiname,MC,Guid", "danweiguid=@danweiguid  and IsNode=0 ", new
                {
                    danweiguid = strCurrDWGuid

                }, db);
                MyZiZhiCaiWu = db.ExecuteDataView("select * from QyZiZhiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0", new
                {
                    danweiguid = strCurrDWGuid,
                    danweiguid0 = strCurrDWGuid.Split('★')[0]
                });
            }
            else
            {
                arrListA17 = this.GetIsChooseGuidlst("QyZiZhiList", "danweiname,MC,Guid", "danweiguid=@danweiguid", new
                {
                    danweiguid = strCurrDWGuid

                }, db);
                MyZiZhiCaiWu = db.ExecuteDataView("select * from QyZiZhiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0", new
                {
                    danweiguid = strCurrDWGuid,
                    danweiguid0 = strCurrDWGuid.Split('★')[0]
                });
            }

            // All qualification rows of the unit, under either Guid form, are removed before
            // rebuilding.
            db.ExecuteNonQuery("delete from QyZiZhiList  where danweiguid=@danweiguid or danweiguid=@danweiguid0", new
            {
                danweiguid = strCurrDWGuid,
                danweiguid0 = strCurrDWGuid.Split('★')[0]
            });
            foreach (XmlNode node in main.ChildNodes)
            {
                DataRow dr = dt.NewRow();
                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;
                // mc comes from the record's own ZiZhiName rather than from the section attribute,
                // so it is part of the match key and differs between qualifications.
                dr["mc"] = this.GetNodeValue(node, "ZiZhiName");
                dr["Type"] = main.Attributes["Type"].Value;

                dr["Guid"] = this.GetNodeValue(node, "ZiZhiGuid");

                dr["ReMark"] = this.GetNodeValue(node, "BeiZhu");
                // The certificate number, level and validity text are copied as given in the XML.
                dr["ZhengShuNO"] = this.GetNodeValue(node, "ZhengShuNO");
                dr["ZiZhiLevel"] = this.GetNodeValue(node, "ZiZhiLevel");
                dr["ZhengShuYXQ"] = this.GetNodeValue(node, "ZhengShuYXQ");
                dr["IsNode"] = 0;

                dr["IsChoose"] = arrListA17.Contains(dr["danweiname"]?.ToString() + "," + dr["MC"]?.ToString() + "," + dr["Guid"]?.ToString());
                if (arrListA17.Contains(dr["danweiname"]?.ToString() + "," + dr["MC"]?.ToString() + "," + dr["Guid"]?.ToString()))
                {
                    // Only previously chosen qualifications are passed to GetDBValue with the
                    // captured view and Guid as key.
                    this.GetDBValue(MyZiZhiCaiWu, "Guid", dr);
                }

                dt.Rows.Add(dr);
                foreach (XmlNode childNode in node.ChildNodes)
                {
                    if (childNode.Name != "DetailZheng")
                    {
                        continue;
                    }
                    DataRow drinfo = dt.NewRow();
                    drinfo["danweiguid"] = strCurrDWGuid;
                    drinfo["danweiname"] = strCurrDWName;
                    // Certificate and file rows take ZiZhiGuid from the parent record, so every
                    // level shares one Guid and differs by IsNode.
                    drinfo["Guid"] = this.GetNodeValue(node, "ZiZhiGuid");
                    drinfo["mc"] = childNode.Attributes["mc"].Value;
                    drinfo["Type"] = childNode.Attributes["Type"].Value;

                    drinfo["IsNode"] = 1;
                    drinfo["IsChoose"] = true;
                    dt.Rows.Add(drinfo);
                    foreach (XmlNode chNode in childNode.ChildNodes)
                    {
                        DataRow drch = dt.NewRow();
                        drch["danweiguid"] = strCurrDWGuid;
                        drch["danweiname"] = strCurrDWName;
                        drch["Guid"] = this.GetNodeValue(node, "ZiZhiGuid");
                        drch["Type"] = childNode.Attributes["Type"].Value;
                        drch["mc"] = childNode.Attributes["mc"].Value;
                        // File rows store FileID, Url when IsZhuTi is true, the inner text as
                        // BeiZhu and FileGuid; a missing FileID or FileGuid attribute throws.
                        drch["FileId"] = chNode.Attributes["FileID"].Value;
                        if (this.TBContext.IsZhuTi())
                        {
                            drch["Url"] = chNode.Attributes["FileUrl"].Value;
                        }
                        drch["BeiZhu"] = chNode.InnerText;
                        drch["FileGuid"] = chNode.Attributes["FileGuid"].Value;
                        drch["IsNode"] = 2;
                        drch["IsChoose"] = true;
                        dt.Rows.Add(drch);
                    }
                }
            }
            // The rebuilt rows are written in one batch after all children are processed.
            db.InsertBatch("QyZiZhiList", dt);
            #endregion

        }

    }
}
