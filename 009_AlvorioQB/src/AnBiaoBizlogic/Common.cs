/*
 * Reads bid packages from disk: it pulls file lists, project fields and the bidder name out of XML
 * index files, checks an encrypted bidder field and a section number against a tender file, and
 * finds the newest local SQLite database folder. Each method loads its own XmlDocument or
 * XmlReader from the path it is given, so calls do not depend on one another and keep no state
 * between them. Missing roots or nodes usually yield null or an empty string rather than an
 * exception, but missing attributes on nodes that were found are not guarded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Alvorio.QB.QingBiaoEntity;
using Alvorio.ZTBIntelligentEvaluation.Common;
using static AlvoRioCA;
using Alvorio.QB.QingBiaoHelper;

namespace Alvorio.QB.AnBiaoBizlogic
{
    public class Common
    {
        #region 获取标书所有文件路径及类型

        /// <summary>
        /// Reads every 投标书 entry under /招投标书/投标书文件 into a TBFileInfo with name, type and signature
        /// flag. It returns null, not an empty list, when there are no entries. Every node must
        /// carry all three attributes, because each .Value is read without a null check. An empty
        /// attribute becomes "".
        /// </summary>
        public List<TBFileInfo> GetTBFilesInfoFromPbzb(string TBInfoPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(TBInfoPath);

            var nodeBSFiles = doc.SelectNodes("/招投标书/投标书文件/投标书");
            if (nodeBSFiles.Count == 0)
            {
                return null;
            }
            List<TBFileInfo> files = new List<TBFileInfo>();
            TBFileInfo fileInfo;
            foreach (XmlNode node in nodeBSFiles)
            {
                fileInfo = new TBFileInfo();
                fileInfo.BiaoShuFileName = string.IsNullOrEmpty(node.Attributes["文件名称"].Value) ? "" : node.Attributes["文件名称"].Value;
                fileInfo.BiaoShuFileLx = string.IsNullOrEmpty(node.Attributes["文件类型"].Value) ? "" : node.Attributes["文件类型"].Value;
                fileInfo.IsNeedQianZhang = string.IsNullOrEmpty(node.Attributes["是否需要签章"].Value) ? "" : node.Attributes["是否需要签章"].Value;
                files.Add(fileInfo);
            }
            return files;
        }

        /// <summary>
        /// 获取标书所有文件的相对路径及文件名
        /// </summary>
        /// <param name="TBInfoPath"></param>
        /// <returns></returns>
        public List<TBFileInfo> GetTBFilesInfo(string TBInfoPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(TBInfoPath);

            // This uses the 投标组件文件 index layout; unlike the method above, no signature flag is
            // read.
            var nodeBSFiles = doc.SelectNodes("/投标组件文件/文件信息/招投标书文件信息/文件信息");
            if (nodeBSFiles.Count == 0)
            {
                return null;
            }
            List<TBFileInfo> files = new List<TBFileInfo>();
            TBFileInfo fileInfo;
            foreach (XmlNode node in nodeBSFiles)
            {
                fileInfo = new TBFileInfo();
                fileInfo.BiaoShuFileName = string.IsNullOrEmpty(node.Attributes["文件名称"].Value) ? "" : node.Attributes["文件名称"].Value;
                fileInfo.BiaoShuFileLx = string.IsNullOrEmpty(node.Attributes["文件类型"].Value) ? "" : node.Attributes["文件类型"].Value;
                files.Add(fileInfo);
            }
            return files;
        }

        /// <summary>
        /// 获取投标项目信息
        /// </summary>
        /// <returns></returns>
        public DataView GetTBInfo(string TBInfoPath)
        {
            //获取单位
            GetTBDW(TBInfoPath);

            //获取相关投标项目信息
            XmlDocument doc = new XmlDocument();
            doc.Load(TBInfoPath);
            // One column is built per child of 标段信息, and one row holds the values, so the view
            // always has a single row.
            var nodeInfos = doc.SelectNodes("/招投标书/投标信息/标段信息/*");
            if (nodeInfos.Count == 0)
            {
                return null;
            }
            DataView dataView = new DataTable().DefaultView;
            foreach (XmlNode node in nodeInfos)
            {
                string colName = node.Attributes["名称"].Value;
                // The column name is 名称, or 名称(备注) when 备注 is non-empty; for example 名称 "A" with
                // 备注 "B" gives column "A(B)". Two children with the same resulting name make
                // Columns.Add throw.
                colName = string.IsNullOrEmpty(node.Attributes["备注"].Value) ? colName : colName + "(" + node.Attributes["备注"].Value + ")";
                dataView.Table.Columns.Add(colName, typeof(string));
            }
            DataRow dr = dataView.Table.NewRow();
            // This walks the nodes a second time with the same naming rule, so each value lands in
            // the column created for it above.
            foreach (XmlNode node in nodeInfos)
            {
                string colName = node.Attributes["名称"].Value;
                colName = string.IsNullOrEmpty(node.Attributes["备注"].Value) ? colName : colName + "(" + node.Attributes["备注"].Value + ")";
                string colvalue = node.Attributes["值"].Value;
                dr[colName] = colvalue;
            }
            dataView.Table.Rows.Add(dr);

            return dataView;
        }

        /// <summary>
        /// 获取投标单位
        /// </summary>
        /// <returns></returns>
        public string GetTBDW(string TBInfoPath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(TBInfoPath);

            // Only a 投标人 node that has a 签章密文 attribute, under project info with ID '0', counts as
            // the bidder.
            XmlNode nodeDW = doc.SelectSingleNode("/投标组件文件/文件信息/投标项目信息[@ID='0']/投标人[@签章密文]");
            if (nodeDW == null)
            {
                return "";
            }
            if (nodeDW.Attributes["名称"] != null)
            {
                return nodeDW.Attributes["名称"].Value;
            }
            return "";
        }

        /// <summary>
        /// 获取报价项目单位
        /// </summary>
        /// <returns></returns>
        public string GetTBEcoDW(string TBInfoPath)
        {
            return GetTBQDDW(TBInfoPath);
        }

        /// <summary>
        /// 获取清单里的单位
        /// </summary>
        /// <param name="TBQDPath">清单路径</param>
        /// <returns></returns>
        public string GetTBQDDW(string TBQDPath)
        {
            try
            {
                XmlDocument docQD = new XmlDocument();
                docQD.Load(TBQDPath);
                // Root elements are tried in a fixed order: 分部分项工程… (投标人), then 清单组 (组名称), then 组
                // (组织单位), then 薪酬补充标准 (组织单位). The first root found decides the result, and it
                // yields "" if that root lacks the attribute.
                XmlNode nodeQD = docQD.SelectSingleNode("/分部分项工程和单价措施项目清单与计价表");
                if (nodeQD != null && nodeQD.Attributes["投标人"] != null)
                {
                    //标书
                    return nodeQD.Attributes["投标人"].Value;
                }
                XmlNode nodeQDCG = docQD.SelectSingleNode("/清单组");
                if (nodeQDCG == null)
                {
                    XmlNode nodeQZCG = docQD.SelectSingleNode("/组");
                    if (nodeQZCG == null)
                    {
                        XmlNode nodeSLQZZZF = docQD.SelectSingleNode("/薪酬补充标准");
                        if (nodeSLQZZZF == null)
                        {
                            return "";
                        }
                        else if (nodeSLQZZZF.Attributes["组织单位"] != null)
                        {
                            //补充标准
                            return nodeSLQZZZF.Attributes["组织单位"].Value;
                        }
                        return "";
                    }
                    if (nodeQZCG.Attributes["组织单位"] != null)
                    {
                        //整体工程施工组织设计
                        return nodeQZCG.Attributes["组织单位"].Value;
                    }
                    return "";
                }
                else
                {
                    if (nodeQDCG.Attributes["组名称"] != null)
                    {
                        //标书
                        return nodeQDCG.Attributes["组名称"].Value;
                    }
                    return "";
                }
            }
            catch (Exception)
            {
                return "";
            }
        }


        public bool CheckTBDW(string filePath, string TBDW)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(filePath);
            // The timestamp is looked up in the component layout first, then in the 招投标书 layout.
            // The node must exist in one of them, or the date conversion fails.
            XmlNode timenode = doc.SelectSingleNode("/投标组件文件/文件信息/时间戳");
            if (timenode == null)
            {
                timenode = doc.SelectSingleNode("/招投标书/投标书文件头/时间戳");
            }
            // Only files stamped after the fixed cutoff are checked; older files pass without
            // decryption.
            if (Convert.ToDateTime(timenode.InnerText) > Convert.ToDateTime("2016-05-01 00:00:00"))
            {
                XmlNode encryptnode = doc.SelectSingleNode("/投标组件文件/文件信息/投标项目信息[@ID='0']/投标人");
                if (encryptnode == null)
                {
                    encryptnode = doc.SelectSingleNode("/招投标书/投标书文件头/投标人");
                }
                if (encryptnode == null)
                {
                    Log.Write2LogFiles("标书里没有加密信息");
                    return false;
                }
                //解密
                StringBuilder outMessage = new StringBuilder(encryptnode.InnerText.ToString().Length);
                // The CA library is initialised before every decrypt call.
                AlvoRioCA.CAInit(171);
                AlvoRioCA.DecryptEx(encryptnode.InnerText.ToString(), outMessage);
                // The plaintext has ● removed and is split on ☆. At least seven fields are
                // required, and the sixth field (index 5) is the one compared.
                string[] DecryptedMsg = outMessage.ToString().Replace("●", "").Split('☆');
                if (DecryptedMsg.Length < 7)
                {
                    Log.Write2LogFiles("标书加密里没有包含单位相关信息");
                    return false;
                }
                else
                {
                    // This passes when the formatted TBDW contains the formatted decrypted field,
                    // so a shorter name embedded in a longer one still matches.
                    if (!QingBiaoCommonHelper.FormatDanWeiName(TBDW).Contains(QingBiaoCommonHelper.FormatDanWeiName(DecryptedMsg[5].ToString())))
                    {
                        Log.Write2LogFiles("加密中单位信息与招标人信息不匹配" + DecryptedMsg[5].ToString());
                        return false;
                    }
                }
            }
            return true;
        }

        public string GetNewDBPath()
        {
            // The folder is Dat\year\month\day for today, without zero padding (month 3 gives
            // "3"). The newest subfolder by last write time wins. If there are no subfolders,
            // indexing dirInfo.Length - 1 throws.
            DirectoryInfo[] dirInfo = new DirectoryInfo(Application.StartupPath + "\\Dat\\" + DateTime.Now.Year.ToString() + "\\" + DateTime.Now.Month.ToString() + "\\" + DateTime.Now.Day.ToString()).GetDirectories();
            Array.Sort(dirInfo, new DirectoryLastTimeComparer());
            return dirInfo[dirInfo.Length - 1].FullName + "\\zb_qb.sqlite";
        }

        public bool CompareBDBH(string ZBFilePath, string TBInfoPath)
        {
            string TBBDBH = "";
            string ZBBDBH = "";
            string[] Zb2BDBH = new string[0];
            XmlDocument doc = new XmlDocument();
            doc.Load(TBInfoPath);
            // The bidder node must exist here, since its Attributes are read without a null check.
            XmlNode nodeInfos = doc.SelectSingleNode("/投标组件文件/文件信息/投标项目信息[@ID='0']/投标人[@签章密文]");
            if (nodeInfos.Attributes["标段编号"] != null)
            {
                TBBDBH = nodeInfos.Attributes["标段编号"].Value;
            }
            XmlReader reader = XmlReader.Create(ZBFilePath);
            while (reader.Read())
            {
                //选择文档节点
                if (reader.NodeType == XmlNodeType.Element)
                {
                    string nodeName = reader.Name;
                    // The reader is advanced to the node after each element, so for Packages the
                    // text content is captured. If Packages occurs more than once, the last one
                    // wins.
                    reader.Read();//reader向前移动
                    if (nodeName == "Packages")//判断是否是需要读取的节点
                    {
                        ZBBDBH = reader.Value;//获取节点值
                        if (reader.Value.Contains("★"))
                        {
                            // A trailing ★ is trimmed before splitting, so "A★B★" gives ["A","B"];
                            // a value without ★ leaves the list empty.
                            Zb2BDBH = reader.Value.TrimEnd('★').Split('★');
                        }
                    }
                }
            }
            reader.Close();

            // A match on either the whole Packages text or any ★-separated part is accepted. When
            // both numbers are empty, "" equals "" and the result is true.
            if (ZBBDBH.Equals(TBBDBH))
            {
                return true;
            }
            foreach (string zbbdbh in Zb2BDBH)
            {
                if (zbbdbh.Equals(TBBDBH))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion
        #region 解密

        public string GetEncryptInfo(string filePath)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(filePath);
            XmlNode node = doc.SelectSingleNode("/投标组件文件/文件信息/投标项目信息[@ID=\"0\"]");
            if (node == null)
            {
                return "";
            }

            // InnerText joins the text of all descendants of the ID "0" project node.
            return node.InnerText;
        }

        #endregion

        #region 自定义比较器

        /// <summary>
        /// 按照文件夹修改时间进行排序
        /// </summary>
        public class DirectoryLastTimeComparer : IComparer<DirectoryInfo>
        {
            /// <summary>
            /// Sorts in ascending LastWriteTime order, which is why GetNewDBPath takes the last
            /// element.
            /// </summary>
            public int Compare(DirectoryInfo x, DirectoryInfo y)
            {
                return x.LastWriteTime.CompareTo(y.LastWriteTime);
            }
        }

        #endregion

    }
}
