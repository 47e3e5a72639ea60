/*
 * Loads two sections of an XML document into two local tables for one unit, keeping the entries
 * the user had already ticked. Both overrides follow the same path: find the Main node of one
 * Type, read the earlier choices, delete the unit's old rows, then build rows in an empty
 * DataTable and write them with InsertBatch. Each XML child gives a row with IsNode 0, each
 * DetailZheng under it a row with IsNode 1, and each child of that a file row with IsNode 2. The
 * earlier choices must be read before the delete, because the delete removes the rows they come
 * from.
 */
using Alvorio.CtlSkin;
using Alvorio.Data;
using TorveRex.Bizlogic;
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.UI.DORRIRIA
{
	/// <summary>
	/// ±¨ÃûÖ´ÕÕÉÏ´«µºÈë
	/// </summary>
	[TBUIAttribute("M_GetHYInfo", true)]
	public class GetHuiYuanInfo : LorroLin.GetHuiYuanInfo
	{
        #region ÒµÊóÒµ¼¨
        /// <summary>
        /// ÒµÊóÒµ¼¨
        /// </summary>
        protected override void QyYeJiInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, string MyType, Alvorio.Data.DB db, bool IsBlockChain = false)
        {
            // A block chain document has Main at its root; any other document has it under
            // ZhengType.
            XmlNode node = xdoc.SelectSingleNode(IsBlockChain ? "/Main[@Type='A5']" : "/ZhengType/Main[@Type='A5']");    //±¨Ãûµã»ò½¨Éèµ¥Î»
            if (node == null)
            {
                // Without an A5 node nothing is read, deleted or inserted, so the unit's existing
                // rows stay as they are.
                return;
            }

            // Doubling each single quote keeps the guid inside the quoted SQL literals built
            // below.
            string safeGuid = strCurrDWGuid.Replace("'", "''");
            // The condition 1<>1 matches no row, so this yields an empty table with the columns of
            // QyYeJiList, which NewRow and InsertBatch rely on.
            DataTable dtYeJi = db.ExecuteDataView("select * from QyYeJiList where 1<>1 ").Table;
            //²éÑ¯³öµ¥Î»ÒÑ¾­Ñ¡Ôñ¹ýµÄ
            var lstChoose = GetIsChooseGuidlst("QyYeJiList", "Guid,MC", "danweiguid = '" + safeGuid + "' and IsNode=0 and myType=" + MyType, db);
            DataView dvTemp = db.ExecuteDataView("select XMname,Guid from QyYeJiList where  IsChoose=true and IsNode=0 and MyType=0 and danweiguid = '" + safeGuid + "'");

            // The text before the first ★ is also matched: for "abc★2" both "abc★2" and "abc"
            // match, and a guid without ★ matches only itself.
            DataView dvTempNode = db.ExecuteDataView("select * from QyYeJiList where (danweiguid = '" + safeGuid + "' or danweiguid ='" + safeGuid.Split('★')[0] + "') and IsChoose=true and IsNode=0");

            if (!IsBlockChain)
            {
                // This delete runs only for non block chain imports and only for the given MyType,
                // so a block chain import adds rows next to the existing ones.
                TBContext.ProjectFileInfo.ExecuteNonQuery("delete from QyYeJiList where (danweiguid = '" + safeGuid + "'or danweiguid ='" + safeGuid.Split('★')[0] + "') and MyType=" + MyType);
            }
            //Òµ¼¨
            foreach (XmlNode item in node.ChildNodes)
            {
                DataRow dr = dtYeJi.NewRow();


                dr["danweiguid"] = strCurrDWGuid;
                dr["danweiname"] = strCurrDWName;
                // The mc and Type of top-level rows come from the A5 Main node, not from the child
                // item.
                dr["mc"] = node.Attributes["mc"].Value;
                dr["Type"] = node.Attributes["Type"].Value;

                dr["Guid"] = GetNodeValue(item, "YJGuid");
                dr["XMname"] = GetNodeValue(item, "YJName");
                dr["JianSheDW"] = GetNodeValue(item, "JianSheDanWei");
                dr["PGuid"] = GetNodeValue(item, "PMGuid");
                dr["PName"] = GetNodeValue(item, "PMName");
                dr["ZhongBiaoJia"] = GetNodeValue(item, "HeTongJinE");
                dr["ZhongBiaoDate"] = GetNodeValue(item, "HeTongDate");
                dr["XMMiaoShu"] = GetNodeValue(item, "BiaoDuanSize");
                dr["MyType"] = MyType;
                if (IsBlockChain)
                {
                    // Outside block chain imports IsQKL is not set and keeps its column default.
                    dr["IsQKL"] = "1";
                }
                dr["IsNode"] = 0;

                dr["IsChoose"] = false;
                // Example: Guid "g1" with mc "x" gives the key "g1,x". DataRow column lookup
                // ignores case, so "MC" reads the value stored under "mc".
                if (lstChoose.Contains(dr["Guid"] + "," + dr["MC"]))
                {
                    dr["IsChoose"] = true;
                    // Only rows found in the earlier choices are passed to GetDBValue, with the
                    // view read before the delete and the Guid column as its key.
                    GetDBValue(dvTempNode, "Guid", dr);
                }
                dtYeJi.Rows.Add(dr);

                foreach (XmlNode detailNode in item.ChildNodes)
                {
                    // Children with any other name are skipped and produce no rows.
                    if (detailNode.Name != "DetailZheng")
                        continue;
                    DataRow drNode = dtYeJi.NewRow();
                    drNode["danweiguid"] = strCurrDWGuid;
                    drNode["danweiname"] = strCurrDWName;
                    // Detail rows carry the YJGuid of their parent item, which ties them to its
                    // IsNode 0 row.
                    drNode["Guid"] = GetNodeValue(item, "YJGuid");
                    drNode["mc"] = detailNode.Attributes["mc"].Value;
                    drNode["Type"] = detailNode.Attributes["Type"].Value;
                    drNode["MyType"] = MyType;
                    drNode["IsNode"] = 1;
                    // Detail and file rows are always marked chosen, whether or not their parent
                    // was.
                    drNode["IsChoose"] = true;
                    dtYeJi.Rows.Add(drNode);

                    foreach (XmlNode itemTemp in detailNode.ChildNodes)
                    {
                        DataRow drDetail = dtYeJi.NewRow();
                        drDetail["danweiguid"] = strCurrDWGuid;
                        drDetail["danweiname"] = strCurrDWName;
                        drDetail["Guid"] = GetNodeValue(item, "YJGuid");
                        drDetail["Type"] = detailNode.Attributes["Type"].Value;
                        drDetail["mc"] = detailNode.Attributes["mc"].Value;
                        // Every child of a DetailZheng needs FileID and FileGuid attributes, or
                        // reading Value on the missing attribute throws.
                        drDetail["FileId"] = itemTemp.Attributes["FileID"].Value;
                        drDetail["FileGuid"] = itemTemp.Attributes["FileGuid"].Value;
                        drDetail["MyType"] = MyType;
                        drDetail["IsNode"] = 2;
                        drDetail["IsChoose"] = true;
                        dtYeJi.Rows.Add(drDetail);
                    }
                }
            }
            // All rows built above are written in one InsertBatch call.
            db.InsertBatch("QyYeJiList", dtYeJi);
        }

        #endregion

        #region ÐÅÓÃÖ¤±àÂë

        /// <summary>
        /// Æóµµ
        /// </summary>
        /// <param name="xdoc"></param>
        /// <param name="strCurrDWGuid"></param>
        /// <param name="strCurrDWName"></param>
        protected override void QyXinYongInfo(XmlDocument xdoc, string strCurrDWGuid, string strCurrDWName, Alvorio.Data.DB db)
        {
            // Unlike the A5 section, this path always sits under ZhengType.
            XmlNode node = xdoc.SelectSingleNode("/ZhengType/Main[@Type='A0']");
            if (node == null)
            {
                return;
            }

            string safeGuid = strCurrDWGuid.Replace("'", "''");
            // Here the choice key is the unit name and MC, since every row of this section shares
            // the same Guid.
            var lstChoose = GetIsChooseGuidlst("QyXinYongList", "DWName,MC", "guid = '" + safeGuid + "' and IsNode=0", db);
            DataView dvTempNode = db.ExecuteDataView("select * from QyXinYongList where (guid = '" + safeGuid + "' or guid ='" + safeGuid.Split('★')[0] + "') and IsChoose=true and IsNode=0");
            // This delete runs on every import and covers all IsNode levels for the guid and its
            // part before ★.
            db.ExecuteNonQuery("delete from QyXinYongList where guid = '" + safeGuid + "' or guid ='" + safeGuid.Split('★')[0] + "'");
            DataTable dt = db.ExecuteDataView("select * from QyXinYongList where 1<>1 ").Table;
            foreach (XmlNode item in node.ChildNodes)
            {
                DataRow dr = dt.NewRow();

                dr["mc"] = node.Attributes["mc"].Value;
                dr["Type"] = node.Attributes["Type"].Value;
                // Guid holds the current unit's guid rather than a value from the item, so all
                // rows of one unit share it.
                dr["Guid"] = strCurrDWGuid;
                dr["DWName"] = GetNodeValue(item, "DanWeiName");
                dr["ZhiChanQingKuang"] = GetNodeValue(item, "EnglishName");
                dr["JNJLHTZJ"] = GetNodeValue(item, "UnitJianCheng");
                dr["ZuZhiJiGou"] = GetNodeValue(item, "UnitOrgNum");
                dr["ZhuCeAddress"] = GetNodeValue(item, "AreaName");
                dr["GuanLiTiXiRenZhengQingKuang"] = GetNodeValue(item, "GuoShuiNo");
                dr["XinYuDengJiQingKuang"] = GetNodeValue(item, "DiShuiNO");
                dr["BabGongSheBeiHuoJianCeSheBei"] = GetNodeValue(item, "JinChuKouQyPiNO");
                dr["FaDingDBR"] = GetNodeValue(item, "FaRen");
                dr["FaDingDBRZhiChen"] = GetNodeValue(item, "FaRenIDCard");
                dr["FaDingDaiBiaoTel"] = GetNodeValue(item, "FaRenTel");
                dr["KaiHuBank"] = GetNodeValue(item, "Bank");
                dr["ZhangHao"] = GetNodeValue(item, "Account");
                dr["NetAddress"] = GetNodeValue(item, "WebAddress");
                dr["ZiZhiLevel"] = GetNodeValue(item, "ZiXinDengJi");
                dr["QYXingZhi"] = GetNodeValue(item, "CompanyDes");
                dr["ReMark"] = GetNodeValue(item, "Remark");
                // DanWeiType comes from the current project, not from the XML.
                dr["DanWeiType"] = TBContext.ProjectFileInfo.CurrentProject.DanWeType;
                dr["IsNode"] = 0;

                dr["IsChoose"] = false;
                // A row counts as chosen when its unit name and MC match an entry read before the
                // delete, for example "UnitA,x".
                if (lstChoose.Contains(dr["DWName"] + "," + dr["MC"]))
                {
                    dr["IsChoose"] = true;
                    GetDBValue(dvTempNode, "Guid", dr);
                }

                dt.Rows.Add(dr);

                // Each item's DetailZheng children become IsNode 1 rows, and their own children
                // become IsNode 2 file rows.
                foreach (XmlNode detailNode in item.ChildNodes)
                {
                    if (detailNode.Name != "DetailZheng")
                        continue;
                    DataRow drNode = dt.NewRow();
                    drNode["DWName"] = GetNodeValue(item, "DanWeiName");
                    drNode["Guid"] = strCurrDWGuid;
                    drNode["mc"] = detailNode.Attributes["mc"].Value;
                    drNode["Type"] = detailNode.Attributes["Type"].Value;
                    drNode["IsNode"] = 1;
                    drNode["IsChoose"] = true;
                    dt.Rows.Add(drNode);

                    foreach (XmlNode itemTemp in detailNode.ChildNodes)
                    {
                        DataRow drDetail = dt.NewRow();
                        drDetail["DWName"] = GetNodeValue(item, "DanWeiName");
                        drDetail["Guid"] = strCurrDWGuid;
                        drDetail["Type"] = detailNode.Attributes["Type"].Value;
                        drDetail["mc"] = detailNode.Attributes["mc"].Value;
                        drDetail["FileId"] = itemTemp.Attributes["FileID"].Value;
                        drDetail["FileGuid"] = itemTemp.Attributes["FileGuid"].Value;
                        drDetail["IsNode"] = 2;
                        drDetail["IsChoose"] = true;
                        dt.Rows.Add(drDetail);
                    }
                }
            }
            // Rows reach the table only after the delete above, so one import leaves no older rows
            // for the same guid.
            db.InsertBatch("QyXinYongList", dt);

            {
                //Èç¹û½ö½öÓÐÒ»ÌõÐÅÓÃÖ¤ÄÚÈÝ£¬ÄÇÃ´³õÊ¼»¯ÆäÔÚdvTmpÖÐÑ¡Ôñ
                int cnt = TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from QyXinYongList where IsNode=0");
                // The count covers IsNode 0 rows of the whole table, not only this unit's, and the
                // update has no condition. One record with two detail rows gives a count of 1 and
                // marks all rows in the table as chosen.
                if (cnt == 1)
                    TBContext.ProjectFileInfo.ExecuteNonQuery("update QyXinYongList set IsChoose=true ");
            }
        }
        #endregion
    }
}
