/*
 * Reads the DQCheckItem string resource as XML and turns four of its sections into typed setting
 * lists: the Module entries under each qybh element, and the children of NewDBCheckInfos,
 * DQDecompress and XsdCheckCode. Each public method parses the resource again on its own, so the
 * calls share no state and can come in any order. Every method catches any exception, logs its
 * message through Golobal.Log and returns an empty list, so callers cannot tell a failed read from
 * a section with no entries.
 */
using AlvorioWinLib.Common;
using Alvorio.QB.QingBiaoModel;
using Alvorio.QB.QingBiaoHelper;
using System;
using System.Collections.Generic;
using System.Xml;
using log4net;

namespace TorveRex.Bizlogic.Helper
{
    /// <summary>
    /// 勾选的地区数据校验项
    /// </summary>
    public partial class DQCheckItemHelper
    {

        static ILog logger = log4net.LogManager.GetLogger("DQCheckItemHelper");

        /// <summary>
        /// 勾选的地区数据校验项
        /// </summary>
        /// <returns></returns>
        public static List<QingBiao_Set_DQCheckInfo> GetDQCheckInfo()
        {
            // Any failure inside, such as an unparsable resource or a bad attribute value, ends
            // here as an empty list rather than a partial one.
            try
            {
                XmlDocument xml = XmlHelper.StringToXml(TorveRex.Bizlogic.Properties.Resources.DQCheckItem);
                // Each qybh element directly under the Data root becomes one result item; if there
                // are none the loop is skipped and an empty list comes back.
                XmlNodeList xNodeList = xml.SelectNodes("/Data/qybh");
                List<QingBiao_Set_DQCheckInfo> qBDQCheckInfo = new List<QingBiao_Set_DQCheckInfo>();
                foreach (XmlNode node in xNodeList)
                {
                    XmlElement qyEle = (XmlElement)node;

                    // SelectNodes returns only Module elements, so the cast below holds and XML
                    // comments between them are skipped.
                    XmlNodeList dqMxNodeLs = node.SelectNodes("Module");

                    QingBiao_Set_DQCheckInfo set_dqInfo = new QingBiao_Set_DQCheckInfo();
                    List<QingBiao_Set_DQCheckInfoMx> set_dqInfoMx = new List<QingBiao_Set_DQCheckInfoMx>();
                    foreach (XmlNode nodeMx in dqMxNodeLs)
                    {
                        XmlElement dqMxEle = (XmlElement)nodeMx;
                        QingBiao_Set_DQCheckInfoMx dqMx = new QingBiao_Set_DQCheckInfoMx();
                        dqMx.Xh = dqMxEle.GetAttribute("Xh");
                        dqMx.Mc = dqMxEle.GetAttribute("Mc");
                        // GetAttribute yields an empty string for a missing attribute, and
                        // Convert.ToBoolean accepts only true or false text in any case, so a
                        // missing or other value throws and the whole method returns an empty
                        // list.
                        dqMx.IsVisibility = Convert.ToBoolean(dqMxEle.GetAttribute("IsVisibility"));
                        dqMx.Table = dqMxEle.GetAttribute("Table");
                        dqMx.ItemFrom = dqMxEle.GetAttribute("ItemFrom");
                        set_dqInfoMx.Add(dqMx);
                    }
                    // The region key comes from the qybh attribute of the qybh element itself, so
                    // <qybh qybh="X"> gives XiaQu X.
                    set_dqInfo.XiaQu = qyEle.GetAttribute("qybh");
                    set_dqInfo.QingBiao_Set_DQCheckInfoMxLst = set_dqInfoMx;
                    qBDQCheckInfo.Add(set_dqInfo);
                }
                return qBDQCheckInfo;
            }
            catch (Exception e)
            {
                Golobal.Log.Error("获取勾选的地区数据失败:" + e.Message.ToString());
                return new List<QingBiao_Set_DQCheckInfo>();
            }
        }

