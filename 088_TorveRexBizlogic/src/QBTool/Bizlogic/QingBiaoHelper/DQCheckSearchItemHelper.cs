/*
 * Loads an embedded XML resource of region check queries and turns it into typed models for an old
 * and a new rule set. Each top-level getter parses the resource again, then passes the same
 * XmlDocument to three list builders. Each builder reads one XPath branch: ZbCheck, ControlCheck
 * or SpecialCase, under either Old or New. Every builder copies a fixed set of attributes plus the
 * element text into one model per matching element, keeping document order. Errors are logged and
 * answered with an empty list or a newly constructed model rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using AlvorioWinLib.Common;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.QingBiaoHelper;

namespace QBTool.Bizlogic.QingBiaoHelper
{
    /// <summary>
    /// Has no fields and every method is static, so no state carries between calls.
    /// </summary>
    public class DQCheckSearchItemHelper
    {
     

        /// <summary>
        /// 获取旧地区校验项
        /// </summary>
        /// <returns></returns>
        public static QingBiao_Sql_OldCheck GetOldDQCheckSql()
        {
            try
            {
                // The resource is parsed on every call and nothing is cached. Its root element
                // must be SearchSql for the builders' relative XPaths to match.
                XmlDocument xDoc = XmlHelper.StringToXml(TorveRex.Bizlogic.Properties.Resources.DQCheckSearchItem);
                QingBiao_Sql_OldCheck model = new QingBiao_Sql_OldCheck();
                // Each builder traps its own exceptions, so one broken branch gives an empty list
                // here while the other two still fill in.
                model.listOldCheckSqlBsjc = DQCheckSearchItemHelper.GetOldBSJCSql(xDoc);
                model.listOldCheckSqlKzj = DQCheckSearchItemHelper.GetOldKZJSql(xDoc);
                model.listOldCheckSqlTbtz = DQCheckSearchItemHelper.GetOldTBTZSql(xDoc);
                return model;
            }
            catch (Exception ex)
            {
                // Reached mainly when loading or parsing the resource fails, since the builders
                // catch their own errors.
                Golobal.Log.Error("DQCheckSearchItemHelper获取旧地区检查项集合出错:" + ex.Message.ToString());
                // The returned model is newly constructed, so its lists hold whatever its
                // constructor sets.
                return new QingBiao_Sql_OldCheck();
            }
        }

        /// <summary>
        /// 从XmlDocument中获取旧基本检查集合
        /// </summary>
        /// <param name="xDoc"></param>
        /// <returns></returns>
        public static List<QingBiao_Sql_BSJC> GetOldBSJCSql(XmlDocument xDoc)
        {
            try
            {
                // The path is relative to the document node, so it matches only under a SearchSql
                // root. No matches give an empty node list and so an empty result, not an error.
                XmlNodeList xnodeList = xDoc.SelectNodes("SearchSql/CheckSql/Old/ZbCheck/ZbCheckItem");
                List<QingBiao_Sql_BSJC> listOldCheckSqlBsjc = new List<QingBiao_Sql_BSJC>();
                // The path selects elements only, so the cast to XmlElement holds for each node.
                foreach (XmlElement xeItem in xnodeList)
                {
                    QingBiao_Sql_BSJC model = new QingBiao_Sql_BSJC();
                    // GetAttribute gives an empty string for a missing attribute, so absent text
                    // attributes do not throw.
                    model.Xh = xeItem.GetAttribute("Xh");
                    model.Mc = xeItem.GetAttribute("Mc");
                    // Convert.ToBoolean accepts only true or false, in any letter case, and throws
                    // on anything else, including a missing attribute. For example, if items one
                    // and two are valid and item three has IsVisibility="1", the catch below
                    // discards both parsed items and the method returns an empty list.
                    model.IsVisibility = Convert.ToBoolean(xeItem.GetAttribute("IsVisibility"));
                    model.Table = xeItem.GetAttribute("Table");
                    model.XiaQu = xeItem.GetAttribute("XiaQu");
                    // InnerText joins all descendant text, so SQL wrapped in CDATA or split across
                    // child nodes comes back as one string.
                    model.Sql = xeItem.InnerText;
                    listOldCheckSqlBsjc.Add(model);
                }
                return listOldCheckSqlBsjc;
            }
            catch (Exception ex)
            {
                // Any failure in the loop lands here, so a partly built list is never returned.
                Golobal.Log.Error("DQCheckSearchItemHelper获取旧地区检查基本信息集合出错:" + ex.Message.ToString());
                return new List<QingBiao_Sql_BSJC>();
            }
        }

        /// <summary>
        /// 从XmlDocument中获取旧控制检查集合
        /// </summary>
        /// <param name="xDoc"></param>
        /// <returns></returns>
        public static List<QingBiao_Sql_KZJ> GetOldKZJSql(XmlDocument xDoc)
        {
            try
            {
                // Same shape as GetOldBSJCSql, but ControlCheck items carry Type and Key in place
                // of Table.
                XmlNodeList xnodeList = xDoc.SelectNodes("SearchSql/CheckSql/Old/ControlCheck/ControlCheckItem");
                List<QingBiao_Sql_KZJ> listOldCheckSqlKzj = new List<QingBiao_Sql_KZJ>();
                foreach (XmlElement xeItem in xnodeList)
                {
                    QingBiao_Sql_KZJ model = new QingBiao_Sql_KZJ();
                    model.Xh = xeItem.GetAttribute("Xh");
                    model.Mc = xeItem.GetAttribute("Mc");
                    // As in every builder, a missing or non-boolean IsVisibility here throws and
                    // empties the whole list.
                    model.IsVisibility = Convert.ToBoolean(xeItem.GetAttribute("IsVisibility"));
                    model.Type = xeItem.GetAttribute("Type");
                    model.XiaQu = xeItem.GetAttribute("XiaQu");
                    model.Key = xeItem.GetAttribute("Key");
                    model.Sql = xeItem.InnerText;
                    listOldCheckSqlKzj.Add(model);
                }
                return listOldCheckSqlKzj;
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so GetOldDQCheckSql still returns its other two lists.
                Golobal.Log.Error("DQCheckSearchItemHelper获取旧地区检查控制检查项集合出错:" + ex.Message.ToString());
                return new List<QingBiao_Sql_KZJ>();
            }
        }

        /// <summary>
        /// 从XmlDocument中获取旧投标特例集合
        /// </summary>
        /// <param name="xDoc"></param>
        /// <returns></returns>
        public static List<QingBiao_Sql_TBTZ> GetOldTBTZSql(XmlDocument xDoc)
        {
            try
            {
                // SpecialCase items are read with the same attributes as ControlCheck items, so
                // KZJ and TBTZ models differ only by the branch they come from.
                XmlNodeList xnodeList = xDoc.SelectNodes("SearchSql/CheckSql/Old/SpecialCase/SpecialCaseItem");
                List<QingBiao_Sql_TBTZ> listOldCheckSqlTbtz = new List<QingBiao_Sql_TBTZ>();
                foreach (XmlElement xeItem in xnodeList)
                {
                    QingBiao_Sql_TBTZ model = new QingBiao_Sql_TBTZ();
                    model.Xh = xeItem.GetAttribute("Xh");
                    model.Mc = xeItem.GetAttribute("Mc");
                    // Same boolean rule as the other builders: one bad value empties the result.
                    model.IsVisibility = Convert.ToBoolean(xeItem.GetAttribute("IsVisibility"));
                    model.Type = xeItem.GetAttribute("Type");
                    model.XiaQu = xeItem.GetAttribute("XiaQu");
                    model.Key = xeItem.GetAttribute("Key");
                    model.Sql = xeItem.InnerText;
                    listOldCheckSqlTbtz.Add(model);
                }
                return listOldCheckSqlTbtz;
            }
            catch (Exception ex)
            {
                // Returns a new empty list so callers can iterate without a null check.
                Golobal.Log.Error("DQCheckSearchItemHelper获取旧地区检查投标特例集合出错:" + ex.Message.ToString());
                return new List<QingBiao_Sql_TBTZ>();
            }
        }




        /// <summary>
        /// 获取新地区校验项
        /// </summary>
        /// <returns></returns>
        public static QingBiao_Sql_NewCheck GetNewDQCheckSql()
        {
            try
            {
                // Parses the same resource as GetOldDQCheckSql, so one document serves both rule
                // sets and only the Old or New XPath segment differs.
                XmlDocument xDoc = XmlHelper.StringToXml(TorveRex.Bizlogic.Properties.Resources.DQCheckSearchItem);
                QingBiao_Sql_NewCheck model = new QingBiao_Sql_NewCheck();
                model.listNewCheckSqlBsjc = DQCheckSearchItemHelper.GetNewBSJCSql(xDoc);
                model.listNewCheckSqlKzj = DQCheckSearchItemHelper.GetNewKZJSql(xDoc);
                // The three New builders run independently on the shared document, in the same way
                // as the Old ones.
                model.listNewCheckSqlTbtz = DQCheckSearchItemHelper.GetNewTBTZSql(xDoc);
                return model;
            }
            catch (Exception ex)
            {
                // Reached mainly when the resource cannot be loaded or parsed.
                Golobal.Log.Error("DQCheckSearchItemHelper获取新地区检查项集合出错:" + ex.Message.ToString());
                // The model is newly constructed, so its lists are whatever its constructor sets.
                return new QingBiao_Sql_NewCheck();
            }
        }

        /// <summary>
        /// 从XmlDocument中获取新基本检查集合
        /// </summary>
        /// <param name="xDoc"></param>
        /// <returns></returns>
        public static List<QingBiao_Sql_BSJC> GetNewBSJCSql(XmlDocument xDoc)
        {
            try
            {
                // Mirrors GetOldBSJCSql but reads from the New branch.
                XmlNodeList xnodeList = xDoc.SelectNodes("SearchSql/CheckSql/New/ZbCheck/ZbCheckItem");
                List<QingBiao_Sql_BSJC> listNewCheckSqlBsjc = new List<QingBiao_Sql_BSJC>();
                foreach (XmlElement xeItem in xnodeList)
                {
                    QingBiao_Sql_BSJC model = new QingBiao_Sql_BSJC();
                    model.Xh = xeItem.GetAttribute("Xh");
                    model.Mc = xeItem.GetAttribute("Mc");
                    model.IsVisibility = Convert.ToBoolean(xeItem.GetAttribute("IsVisibility"));
                    model.Table = xeItem.GetAttribute("Table");
                    model.XiaQu = xeItem.GetAttribute("XiaQu");
                    // Only this builder reads ErrorCode. Models from GetOldBSJCSql leave it at its
                    // default value.
                    model.ErrorCode = xeItem.GetAttribute("ErrorCode");
                    // The element text is stored as is, with surrounding whitespace kept.
                    model.Sql = xeItem.InnerText;
                    listNewCheckSqlBsjc.Add(model);
                }
                return listNewCheckSqlBsjc;
            }
            catch (Exception ex)
            {
                // One bad element drops every item from the New ZbCheck branch, not just itself.
                Golobal.Log.Error("DQCheckSearchItemHelper获取新地区检查基本信息集合出错:" + ex.Message.ToString());
                return new List<QingBiao_Sql_BSJC>();
            }
        }

        /// <summary>
        /// 从XmlDocument中获取新控制检查集合
        /// </summary>
        /// <param name="xDoc"></param>
        /// <returns></returns>
        public static List<QingBiao_Sql_KZJ> GetNewKZJSql(XmlDocument xDoc)
        {
            try
            {
                // Reads the same attributes as GetOldKZJSql, with the path moved to the New
                // branch.
                XmlNodeList xnodeList = xDoc.SelectNodes("SearchSql/CheckSql/New/ControlCheck/ControlCheckItem");
                List<QingBiao_Sql_KZJ> listNewCheckSqlKzj = new List<QingBiao_Sql_KZJ>();
                foreach (XmlElement xeItem in xnodeList)
                {
                    QingBiao_Sql_KZJ model = new QingBiao_Sql_KZJ();
                    model.Xh = xeItem.GetAttribute("Xh");
                    model.Mc = xeItem.GetAttribute("Mc");
                    // A non-boolean IsVisibility aborts this whole list through the catch below.
                    model.IsVisibility = Convert.ToBoolean(xeItem.GetAttribute("IsVisibility"));
                    model.Type = xeItem.GetAttribute("Type");
                    model.XiaQu = xeItem.GetAttribute("XiaQu");
                    model.Key = xeItem.GetAttribute("Key");
                    model.Sql = xeItem.InnerText;
                    listNewCheckSqlKzj.Add(model);
                }
                return listNewCheckSqlKzj;
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so GetNewDQCheckSql still fills its other lists.
                Golobal.Log.Error("DQCheckSearchItemHelper获取新地区检查控制检查项集合出错:" + ex.Message.ToString());
                return new List<QingBiao_Sql_KZJ>();
            }
        }

        /// <summary>
        /// 从XmlDocument中获取新投标特例集合
        /// </summary>
        /// <param name="xDoc"></param>
        /// <returns></returns>
        public static List<QingBiao_Sql_TBTZ> GetNewTBTZSql(XmlDocument xDoc)
        {
            try
            {
                // Same attributes as GetOldTBTZSql, taken from the New SpecialCase branch.
                XmlNodeList xnodeList = xDoc.SelectNodes("SearchSql/CheckSql/New/SpecialCase/SpecialCaseItem");
                List<QingBiao_Sql_TBTZ> listOldCheckSqlTbtz = new List<QingBiao_Sql_TBTZ>();
                foreach (XmlElement xeItem in xnodeList)
                {
                    QingBiao_Sql_TBTZ model = new QingBiao_Sql_TBTZ();
                    model.Xh = xeItem.GetAttribute("Xh");
                    model.Mc = xeItem.GetAttribute("Mc");
                    // As elsewhere, an invalid IsVisibility throws and the result becomes an empty
                    // list.
                    model.IsVisibility = Convert.ToBoolean(xeItem.GetAttribute("IsVisibility"));
                    model.Type = xeItem.GetAttribute("Type");
                    model.XiaQu = xeItem.GetAttribute("XiaQu");
                    model.Key = xeItem.GetAttribute("Key");
                    model.Sql = xeItem.InnerText;
                    listOldCheckSqlTbtz.Add(model);
                }
                return listOldCheckSqlTbtz;
            }
            catch (Exception ex)
            {
                // Returns an empty list, never a partial one, after logging.
                Golobal.Log.Error("DQCheckSearchItemHelper获取新地区检查投标特例集合出错:" + ex.Message.ToString());
                return new List<QingBiao_Sql_TBTZ>();
            }
        }
    }
}
