/*
 * Opens a tender project file, brings its sub-section data in from a web service, and imports a
 * tender-document package into the project database. OpenProject first calls the base open and
 * runs AddColums. It then takes one of two sync paths, chosen by CheckZDFB. One is InitZDFBInfo,
 * which runs GetXTBDInfo and then AddBDQDByBDInfo. The other is GetZBDInfo. Both paths fill
 * EconZiBiaoDuan and ProjectInforEx. ImportDYFile rewrites the project info, the file lists, the
 * public keys, the CAD and online-material trees, the deviation chapters, the summary table and
 * the extended key-values from a ZBFileInfo package. All reads and writes go through the base
 * class SQL helpers and the shared context.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Alvorio.Data;
using TorveRex.UI.MIREVEX.cn.com.crc.galvaza;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.ixtalix
{
    /// <summary>
    /// Specializes the global ProjectFileInfo for this product line by overriding OpenProject and
    /// ImportDYFile.
    /// </summary>
    public class ProjectFileInfo : global::TorveRex.Bizlogic.@global.ProjectFileInfo
    {
        /// <summary>
        /// Returns false and does nothing more when the base open fails. Otherwise the result comes
        /// only from whichever sub-section sync runs, and the control page is still regenerated
        /// when that sync fails.
        /// </summary>
        public override bool OpenProject(string FileName)
        {
            if (!base.OpenProject(FileName))
            {
                return false;
            }

            bool result = true;
            // Runs before any sync, so every form row stored with DisplayType 1 is seen as 37 from
            // here on. ImportDYFile treats 1 and 37 alike when it clears technical response data.
            base.ExecuteNonQuery("update TBFileForm set DisplayType=37 where DisplayType=1");
            // Must come before the sync calls. GetZBDInfo writes the departureplace and
            // destination columns, and AddBDQDByBDInfo writes zdbdfw into Attachment, so those
            // columns have to exist first.
            AddColums();
            // Makes the same CheckZDFB test on the template code that AddColums makes, so the
            // zdbdfw column is added exactly when the path that writes it is taken.
            if (new UI.MIREVEX.QUAROVOExpandMenthod().CheckZDFB(context.ProjectFileInfo.CurrentProject.UseZBTempCode))
            {
                result = InitZDFBInfo();
            }
            else
            {
                result = GetZBDInfo();
            }
            // The control HTML page is rebuilt on every open of such a project, whatever result
            // the sync returned.
            if (context.BasicDB.IsZhongZhaoProject)
            {
                GenControlHtml();
            }
            return result;
        }

        /// <summary>
        /// CertSN and LoginID are sent as arguments to GetBiaoDuanByNo. They start as empty
        /// strings.
        /// </summary>
        protected string CertSN = "";
        protected string LoginID = "";
        protected string BiaoShuDogNum = "";

        /// <summary>
        /// Looks only at the direct children of node. It compares names after lower-casing both
        /// sides and returns the InnerText of the first match. A null node or no match gives an
        /// empty string, so callers cannot tell a missing element from an empty one. For example, a
        /// child element GroupName holding A, looked up with "groupname", gives "A".
        /// </summary>
        public string GetNodeValue(System.Xml.XmlNode node, string NodeName)
        {
            if (node == null)
            {
                return "";
            }
            foreach (System.Xml.XmlNode item in node.ChildNodes)
            {
                if (item.Name.ToLower().Equals(NodeName.ToLower()))
                    return item.InnerText;
            }
            return "";
        }

        /// <summary>
        /// Turns null into an empty string. Otherwise it takes ToString and doubles each single
        /// quote, so O'Neil becomes O''Neil, ready to sit inside a single-quoted SQL literal.
        /// </summary>
        private static string SqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 导入招标文件
        /// </summary>
        /// <param name="dyFileInfo">招标文件信息对象</param>
        /// <param name="dyNum">打印次数</param>
        /// <param name="tbFileChgInfo">投标文件修改信息</param>
        public override void ImportDYFile(global::TorveRex.Bizlogic.@global.ZBFileInfo dyFileInfo, int dyNum, DataTable tbFileChgInfo)
        {
            #region 删除旧的PB表.
            // Empties ZBRPubKey so that the single insert further down leaves only the keys from
            // this package.
            base.ExecuteNonQuery("delete from ZBRPubKey");
            #endregion

            #region 更新基本信息.
            Alvorio.Data.CommonDataRow row = null;
            // Loads the project row whose key is 1 through Init, changes its fields, and writes it
            // back with Update below. The project info is therefore assumed to be one row with key
            // 1.
            row = base.GetCommonDataRow("ProjectInfor");
            row.R_KeyField.FieldValue = 1;
            row.Init();
            //项目名称
            row["XiangMuMC"] = dyFileInfo.XiangMuMC;
            //项目编码
            row["XiangMuBM"] = dyFileInfo.XiangMuBM;
            //标段编号
            row["GCBH"] = dyFileInfo.BiaoDuanBM;
            //标段名称
            row["GCMC"] = dyFileInfo.BiaoDuanMC;
            //建设单位
            row["JSDW"] = dyFileInfo.JianSheDW;
            //招标代理
            row["ZBDL"] = dyFileInfo.ZhaoBiaoDL;
            //工程类别
            row["XMType"] = dyFileInfo.ProjectType;
            //标段类型
            row["BiaoDuanType"] = dyFileInfo.BiaoDuanType;
            //评标区域
            row["AreaName"] = dyFileInfo.AreaName;
            //是否资格预审项目
            if (dyFileInfo.UseZBTempName.Contains("资格预审") || dyFileInfo.UseZBTempName.Contains("资格审查"))
            {
                // The flag becomes "1" when the template name contains either phrase;
                // UseZBTempName must not be null here.
                row["IsZGYS"] = "1";
            }
            else
            {
                row["IsZGYS"] = "0";
            }
            //版本号
            row["BanBenHao"] = dyFileInfo.Version;
            //招标文件GUID
            row["UseZBFileGuid"] = dyFileInfo.ZBGuid;
            // Uses the invariant culture so the stored text keeps the same 24-hour layout on every
            // machine locale. For example, two in the afternoon is written as 14:00:00.
            row["CreateDate"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", System.Globalization.DateTimeFormatInfo.InvariantInfo);
            // TechAB and IsZGHS are overwritten only when the package supplies a value, so an
            // empty value keeps what is stored. The fields after them are always overwritten, even
            // with empty values.
            if (dyFileInfo.TechAB != "")
            {
                row["TechAB"] = dyFileInfo.TechAB;
            }
            if (!string.IsNullOrEmpty(dyFileInfo.IsAllowZGYS))
            {
                //是否允许资格预审/后审
                row["IsZGHS"] = dyFileInfo.IsAllowZGYS;
            }
            row["TechPFLX"] = dyFileInfo.TechPFLX;


            row["ZBMoBanFileName"] = dyFileInfo.ZBMoBanFileName;
            row["ZBQDFileName"] = dyFileInfo.ZBQDFileName;
            row["ZBQDPDFFileName"] = dyFileInfo.ZBQDPDFFileName;
            row["ZBDYFileName"] = dyFileInfo.ZBDYFileName;
            row["PlatFormCode"] = dyFileInfo.PlatFormCode;
            row["ZBFileCAType"] = dyFileInfo.ZBFileCAType;
            row.Update();
            #endregion

            #region 更新投标材料
            //读取打印次数以后的新投标材料清单
            DataView dvTB = dyFileInfo.GetZBFileTender();
            // Buffer reused further down for the online bid letter content.
            byte[] data = null;
            // Each tender material listed in the package is stored under catalog "-1", with the
            // package guid and dyNum. Its source path is TmpPath plus "/ZB/" plus FileName.
            foreach (DataRowView drv in dvTB)
            {
                //新增或者投标文件里没有的投标材料
                base.InsertFiles(drv["FileName"].ToString(), drv["RealName"].ToString(), dyFileInfo.TmpPath + "/ZB/" + drv["FileName"], drv["FileType"].ToString(), drv["FileLX"].ToString(), "-1", dyFileInfo.ZBGuid, dyNum, drv["SignatureType"].ToString());
            }
            #endregion

            #region 插入评标参数.

            // The evaluation parameter file is inserted without a check that it exists, unlike
            // EcoMain.xml below, which is inserted only when present.
            base.InsertFiles("PBZB.xml", "PBZB.xml", dyFileInfo.TmpPath + "/ZB/PBZB.xml", "199", "0", "-1", dyFileInfo.ZBGuid, dyNum, "");

            #endregion

            #region 插入工料机文件

            if (File.Exists(dyFileInfo.TmpPath + "/ZB/" + "EcoMain.xml"))
            {
                // The source EcoMain.xml is stored under a different display name from its file
                // name.
                base.InsertFiles("工程量清单.xml", "工程量清单.xml", dyFileInfo.TmpPath + "/ZB/EcoMain.xml", "99", "0", "-1", dyFileInfo.ZBGuid, dyNum, "");
            }
            #endregion

            // Progress is reported in rising steps from 20 to 80 as each stage of the import
            // finishes.
            context.FireDoProcess("更新基本信息", 20);
            // The change table is viewed through the rows that need a change. The same view gets a
            // stricter filter later, when replacement entries are inserted.
            DataView dv = new DataView(tbFileChgInfo);
            dv.RowFilter = "NeedChange=true";
            //根据变化需要删除旧的投标文件信息
            foreach (DataRowView drv in dv)
            {
                //投标材料
                base.DeleteFiles(drv["RealName"].ToString(), drv["FileCatalog"].ToString(), "0");
                // DisplayType is compared as text. Both 1 and 37 reset the technical response
                // data: the PDF table is emptied, tree nodes lose their file and page, nodes not
                // supplied by the package are removed, and the Tech folder is truncated.
                if (drv["DisplayType"].ToString() == "1" || drv["DisplayType"].ToString() == "37")
                {
                    //电子响应文件
                    base.ExecuteNonQuery("delete from TechPDFFile");
                    // The update runs before the delete, so nodes marked isZBHave=1 survive with
                    // FileName cleared and NodePage set to 0.
                    base.ExecuteNonQuery("update TechTreeList set FileName=null, NodePage=0");
                    base.ExecuteNonQuery("delete from TechTreeList where isZBHave<>1");
                    base.ExecuteNonQuery("delete from TechTreeList1");
                    DirectoryOpi.TruncateDirPath(context.TemplateSavaPath + @"\Tech", false);
                }
                else if (drv["DisplayType"].ToString() == "3" || drv["DisplayType"].ToString() == "12")
                {
                    //内置表格
                    base.DeleteFilesByFileType("FileType=330");
                    //工程量清单
                    base.DeleteFilesByFileType("FileType=105");
                    //材料设备清单
                    base.DeleteFilesByFileType("FileType=108");
                }
                else if (drv["DisplayType"].ToString() == "4")
                {
                    //配备表
                    base.ExecuteNonQuery("update EconHWQingDanCS set DanJia = '',TBTotal='',ZZShName ='',PinPai ='',ChanDi ='',TBCanShu=''");
                }
                else if (drv["DisplayType"].ToString() == "11")
                {
                    //检查图纸文件
                    DirectoryOpi.TruncateDirPath(context.TemplateSavaPath + drv["RealName"] + "库", false);
                }
            }

            // On every import, the stored record for this entry and its PDF under saveDate are
            // both removed.
            base.ExecuteNonQuery("delete from TBFiles where RealName = '子标段报价'");
            // 删除PDF相关文件
            string filePath = context.GetTemplatePath() + @"\saveDate\子标段报价.pdf";
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }

            //投标材料.
            DataView dvTBTemp = dyFileInfo.GetTBFileTender();
            // Entries marked for deletion are now left out. Every other changed entry gets a new
            // file record.
            dv.RowFilter = "NeedChange=true and ChangeDesc<>'删除'";
            for (int i = 0; i < dv.Count; i++)
            {
                // Looks up the package's tender entry that has the same RealName and DisplayType
                // as the change row.
                dvTBTemp.RowFilter = "RealName='" + dv[i]["RealName"] + "' and DisplayType='" + dv[i]["DisplayType"] + "'";
                byte[] BinFile = null;
                string FileLx = "0";
                string FileCatalog = "";
                string FileName = "";
                string RealName = "";
                if (dvTBTemp.Count > 0)
                {

                    // For DisplayType 3 an empty byte array is stored instead of the package
                    // content. Other types take BinFile, which "as" turns into null when the
                    // column holds no byte array.
                    if (dvTBTemp[0]["DisplayType"].ToString() == "3")
                    {
                        BinFile = new byte[0];
                    }
                    else
                    {
                        BinFile = dvTBTemp[0]["BinFile"] as byte[];
                    }
                    FileLx = dvTBTemp[0]["FileLX"].ToString();
                    FileCatalog = dvTBTemp[0]["FileCatalog"].ToString();
                    FileName = dvTBTemp[0]["FileName"].ToString();
                    RealName = dvTBTemp[0]["RealName"].ToString();
                }
                else
                {
                    // With no matching package entry, a zero-length placeholder is stored. FileLx
                    // stays "0", and the catalog and name come from the change row.
                    BinFile = System.Text.Encoding.Default.GetBytes("");
                    FileCatalog = dv[i]["FileCatalog"].ToString();
                    FileName = dv[i]["RealName"].ToString();
                    RealName = dv[i]["RealName"].ToString();
                }
                // These records get file type "0", no guid and a print count of 0. This keeps them
                // apart from the package files inserted with catalog "-1".
                base.InsertFiles(FileName, RealName, BinFile, "0", FileLx, FileCatalog, "", 0, "");
            }
            #region 更新投标材料.

            context.FireDoProcess("更新投标材料", 40);
            //读取打印次数以后的投标材料清单
            dvTB = dyFileInfo.GetTBFileTender();
            DataView TBOther = dyFileInfo.GetTBFileTenderOther();
            //根据读取的投标材料dataview内容新建投标文件状态确认书
            base.ExecuteNonQuery("delete from TBFileForm");
            foreach (DataRowView drv in dvTB)
            {

                // For a DisplayType 10 material, every row of the other tender list is stored
                // under that material's catalog, with its name passed through ReplaceFileName. The
                // insert repeats for each DisplayType 10 row.
                if (drv["DisplayType"].ToString() == "10")
                {
                    //在线投标函
                    foreach (DataRowView rdv in TBOther)
                    {
                        data = rdv["BinFile"] as byte[];
                        base.InsertFiles(rdv["FileName"].ToString(), ComFunction.ReplaceFileName(rdv["RealName"].ToString()), data, "0", "0", drv["FileCatalog"].ToString(), "", 0, "");
                    }
                }
                row = base.GetCommonDataRow("TBFileForm");
                row["FileName"] = drv["RealName"];
                row["FileLX"] = drv["FileLx"];
                row["FileCatalog"] = drv["FileCatalog"];
                row["DisplayType"] = drv["DisplayType"];
                row["IsNeedQianZhang"] = drv["IsNeedQianZhang"];
                row.Insert();
            }

            //更新投标材料的类别

            string sql = "select RealName from TBFiles where FileCatalog not in (select FileCatalog from TBFileForm) and FileType=0";
            DataView dvErrFile = base.ExecuteDataView(sql);
            //更新招标文件标识
            sql = "update TBFiles set FileGuid='" + SqlText(dyFileInfo.ZBGuid) + "' where ZBDYTimes=" + dyNum + " and FileCatalog='-1'";
            base.ExecuteNonQuery(sql);
            #endregion

            context.FireDoProcess("更新投标所需材料", 50);
            //插入公钥

            row = base.GetCommonDataRow("ZBRPubKey");
            // The keys are stored as raw bytes decoded from Base64. Input that is not valid Base64
            // throws FormatException, which stops the import after the earlier steps have already
            // been written.
            row["ZBREncryptPubKey"] = Convert.FromBase64String(dyFileInfo.ZBREncryptPublicKey);
            row["ZBRPubKey"] = Convert.FromBase64String(dyFileInfo.ZBRPublicKey);
            row["ZBRQianMingBase64"] = Convert.FromBase64String(dyFileInfo.ZBRQianMingBase64);
            row.Insert();
            context.FireDoProcess("更新招标人公钥", 60);

            //更新CAD
            System.Xml.XmlNode CADMuLu = dyFileInfo.GetZBFileCAD();
            // Removes only the CAD rows of this print count, so rows from other print counts stay
            // in place.
            context.ProjectFileInfo.ExecuteNonQuery("delete from CADFile where ZBDYTimes=" + dyNum);
            // Builds a two-level tree. Each directory node is written at depth 1 with Realxh equal
            // to its Xh. Each child is written at depth 2 with Realxh equal to the parent Xh, a
            // dot, and the child NO; for example Xh "3" and NO "2" give "3.2". A missing attribute
            // throws NullReferenceException.
            foreach (System.Xml.XmlNode node in CADMuLu.ChildNodes)
            {
                row = base.GetCommonDataRow("CADFile", "RealName");
                row["RealName"] = node.Attributes["MuLuName"].Value;
                row["NodeDepth"] = "1";
                row["IsDaoRu"] = "0";
                row["MotherXh"] = node.Attributes["Xh"].Value;
                row["Realxh"] = node.Attributes["Xh"].Value;
                row["ZBDYTimes"] = dyNum;
                row.Insert();
                foreach (System.Xml.XmlNode cNode in node.ChildNodes)
                {
                    row = base.GetCommonDataRow("CADFile", "RealName");
                    row["RealName"] = cNode.Attributes["CADTenderName"].Value;
                    row["FileName"] = cNode.Attributes["CADFileName"].Value;
                    row["NodeDepth"] = "2";
                    row["IsDaoRu"] = "1";
                    row["MotherXh"] = node.Attributes["Xh"].Value;
                    row["Realxh"] = node.Attributes["Xh"].Value + "." + cNode.Attributes["NO"].Value;

                    // CADFileLx "9" marks a linked drawing. Linked drawings get IsUrl "1", and
                    // their content is not read from disk.
                    if (cNode.Attributes["CADFileLx"].Value == "9")
                    {
                        //外链释放的图纸
                        row["IsUrl"] = "1";
                    }
                    else
                    {
                        row["IsUrl"] = "0";
                    }
                    if (row["IsUrl"] == "0")
                    {
                        byte[] filedata = null;
                        // When the drawing file is not in the package folder, BinFile is stored as
                        // null.
                        if (File.Exists(dyFileInfo.TmpPath + "/ZB/" + cNode.Attributes["CADTenderName"].Value))
                        {
                            filedata = File.ReadAllBytes(dyFileInfo.TmpPath + "/ZB/" + cNode.Attributes["CADTenderName"].Value);
                        }
                        row["BinFile"] = filedata;
                    }
                    row["ZBDYTimes"] = dyNum;
                    row.Insert();
                }
            }

            context.FireDoProcess("更新CAD", 70);
            //更新网上资料
            System.Xml.XmlNode NetZiLiao = dyFileInfo.GetNetFile();
            // NetZiLiao is emptied and rebuilt with two levels. Only top-level rows get NetType,
            // and only child rows get Remark as BeiZhu.
            base.ExecuteNonQuery("delete from NetZiLiao");
            foreach (System.Xml.XmlNode node in NetZiLiao.ChildNodes)
            {
                row = base.GetCommonDataRow("NetZiLiao", "CLMC");

                row["CLMC"] = node.Attributes["ZLMC"].Value;
                row["CLBM"] = node.Attributes["ZLLX"].Value;
                row["Depth"] = "1";
                row["NetType"] = node.Attributes["NetType"].Value;
                row["BeiZhu"] = "";
                row.Insert();
                foreach (System.Xml.XmlNode cNode in node.ChildNodes)
                {
                    row = base.GetCommonDataRow("NetZiLiao", "CLMC");

                    row["CLMC"] = cNode.Attributes["ZLMC"].Value;
                    row["CLBM"] = cNode.Attributes["ZLLX"].Value;
                    row["Depth"] = "2";
                    row["BeiZhu"] = cNode.Attributes["Remark"].Value;
                    row.Insert();
                }
            }
            context.FireDoProcess("更新网上会员资料", 80);
            //比较该表是否有修改或者新增的技术章节
            if (tbFileChgInfo.Select(" DisplayType in (1,17,37) and ChangeDesc in('修改','新增')").Length > 0)
            {
                //删除数据库里的技术标章节索引
                base.ExecuteNonQuery("delete from TechTreeList where NodeType=2 and NodeDepth=2");

                //读取技术偏离主章节
                dvTB = dyFileInfo.GetTechPS();
                // When a catalog is found, only deviation rows whose MapUrl contains it and whose
                // PFDMapDesp is not '1' are kept. When none is found, all rows are inserted,
                // including those with PFDMapDesp '1'.
                string FileCatalog = base.ExecuteToString("select FileCatalog from TBFileForm where DisplayType in (1,17,37)");
                //更新技术偏离的内容
                if (!string.IsNullOrEmpty(FileCatalog))
                {
                    dvTB.RowFilter = "MapUrl like '%" + FileCatalog + "%' and PFDMapDesp<>'1'";
                }
                foreach (DataRowView drv in dvTB)
                {
                    //插入技术偏离的主章节
                    row = base.GetCommonDataRow("TechTreeList");
                    row["NodeName"] = drv["Psys"];
                    row["NodeType"] = "2";//技术偏离标识
                    row["NodeDepth"] = "2";
                    row["BookMark"] = Guid.NewGuid().ToString();
                    row["FileType"] = "1";
                    row["NodePage"] = "0";
                    row["IsZBHave"] = "1";
                    row.Insert();
                }
            }

            //插入图纸索引  定义技术偏离为1
            if (tbFileChgInfo.Select(" DisplayType in (30) and ChangeDesc in('修改','新增')").Length > 0)
            {
                //删除数据库里的技术标章节索引
                base.ExecuteNonQuery("delete from BIMTreeList where NodeType=2 and NodeDepth=2");

                //读取技术偏离主章节
                dvTB = dyFileInfo.GetTechPS();
                //更新技术偏离的内容
                dvTB.RowFilter = "PFDMapDesp='1'";
                base.ExecuteToString("select FileCatalog from TBFileForm where DisplayType in (30)");
                foreach (DataRowView drv in dvTB)
                {
                    //插入技术偏离的主章节
                    row = base.GetCommonDataRow("BIMTreeList");
                    row["NodeName"] = drv["Psys"];
                    row["NodeType"] = "2";//技术偏离标识
                    row["NodeDepth"] = "2";
                    row["BookMark"] = Guid.NewGuid().ToString();
                    row["FileType"] = "1";
                    row["NodePage"] = "0";
                    row["IsZBHave"] = "1";
                    row.Insert();
                }
            }
            //从文件里面读取的
            System.Xml.XmlNode kbInfoData = dyFileInfo.GetKBInfo();
            // The old MC and Value pairs are read before the table is cleared. A value entered
            // earlier then carries over to the new row with the same MC: an old row with MC "A"
            // and Value "5" gives the new "A" row the value "5". When the package has no summary
            // node, the table is left empty.
            DataView dvKBInfo = base.ExecuteDataView("SELECT MC,Value from TBYiLanBiao");
            base.ExecuteNonQuery("delete from TBYiLanBiao");
            if (kbInfoData != null)
            {
                foreach (System.Xml.XmlNode node in kbInfoData.ChildNodes)
                {
                    row = base.GetCommonDataRow("TBYiLanBiao");

                    row["MC"] = node.Attributes["MC"].Value;
                    row["DW"] = node.Attributes["DW"].Value;
                    row["Type"] = node.Attributes["Type"].Value;
                    row["AttributeBeiZhu"] = node.Attributes["AttributeBeiZhu"].Value;
                    row.Insert();

                    // Matches on MC and updates the row just inserted through a row keyed on MC.
                    dvKBInfo.RowFilter = "MC ='" + row["MC"] + "'";
                    if (dvKBInfo.Count > 0)
                    {
                        CommonDataRow sRow = base.GetCommonDataRow("TBYiLanBiao", "MC");
                        sRow.R_KeyField.FieldValue = row["MC"];
                        sRow.Init();
                        sRow["Value"] = dvKBInfo[0]["Value"].ToString();
                        sRow.Update();
                    }
                }
            }

            // Deletes the ProjectInforEx keys listed in the PBZB.xml stored in the folder named by
            // CurrentProject.UseZBFileGuid. It then saves the key-values from the new package.
            DataView PBZBDV = global::TorveRex.Bizlogic.@global.ZBFileInfo.CreateFormPBZB(context, context.TemplateSavaPath + base.CurrentProject.UseZBFileGuid + @"\PBZB.xml").GetZBExInfo();
            foreach (DataRowView drv in PBZBDV)
            {
                base.ExecuteNonQuery("Delete From ProjectInforEx where KeyName ='" + SqlText(drv["KeyName"].ToString()) + "'");
            }
            dvTB = dyFileInfo.GetZBExInfo();
            foreach (DataRowView drv in dvTB)
            {
                base.SaveProjectExInfor(drv["KeyName"].ToString(), drv["Value"].ToString());
            }
            // The package is closed only at the end. An exception at any earlier step leaves it
            // open.
            dyFileInfo.Close();
        }

        /// <summary>
        /// Reads each table's columns with a query that returns no rows, then adds any missing TEXT
        /// column. Any exception ends the method silently, and the connection is always closed in
        /// finally.
        /// </summary>
        public void AddColums()
        {
            Alvorio.Data.DB db = base.GetProjectDB();
            try
            {
                DataTable dt = db.ExecuteDataView("select * from EconZiBiaoDuan where 1<>1 ").Table;
                if (!dt.Columns.Contains("departureplace"))
                {
                    base.ExecuteNonQuery("alter table EconZiBiaoDuan add COLUMN departureplace TEXT");
                }
                if (!dt.Columns.Contains("destination"))
                {
                    base.ExecuteNonQuery("alter table EconZiBiaoDuan add COLUMN destination TEXT");
                }
                // The zdbdfw column is added only for templates that pass CheckZDFB, which is the
                // path where AddBDQDByBDInfo fills it.
                if (new UI.MIREVEX.QUAROVOExpandMenthod().CheckZDFB(context.ProjectFileInfo.CurrentProject.UseZBTempCode))
                {
                    DataTable dtForm = db.ExecuteDataView("select * from Attachment where 1<>1 ").Table;
                    if (!dtForm.Columns.Contains("zdbdfw"))
                    {
                        base.ExecuteNonQuery("alter table Attachment add COLUMN zdbdfw TEXT");
                    }
                }

            }
            catch (Exception)
            { return; }
            finally
            {
                db.CloseConn();
            }
        }

        #region 获取子标段信息
        /// <summary>
        /// 获取子标段信息
        /// </summary>
        /// <returns></returns>
        public bool GetZBDInfo()
        {
            // The project's GCBH has to equal a returned biaoduanno exactly, with case counted,
            // for any sub-section data to be used.
            string Bianhao = context.ProjectFileInfo.CurrentProject.GCBH;

            DataTable NFJJ = new DataTable();

            try
            {

                // These settings are process-wide on ServicePointManager. A server certificate is
                // accepted only when there are no policy errors, and later HTTPS calls in the
                // process use the same rules.
                System.Net.ServicePointManager.ServerCertificateValidationCallback =
                     new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                ToolWebServiceService toolWebServiceService = new ToolWebServiceService();
                toolWebServiceService.Url = context.BasicDB.WebServiceIP;
                // A null reply makes LoadXml throw, which the inner catch only logs. Parse and
                // file failures inside this block are logged, and the method still returns true;
                // only a failure reaching the outer catch returns false.
                string BDInfo = toolWebServiceService.GetBiaoDuanByNo("", "ALVORIO", "", CertSN, LoginID, "", Bianhao) as string;
                try
                {
                    System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
                    xDoc.LoadXml(BDInfo);
                    // The stale tmp file is deleted first, so the existence check below reflects
                    // only this call.
                    if (File.Exists(context.GetTemplatePath() + "\\tmp\\BiaoDuanInfo.xml"))
                        File.Delete(context.GetTemplatePath() + "\\tmp\\BiaoDuanInfo.xml");
                    System.Xml.XmlNodeList nodeLst = xDoc.SelectNodes("/xmlroot/BiaoDuanList");

                    // The first BiaoDuanList whose biaoduanno matches becomes the only content of
                    // the document and is saved to the tmp folder.
                    foreach (System.Xml.XmlNode item in nodeLst)
                    {
                        if (Bianhao.Equals(GetNodeValue(item, "biaoduanno")))
                        {
                            xDoc.RemoveAll();
                            xDoc.AppendChild(item);
                            xDoc.Save(context.GetTemplatePath() + "\\tmp\\BiaoDuanInfo.xml");
                            break;
                        }
                    }
                    if (!File.Exists(context.GetTemplatePath() + "\\tmp\\BiaoDuanInfo.xml"))
                    {
                        AlvorioWinLib.Common.MsgBox.ShowInformation("未获取到该标段编号的相关信息！");
                        return false;
                    }
                    string BDInfoPath = context.TemplateSavaPath + "\\BiaoDuanInfo";
                    if (!Directory.Exists(BDInfoPath))
                    {
                        Directory.CreateDirectory(BDInfoPath);
                    }
                    // The tmp file is copied into the project's BiaoDuanInfo folder, overwriting
                    // any old copy. It is then reloaded so that BiaoDuanList is the root.
                    File.Copy(context.GetTemplatePath() + "\\tmp\\BiaoDuanInfo.xml", BDInfoPath + "\\BiaoDuanInfo.xml", true);
                    xDoc.Load(context.GetTemplatePath() + "\\tmp\\BiaoDuanInfo.xml");
                    System.Xml.XmlNode root = xDoc.SelectSingleNode("/BiaoDuanList");

                    //判断是清单标
                    if (GetNodeValue(root, "isitem").Equals("1"))
                    {
                        DataView projectForm = base.ExecuteDataView("select * from tbfileform where FileName = '子标段报价' and DisplayType = 36");
                        string isBaojia = "0";
                        // Any stored value other than "1", including an empty string, is treated
                        // as "0".
                        isBaojia = context.ProjectFileInfo.GetProjectInforEx("子标段报价表是否需要签章");
                        if (isBaojia != "1")
                        {
                            isBaojia = "0";
                        }
                        if (projectForm.Count == 0)
                        {
                            base.ExecuteNonQuery("insert into TBFileForm(FileName, FileLX, FileCatalog, DisplayType, IsNeedQianZhang) values('子标段报价', '12', '1.06', '36', '" + isBaojia + "')");
                            Alvorio.Data.DB _DBProject = base.GetProjectDB();
                            try
                            {
                                DataTable dt = _DBProject.ExecuteDataView("select * from EconZiBiaoDuan where 1<>1 ").Table;
                                int BDH = 0;
                                // Pairs each group with every entry that has the same groupguid.
                                // XH is the group's 1-based position, so entries of one group
                                // share an XH, and BDH counts all groups, even those with no
                                // entries. For example, groups with 2, 0 and 1 entries give XH
                                // values 1, 1 and 3 and a count of 3.
                                foreach (System.Xml.XmlNode item in xDoc.SelectNodes("/BiaoDuanList/ItemEntryGroupList/ItemEntryGroup"))
                                {
                                    foreach (System.Xml.XmlNode items in xDoc.SelectNodes("/BiaoDuanList/ItemEntryList/ItemEntry"))
                                    {
                                        if (GetNodeValue(item, "groupguid").Equals(GetNodeValue(items, "groupguid")))
                                        {
                                            DataRow dr = dt.NewRow();
                                            dr["XH"] = BDH + 1;
                                            dr["ZiBiaoDuanName"] = GetNodeValue(item, "groupname");
                                            dr["BiaoName"] = GetNodeValue(items, "materielname");
                                            dr["BiaoDiscription"] = GetNodeValue(items, "materieldescription");
                                            dr["Num"] = GetNodeValue(items, "materienumber");
                                            dr["Unit"] = GetNodeValue(items, "units");
                                            dr["UnitPrice"] = "";
                                            dr["TotalPrice"] = "";
                                            dr["Summation"] = "";
                                            dr["ZiBiaoDuanGuid"] = GetNodeValue(item, "groupguid");
                                            dr["ItemGuid"] = GetNodeValue(items, "itementryguid");
                                            dr["ZiBiaoDuanNo"] = GetNodeValue(item, "groupno");
                                            dr["ItemZiBiaoDuanGuid"] = GetNodeValue(items, "groupguid");
                                            dr["ZiBiaoDuanDiscription"] = GetNodeValue(item, "groupdescription");
                                            dr["departureplace"] = GetNodeValue(items, "departureplace");
                                            dr["destination"] = GetNodeValue(items, "destination");
                                            dt.Rows.Add(dr);
                                        }
                                    }
                                    BDH++;
                                }
                                // The table is replaced as a whole, and then the '子标段数量' key is
                                // updated or inserted with the group count.
                                _DBProject.ExecuteNonQuery("delete from EconZiBiaoDuan");
                                _DBProject.InsertBatch("EconZiBiaoDuan", dt);

                                if (base.ExecuteToInt("Select Count(*) From ProjectInforEx Where KeyName = '子标段数量'") > 0)
                                {
                                    base.ExecuteNonQuery("Update ProjectInforEx Set KeyValue = '" + BDH.ToString() + "' Where KeyName = '子标段数量'");
                                }
                                else
                                {
                                    base.ExecuteNonQuery("Insert Into ProjectInforEx (KeyName,KeyValue) Values ('子标段数量','" + BDH.ToString() + "')");
                                }

                            }
                            catch (Exception Err)
                            {
                                // The error is logged and shown, but GetZBDInfo still returns
                                // true.
                                Golobal.Log.Error("解析子标段信息出错", Err);
                                AlvorioWinLib.Common.MsgBox.ShowError("解析子标段信息出错!");
                            }
                            finally
                            {
                                _DBProject.CloseConn();
                            }
                        }
                    }
                    else
                    {
                        // Without isitem "1", the '子标段报价' form row is removed. Rows already in
                        // EconZiBiaoDuan are left as they are.
                        DataView projectForm = base.ExecuteDataView("select * from tbfileform where FileName = '子标段报价' and DisplayType = 36");
                        if (projectForm.Count > 0)
                        {
                            base.ExecuteNonQuery("delete from tbfileform where FileName = '子标段报价' and DisplayType = 36");
                        }
                    }
                }
                catch (Exception Err)
                {
                    Golobal.Log.Error("获取的标段信息存在问题", Err);
                }

            }
            catch (Exception Err)
            {
                Golobal.Log.Error("与网站服务器交互产生错误，请联系系统管理员！", Err);
                AlvorioWinLib.Common.MsgBox.ShowError("与网站服务器交互产生错误，请联系系统管理员：" + Err.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// 同步子标段工作完成后，若存在子标段就添加投标材料授权文件书
        /// </summary>
        public bool InitZDFBInfo()
        {
            // The authorisation entries are added only when the fetch succeeds. The fetch also
            // counts as a success when rows already exist.
            bool isGetSuccess = GetXTBDInfo();
            if (isGetSuccess)
            {
                AddBDQDByBDInfo();
            }
            return isGetSuccess;
        }
        /// <summary>
        /// 创新投标--获取子标段信息
        /// </summary>
        /// <returns></returns>
        public bool GetXTBDInfo()
        {
            #region 新方法(12.30逻辑调整)
            // The section guid comes from the extended project info. When it is empty, the user is
            // told and the method returns false.
            string biaoDuanGuid = context.ProjectFileInfo.GetProjectInforEx("biaoduanguid");

            if (string.IsNullOrEmpty(biaoDuanGuid))
            {
                AlvorioWinLib.Common.MsgBox.ShowInformation("未获取到该标段编号的相关信息！");
                return false;
            }
            // When EconZiBiaoDuan already has rows, the method returns true without calling the
            // service, so only the first sync fetches data.
            DataView dv = base.ExecuteDataView("select * from EconZiBiaoDuan");
            if (dv.Count > 0)
            {
                return true;
            }

            DataTable NFJJ = new DataTable();

            // ValidateCode is always sent as an empty string.
            string ValidateCode = "";
            try
            {

                System.Net.ServicePointManager.ServerCertificateValidationCallback =
                     new System.Net.Security.RemoteCertificateValidationCallback(CheckValidationResult);
                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Ssl3 | System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                TorveRex.UI.MIREVEX.HRZDcn.com.crc.galvaza.InfoToZhaoBiaoWebServiceService infoToZhaoBiaoWebService = new TorveRex.UI.MIREVEX.HRZDcn.com.crc.galvaza.InfoToZhaoBiaoWebServiceService();
                // The app setting ZDBiaoDuanItemsListURL replaces the proxy's default URL only
                // when it is not empty.
                if (!string.IsNullOrEmpty(System.Configuration.ConfigurationManager.AppSettings["ZDBiaoDuanItemsListURL"]))
                {
                    infoToZhaoBiaoWebService.Url = System.Configuration.ConfigurationManager.AppSettings["ZDBiaoDuanItemsListURL"];
                }
                // The request URL and its parameters are written at error level before the call.
                Golobal.Log.Error("获取标段明细参数\r\n：");
                Golobal.Log.Error("地址：" + infoToZhaoBiaoWebService.Url + "\r\n");
                Golobal.Log.Error("参数ValidateCode：" + ValidateCode + "biaoDuanGuid：" + biaoDuanGuid);
                string BDInfo = infoToZhaoBiaoWebService.GetZDBiaoDuanItemsList(
                     ValidateCode,
                     "ALVORIO",
                     "",
                     biaoDuanGuid);
                // A null or empty reply shows a message and returns false.
                if (string.IsNullOrEmpty(BDInfo))
                {
                    AlvorioWinLib.Common.MsgBox.ShowInformation("未获取到该标段的标段明细相关信息！");
                    return false;
                }
                System.Xml.XmlDocument xDoc = new System.Xml.XmlDocument();
                xDoc.LoadXml(BDInfo);
                string BDInfoPath = context.TemplateSavaPath + "ZDXTBiaoDuanInfo";
                if (!Directory.Exists(BDInfoPath))
                {
                    Directory.CreateDirectory(BDInfoPath);
                }
                // The reply is saved to the project's ZDXTBiaoDuanInfo folder and reloaded from
                // there before it is parsed.
                xDoc.Save(BDInfoPath + "\\ZDXTBiaoDuanInfo.xml");
                xDoc.Load(BDInfoPath + "\\ZDXTBiaoDuanInfo.xml");
                System.Xml.XmlNodeList nodeLst = xDoc.SelectNodes("/xmlroot/BiaoDuanItemsList");
                Alvorio.Data.DB _DBProject = base.GetProjectDB();
                try
                {
                    DataTable dt = _DBProject.ExecuteDataView("select * from EconZiBiaoDuan where 1<>1 ").Table;
                    int BDH = 0;
                    // Writes one row per BiaoDuanItemsList element, with XH running from 1 to n.
                    // polinecode goes to ZiBiaoDuanGuid, rowguid to ItemZiBiaoDuanGuid, zdbdfw to
                    // BiaoDiscription and detailedlisttype to destination.
                    foreach (System.Xml.XmlNode item in nodeLst)
                    {
                        DataRow dr = dt.NewRow();
                        dr["XH"] = BDH + 1;
                        dr["ZiBiaoDuanName"] = GetNodeValue(item, "groupname");
                        dr["ZiBiaoDuanNo"] = GetNodeValue(item, "groupno");
                        dr["BiaoName"] = GetNodeValue(item, "zdxmfq");
                        dr["BiaoDiscription"] = GetNodeValue(item, "zdbdfw");
                        dr["ZiBiaoDuanGuid"] = GetNodeValue(item, "polinecode"); ;
                        dr["ItemZiBiaoDuanGuid"] = GetNodeValue(item, "rowguid");
                        dr["destination"] = GetNodeValue(item, "detailedlisttype");
                        dt.Rows.Add(dr);
                        BDH++;
                    }
                    _DBProject.ExecuteNonQuery("delete from EconZiBiaoDuan");
                    _DBProject.InsertBatch("EconZiBiaoDuan", dt);
                    // The item count is stored only when the project's IsZGYS is not 1.
                    if (context.ProjectFileInfo.CurrentProject.IsZGYS != 1)
                    {
                        if (base.ExecuteToInt("Select Count(*) From ProjectInforEx Where KeyName = '标段明细数量'") > 0)
                            base.ExecuteNonQuery("Update ProjectInforEx Set KeyValue = '" + BDH.ToString() + "' Where KeyName = '标段明细数量'");
                        else
                            base.ExecuteNonQuery("Insert Into ProjectInforEx (KeyName,KeyValue) Values ('标段明细数量','" + BDH.ToString() + "')");
                    }
                }
                catch (Exception Err)
                {
                    // The parse error is logged and shown, but the method still returns true.
                    Golobal.Log.Error("解析标段明细出错", Err);
                    AlvorioWinLib.Common.MsgBox.ShowError("解析标段明细出错!");
                }
                finally
                {
                    _DBProject.CloseConn();
                }
            }
            catch (Exception Err)
            {
                Golobal.Log.Error("获取的标段明细信息失败", Err);
                AlvorioWinLib.Common.MsgBox.ShowError("获取的标段明细信息失败!");
                return false;
            }
            #endregion
            return true;
        }
        /// <summary>
        /// 根据《投标材料确认书》名称 即标段名称来区分
        /// </summary>
        public void AddBDQDByDuanNo()
        {
            // Creates Attachment rows for the '362' form catalog, one for each run of equal
            // ZiBiaoDuanNo values next to each other. Only the previous number is compared, so the
            // sequence A, A, B, A gives IDs 1 for A, 2 for B and 3 for A. All errors are
            // swallowed.
            try
            {
                if (base.ExecuteToInt("select count(*) from  EconZiBiaoDuan ") > 0)
                {
                    // When no form row with DisplayType '362' has a catalog, nothing is inserted.
                    string FileCatalog = base.ExecuteToString("select FileCatalog from TBFileForm where DisplayType = '362' ");
                    if (string.IsNullOrEmpty(FileCatalog))
                    {
                        return;
                    }
                    DataView dv = base.ExecuteDataView("select ZiBiaoDuanName,ZiBiaoDuanNo from  EconZiBiaoDuan");
                    int i = 1;
                    string txt = "";
                    foreach (DataRowView item in dv)
                    {
                        if (!txt.Equals(item["ZiBiaoDuanNo"].ToString()))
                        {
                            txt = item["ZiBiaoDuanNo"].ToString();
                            // The insert runs through ExecuteToInt, and its return value is
                            // ignored.
                            base.ExecuteToInt("insert into Attachment (ID,FileCatalog,OpenNodeName,NodeName) values('" + i + "','" + SqlText(FileCatalog) + "','" + SqlText(item["ZiBiaoDuanName"]) + "','" + SqlText(item["ZiBiaoDuanNo"]) + "')");
                            i++;
                        }
                    }
                }

            }
            catch (Exception)
            { }
        }
        /// <summary>
        /// 当区分逻辑标段是逻辑标段时，添加材料授权书的名称区分
        /// </summary>
        public void AddBDQDByBDInfo()
        {
            // Adds one Attachment row per EconZiBiaoDuan row, with IDs starting at 1. NodeName
            // takes the sub-section guid, and zdbdfw takes BiaoDiscription, which GetXTBDInfo
            // filled from zdbdfw. All errors are swallowed.
            try
            {
                if (base.ExecuteToInt("select count(*) from  EconZiBiaoDuan ") > 0)
                {
                    // The same '362' form catalog rule applies here: without a catalog, nothing is
                    // added.
                    string FileCatalog = base.ExecuteToString("select FileCatalog from TBFileForm where DisplayType = '362' ");
                    if (string.IsNullOrEmpty(FileCatalog))
                    {
                        return;
                    }
                    DataView dv = base.ExecuteDataView("select * from  EconZiBiaoDuan");
                    int i = 1;
                    foreach (DataRowView item in dv)
                    {
                        string ZiBiaoDuanGuid = item["ZiBiaoDuanGuid"].ToString();
                        string ZiBiaoDuanName = item["ZiBiaoDuanName"].ToString();
                        string BiaoDiscription = item["BiaoDiscription"].ToString();
                        base.ExecuteToInt("insert into Attachment (ID,FileCatalog,OpenNodeName,NodeName,zdbdfw) values('" + i + "','" + SqlText(FileCatalog) + "','" + SqlText(ZiBiaoDuanName) + "','" + SqlText(ZiBiaoDuanGuid) + "','" + SqlText(BiaoDiscription) + "')");

                        i++;
                    }
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Deletes the existing page and starts again from the ControlPage resource. Every script
        /// block for the PDFCtr_obj event is matched lazily and without regard to case, and each is
        /// replaced by two resource strings joined together. Their names are "PDF" followed by
        /// PdfOpenType and by BZT_PdfOpenType; for example, a type of 2 selects "PDF2". The result
        /// is written as UTF-8 under the application's EpHtml folder.
        /// </summary>
        public void GenControlHtml()
        {
            string path = System.Windows.Forms.Application.StartupPath + "\\EpHtml\\ControlPage.html";
            FileOpi.Delete(path);
            string str = global::TorveRex.Bizlogic.Properties.Resources.ControlPage;
            System.Resources.ResourceManager res = new System.Resources.ResourceManager(typeof(global::TorveRex.Bizlogic.Properties.Resources));
            string HTMLStr = res.GetString("PDF" + BasicDB.Instance.PdfOpenType);
            HTMLStr = HTMLStr + res.GetString("PDF" + BasicDB.Instance.BZT_PdfOpenType);
            str = new System.Text.RegularExpressions.Regex("<script language=\"javascript\" for=\"PDFCtr_obj\" event[\\s\\S]*?</script>", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Replace(str, HTMLStr);
            File.WriteAllText(path, str, System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// Accepts the server certificate only when SslPolicyErrors is None.
        /// </summary>
        private static bool CheckValidationResult(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }
    }
    #endregion
}
