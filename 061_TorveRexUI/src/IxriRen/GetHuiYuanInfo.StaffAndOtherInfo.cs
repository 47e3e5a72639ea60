/*
 * Rebuilds one unit's local tables for staff qualifications, other certificates, other proofs and
 * award or credit records from a fetched certificate XML document, and keeps file copies of that
 * document. Each import method picks one Main section by its Type attribute, reads the old chosen
 * keys and a snapshot of chosen top-level rows, deletes the unit's rows, then writes a three-level
 * tree. That tree has IsNode 0 per item, 1 per DetailZheng group and 2 per file, added in a single
 * batch. The unit guid may carry a '★' suffix, so old rows are matched both by the full guid and
 * by the part before '★'. Reading choices before the delete is required, since they cannot be
 * recovered afterwards. Region-specific columns depend on TBContext.DQInfo, and file URLs are
 * stored only when TBContext.IsZhuTi() is true.
 */
using Alvorio.Data;
using TorveRex.Bizlogic;
using Newtonsoft.Json.Linq;
using Nancy;
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.UI.IxriRen
{
    [TBUIAttribute("M_GetHYInfo", true)]
    public partial class GetHuiYuanInfo : LorroLin.GetHuiYuanInfo
    {
        #region 重写

        /// <summary>
        /// Rebuilds the staff-qualification rows (section A18) for one unit. With a non-empty
        /// myType, the chosen-key lookup and the delete are limited to that MyType and new rows are
        /// tagged with it, so other types of the same unit survive. With an empty myType every row
        /// of the unit is removed and new rows leave MyType unset.
        /// </summary>
        private void QyRenYuanZiZhiInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db, string myType = "")
        {
            XmlNode root = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A18']");  //企业人员类
            // Returning here happens before the delete, so a document without A18 leaves the
            // existing rows untouched.
            if (root == null)
            {
                return;
            }
            //江苏要筛选myType
            ArrayList myArr = null;
            // The chosen-key list is read before the delete below; once the old rows are gone
            // their IsChoose flags cannot be recovered.
            if (!string.IsNullOrEmpty(myType)) {
                myArr = GetIsChooseGuidlst("QyRenYuanZiZhiList", "danweiname,MC,Guid", "danweiguid=@danweiguid and MyType=@MyType", new { danweiguid = strCurrDWGuid, MyType = myType }, db);
            }
            else {
                myArr = GetIsChooseGuidlst("QyRenYuanZiZhiList", "danweiname,MC,Guid", "danweiguid=@danweiguid", new { danweiguid = strCurrDWGuid }, db);
            }
            // Snapshot of previously chosen top-level rows, taken before the delete so GetDBValue
            // can still draw on them. For a unit guid 'abc★2' the second parameter is 'abc'; with
            // no '★' Split returns the whole string and both parameters are equal.
            DataView dv = db.ExecuteDataView("select * from QyRenYuanZiZhiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0", new { danweiguid = strCurrDWGuid, danweiguid0= strCurrDWGuid.Split('★')[0]});
            if (!string.IsNullOrEmpty(myType)) {
                db.ExecuteNonQuery("delete from QyRenYuanZiZhiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and MyType=@MyType", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0], MyType = myType });
            }
            else {
                db.ExecuteNonQuery("delete from QyRenYuanZiZhiList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) ", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
            }
            // The always-false condition returns no rows but keeps the table's columns, giving an
            // empty DataTable with the right schema to fill.
            DataTable dt = db.ExecuteDataView("select * from QyRenYuanZiZhiList where 1<>1 ", null).Table;
            // Each child of the section becomes one top-level row, followed by its group rows and
            // their file rows, all carrying the item's ZiZhiGuid so the tree can be regrouped by
            // Guid.
            foreach (XmlNode zizhiinfo in root.ChildNodes)
            {
                DataRow dr = dt.NewRow();
                // New rows always use the full unit guid, even though old rows were also matched
                // by the prefix before '★'.
                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;
                dr["mc"] = GetNodeValue(zizhiinfo, "ZiZhiName");
                // Type comes from the section element, so every top-level row written here gets
                // A18.
                dr["Type"] = root.Attributes["Type"].Value;
                dr["Guid"] = GetNodeValue(zizhiinfo, "ZiZhiGuid");

                dr["ReMark"] = GetNodeValue(zizhiinfo, "BeiZhu");
                dr["ZhengShuNO"] = GetNodeValue(zizhiinfo, "ZhengShuNO");
                dr["ZiZhiLevel"] = GetNodeValue(zizhiinfo, "ZiZhiLevel");
                dr["ZhengShuYXQ"] = GetNodeValue(zizhiinfo, "ZhengShuYXQ");
                dr["PMName"] = GetNodeValue(zizhiinfo, "PMName");    //证书注册或者聘用人员姓名
                dr["PMIDCard"] = GetNodeValue(zizhiinfo, "PMIDCard");   //证书注册或者聘用人员的身份证号码                  
                dr["ZhengShuYXQStart"] = GetNodeValue(zizhiinfo, "ZhengShuYXQStart");
                dr["ZhengYXQEnd"] = GetNodeValue(zizhiinfo, "ZhengYXQEnd");
                dr["ZSSYYXQStart"] = GetNodeValue(zizhiinfo, "ZSSYYXQStart");
                dr["ZSSYYXQEnd"] = GetNodeValue(zizhiinfo, "ZSSYYXQEnd");
                dr["ZhuanYeName"] = GetNodeValue(zizhiinfo, "ZhuanYeName");
                dr["IsNode"] = 0;
                if (!string.IsNullOrEmpty(myType)) {
                    dr["myType"] = myType;
                }
                // The key is the comma-joined danweiname, MC and Guid: unit 'U', name 'N', guid
                // 'G' gives 'U,N,G'. Unset columns are DBNull, whose ToString is empty, and a
                // change in any of the three XML values changes the key.
                dr["IsChoose"] = myArr.Contains(dr["danweiname"]?.ToString() + "," + dr["MC"]?.ToString() + "," + dr["Guid"]?.ToString());
                if (myArr.Contains(dr["danweiname"]?.ToString() + "," + dr["MC"]?.ToString() + "," + dr["Guid"]?.ToString())) {
                    // Only chosen rows go through GetDBValue, which gets the pre-delete snapshot
                    // and the Guid column to match on.
                    GetDBValue(dv, "Guid", dr);
                }
                dt.Rows.Add(dr);
                foreach (XmlNode node in zizhiinfo.ChildNodes)
                {
                    // Only DetailZheng children form groups; the item's value elements such as
                    // ZiZhiName are skipped here.
                    if (node.Name != "DetailZheng")
                    {
                        continue;
                    }
                    // dr is reused for the group row; the top-level row was already added to the
                    // table, so reassigning the variable does not drop it.
                    dr = dt.NewRow();
                    dr["danweiguid"] = strCurrDWGuid;
                    dr["danweiname"] = strCurrDWName;
                    dr["Guid"] = GetNodeValue(zizhiinfo, "ZiZhiGuid");
                    dr["mc"] = node.Attributes["mc"].Value;
                    dr["Type"] = node.Attributes["Type"].Value;
                    dr["IsNode"] = 1;
                    // Group and file rows are always chosen, whatever the parent item's IsChoose
                    // is.
                    dr["IsChoose"] = true;
                    if (!string.IsNullOrEmpty(myType)) {
                        dr["myType"] = myType;
                    }
                    dt.Rows.Add(dr);
                    foreach (XmlNode subnode in node.ChildNodes)
                    {
                        DataRow item = dt.NewRow();
                        item["danweiguid"] = strCurrDWGuid;
                        item["danweiname"] = strCurrDWName;
                        item["Guid"] = GetNodeValue(zizhiinfo, "ZiZhiGuid");
                        item["Type"] = node.Attributes["Type"].Value;
                        item["mc"] = node.Attributes["mc"].Value;
                        // Each file element must carry FileID and FileGuid attributes, and also
                        // FileUrl when IsZhuTi is true, since they are read directly.
                        item["FileId"] = subnode.Attributes["FileID"].Value;
                        item["FileGuid"] = subnode.Attributes["FileGuid"].Value;
                        // Outside IsZhuTi mode the Url column stays unset.
                        if (TBContext.IsZhuTi()) item["Url"] = subnode.Attributes["FileUrl"].Value;
                        // The file element's text is stored as the file row's remark.
                        item["BeiZhu"] = subnode.InnerText;
                        item["IsNode"] = 2;
                        item["IsChoose"] = true;
                        if (!string.IsNullOrEmpty(myType)) {
                            item["myType"] = myType;
                        }
                        dt.Rows.Add(item);
                    }
                }
            }
            // The whole section is inserted in one batch only after the full tree has been built.
            db.InsertBatch("QyRenYuanZiZhiList", dt);
        }

        /// <summary>
        /// 备份易采虹相关信息
        /// </summary>
        /// <param name="xdoc"></param>
        protected void BackBlockChainInfo(XmlDocument xdoc)
        {
            // Any failure in parsing, saving or deleting is logged and swallowed, so callers carry
            // on even when no copy was written.
            try
            {
                DateTime time;
                // The TryParse result is ignored: an empty or unparsable date leaves time at
                // DateTime.MinValue, and the archive name is then built from that minimum value.
                DateTime.TryParse(TBContext.ProjectFileInfo.FetchHuiYuanInfoDate, out time);
                // The time part uses underscores because colons are not allowed in Windows file
                // names. TemplateHyDataPath is joined without a separator, so it must end with
                // one. Two fetches with the same timestamp write to the same archive file, and the
                // later save replaces the earlier one.
                xdoc.Save(TBContext.TemplateHyDataPath + time.ToString("yyyy-MM-dd HH_mm_ss", DateTimeFormatInfo.InvariantInfo) + "BlockChain.xml");
                // The fixed-name file is removed and written again, so it holds the document from
                // the latest call.
                if (File.Exists(TBContext.TemplateHyDataPath + "BlockChain.xml"))
                {
                    File.Delete(TBContext.TemplateHyDataPath + "BlockChain.xml");
                }
                xdoc.Save(TBContext.TemplateHyDataPath + "BlockChain.xml");//之前的会员导入都是基于这个文件的。
            }
            catch (Exception ex)
            {
                Golobal.Log.Error("备份易采虹信息失败", ex);
            }
        }

        /// <summary>
        /// Rebuilds the other-certificate rows (section A10) for one unit, with the same snapshot,
        /// delete and three-level insert as the staff-qualification import but without MyType.
        /// </summary>
        protected override void QyQiTaInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db)
        {
            XmlNode root = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A10']");  //企业其他类  江苏修改编号
            if (root == null)
            {
                return;
            }
            // Schema-only query; it yields an empty table with QyQiTaList's columns.
            DataTable dt = db.ExecuteDataView("select * from QyQiTaList where 1<>1 ", null).Table;
            // The key is danweiname plus Guid, read from top-level rows only, so the match depends
            // on the unit name and ZhengGuid but not on the certificate name.
            ArrayList IsChooselst = GetIsChooseGuidlst("QyQiTaList", "danweiname,Guid", "danweiguid=@danweiguid and IsNode=0", new { danweiguid = strCurrDWGuid }, db);
            DataView dv = db.ExecuteDataView("select * from QyQiTaList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });

            // Runs after both lookups above, which depend on the old rows still being present.
            db.ExecuteNonQuery("delete from QyQiTaList where danweiguid=@danweiguid or danweiguid=@danweiguid0", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
            foreach (XmlNode SzSjInfo in root.ChildNodes)
            {
                DataRow dr = dt.NewRow();
                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;
                // mc is taken from the section element, so every top-level A10 row gets the same
                // mc; the certificate's own name goes into ZhengName.
                dr["mc"] = root.Attributes["mc"].Value;
                dr["Type"] = root.Attributes["Type"].Value;
                dr["Guid"] = GetNodeValue(SzSjInfo, "ZhengGuid");
                dr["ZhengName"] = GetNodeValue(SzSjInfo, "ZhengShuName");
                dr["shdate"] = GetNodeValue(SzSjInfo, "shdate");
                dr["Auditstatus_cn"] = GetNodeValue(SzSjInfo, "Auditstatus_cn");
                // The four booklet and issue columns are filled only for DQSuQianX; elsewhere they
                // stay unset.
                if (TBContext.DQInfo == "DQSuQianX")   //宿迁版江苏  对应江苏一级已合并其他文件
                {
                    dr["ShouCeNo"] = GetNodeValue(SzSjInfo, "ShouCeNo");
                    dr["ShouCeName"] = GetNodeValue(SzSjInfo, "ShouCeName");
                    dr["FaZhengDate"] = GetNodeValue(SzSjInfo, "FaZhengDate");
                    dr["FaZhengDanWei"] = GetNodeValue(SzSjInfo, "FaZhengDanWei");
                }
                dr["IsNode"] = 0;
                // Key example: unit 'U' and ZhengGuid 'G' give 'U,G'.
                dr["IsChoose"] = IsChooselst.Contains(dr["danweiname"]?.ToString() + "," + dr["Guid"]?.ToString());
                if (IsChooselst.Contains(dr["danweiname"]?.ToString() + "," + dr["Guid"]?.ToString()))
                {
                    GetDBValue(dv, "Guid", dr);
                }
                dt.Rows.Add(dr);
                foreach (XmlNode node in SzSjInfo.ChildNodes)
                {
                    if (node.Name != "DetailZheng")
                    {
                        continue;
                    }
                    // Group row for one DetailZheng element, linked to its item by the same
                    // ZhengGuid.
                    dr = dt.NewRow();
                    dr["danweiguid"] = strCurrDWGuid;
                    dr["danweiname"] = strCurrDWName;
                    dr["Guid"] = GetNodeValue(SzSjInfo, "ZhengGuid");
                    dr["mc"] = node.Attributes["mc"].Value;
                    dr["Type"] = node.Attributes["Type"].Value;
                    dr["IsNode"] = 1;
                    dr["IsChoose"] = true;
                    dt.Rows.Add(dr);
                    foreach (XmlNode subnode in node.ChildNodes)
                    {
                        DataRow item = dt.NewRow();
                        item["danweiguid"] = strCurrDWGuid;
                        item["danweiname"] = strCurrDWName;
                        item["Guid"] = GetNodeValue(SzSjInfo, "ZhengGuid");
                        item["Type"] = node.Attributes["Type"].Value;
                        item["mc"] = node.Attributes["mc"].Value;
                        item["FileId"] = subnode.Attributes["FileID"].Value;
                        item["FileGuid"] = subnode.Attributes["FileGuid"].Value;
                        // Url is filled only in IsZhuTi mode, and then FileUrl must be present.
                        if (TBContext.IsZhuTi()) item["Url"] = subnode.Attributes["FileUrl"].Value;
                        item["BeiZhu"] = subnode.InnerText;
                        item["IsNode"] = 2;
                        item["IsChoose"] = true;
                        dt.Rows.Add(item);
                    }
                }
            }
            db.InsertBatch("QyQiTaList", dt);
        }

        /// <summary>
        /// Rebuilds the proof rows (section A12) in QyQtTBCLZMList for one unit in the same order:
        /// chosen keys and snapshot first, then delete, then batch insert.
        /// </summary>
        protected override void QyQiTaZhengMingInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db)
        {
            XmlNode root = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A12']");  //企业其他类证明  江苏修改编号
            if (root == null)
            {
                return;
            }
            DataTable dt = db.ExecuteDataView("select * from QyQtTBCLZMList where 1<>1 ", null).Table;
            // The key is danweiname plus MC with no IsNode filter and no Guid, so two proofs with
            // the same ZhengMingName produce the same key and always end up with equal IsChoose.
            ArrayList IsChooselst = GetIsChooseGuidlst("QyQtTBCLZMList", "danweiname,MC", "danweiguid=@danweiguid", new { danweiguid = strCurrDWGuid }, db);
            DataView dv = db.ExecuteDataView("select * from QyQtTBCLZMList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });

            // The delete must follow the two reads above, which need the old rows.
            db.ExecuteNonQuery("delete from QyQtTBCLZMList where danweiguid=@danweiguid or danweiguid=@danweiguid0", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
            foreach (XmlNode myaddvalinfo in root.ChildNodes)
            {
                DataRow dr = dt.NewRow();
                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;
                // Unlike A10, mc here is the proof's own name, which also makes it part of the
                // chosen key.
                dr["mc"] = GetNodeValue(myaddvalinfo, "ZhengMingName");
                dr["Type"] = root.Attributes["Type"].Value;
                dr["Guid"] = GetNodeValue(myaddvalinfo, "ZMGuid");
                dr["ReMark"] = GetNodeValue(myaddvalinfo, "BeiZhu");
                dr["shdate"] = GetNodeValue(myaddvalinfo, "shdate");
                dr["Auditstatus_cn"] = GetNodeValue(myaddvalinfo, "Auditstatus_cn");
                // The six rating columns are read only for DQSuQianX.
                if (TBContext.DQInfo == "DQSuQianX")   //宿迁版江苏  的诚保评价
                {
                    dr["UseArea"] = GetNodeValue(myaddvalinfo, "UseArea");
                    dr["NianDu"] = GetNodeValue(myaddvalinfo, "NianDu");
                    dr["Validityduration"] = GetNodeValue(myaddvalinfo, "Validityduration");
                    dr["Score"] = GetNodeValue(myaddvalinfo, "Score");
                    dr["CreditLevel"] = GetNodeValue(myaddvalinfo, "CreditLevel");
                    dr["ReportDept"] = GetNodeValue(myaddvalinfo, "ReportDept");
                }
                dr["IsNode"] = 0;
                // Key example: unit 'U' and proof name 'N' give 'U,N'.
                dr["IsChoose"] = IsChooselst.Contains(dr["danweiname"]?.ToString() + "," + dr["MC"]?.ToString());
                if (IsChooselst.Contains(dr["danweiname"]?.ToString() + "," + dr["MC"]?.ToString()))
                {
                    // Chosen proofs are passed with the pre-delete snapshot so GetDBValue can
                    // match them by Guid.
                    GetDBValue(dv, "Guid", dr);
                }
                dt.Rows.Add(dr);
                foreach (XmlNode node in myaddvalinfo.ChildNodes)
                {
                    if (node.Name != "DetailZheng")
                    {
                        continue;
                    }
                    // Group row sharing the proof's ZMGuid; its mc and Type come from the
                    // DetailZheng attributes.
                    dr = dt.NewRow();
                    dr["danweiguid"] = strCurrDWGuid;
                    dr["danweiname"] = strCurrDWName;
                    dr["Guid"] = GetNodeValue(myaddvalinfo, "ZMGuid");
                    dr["mc"] = node.Attributes["mc"].Value;
                    dr["Type"] = node.Attributes["Type"].Value;
                    dr["IsNode"] = 1;
                    dr["IsChoose"] = true;
                    dt.Rows.Add(dr);
                    foreach (XmlNode subnode in node.ChildNodes)
                    {
                        DataRow item = dt.NewRow();
                        item["danweiguid"] = strCurrDWGuid;
                        item["danweiname"] = strCurrDWName;
                        item["Guid"] = GetNodeValue(myaddvalinfo, "ZMGuid");
                        item["Type"] = node.Attributes["Type"].Value;
                        item["mc"] = node.Attributes["mc"].Value;
                        item["FileId"] = subnode.Attributes["FileID"].Value;
                        item["FileGuid"] = subnode.Attributes["FileGuid"].Value;
                        // Url is set only in IsZhuTi mode.
                        if (TBContext.IsZhuTi()) item["Url"] = subnode.Attributes["FileUrl"].Value;
                        item["BeiZhu"] = subnode.InnerText;
                        item["IsNode"] = 2;
                        item["IsChoose"] = true;
                        dt.Rows.Add(item);
                    }
                }
            }
            // All A12 rows for the unit are added in this single batch.
            db.InsertBatch("QyQtTBCLZMList", dt);
        }

        /// <summary>
        /// Replaces this unit's award and credit rows (A7). RaldaRio uses its own branch that also
        /// splits misconduct records from awards.
        /// </summary>
        protected override void QyXinYuInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, DB db)
        {
            // This branch reads no pre-delete snapshot and never calls GetDBValue, so only
            // IsChoose carries over from the old rows. Its file rows also get no Url or BeiZhu.
            if (TBContext.DQInfo == "RaldaRio") //苏州的江苏  A7
            {
                XmlNode HuoJiang = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A7']");  //证书类型 获奖 A7
                if (HuoJiang == null)
                {
                    return;
                }
                // Chosen keys come from top-level rows and are read before the delete that
                // follows.
                ArrayList IsChooselst = GetIsChooseGuidlst("QyXinYuList", "danweiname,MC", "danweiguid=@danweiguid and IsNode=0", new { danweiguid = strCurrDWGuid }, db);
                db.ExecuteNonQuery("delete from QyXinYuList where danweiguid=@danweiguid or danweiguid=@danweiguid0", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
                // Schema-only query for an empty QyXinYuList table.
                DataTable dt = db.ExecuteDataView("select * from QyXinYuList where 1<>1 ", null).Table;
                foreach (XmlNode myqualityzhucejignzi in HuoJiang.ChildNodes)
                {
                    DataRow dr = dt.NewRow();
                    dr["danweiguid"] = strCurrDWGuid;
                    dr["danweiname"] = strCurrDWName;
                    // Misconduct entries are recognised by their DataType text and take Guid, name
                    // and description from other elements. MC holds the Years value, so their
                    // chosen key is danweiname plus that value.
                    if (GetNodeValue(myqualityzhucejignzi, "DataType") == "不良行为")  //不良行为
                    {
                        dr["Guid"] = GetNodeValue(myqualityzhucejignzi, "InfoGuid");
                        dr["MC"] = GetNodeValue(myqualityzhucejignzi, "Years");//不良,良好
                        dr["HuoJiangLeiBie"] = GetNodeValue(myqualityzhucejignzi, "BuLiangShuoMing");
                        // MyType 1 marks a misconduct row.
                        dr["MyType"] = 1;
                    }
                    else
                    {
                        // HJItem elements use HJGuid and HJName; any other element name falls back
                        // to ZhengGuid and ZhengShuName.
                        if (myqualityzhucejignzi.Name == "HJItem")
                        {
                            dr["Guid"] = GetNodeValue(myqualityzhucejignzi, "HJGuid");
                            dr["MC"] = GetNodeValue(myqualityzhucejignzi, "HJName");
                        }
                        else
                        {
                            dr["Guid"] = GetNodeValue(myqualityzhucejignzi, "ZhengGuid");
                            dr["MC"] = GetNodeValue(myqualityzhucejignzi, "ZhengShuName");

                        }
                        dr["AwardProject"] = GetNodeValue(myqualityzhucejignzi, "AwardProject");
                        // Only DataType '获奖' sets MyType 0; a non-misconduct entry with any other
                        // DataType leaves MyType unset.
                        if (GetNodeValue(myqualityzhucejignzi, "DataType") == "获奖") //苏州的获奖 
                        {
                            dr["MyType"] = 0;
                        }

                    }
                    dr["shdate"] = GetNodeValue(myqualityzhucejignzi, "shdate");
                    // Type is fixed to A7 for top-level rows, while group and file rows take Type
                    // from the DetailZheng attribute.
                    dr["Type"] = "A7";
                    dr["iszhengshu"] = 0;
                    dr["IsNode"] = 0;
                    // Key example: unit 'U' and MC 'N' give 'U,N'; this is the only value carried
                    // from the old rows in this branch.
                    dr["IsChoose"] = IsChooselst.Contains(dr["danweiname"]?.ToString() + "," + dr["MC"]?.ToString());
                    dt.Rows.Add(dr);
                    foreach (XmlNode node in myqualityzhucejignzi.ChildNodes)
                    {
                        if (node.Name != "DetailZheng")
                        {
                            continue;
                        }
                        // A separate nodeRow variable keeps dr on the top-level row, because group
                        // and file rows copy dr's Guid, which may have come from InfoGuid, HJGuid
                        // or ZhengGuid.
                        DataRow nodeRow = dt.NewRow();
                        nodeRow["danweiguid"] = strCurrDWGuid;
                        nodeRow["danweiname"] = strCurrDWName;
                        nodeRow["Guid"] = dr["Guid"];
                        nodeRow["mc"] = node.Attributes["mc"].Value;
                        nodeRow["Type"] = node.Attributes["Type"].Value;
                        nodeRow["iszhengshu"] = 0;
                        nodeRow["IsNode"] = 1;
                        nodeRow["IsChoose"] = true;
                        dt.Rows.Add(nodeRow);
                        foreach (XmlNode subnode in node.ChildNodes)
                        {
                            // File rows here store only IDs and flags; no Url or remark is read
                            // from the file element.
                            DataRow item = dt.NewRow();
                            item["danweiguid"] = strCurrDWGuid;
                            item["danweiname"] = strCurrDWName;
                            item["Guid"] = dr["Guid"];
                            item["Type"] = node.Attributes["Type"].Value;
                            item["mc"] = node.Attributes["mc"].Value;
                            item["FileId"] = subnode.Attributes["FileID"].Value;
                            item["FileGuid"] = subnode.Attributes["FileGuid"].Value;
                            item["iszhengshu"] = 0;
                            item["IsNode"] = 2;
                            item["IsChoose"] = true;
                            dt.Rows.Add(item);
                        }
                    }
                }
                // One batch inserts the whole A7 tree for the RaldaRio branch.
                db.InsertBatch("QyXinYuList", dt);
            }
            else //苏州之外的所有
            {
                // All other regions use the same A7 section and table but add a pre-delete
                // snapshot, GetDBValue on chosen rows, Auditstatus_cn, and Url and BeiZhu on file
                // rows.
                XmlNode root = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A7']");  //证书类型 企业荣誉 和苏州的获奖一样 的表结构
                if (root == null)
                {
                    return;
                }
                ArrayList IsChooselst = GetIsChooseGuidlst("QyXinYuList", "danweiname,MC", "danweiguid=@danweiguid and IsNode=0", new { danweiguid = strCurrDWGuid }, db);
                // Snapshot of chosen top-level rows, matched by the full unit guid or its part
                // before '★', taken while the old rows still exist.
                DataView dv = db.ExecuteDataView("select * from QyXinYuList where (danweiguid=@danweiguid or danweiguid=@danweiguid0) and IsChoose=true and IsNode=0", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });

                // The delete removes rows under either form of the unit guid, so nothing old is
                // left beside the new rows.
                db.ExecuteNonQuery("delete from QyXinYuList where danweiguid=@danweiguid or danweiguid=@danweiguid0", new { danweiguid = strCurrDWGuid, danweiguid0 = strCurrDWGuid.Split('★')[0] });
                DataTable dt = db.ExecuteDataView("select * from QyXinYuList where 1<>1 ", null).Table;
                foreach (XmlNode myqualityzhucejignzi in root.ChildNodes)
                {
                    DataRow dr = dt.NewRow();
                    dr["danweiguid"] = strCurrDWGuid;
                    dr["danweiname"] = strCurrDWName;
                    // Element name decides the source of Guid and MC: HJItem uses HJGuid and
                    // HJName, anything else uses ZhengGuid and ZhengShuName.
                    if (myqualityzhucejignzi.Name == "HJItem") {
                        dr["Guid"] = GetNodeValue(myqualityzhucejignzi, "HJGuid");
                        dr["MC"] = GetNodeValue(myqualityzhucejignzi, "HJName");
                    }
                    else {
                        dr["Guid"] = GetNodeValue(myqualityzhucejignzi, "ZhengGuid");
                        dr["MC"] = GetNodeValue(myqualityzhucejignzi, "ZhengShuName");

                    }
                    dr["AwardProject"] = GetNodeValue(myqualityzhucejignzi, "AwardProject");
                    dr["shdate"] = GetNodeValue(myqualityzhucejignzi, "shdate");
                    dr["Auditstatus_cn"] = GetNodeValue(myqualityzhucejignzi, "Auditstatus_cn");
                    dr["Type"] = "A7";
                    dr["iszhengshu"] = 0;
                    dr["IsNode"] = 0;
                    // Chosen when danweiname plus MC is in the list; only those rows are passed to
                    // GetDBValue with the snapshot.
                    dr["IsChoose"] = IsChooselst.Contains(dr["danweiname"]?.ToString() + "," + dr["MC"]?.ToString());
                    if (IsChooselst.Contains(dr["danweiname"]?.ToString() + "," + dr["MC"]?.ToString())) {
                        GetDBValue(dv, "Guid", dr);
                    }
                    dt.Rows.Add(dr);
                    foreach (XmlNode node in myqualityzhucejignzi.ChildNodes)
                    {
                        if (node.Name != "DetailZheng")
                        {
                            continue;
                        }
                        DataRow nodeRow = dt.NewRow();
                        nodeRow["danweiguid"] = strCurrDWGuid;
                        nodeRow["danweiname"] = strCurrDWName;
                        // Group rows reuse the top-level row's Guid, whichever element it was read
                        // from.
                        nodeRow["Guid"] = dr["Guid"];
                        nodeRow["mc"] = node.Attributes["mc"].Value;
                        nodeRow["Type"] = node.Attributes["Type"].Value;
                        nodeRow["iszhengshu"] = 0;
                        nodeRow["IsNode"] = 1;
                        nodeRow["IsChoose"] = true;
                        dt.Rows.Add(nodeRow);
                        foreach (XmlNode subnode in node.ChildNodes)
                        {
                            DataRow item = dt.NewRow();
                            item["danweiguid"] = strCurrDWGuid;
                            item["danweiname"] = strCurrDWName;
                            item["Guid"] = dr["Guid"];
                            item["Type"] = node.Attributes["Type"].Value;
                            item["mc"] = node.Attributes["mc"].Value;
                            item["FileId"] = subnode.Attributes["FileID"].Value;
                            item["FileGuid"] = subnode.Attributes["FileGuid"].Value;
                            // Url is stored only in IsZhuTi mode, where FileUrl must be present on
                            // each file element.
                            if (TBContext.IsZhuTi()) item["Url"] = subnode.Attributes["FileUrl"].Value;
                            item["BeiZhu"] = subnode.InnerText;
                            item["iszhengshu"] = 0;
                            item["IsNode"] = 2;
                            item["IsChoose"] = true;
                            dt.Rows.Add(item);
                        }
                    }
                }

                // The rebuilt A7 rows are inserted in one batch once the whole section has been
                // read.
                db.InsertBatch("QyXinYuList", dt);
            }
        }


        #endregion
    }
}
