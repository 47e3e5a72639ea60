/*
 * Builds the bid-submission XML from the project database and, for data files at version 3.0 or
 * above, zips it with its supporting files. CreatXMLFiles sends version 3.0+ work to
 * CreatXMLFilesV30; both fill a XiangMuInfo root with four layers in order: economic bid, document
 * tree, key/value bid info, and extension data. The check number is an MD5 of price, dog number
 * and creation time; it is written to the root's CheckNo attribute only after everything else is
 * built. GenNetFileInfo fills in company credentials; ComBineJingJiBiao30 unpacks a compressed
 * price list and reads its total through GetTBZJ. TempPath is shared state: the V30 builder sets
 * it before the economic-bid step writes into it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.IO;

using Alvorio.Data;
using Alvorio.Controls;
using AlvorioWinLib.Common;
using TorveRex.Bizlogic.@global;


namespace TorveRex.Bizlogic.gartano
{
    /// <summary>
    /// Dornevik variant of the bid-file builder. It overrides the base class for price lookup, XML
    /// assembly, the joint-company credential nodes and economic-bid unpacking.
    /// </summary>
    public class BiaoShuManage : TorveRex.Bizlogic.@global.BiaoShuManage
    {
        /// <summary>
        /// Only passes the context to the base class; every member below reads project, database
        /// and CA settings through TBContext.
        /// </summary>
        public BiaoShuManage(TBContext TBContext) : base(TBContext) { }

        /// <summary>
        /// 获取报价
        /// </summary>
        /// <param name="strFilePath">清单文件</param>
        /// <returns></returns>
        public override string GetTBZJ(string strFilePath)
        {
            // The whole scratch folder is deleted first, so after unzipping it holds only this
            // archive's contents and the first file listed comes from this archive.
            string tempXMLPath = TBContext.GetTemplatePath() + "\\tmp\\投标工程量清单";
            if (Directory.Exists(tempXMLPath))
            {
                Directory.Delete(tempXMLPath, true);
            }
            // When the project marks the price list as zipped, the first top-level file extracted
            // is copied back over strFilePath, so the readers below parse the unpacked XML in
            // place of the archive.
            string isZip = TBContext.ProjectFileInfo.GetProjectInforEx("IsZip");
            if (isZip.Equals("true"))
            {
                ComFunction.UnZipFile(strFilePath, tempXMLPath, "");
                System.IO.DirectoryInfo tempXMLDir = new System.IO.DirectoryInfo(tempXMLPath);
                FileInfo[] aryTempXMLDir = tempXMLDir.GetFiles();
                string tempUploadPath = tempXMLPath + "\\" + aryTempXMLDir[0].Name;
                System.IO.File.Copy(tempUploadPath, strFilePath, true);
            }

            XmlReader xreader = null;
            // The element holding the total depends on the project type: type 1 keeps it as the
            // text after a 投标总价 start tag, type 2 as a Tbzj attribute on JingJiBiao or Qdhz, and
            // type 3 as a Tbzj attribute on Gczj. The first match wins; any other type, or no
            // match, gives null.
            if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
            {
                xreader = System.Xml.XmlReader.Create(strFilePath);
                while (xreader.Read())
                {
                    if (xreader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        string elementName = xreader.Name;
                        if (elementName.Equals("投标总价"))
                        {
                            // Read moves to the node right after the start tag. Its Value is the
                            // element's text only when the text follows directly; an empty element
                            // or one whose first child is another element gives an empty string or
                            // whitespace.
                            if (xreader.Read())
                            {
                                string value = xreader.Value;
                                xreader.Close();
                                return value;
                            }
                        }
                    }
                }
                xreader.Close();
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "2")
            {
                // XSDCheckArea "0" uses the JingJiBiao layout, which is the same layout
                // ComBineJingJiBiao30 handles for that area; any other area looks for Qdhz.
                if (TBContext.BasicDB.XSDCheckArea.Equals("0"))
                {
                    xreader = System.Xml.XmlReader.Create(strFilePath);
                    while (xreader.Read())
                    {
                        if (xreader.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            string elementName = xreader.Name;
                            if (elementName.Equals("JingJiBiao"))
                            {
                                // The indexer returns null when the attribute is absent, so a
                                // matching element without Tbzj still ends the search with null.
                                string value = xreader["Tbzj"];
                                xreader.Close();
                                return value;
                            }
                        }
                    }
                    xreader.Close();
                }
                else
                {
                    xreader = System.Xml.XmlReader.Create(strFilePath);
                    while (xreader.Read())
                    {
                        if (xreader.NodeType == System.Xml.XmlNodeType.Element)
                        {
                            string elementName = xreader.Name;
                            if (elementName.Equals("Qdhz"))
                            {
                                string value = xreader["Tbzj"];
                                xreader.Close();
                                return value;
                            }
                        }
                    }
                    xreader.Close();
                }
            }
            else if (TBContext.ProjectFileInfo.CurrentProject.XMType == "3")
            {
                xreader = System.Xml.XmlReader.Create(strFilePath);
                while (xreader.Read())
                {
                    if (xreader.NodeType == System.Xml.XmlNodeType.Element)
                    {
                        string elementName = xreader.Name;
                        if (elementName.Equals("Gczj"))
                        {
                            string value = xreader["Tbzj"];
                            xreader.Close();
                            return value;
                        }
                    }
                }
                xreader.Close();
            }
            // Reached when the file has no matching element or the project type is not 1, 2 or 3;
            // callers treat null or empty as "no price from the list".
            return null;
        }

        /// <summary>
        /// 江西标书生成，生成投标文件前调用
        /// </summary>
        /// <param name="xmlPath">投标文件位置</param>
        /// <param name="KBYLB">控标要录表</param>
        /// <returns></returns>
        public override string CreatXMLFiles(string xmlPath, DataTable KBYLB)
        {
            // The version string has its "V" removed and is parsed as System.Version. For example,
            // "V2.5" gives 2.5, which is below 3.0 and stays on this path, while "V3.1" goes to
            // the packaged builder. A value with a single component, such as "V3", does not parse
            // as a Version.
            if (new Version(TBContext.BasicDB.DataFileVersion.Replace("V", "")) >= new Version("3.0"))
            {
                return CreatXMLFilesV30(xmlPath, KBYLB);
            }

            // The loop only returns once the folder exists; TempPath is the shared field the
            // economic-bid helpers also write into.
            TempPath = TBContext.GetTemplatePath() + "\\temp_TB";
            while (!Directory.Exists(TempPath))
            {
                Directory.CreateDirectory(TempPath);
            }

            XmlDocument xmlDoc = new XmlDocument();
            XmlNode MainXML = null;  //数据总结点

            // Placing the declaration before ChildNodes[0] on an empty document simply makes it
            // the first node, ahead of the root appended later.
            XmlNode xn = xmlDoc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
            xn = xmlDoc.InsertBefore(xn, xmlDoc.ChildNodes[0]);

            //生成投标单位
            string strTBDW = TBContext.TBDW;


            // No bidding company is set yet, so the name is read from the CA certificate. A failed
            // driver start only shows a message; the code goes on and tries to read the
            // certificate anyway.
            if (strTBDW == "none" || strTBDW == "" || strTBDW == null)
            {
                int ret = 0;
                ret = AlvoRioCA.CAInit(TBContext.BasicDB.Bid_CAType);
                if (ret != 1)
                {
                    MsgBox.ShowError("CA驱动组件初使化失败，请检查CA驱动，或重新安装！");
                }
                //设置企业名称
                if (AlvoRioCA.EpCertInit(0, "", "") != 0)
                {
                    TBContext.TBDW = AlvoRioCA.GetCertUnitName();
                }
                // Storing "none" on the context means later calls see a set value and skip the CA
                // lookup.
                if (string.IsNullOrEmpty(TBContext.TBDW))
                {
                    TBContext.TBDW = "none";
                }
                strTBDW = TBContext.TBDW;
            }



            XmlNode xrParentBidNode = xmlDoc.CreateElement("XiangMuInfo");
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance"));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "XiangMuMC", TBContext.ProjectFileInfo.CurrentProject.XiangMuMC));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "BiaoDuanBM", TBContext.ProjectFileInfo.CurrentProject.GCBH));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "BiaoDuanMC", TBContext.ProjectFileInfo.CurrentProject.GCMC));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "ZhaoBiaoDL", TBContext.ProjectFileInfo.CurrentProject.ZBDL));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "JianSheDW", TBContext.ProjectFileInfo.CurrentProject.JSDW));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "TBDW", strTBDW));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "MachineKey", AlvoRioCA.GetCurrentMachineKey()));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "SoftWare", "示例软件"));
            // An empty CheckNo is added now and replaced at the end. XmlAttributeCollection.Append
            // removes an existing attribute of the same name before adding the new one, so the
            // final value ends up as the last attribute.
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "CheckNo", ""));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "Version", TBContext.BasicDB.DataFileVersion.Replace("V", "")));

            //1 数据层
          
            //获取清单报价
            string strZBPrice = "";
            string tempFileName = "";
            // The stored price-list file of type "330" may be missing; the economic-bid step then
            // builds its node from the control-record table alone.
            byte[] bts = TBContext.ProjectFileInfo.GetFileByFileType("330", out tempFileName);

            //合成经济标结点---如果没有经济标，只能用控标要录的信息来做
            strZBPrice = ComBineJingJiBiao(xmlDoc, xrParentBidNode, bts, KBYLB);
            xmlDoc.AppendChild(xrParentBidNode);
            //2 网上资料层

            //生成标书结点
            MainXML = xmlDoc.CreateElement("BiaoShu");
            DateTime creatTime = System.DateTime.Now;            //标书建立时间
            // TryParse always overwrites creatTime. When parsing fails it sets DateTime.MinValue,
            // which is below the 1999 lower bound, so the fixed fallback string is used. Both the
            // attribute and the check number depend on this value.
            System.DateTime.TryParse(TBContext.ProjectFileInfo.CurrentProject.CreateDate, out creatTime);
            string creatTimeStr = creatTime.ToString("yyyy-MM-ddTHH:mm:ss");
            if (creatTime < new DateTime(1999, 1, 1) || creatTime > new DateTime(2999, 1, 1))
            {
                creatTimeStr = "1999-01-01T00:00:00";
            }
            MainXML.Attributes.Append(CreateAttrib(xmlDoc, "CreatBiaoShuDate", creatTimeStr));
            MainXML.Attributes.Append(CreateAttrib(xmlDoc, "EndBiaoShuDate", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss")));

            // The dog number falls back to the machine key, and that value goes into the check
            // number as well.
            string strDog= TBContext.DogNum;
            if (string.IsNullOrEmpty(TBContext.DogNum))
            {
                strDog = AlvoRioCA.GetCurrentMachineKey();
            }
            MainXML.Attributes.Append(CreateAttrib(xmlDoc, "DogNum", strDog));

            // If the economic bid gave no price, the control table is tried for 投标总价, then for
            // 投标报价, and finally for any row whose AttributeBeiZhu is "Tbzj". In that last scan a
            // later matching row overwrites an earlier one, so the last match wins.
            if (string.IsNullOrEmpty(strZBPrice) && KBYLB != null)
            {
                strZBPrice = GetExtValue(KBYLB, "投标总价");
                if (string.IsNullOrEmpty(strZBPrice))
                {
                    strZBPrice = GetExtValue(KBYLB, "投标报价");
                }
                if (string.IsNullOrEmpty(strZBPrice))
                {
                    // The row filter is cleared so that the view covers every row of the table,
                    // whatever filter a caller left on it.
                    KBYLB.DefaultView.RowFilter = "";
                    DataView tmpKBjl = KBYLB.DefaultView;
                    if (tmpKBjl.Count > 0)
                    {
                        for (int count = 0; count < tmpKBjl.Count; count++)
                        {
                            if (!string.IsNullOrEmpty(Convert.ToString(tmpKBjl[count]["AttributeBeiZhu"])) && Convert.ToString(tmpKBjl[count]["AttributeBeiZhu"]) == "Tbzj")
                            {
                                strZBPrice = tmpKBjl[count]["Value"].ToString();
                            }
                        }
                    }
                }
            }

            //校验码计算
            string checkNo = MD5.MD5Encrypt(strZBPrice + strDog + creatTimeStr);
            MainXML.Attributes.Append(CreateAttrib(xmlDoc, "JiaoYanNumber", checkNo.ToLower()));

            //添加标书GUID，防止重复上传
            if (string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.CreateGuid))
            {
                TBContext.ProjectFileInfo.CurrentProject.CreateGuid = Guid.NewGuid().ToString();
                TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set CreateGuid='" + TBContext.ProjectFileInfo.CurrentProject.CreateGuid + "'");
            }
            MainXML.Attributes.Append(CreateAttrib(xmlDoc, "CreateGuid", TBContext.ProjectFileInfo.CurrentProject.CreateGuid));

            //生成网上资料结点
            TBContext.FireDoProcess("网上资料", 40);
            // The online-materials node is optional; a null result simply leaves it out of
            // BiaoShu.
            XmlElement netReturn = CreatXMLNetFileInfo(xmlDoc);

            if (netReturn != null)
            {
                MainXML.AppendChild(netReturn);
            }

            //生成文件结点,
            TBContext.FireDoProcess("文件结点", 70);
            //获取当前文件
            DataView dvSqlPare = TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfileform order by FileCatalog");
            //建立目镜树
            foreach (DataRowView drv in dvSqlPare)
            {
                if (drv["DisplayType"].ToString() == "24")
                {
                    //招标文件读进来的东西，不用导出
                    continue;
                }

                if (drv["DisplayType"].ToString() == "-1")
                {
                    //无文件格式树类型选中
                    //可导出类型
                    XmlElement NoFileAttr = xmlDoc.CreateElement("TBFiles");
                    NoFileAttr.Attributes.Append(CreateAttrib(xmlDoc, "Xh", "1"));
                    NoFileAttr.Attributes.Append(CreateAttrib(xmlDoc, "FileName", drv["FileName"]));
                    NoFileAttr.Attributes.Append(CreateAttrib(xmlDoc, "TBFileLx", drv["FileLX"]));
                    NoFileAttr.Attributes.Append(CreateAttrib(xmlDoc, "FileType", "1"));
                    NoFileAttr.Attributes.Append(CreateAttrib(xmlDoc, "FileCatalog", drv["FileCatalog"]));

                    NoFileAttr.Attributes.Append(CreateAttrib(xmlDoc, "FileSignature", " "));
                    NoFileAttr.Attributes.Append(CreateAttrib(xmlDoc, "PbSignatureKey", " "));
                    NoFileAttr.Attributes.Append(CreateAttrib(xmlDoc, "BinFile", " "));
                    MainXML.AppendChild(NoFileAttr);
                }
                else if (drv["DisplayType"].ToString() == "10")
                {
                    //不定格式树类型选中
                    //获取下一级文件
                    DataView dvTBFile = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where FileCatalog='" + SqlEscape(drv["FileCatalog"]) + "' and RealName='" + SqlEscape(drv["FileName"]) + "'");
                    for (int i = 0; i < dvTBFile.Count; i++)
                    {
                        XmlNode FileAttr = CreatXMLElt(xmlDoc, dvTBFile[i]["RealName"].ToString(), dvTBFile[i]["FileLX"].ToString(), drv["DisplayType"].ToString(), dvTBFile[i]["FileCatalog"].ToString(), "");
                        if (FileAttr != null)
                        {
                            MainXML.AppendChild(FileAttr);
                        }
                    }
                }
                else if (drv["DisplayType"].ToString() == "1" || drv["DisplayType"].ToString() == "2" || drv["DisplayType"].ToString() == "17")
                {
                    //普通树的子结点情况下
                    XmlNode FileAttr = CreatXMLElt(xmlDoc, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), "");
                    if (FileAttr != null)
                    {
                        MainXML.AppendChild(FileAttr);
                    }
                    //求其下一级文件
                    DataView dvTechTreeList = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType=4 and NodeDepth=2");
                    for (int i = 0; i < dvTechTreeList.Count; i++)
                    {
                        //生成文件编码
                        string myFilecode = drv["FileCatalog"].ToString() + "." + (i + 1);
                        XmlNode TechTreeAttr = CreatTechOtherXMLElt(xmlDoc, dvTechTreeList[i]["NodeName"].ToString(), dvTechTreeList[i]["FileName"].ToString(), myFilecode, drv["FileLX"].ToString(), "");
                        if (TechTreeAttr != null)
                        {
                            MainXML.AppendChild(TechTreeAttr);
                        }
                    }
                    DataView dvTechTreeList1 = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where NodeType=2");
                    for (int i = 0; i < dvTechTreeList1.Count; i++)
                    {
                        //生成文件编码
                        string myFilecode = drv["FileCatalog"].ToString() + "." + (i + 1);
                        XmlNode TechTreeAttr = CreatTechOtherXMLElt(xmlDoc, dvTechTreeList1[i]["TreeName"].ToString(), dvTechTreeList1[i]["FileName"].ToString(), myFilecode, drv["FileLX"].ToString(), "");
                        if (TechTreeAttr != null)
                        {
                            MainXML.AppendChild(TechTreeAttr);
                        }
                    }
                }
                else
                {
                    XmlNode FileAttr = CreatXMLElt(xmlDoc, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), "");
                    if (FileAttr != null)
                    {
                        MainXML.AppendChild(FileAttr);
                    }
                }
                //生成扫描件结点
                CreatExternXMLElt(xmlDoc, MainXML, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), "");
            }
            // BiaoShu is attached after all its children are built; MainXML is reused below for
            // each TBInfo element.
            xrParentBidNode.AppendChild(MainXML);

            //3 变化数据层
            if (KBYLB != null)
            {
                // Each control-table row becomes a TBInfo element with a 1-based Xh in table
                // order. KeyType is written only when the table has an AttributeBeiZhu column.
                for (int i = 0; i < KBYLB.Rows.Count; i++)
                {
                    MainXML = xmlDoc.CreateElement("TBInfo");
                    MainXML.Attributes.Append(CreateAttrib(xmlDoc, "Xh", (i + 1).ToString()));
                    MainXML.Attributes.Append(CreateAttrib(xmlDoc, "Key", KBYLB.Rows[i]["Key"].ToString()));
                    MainXML.Attributes.Append(CreateAttrib(xmlDoc, "Value", KBYLB.Rows[i]["Value"].ToString()));
                    MainXML.Attributes.Append(CreateAttrib(xmlDoc, "KeyExt", KBYLB.Rows[i]["KeyExt"].ToString()));
                    if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                    {
                        MainXML.Attributes.Append(CreateAttrib(xmlDoc, "KeyType", KBYLB.Rows[i]["AttributeBeiZhu"].ToString()));
                    }
                    xrParentBidNode.AppendChild(MainXML);
                }
            }
            int KeyNum = 0;
            // 4 扩展数据层
            XmlNode eNode = xmlDoc.CreateElement("TBExtInfo");
            {
                // Only type 1 (bill-of-quantities) projects copy ProjectInforEx into the extension
                // layer. KeyNum counts these rows so that the MachineKey entry follows them. For
                // example, three rows give MachineKey Xh 4, and other project types give it Xh 1.
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    //对于工程量标书，录入的工程基本信息直接进入扩展数据层
                    DataView proEx = TBContext.ProjectFileInfo.ExecuteDataView("Select * From ProjectInforEx");
                    foreach (DataRowView drv in proEx)
                    {
                        XmlNode subNode = xmlDoc.CreateElement("TBExtInfoMX");
                        subNode.Attributes.Append(CreateAttrib(xmlDoc, "Xh", (KeyNum + 1).ToString()));
                        subNode.Attributes.Append(CreateAttrib(xmlDoc, "Key", drv["KeyName"].ToString()));
                        subNode.Attributes.Append(CreateAttrib(xmlDoc, "Value", drv["KeyValue"].ToString()));
                        subNode.Attributes.Append(CreateAttrib(xmlDoc, "KeyExt", ""));
                        eNode.AppendChild(subNode);
                        KeyNum++;
                    }
                }
                xrParentBidNode.AppendChild(eNode);

                XmlNode tmpNode = xmlDoc.CreateElement("TBExtInfoMX");
                tmpNode.Attributes.Append(CreateAttrib(xmlDoc, "Xh", (KeyNum + 1).ToString()));
                tmpNode.Attributes.Append(CreateAttrib(xmlDoc, "Key", "MachineKey"));
                tmpNode.Attributes.Append(CreateAttrib(xmlDoc, "Value", AlvoRioCA.GetCurrentMachineKey2()));
                tmpNode.Attributes.Append(CreateAttrib(xmlDoc, "KeyExt", ""));
                eNode.AppendChild(tmpNode);

                xmlDoc.AppendChild(xrParentBidNode);

                //写入效验码
                string strCheck = AlvoRioCA.EncryptStr("CHECK_KEY_PLACEHOLDER", checkNo);
                MainXML = xmlDoc.SelectSingleNode("XiangMuInfo");
                MainXML.Attributes.Append(CreateAttrib(xmlDoc, "CheckNo", strCheck));

                // The file is saved before validation, so when validation fails the exception
                // leaves the invalid file on disk.
                xmlDoc.Save(xmlPath);

                //XML合法性效验
                if (!string.IsNullOrEmpty(TBContext.BasicDB.XSDCheckArea))
                {
                    // Validation runs only when a schema area is configured. Any non-empty report
                    // aborts generation, with the report cut to 300 characters plus "..." to keep
                    // the message short.
                    string strCheckInfo = new ComFunction().CheckXML(TBContext, xmlPath, TBContext.BasicDB.XSDCheckArea, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, "");
                    if (!string.IsNullOrEmpty(strCheckInfo))
                    {
                        if (strCheckInfo.Length > 300)
                        {
                            strCheckInfo = strCheckInfo.Substring(0, 300) + "...";
                        }
                        throw new Exception("生成的投标文件存在问题:\r\n" + strCheckInfo);
                    }
                }

                //政府采购模板，需要把折扣率改为投标报价
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXZFCG")
                {
                    XmlDocument nanchangdoc = new XmlDocument();
                    nanchangdoc.Load(xmlPath);
                    XmlNodeList Nodes = nanchangdoc.GetElementsByTagName("TBInfo");
                    foreach (XmlElement ele in Nodes)
                    {
                        if (ele.GetAttribute("Key") == "折扣率")
                        {
                            ele.SetAttribute("Key", "投标报价");
                        }
                    }
                    nanchangdoc.Save(xmlPath);
                }
                // The lowercased MD5 is returned, matching the JiaoYanNumber attribute.
                return checkNo.ToLower();
            }
        }

        /// <summary>
        /// 3.0版的xml生成
        /// </summary>
        /// <param name="xmlPath"></param>
        /// <param name="KBYLB"></param>
        /// <returns></returns>
        public override string CreatXMLFilesV30(string xmlPath, DataTable KBYLB)
        {
            // The four subfolders created below are the only places, besides TB.xml, whose files
            // go into the final archive.
            TempPath = TBContext.GetTemplatePath() + "\\temp_TB";
            while (!Directory.Exists(TempPath))
            {
                Directory.CreateDirectory(TempPath);
            }

            //打包生成需要加入的文件
            string xmltbfile = TempPath + "\\TB.xml";          //标书xml
            string jingjiPath = TempPath + "\\JingJibiao"; //经济标
            if (!Directory.Exists(jingjiPath))
            {
                Directory.CreateDirectory(jingjiPath);
            }
            string biaoshuPath = TempPath + "\\BiaoShu"; //标书工艺
            if (!Directory.Exists(biaoshuPath))
            {
                Directory.CreateDirectory(biaoshuPath);
            }
            string fileListPath = TempPath + "\\ScanFileList";//扫描件。
            if (!Directory.Exists(fileListPath))
            {
                Directory.CreateDirectory(fileListPath);
            }
            string yingJiPath = TempPath + "\\YingJiFile";
            if (!Directory.Exists(yingJiPath))
            {
                Directory.CreateDirectory(yingJiPath);
            }
            XmlDocument xmlDoc = new XmlDocument();
            XmlNode MainXML = null;  //数据总结点

            XmlNode xn = xmlDoc.CreateProcessingInstruction("xml", "version=\"1.0\" encoding=\"UTF-8\"");
            xn = xmlDoc.InsertBefore(xn, xmlDoc.ChildNodes[0]);

            //生成投标单位
            string strTBDW = TBContext.TBDW;

            #region 查找当前登录企业.如果CA没有企业名称。应该选择项目下企业
            // Unlike the older path, an empty CA name is not replaced with "none" here. When the
            // CA gives no name, the first company in QyXinYongList is used instead.
            if (strTBDW == "none" || strTBDW == "" || strTBDW == null)
            {
                int ret = 0;
                ret = AlvoRioCA.CAInit(TBContext.BasicDB.Bid_CAType);
                if (ret != 1)
                {
                    MsgBox.ShowError("CA驱动组件初使化失败，请检查CA驱动，或重新安装！");
                }
                //设置企业名称
                if (AlvoRioCA.EpCertInit(0, "", "") != 0)
                {
                    TBContext.TBDW = AlvoRioCA.GetCertUnitName();
                }
                strTBDW = TBContext.TBDW;
            }
            #endregion

            //考虑有些项目需要招标选择模式，必须选择一家企业生成比较好。
            if (string.IsNullOrEmpty(strTBDW) || strTBDW == "none")
            {
                // This fallback only changes the local name written to the XML; TBContext.TBDW
                // keeps the value from the CA step.
                strTBDW = TBContext.ProjectFileInfo.ExecuteToString("select DWName from QyXinYongList");
            }

            XmlNode xrParentBidNode = xmlDoc.CreateElement("XiangMuInfo");
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance"));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "XiangMuMC", TBContext.ProjectFileInfo.CurrentProject.XiangMuMC));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "BiaoDuanBM", TBContext.ProjectFileInfo.CurrentProject.GCBH));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "BiaoDuanMC", TBContext.ProjectFileInfo.CurrentProject.GCMC));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "ZhaoBiaoDL", TBContext.ProjectFileInfo.CurrentProject.ZBDL));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "JianSheDW", TBContext.ProjectFileInfo.CurrentProject.JSDW));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "TBDW", strTBDW));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "MachineKey", AlvoRioCA.GetCurrentMachineKey()));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "SoftWare", "示例软件"));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "CheckNo", ""));
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "Version", TBContext.BasicDB.DataFileVersion.Replace("V", "")));
            // ZipContent "1" is the only root attribute this path adds that the older path lacks;
            // the rest of the root matches it.
            xrParentBidNode.Attributes.Append(CreateAttrib(xmlDoc, "ZipContent", "1"));

            //1 数据层

            //获取清单报价
            string strZBPrice = "";
            string tempFileName = "";
            byte[] bts = TBContext.ProjectFileInfo.GetFileByFileType("330", out tempFileName);

            //合成经济标结点---如果没有经济标，只能用控标要录的信息来做
            strZBPrice = ComBineJingJiBiao30(xmlDoc, xrParentBidNode, bts, KBYLB);

            string tempJingJibiao = TempPath + "\\JingJibiao";  //经济标

            // For the JXSLJS template the economic-bid output is required: both the folder and its
            // Echo.xml must exist after the step, otherwise generation stops here before any other
            // layer is built.
            if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXSLJS")
            {
                //有经济标需要判断生成是否成功
                if (!Directory.Exists(tempJingJibiao))
                {
                    throw new Exception("您的标书生成有误，请您重新上传清单生成标书！");
                }
                string tempEcho = TempPath + "\\JingJibiao\\Echo.xml";
                if (!File.Exists(tempEcho))
                {
                    throw new Exception("您的标书生成有误，请您重新上传清单生成标书！");
                }
            }

            xmlDoc.AppendChild(xrParentBidNode);
            //2 网上资料层

            //生成标书结点
            MainXML = xmlDoc.CreateElement("BiaoShu");
            DateTime creatTime = System.DateTime.Now;            //标书建立时间
            System.DateTime.TryParse(TBContext.ProjectFileInfo.CurrentProject.CreateDate, out creatTime);
            string creatTimeStr = creatTime.ToString("yyyy-MM-ddTHH:mm:ss");
            if (creatTime < new DateTime(1999, 1, 1) || creatTime > new DateTime(2999, 1, 1))
            {
                creatTimeStr = "1999-01-01T00:00:00";
            }
            MainXML.Attributes.Append(CreateAttrib(xmlDoc, "CreatBiaoShuDate", creatTimeStr));
            MainXML.Attributes.Append(CreateAttrib(xmlDoc, "EndBiaoShuDate", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss")));

            string strDog = TBContext.DogNum;
            if (string.IsNullOrEmpty(TBContext.DogNum))
            {
                strDog = AlvoRioCA.GetCurrentMachineKey();
            }
            MainXML.Attributes.Append(CreateAttrib(xmlDoc, "DogNum", strDog));

            // Unlike the older path, there is no final scan for a "Tbzj" row here; only the two
            // named keys are tried.
            if (string.IsNullOrEmpty(strZBPrice) && KBYLB != null)
            {
                strZBPrice = GetExtValue(KBYLB, "投标总价");
                if (string.IsNullOrEmpty(strZBPrice))
                {
                    strZBPrice = GetExtValue(KBYLB, "投标报价");
                }

            }

            //校验码计算
            string checkNo = MD5.MD5Encrypt(strZBPrice + strDog + creatTimeStr);
            MainXML.Attributes.Append(CreateAttrib(xmlDoc, "JiaoYanNumber", checkNo.ToLower()));

            //添加标书GUID，防止重复上传
            if (string.IsNullOrEmpty(TBContext.ProjectFileInfo.CurrentProject.CreateGuid))
            {
                TBContext.ProjectFileInfo.CurrentProject.CreateGuid = Guid.NewGuid().ToString();
                TBContext.ProjectFileInfo.ExecuteNonQuery("update ProjectInfor set CreateGuid='" + TBContext.ProjectFileInfo.CurrentProject.CreateGuid + "'");
            }
            MainXML.Attributes.Append(CreateAttrib(xmlDoc, "CreateGuid", TBContext.ProjectFileInfo.CurrentProject.CreateGuid));

            //生成网上资料结点
            TBContext.FireDoProcess("网上资料", 40);
            XmlElement netReturn = CreatXMLNetFileInfo(xmlDoc);

            if (netReturn != null)
            {
                MainXML.AppendChild(netReturn);
            }

            //生成文件结点,
            TBContext.FireDoProcess("文件结点", 70);
            //获取当前文件
            DataView dvSqlPare = TBContext.ProjectFileInfo.ExecuteDataView("select * from tbfileform order by FileCatalog");
            //建立目镜树
            foreach (DataRowView drv in dvSqlPare)
            {
                if (drv["DisplayType"].ToString() == "24")
                {
                    //招标文件读进来的东西，不用导出
                    continue;
                }

                if (drv["DisplayType"].ToString() == "-1")
                {
                    //无文件格式树类型选中
                    //可导出类型
                    XmlElement NoFileAttr = xmlDoc.CreateElement("TBFiles");
                    NoFileAttr.Attributes.Append(CreateAttrib(xmlDoc, "Xh", "1"));
                    NoFileAttr.Attributes.Append(CreateAttrib(xmlDoc, "FileName", drv["FileName"]));
                    NoFileAttr.Attributes.Append(CreateAttrib(xmlDoc, "TBFileLx", drv["FileLX"]));
                    NoFileAttr.Attributes.Append(CreateAttrib(xmlDoc, "FileType", "1"));
                    NoFileAttr.Attributes.Append(CreateAttrib(xmlDoc, "FileCatalog", drv["FileCatalog"]));

                    NoFileAttr.Attributes.Append(CreateAttrib(xmlDoc, "FileSignature", " "));
                    NoFileAttr.Attributes.Append(CreateAttrib(xmlDoc, "PbSignatureKey", " "));
                    NoFileAttr.Attributes.Append(CreateAttrib(xmlDoc, "BinFile", " "));
                    // Besides the fields the older path writes, -1 rows here also get blank Ehash
                    // and TenderName attributes.
                    NoFileAttr.Attributes.Append(CreateAttrib(xmlDoc, "Ehash", " "));
                    NoFileAttr.Attributes.Append(CreateAttrib(xmlDoc, "TenderName", " "));
                    MainXML.AppendChild(NoFileAttr);
                }
                else if (drv["DisplayType"].ToString() == "10")
                {
                    //不定格式树类型选中
                    //获取下一级文件
                    DataView dvTBFile = TBContext.ProjectFileInfo.ExecuteDataView("select * from TBFiles where FileCatalog='" + SqlEscape(drv["FileCatalog"]) + "' and RealName='" + SqlEscape(drv["FileName"]) + "'");
                    for (int i = 0; i < dvTBFile.Count; i++)
                    {
                        // From here on, file nodes get the BiaoShu folder as their last argument,
                        // which ties them to the folder that is packed into the archive.
                        XmlNode FileAttr = CreatXMLElt(xmlDoc, dvTBFile[i]["RealName"].ToString(), dvTBFile[i]["FileLX"].ToString(), drv["DisplayType"].ToString(), dvTBFile[i]["FileCatalog"].ToString(), biaoshuPath);
                        if (FileAttr != null)
                        {
                            MainXML.AppendChild(FileAttr);
                        }
                    }
                }
                else if (drv["DisplayType"].ToString() == "1" || drv["DisplayType"].ToString() == "2" || drv["DisplayType"].ToString() == "17")
                {
                    //普通树的子结点情况下
                    XmlNode FileAttr = CreatXMLElt(xmlDoc, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), biaoshuPath);
                    if (FileAttr != null)
                    {
                        MainXML.AppendChild(FileAttr);
                    }
                    //求其下一级文件
                    DataView dvTechTreeList = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList where NodeType=4 and NodeDepth=2");
                    for (int i = 0; i < dvTechTreeList.Count; i++)
                    {
                        //生成文件编码
                        string myFilecode = drv["FileCatalog"].ToString() + "." + (i + 1);
                        XmlNode TechTreeAttr = CreatTechOtherXMLElt(xmlDoc, dvTechTreeList[i]["NodeName"].ToString(), dvTechTreeList[i]["FileName"].ToString(), myFilecode, drv["FileLX"].ToString(), biaoshuPath);
                        if (TechTreeAttr != null)
                        {
                            MainXML.AppendChild(TechTreeAttr);
                        }
                    }
                    DataView dvTechTreeList1 = TBContext.ProjectFileInfo.ExecuteDataView("select * from TechTreeList1 where NodeType=2");
                    for (int i = 0; i < dvTechTreeList1.Count; i++)
                    {
                        //生成文件编码
                        string myFilecode = drv["FileCatalog"].ToString() + "." + (i + 1);
                        XmlNode TechTreeAttr = CreatTechOtherXMLElt(xmlDoc, dvTechTreeList1[i]["TreeName"].ToString(), dvTechTreeList1[i]["FileName"].ToString(), myFilecode, drv["FileLX"].ToString(), biaoshuPath);
                        if (TechTreeAttr != null)
                        {
                            MainXML.AppendChild(TechTreeAttr);
                        }
                    }
                }
                else
                {
                    XmlNode FileAttr = CreatXMLElt(xmlDoc, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), biaoshuPath);
                    if (FileAttr != null)
                    {
                        MainXML.AppendChild(FileAttr);
                    }
                }
                //生成扫描件结点
                CreatExternXMLElt(xmlDoc, MainXML, drv["FileName"].ToString(), drv["FileLX"].ToString(), drv["DisplayType"].ToString(), drv["FileCatalog"].ToString(), "");
            }
            xrParentBidNode.AppendChild(MainXML);

            //3 变化数据层
            if (KBYLB != null)
            {
                for (int i = 0; i < KBYLB.Rows.Count; i++)
                {
                    MainXML = xmlDoc.CreateElement("TBInfo");
                    MainXML.Attributes.Append(CreateAttrib(xmlDoc, "Xh", (i + 1).ToString()));
                    MainXML.Attributes.Append(CreateAttrib(xmlDoc, "Key", KBYLB.Rows[i]["Key"].ToString()));
                    MainXML.Attributes.Append(CreateAttrib(xmlDoc, "Value", KBYLB.Rows[i]["Value"].ToString()));
                    MainXML.Attributes.Append(CreateAttrib(xmlDoc, "KeyExt", KBYLB.Rows[i]["KeyExt"].ToString()));
                    if (KBYLB.DefaultView.Table.Columns.Contains("AttributeBeiZhu"))
                    {
                        MainXML.Attributes.Append(CreateAttrib(xmlDoc, "KeyType", KBYLB.Rows[i]["AttributeBeiZhu"].ToString()));
                    }
                    xrParentBidNode.AppendChild(MainXML);
                }
            }
            int KeyNum = 0;
            // 4 扩展数据层
            XmlNode eNode = xmlDoc.CreateElement("TBExtInfo");
            {
                if (TBContext.ProjectFileInfo.CurrentProject.XMType == "1")
                {
                    //对于工程量标书，录入的工程基本信息直接进入扩展数据层
                    DataView proEx = TBContext.ProjectFileInfo.ExecuteDataView("Select * From ProjectInforEx");
                    foreach (DataRowView drv in proEx)
                    {
                        XmlNode subNode = xmlDoc.CreateElement("TBExtInfoMX");
                        subNode.Attributes.Append(CreateAttrib(xmlDoc, "Xh", (KeyNum + 1).ToString()));
                        subNode.Attributes.Append(CreateAttrib(xmlDoc, "Key", drv["KeyName"].ToString()));
                        subNode.Attributes.Append(CreateAttrib(xmlDoc, "Value", drv["KeyValue"].ToString()));
                        subNode.Attributes.Append(CreateAttrib(xmlDoc, "KeyExt", ""));
                        eNode.AppendChild(subNode);
                        KeyNum++;
                    }
                }
                xrParentBidNode.AppendChild(eNode);

                XmlNode tmpNode = xmlDoc.CreateElement("TBExtInfoMX");
                tmpNode.Attributes.Append(CreateAttrib(xmlDoc, "Xh", (KeyNum + 1).ToString()));
                tmpNode.Attributes.Append(CreateAttrib(xmlDoc, "Key", "MachineKey"));
                tmpNode.Attributes.Append(CreateAttrib(xmlDoc, "Value", AlvoRioCA.GetCurrentMachineKey2()));
                tmpNode.Attributes.Append(CreateAttrib(xmlDoc, "KeyExt", ""));
                eNode.AppendChild(tmpNode);

                xmlDoc.AppendChild(xrParentBidNode);

                //写入效验码
                string strCheck = AlvoRioCA.EncryptStr("CHECK_KEY_PLACEHOLDER", checkNo);
                MainXML = xmlDoc.SelectSingleNode("XiangMuInfo");
                MainXML.Attributes.Append(CreateAttrib(xmlDoc, "CheckNo", strCheck));
                // The document goes to TB.xml in the temp folder, not to xmlPath; xmlPath receives
                // the zip archive at the end.
                xmlDoc.Save(xmltbfile);

                //XML合法性效验
                if (!string.IsNullOrEmpty(TBContext.BasicDB.XSDCheckArea))
                {
                    string strCheckInfo = new ComFunction().CheckXML(TBContext, xmltbfile, TBContext.BasicDB.XSDCheckArea, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, "");
                    if (!string.IsNullOrEmpty(strCheckInfo))
                    {
                        if (strCheckInfo.Length > 300)
                        {
                            strCheckInfo = strCheckInfo.Substring(0, 300) + "...";
                        }
                        throw new Exception("生成的投标文件存在问题:\r\n" + strCheckInfo);
                    }
                }

                //政府采购模板，需要把折扣率改为投标报价
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode == "JXZFCG")
                {
                    XmlDocument nanchangdoc = new XmlDocument();
                    nanchangdoc.Load(xmltbfile);
                    XmlNodeList Nodes = nanchangdoc.GetElementsByTagName("TBInfo");
                    foreach (XmlElement ele in Nodes)
                    {
                        if (ele.GetAttribute("Key") == "折扣率")
                        {
                            ele.SetAttribute("Key", "投标报价");
                        }
                    }
                    nanchangdoc.Save(xmltbfile);
                }

                //进行形成投标文件
                if ((!Directory.Exists(jingjiPath)) || (!Directory.Exists(biaoshuPath)))
                {
                    throw new Exception("您的标书生成有误，请您重新尝试生成标书！");
                }
                {
                    // The archive lists TB.xml first, then the top-level files of each of the four
                    // folders. Subfolders are not searched, and any file already in those folders
                    // is included.
                    ArrayList al = new ArrayList();
                    al.Add(xmltbfile);
                    al.AddRange(Directory.GetFiles(jingjiPath));
                    al.AddRange(Directory.GetFiles(biaoshuPath));
                    al.AddRange(Directory.GetFiles(fileListPath));
                    al.AddRange(Directory.GetFiles(yingJiPath));

                    // GenExternFile gets the same list before zipping, so anything it adds to the
                    // list is packed as well.
                    GenExternFile(TempPath, al);

                    // The entry list is converted to a string array; the archive is written to
                    // xmlPath with TempPath plus a backslash as the base path.
                    ComFunction.MakeZipFile(TempPath + "\\", al.ToArray(typeof(string)) as string[], xmlPath, 5, "", "");

                    // This returns checkNo exactly as MD5Encrypt produced it, without the ToLower
                    // the older path applies; the JiaoYanNumber attribute is still lowercased.
                    return checkNo;
                }
            }
        }

        /// <summary>
        /// 生成联合体公司信息结点
        /// </summary>
        /// <param name="MainXML"></param>
        /// <param name="guid"></param>
        /// <param name="TalbeName"></param>
        /// <param name="NameField"></param>
        protected override void GenNetFileInfo(XmlDocument MainXML, XmlElement ret, string guid, string TalbeName, string NameField, string mytype = "")
        {
            // The nodes form three levels: a TBNetFileBT heading per selected Isnode=0 record,
            // TBNetFileMX items per Isnode=1 record sharing its Guid, and TBScanFileMX scans per
            // Isnode=2 record matching both Guid and Type.
            DataView dv = null;
            DataView itemDv = null;
            DataView itemDv1 = null;//扫描件结点
            XmlNode ZLNode = null;

            XmlNode ItemNode = null;
            XmlNode ItemNode1 = null;//扫描件结点
            // TalbeName is joined into the SQL as given; only the company guid goes through
            // SqlEscape. Ordering by Id fixes the order of the heading nodes.
            dv = TBContext.ProjectFileInfo.ExecuteDataView("select * from  " + TalbeName + " where Isnode=0 and IsChoose=true and danweiguid='" + SqlEscape(guid) + "' order by Id ");
            for (int i = 0; i < dv.Count; i++)
            {
                ZLNode = MainXML.CreateElement("TBNetFileBT");
                // Xh is 0-based at all three levels here, while the file and TBInfo nodes
                // elsewhere are numbered from 1.
                ZLNode.Attributes.Append(CreateAttrib(MainXML, "Xh", i.ToString()));
                // An empty name or type is written as a single space, so the attribute always has
                // at least one character.
                ZLNode.Attributes.Append(CreateAttrib(MainXML, "ZLMC", string.IsNullOrEmpty(dv[i]["Mc"].ToString()) ? " " : dv[i]["Mc"].ToString()));
                ZLNode.Attributes.Append(CreateAttrib(MainXML, "ZLLX", string.IsNullOrEmpty(dv[i]["Type"].ToString()) ? " " : dv[i]["Type"].ToString()));
                ZLNode.Attributes.Append(CreateAttrib(MainXML, "Name", dv[i][NameField]));
                ZLNode.Attributes.Append(CreateAttrib(MainXML, "NameGuid", dv[i]["Guid"]));
                // For the five listed JXGL template codes only the headings are written, with no
                // credential items or scan files beneath them.
                if (TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZGHS" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZGHSFJ"
                    && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZHPG" && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZGHSLH"
                    && TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode != "JXGL-ZGHSJTAQ")
                {
                    itemDv = TBContext.ProjectFileInfo.ExecuteDataView("select * from  " + TalbeName + " where Isnode=1 and IsChoose=true and Guid='" + SqlEscape(dv[i]["Guid"]) + "'  order by Id ");

                    for (int j = 0; j < itemDv.Count; j++)
                    {
                        ItemNode = MainXML.CreateElement("TBNetFileMX");
                        ItemNode.Attributes.Append(CreateAttrib(MainXML, "Xh", j));
                        ItemNode.Attributes.Append(CreateAttrib(MainXML, "ZLMC", itemDv[j]["Mc"]));
                        ItemNode.Attributes.Append(CreateAttrib(MainXML, "ZLLX", itemDv[j]["Type"]));

                        // An empty expiry date becomes a far-future default. Any other value must
                        // be readable by Convert.ToDateTime, or the exception aborts the whole
                        // generation.
                        string timeTmp = itemDv[j]["YXQ"].ToString();
                        if (string.IsNullOrEmpty(timeTmp))
                        {
                            timeTmp = "2990-01-01T00:00:00";
                        }
                        else
                        {
                            DateTime tmpTime1 = Convert.ToDateTime(itemDv[j]["YXQ"].ToString());
                            timeTmp = tmpTime1.ToString("yyyy-MM-ddTHH:mm:ss");
                        }
                        ItemNode.Attributes.Append(CreateAttrib(MainXML, "ZLYXQ", timeTmp));

                        // Scans are matched by both the item's Guid and its Type, so records
                        // sharing a Guid but with a different Type stay under their own item.
                        itemDv1 = TBContext.ProjectFileInfo.ExecuteDataView("select * from  " + TalbeName + " where Guid='" + SqlEscape(itemDv[j]["Guid"]) + "'and Isnode=2 and Type='" + SqlEscape(itemDv[j]["Type"]) + "' order by Id ");
                        for (int s = 0; s < itemDv1.Count; s++)
                        {
                            ItemNode1 = MainXML.CreateElement("TBScanFileMX");
                            ItemNode1.Attributes.Append(CreateAttrib(MainXML, "Xh", s));
                            ItemNode1.Attributes.Append(CreateAttrib(MainXML, "FileID", itemDv1[s]["FileId"]));
                            ItemNode1.Attributes.Append(CreateAttrib(MainXML, "FileGuid", itemDv1[s]["FileGuid"]));
                            ItemNode.AppendChild(ItemNode1);
                        }

                        ZLNode.AppendChild(ItemNode);
                    }
                }
                // Each heading is added to the caller's element even when it ends up with no item
                // children.
                ret.AppendChild(ZLNode);
            }
        }


        /// <summary>
        /// 打包生成文件时的经济标处理方式
        /// </summary>
        /// <param name="MainXML"></param>
        /// <param name="rootXML"></param>
        /// <param name="bts"></param>
        /// <param name="KBYLB"></param>
        /// <returns></returns>
        protected override string ComBineJingJiBiao30(XmlDocument MainXML, XmlNode rootXML, byte[] bts, DataTable KBYLB)
        {
            //工程量清单需要解压读取
            if (TBContext.ProjectFileInfo.CurrentProject.XMType.Equals("2"))
            {
                // Only type 2 projects in schema area "0" are handled here; every other case goes
                // to the base implementation. An empty JingJiBiao element is added first, so the
                // node is present even when no price list is stored.
                if (TBContext.BasicDB.XSDCheckArea.Equals("0"))
                {
                    XmlElement jjbNode = MainXML.CreateElement("JingJiBiao");
                    rootXML.AppendChild(jjbNode);

                    // A missing or empty price list gives an empty price, so the caller falls back
                    // to the control-table values.
                    if (bts == null || bts.Length == 0)
                    {
                        return "";
                    }
                    string strTBZJ = "";
                    string strXMLPath = TempPath + "\\JingJibiao";
                    if (!Directory.Exists(strXMLPath))
                    {
                        Directory.CreateDirectory(strXMLPath);
                    }
                    string tempXMLPath = TempPath + "\\JingJibiao\\Echo.gltb";
                    if (File.Exists(tempXMLPath))
                    {
                        File.Delete(tempXMLPath);
                    }
                    // The stored bytes are written to Echo.gltb, replacing any earlier copy. They
                    // are then inflated with zlib into a separate file, which GetTBZJ reads.
                    File.WriteAllBytes(tempXMLPath, bts);

                    string tempFilePath = TempPath + "\\解密清单";

                    // Any earlier decrypted file is deleted first, so the decompressor writes into
                    // a new file.
                    if (System.IO.File.Exists(tempFilePath))
                    {
                        System.IO.File.Delete(tempFilePath);
                    }
                    DelSole.DotZLibCompressor.DotZLib.Decompress(tempXMLPath, tempFilePath);
                    tempXMLPath = tempFilePath;

                    // GetTBZJ may unzip the file again and copy the result over it when the
                    // project is flagged IsZip, before reading the total from the JingJiBiao
                    // element.
                    strTBZJ = GetTBZJ(tempXMLPath);
                    return strTBZJ;
                }
                return base.ComBineJingJiBiao30(MainXML, rootXML, bts, KBYLB);
            }
            else
            {
                return base.ComBineJingJiBiao30(MainXML, rootXML, bts, KBYLB);
            }

        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal. For example,
        /// O'Neil becomes O''Neil. Convert.ToString turns null and DBNull into an empty string.
        /// </summary>
        private static string SqlEscape(object value)
        {
            return Convert.ToString(value).Replace("'", "''");
        }

    }
}