        /// <summary>
        /// 勾选的新旧库列表
        /// </summary>
        /// <returns></returns>
        public static List<QingBiao_Set_NewDBCheckInfo> GetNewDBCheckInfo()
        {
            try
            {
                XmlDocument xml = XmlHelper.StringToXml(TorveRex.Bizlogic.Properties.Resources.DQCheckItem);
                XmlNode xNode = xml.SelectSingleNode("/Data/NewDBCheckInfos");
                List<QingBiao_Set_NewDBCheckInfo> lstqBNewDB = new List<QingBiao_Set_NewDBCheckInfo>();
                QingBiao_Set_NewDBCheckInfo dqInfoMx = null;
                // xNode is null when NewDBCheckInfos is absent, which throws here and yields an
                // empty list; every child is cast to XmlElement, so a non-element child such as an
                // XML comment also throws.
                for (int i = 0; i < xNode.ChildNodes.Count; i++)
                {
                    XmlElement dqMxEle = (XmlElement)xNode.ChildNodes.Item(i);
                    dqInfoMx = new QingBiao_Set_NewDBCheckInfo();
                    // As with IsVisibility, an IsNewQb value other than true or false text aborts
                    // the whole list.
                    dqInfoMx.IsNewQb = Convert.ToBoolean(dqMxEle.GetAttribute("IsNewQb"));
                    dqInfoMx.AreaCode = dqMxEle.GetAttribute("AreaCode");
                    dqInfoMx.DataFrom = dqMxEle.GetAttribute("DataFrom");
                    lstqBNewDB.Add(dqInfoMx);
                }
                return lstqBNewDB;
            }
            catch (Exception e)
            {
                Golobal.Log.Error("获取勾选的新旧库列表失败:" + e.Message.ToString());
                return new List<QingBiao_Set_NewDBCheckInfo>();
            }
        }

        /// <summary>
        /// 解压方式
        /// </summary>
        /// <returns></returns>
        public static List<QingBiao_Set_DQDecompress> GetDQDecompressInfo()
        {
            try
            {
                XmlDocument xml = XmlHelper.StringToXml(TorveRex.Bizlogic.Properties.Resources.DQCheckItem);
                XmlNode xNode = xml.SelectSingleNode("/Data/DQDecompress");
                List<QingBiao_Set_DQDecompress> lstqBDQDecompress = new List<QingBiao_Set_DQDecompress>();
                QingBiao_Set_DQDecompress dqInfoMx = null;
                for (int i = 0; i < xNode.ChildNodes.Count; i++)
                {
                    XmlElement dqMxEle = (XmlElement)xNode.ChildNodes.Item(i);
                    dqInfoMx = new QingBiao_Set_DQDecompress();
                    dqInfoMx.AreaCode = dqMxEle.GetAttribute("AreaCode");
                    // Convert.ToInt32 needs integer text here; an empty or non-numeric Jmfs
                    // throws, and the method returns an empty list.
                    dqInfoMx.Jmfs = Convert.ToInt32(dqMxEle.GetAttribute("Jmfs"));
                    dqInfoMx.Suffix = dqMxEle.GetAttribute("Suffix");
                    lstqBDQDecompress.Add(dqInfoMx);
                }
                return lstqBDQDecompress;
            }
            catch (Exception e)
            {
                Golobal.Log.Error("获取解压方式失败:" + e.Message.ToString());
                return new List<QingBiao_Set_DQDecompress>();
            }
        }

        /// <summary>
        /// 获取xsd代码对应的接口名称
        /// </summary>
        /// <returns></returns>
        public static List<QingBiao_Set_XsdCheck> GetXsdCode()
        {
            try
            {
                XmlDocument xml = XmlHelper.StringToXml(TorveRex.Bizlogic.Properties.Resources.DQCheckItem);
                XmlNode xNode = xml.SelectSingleNode("/Data/XsdCheckCode");
                List<QingBiao_Set_XsdCheck> lstReturn = new List<QingBiao_Set_XsdCheck>();
                QingBiao_Set_XsdCheck dqInfoMx = null;
                // Same walk as the two sections above, but every attribute is copied as text, so
                // missing ones become empty strings instead of errors.
                for (int i = 0; i < xNode.ChildNodes.Count; i++)
                {
                    XmlElement dqMxEle = (XmlElement)xNode.ChildNodes.Item(i);
                    dqInfoMx = new QingBiao_Set_XsdCheck();
                    dqInfoMx.AreaCode = dqMxEle.GetAttribute("AreaCode");
                    dqInfoMx.Interface = dqMxEle.GetAttribute("Interface");
                    dqInfoMx.xsdCode = dqMxEle.GetAttribute("xsdCode");
                    dqInfoMx.projectType = dqMxEle.GetAttribute("projectType");
                    lstReturn.Add(dqInfoMx);
                }
                return lstReturn;
            }
            catch (Exception e)
            {
                Golobal.Log.Error("获取清标代码失败:" + e.Message.ToString());
                return new List<QingBiao_Set_XsdCheck>();
            }
        }

    }
}
