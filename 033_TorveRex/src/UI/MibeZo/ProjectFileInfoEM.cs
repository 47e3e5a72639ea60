/*
 * Reads scoring configuration from a PBZB.xml document and answers questions about it. It checks
 * whether a PBBF code appears in the configured purchase-platform list. It maps review types to
 * parent node names through the PBBFSet Remark string. It collects every scoring item into one
 * table with numeric sort keys. Separately, it posts a section number as JSON to a configured URL,
 * keeps the raw reply on disk and reads its isnewbd flag.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.UI;
using TorveRex.UI.PZB;
using AlvorioWinLib.Common;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using TorveRex.Bizlogic.Common;

namespace TorveRex.UI.MibeZo
{
    /// <summary>
    /// 包装工作包各种文件
    /// </summary>
    public class ProjectFileInfoEM
    {
        protected TBContext contextEM;

        /// <summary>
        /// 检查是否是采购平台的文件
        /// </summary>
        /// <param name="PBBF">配置文件里记录的采购平台</param>
        /// <returns></returns>
        public bool  CheckPBBF(string PBBF)
        {
            // The configured list is split on ';' and matched exactly and case-sensitively: with
            // "A;B", "B" matches but "b" does not. An empty setting gives false.
            bool isNano = false;
            string purcherPBBF = AppSetting.ConfigGetValue("CaiGouPBBFName");
            if (!string.IsNullOrEmpty(purcherPBBF))
            {
                foreach (var item in purcherPBBF.Split(';'))
                {
                    if (item.Equals(PBBF))
                    {
                        isNano = true;
                        break;
                    }
                }
            }

            return isNano;
        }

        /// <summary>
        /// 获取pbzb里记录的父节点
        /// </summary>
        /// <param name="PBZBPath"></param>
        /// <param name="TmpPath"></param>
        /// <returns></returns>
        public DataTable GetParentPFDName(string PBZBPath, string TmpPath)
        {
            XmlDocument xd = new XmlDocument();
            // An empty path falls back to TmpPath\ZB\PBZB.xml. Loading happens outside the try, so
            // a missing file or malformed XML throws to the caller.
            if (string.IsNullOrEmpty(PBZBPath))
            {
                xd.Load(TmpPath + @"\ZB\PBZB.xml");
            }
            else
            {
                xd.Load(PBZBPath);
            }
            DataTable res = new DataTable();
            res.Columns.Add("NodeName");
            res.Columns.Add("NodeType");
            try
            {
                //拿到评判标准中 父节点与名称的对应字符串
                string pfptRemark = "";

                // Remark holds ';'-separated "type:name" pairs; without it the table is returned
                // with no rows.
                XmlNode nodePfMethod = xd.SelectSingleNode("/XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
                if(nodePfMethod!=null&& nodePfMethod.Attributes["Remark"] != null)
                {
                    pfptRemark = nodePfMethod.Attributes["Remark"].Value;
                }
                if (string.IsNullOrEmpty(pfptRemark))
                {
                    return res;
                }

                //商务评判
                XmlNodeList spbzNodes = xd.SelectNodes(@"/XiangMuInfo/BiaoShu/PFMethod/CBPS");
                // A CBPS node without PSType throws, and the catch returns the rows added so far.
                foreach (XmlNode item in spbzNodes)
                {
                    string tagName = GetName(item.Attributes["PSType"].Value, pfptRemark);
                    if (!string.IsNullOrEmpty(tagName))
                    {
                        DataRow newRow = res.NewRow();
                        newRow["NodeName"] = tagName;
                        newRow["NodeType"] = item.Attributes["PSType"].Value;
                        res.Rows.Add(newRow);
                    }
                }
                //技术、经济评判、初步评审(扩展后的技术评审),信息评审
                string[] psTypes = new string[] { "1", "2", "3", "9" };
                for (int i = 0; i < psTypes.Length; i++)
                {
                    string tagName2 = GetName(psTypes[i], pfptRemark);
                    if (!string.IsNullOrEmpty(tagName2))
                    {
                        DataRow newRow2 = res.NewRow();
                        newRow2["NodeName"] = tagName2;
                        newRow2["NodeType"] = psTypes[i];
                        res.Rows.Add(newRow2);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            return res;
        }

        /// <summary>
        /// 根据Name获取
        /// </summary>
        /// <param name="LX"></param>
        /// <param name="Remark"></param>
        /// <returns></returns>
        protected string GetName(string LX, string Remark)
        {
            // Pairs are trimmed and the last match wins: with Remark "4:商务;1:技术", LX "1" gives
            // "技术". A matching entry with no ':' throws on the [1] index, and no pair gives "".
            string res = "";
            foreach (string item in Remark.Split(';'))
            {
                if (item.Split(':')[0].Trim()==LX)
                {
                    res = item.Split(':')[1].Trim();
                }
            }
            return res;
        }

        /// <summary>
        /// 获取全部需要生成的评判标准,按照一定顺序排序
        /// </summary>
        public DataView GetAllPBBF(string PBZBPath, string TmpPath)
        {
            XmlDocument xd = new XmlDocument();
            // Unlike GetParentPFDName, this falls back to TmpPath\ZB\PBZB.xml whenever the given
            // file does not exist, including a null or empty path.
            if (!File.Exists(PBZBPath))
            {
                xd.Load(TmpPath + @"\ZB\PBZB.xml");
            }
            else
            {
                xd.Load(PBZBPath);
            }
            DataTable res = new DataTable();
            res.Columns.Add("XH");
            res.Columns.Add("Psys");
            res.Columns.Add("Psbz");
            res.Columns.Add("NodeType");
            res.Columns.Add("MapUrl");
            res.Columns.Add("OrdXH", typeof(double));
            res.Columns.Add("OrdXH2", typeof(double));

            //商务评判
            DataTable dtTemp4 = GetxxpsPBBFTable(xd, @"/XiangMuInfo/BiaoShu/PFMethod/CBPS[@PSType='4']/CBPSMX", "4");
            DataTable dtTemp5 = GetxxpsPBBFTable(xd, @"/XiangMuInfo/BiaoShu/PFMethod/CBPS[@PSType='5']/CBPSMX", "5");
            DataTable dtTemp6 = GetxxpsPBBFTable(xd, @"/XiangMuInfo/BiaoShu/PFMethod/CBPS[@PSType='6']/CBPSMX", "6");
            DataTable dtTemp7 = GetxxpsPBBFTable(xd, @"/XiangMuInfo/BiaoShu/PFMethod/CBPS[@PSType='7']/CBPSMX", "7");
            DataTable dtTemp8 = GetxxpsPBBFTable(xd, @"/XiangMuInfo/BiaoShu/PFMethod/CBPS[@PSType='8']/CBPSMX", "8");
            DataTable dtTemp12 = GetxxpsPBBFTable(xd, @"/XiangMuInfo/BiaoShu/PFMethod/CBPS[@PSType='12']/CBPSMX", "12");
            DataTable dtTemp13 = GetxxpsPBBFTable(xd, @"/XiangMuInfo/BiaoShu/PFMethod/CBPS[@PSType='13']/CBPSMX", "13");
            DataTable dtTemp15 = GetxxpsPBBFTable(xd, @"/XiangMuInfo/BiaoShu/PFMethod/CBPS[@PSType='15']/CBPSMX", "15");
            // Rows are merged type by type: 4, 5, 6, 7, 8, 12, 13, 15, then 1, 2, 3, 9. Within
            // each type they keep the node order of the document, and the OrdXH and OrdXH2 columns
            // travel with them for sorting the returned view.
            if (dtTemp4.Rows.Count > 0)
            {
                res.Merge(dtTemp4, true);
            }
            if (dtTemp5.Rows.Count > 0)
            {
                res.Merge(dtTemp5, true);
            }
            if (dtTemp6.Rows.Count > 0)
            {
                res.Merge(dtTemp6, true);
            }
            if (dtTemp7.Rows.Count > 0)
            {
                res.Merge(dtTemp7, true);
            }
            if (dtTemp8.Rows.Count > 0)
            {
                res.Merge(dtTemp8, true);
            }
            if (dtTemp12.Rows.Count > 0)
            {
                res.Merge(dtTemp12, true);
            }
            if (dtTemp13.Rows.Count > 0)
            {
                res.Merge(dtTemp13, true);
            }
            if (dtTemp15.Rows.Count > 0)
            {
                res.Merge(dtTemp15, true);
            }

            //信息评判(原初评已包含其中)
            DataTable dtTemp9 = GetxxpsPBBFTable(xd, @"/XiangMuInfo/BiaoShu/PFMethod/XXPS/EconomicPS/EconomicCS", "1");
            DataTable dtTemp10 = GetxxpsPBBFTable(xd, @"/XiangMuInfo/BiaoShu/PFMethod/XXPS/TechPS/TechCS", "2");
            DataTable dtTemp11 = GetxxpsPBBFTable(xd, @"/XiangMuInfo/BiaoShu/PFMethod/XXPS/Zhps/ZhCS", "3");
            DataTable dtTemp14 = GetxxpsPBBFTable(xd, @"/XiangMuInfo/BiaoShu/PFMethod/XXPS/Qtps/QtCS", "9");
            if (dtTemp9.Rows.Count > 0)
            {
                res.Merge(dtTemp9, true);
            }
            if (dtTemp10.Rows.Count > 0)
            {
                res.Merge(dtTemp10, true);
            }
            if (dtTemp11.Rows.Count > 0)
            {
                res.Merge(dtTemp11, true);
            }
            if (dtTemp14.Rows.Count > 0)
            {
                res.Merge(dtTemp14, true);
            }
            return res.DefaultView;
        }

        /// <summary>
        /// 获取新信息评审的相关字段
        /// </summary>
        /// <param name="xdoc">PBZB.xml文件</param>
        /// <param name="Xpath">节点路径</param>
        /// <returns></returns>
        protected DataTable GetxxpsPBBFTable(XmlDocument xdoc,string Xpath,string PFDType)
        {
            
            DataTable res = new DataTable();
            try
            {
                res.Columns.Add("XH");
                res.Columns.Add("Psys");
                res.Columns.Add("Psbz");
                res.Columns.Add("NodeType");
                res.Columns.Add("MapUrl");
                res.Columns.Add("OrdXH", typeof(double));
                res.Columns.Add("OrdXH2", typeof(double));

                XmlNodeList xnodes = xdoc.SelectNodes(Xpath);
                if (xnodes != null)
                {
                    foreach (XmlNode item in xnodes)
                    {
                        DataRow row = res.NewRow();
                        row["XH"] = item.Attributes["Xh"].Value;
                        row["NodeType"] = PFDType;
                        //技术、经济评判、初步评审
                        if(PFDType.Equals("1")|| PFDType.Equals("2") || PFDType.Equals("3") || PFDType.Equals("9"))
                        {
                            row["Psbz"] = item.Attributes["Psbz"].Value;
                            row["Psys"] = item.Attributes["Psys"].Value;
                        }
                        else//商务评判
                        {
                            row["Psys"] = item.Attributes["PSYS"].Value;
                            row["Psbz"] = item.Attributes["PSBZ"].Value;
                        }
                        row["MapUrl"] = item.Attributes["PFDMapUrl"].Value;
                        //这里增加种子，目的是为了排序解析失败的文件目录
                        double ordxh = 0;
                        // An XH that does not parse sorts last as double.MaxValue. That fallback
                        // survives only for values without a dot, because the branch below
                        // overwrites OrdXH.
                        if (!double.TryParse(RemovePoint(row["XH"].ToString()), out ordxh))
                        {
                            ordxh = double.MaxValue;
                        }
                        row["OrdXH"] = ordxh;

                        // "1.10" becomes (1, 10) and so sorts after "1.9" as (1, 9); as single
                        // doubles 1.10 would come before 1.9. The parts are strings converted by
                        // the double columns, so a non-numeric part such as in "A.b" throws and
                        // ends the loop.
                        if (row["XH"].ToString().Contains("."))
                        {
                            //大于9的需要这么处理，否则排序不好看
                            row["OrdXH"] = row["XH"].ToString().Split('.')[0];
                            row["OrdXH2"] = row["XH"].ToString().Split('.')[1];
                        }
                        else
                        {
                            row["OrdXH2"] = 0;
                        }


                        res.Rows.Add(row);
                    }
                }
            }
            catch (Exception ex)
            {

            }
            // The sort is set on this table's own view only.
            res.DefaultView.Sort = "ordXH asc,ordXH2 asc";
            return res;
        }

        /// <summary>
        /// 去掉字符串第二个“.”之后的所有字符
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        protected static string RemovePoint(string str)
        {
            // "1.2.3" becomes "1" + "." + "23" = "1.23", so digits after the second dot are kept
            // and only the dots are dropped; "1.2" and "12" come back unchanged.
            int intIndex = str.IndexOf(".");
            if (intIndex < 0)
                return str;
            if (str.IndexOf(".", intIndex + 1) < 0)
                return str;

            return str.Substring(0, intIndex) + "." + str.Substring(intIndex).Replace(".", "");
        }

        /// <summary>
        /// Same exact match as CheckPBBF, but the code is read from the PBBFCode attribute of
        /// PBBFSet; a missing file, node or attribute gives false.
        /// </summary>
        public bool CheckPBBFByPbzb(string pbzbPath)
        {
            if (!File.Exists(pbzbPath))
            {
                return false;
            }
            bool isNano = false;
            XmlDocument xd = new XmlDocument();
            xd.Load(pbzbPath);
            XmlNode xnode = xd.SelectSingleNode(@"/XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
            if (xnode != null && xnode.Attributes["PBBFCode"] != null)
            {
                string purcherPBBF = AppSetting.ConfigGetValue("CaiGouPBBFName");
                var purchers = purcherPBBF.Split(';');
                foreach (var item in purchers)
                {
                    if (item.Equals(xnode.Attributes["PBBFCode"].Value))
                    {
                        isNano = true;
                        break;
                    }
                }
            }

            return isNano;
        }

        /// <summary>
        /// Returns "" when the file, the PBBFSet node or its PBBFCode attribute is missing.
        /// </summary>
        public string GetPBBFByPbzb(string pbzbPath)
        {
            if (!File.Exists(pbzbPath))
            {
                return "";
            }
            XmlDocument xd = new XmlDocument();
            xd.Load(pbzbPath);
            XmlNode xnode = xd.SelectSingleNode(@"/XiangMuInfo/BiaoShu/PFMethod/PBBFSet");
            if (xnode != null && xnode.Attributes["PBBFCode"] != null)
            {
                return xnode.Attributes["PBBFCode"].Value;
            }
            return "";
        }

        /// <summary>
        /// 优化武进专区标段编号查重接口
        /// </summary>
        public bool CheckWJBDBH(string GCBH)
        {

            try
            {
                // The request body is {"BiaoDuanNo": GCBH}; an unset WuJinBDBH URL returns false
                // without any call.
                Dictionary<string, string> d = new Dictionary<string, string>();
                d.Add("BiaoDuanNo", GCBH);
                string param = Newtonsoft.Json.JsonConvert.SerializeObject(d);
                string url = AppSetting.ConfigGetValue("WuJinBDBH");
                if (string.IsNullOrEmpty(url))
                {
                    return false;
                }

                string res = RestClientPost(url, param);

                string jsonDir = AppDomain.CurrentDomain.BaseDirectory + @"\WuJinBDBHJSON";
                if (!Directory.Exists(jsonDir))
                {
                    Directory.CreateDirectory(jsonDir);
                }
                // The raw reply overwrites the same JSON file under the application base directory
                // on each call.
                File.WriteAllText(jsonDir + @"\WuJinBDBH.json", res);
                CheckBDBH retData = JsonConvert.DeserializeObject<CheckBDBH>(res);
                // Only an isnewbd of exactly "1" gives true. Any error in the request, the file
                // write or the deserialization shows a message, logs it and gives false.
                if (retData.isnewbd != "1")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                MsgBox.ShowError("武进专区调用bdcheck接口失败！");
                Log.Error("武进专区调用bdcheck接口失败：", ex);
                return false;
            }
        }

        public string RestClientPost(string url, string param)
        {
            // This sets the process-wide ServicePointManager protocol list on every call, so it
            // also affects other connections made afterwards.
            System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            RestClient client = new RestClient(url);
            RestRequest request = new RestRequest(Method.POST);
            request.RequestFormat = DataFormat.Json;
            // The JSON string is sent as the raw request body with that content type. The response
            // status is not checked, and whatever Content holds is returned.
            request.AddParameter("application/json; charset=utf-8", param, ParameterType.RequestBody);
            var response = client.Execute(request);
            return response.Content;
        }
    }

    /// <summary>
    /// Json.NET fills the public isnewbd field from the matching property of the reply.
    /// </summary>
    public class CheckBDBH
    {
        public string isnewbd;
    }
}
