/*
 * Imports a tender package described by a ZBFileInfo into the project's local tables. It replaces
 * the single project header row and registers the files extracted under TmpPath\ZB. It then walks
 * the change table: entries with changetype '-1' delete files and clear dependent tables chosen by
 * their FileTempName, and entries with changetype '0' are re-inserted from the package's tender
 * view. After that it reloads the piece list, company keys, CA file tree, network file list, check
 * contents, KB info and extension tables, reporting progress through context.FireDoProcess at
 * fixed percentages. The ZBFileInfo is closed only as the last step, so every Get call on it must
 * come before that.
 */
using TorveRex.Bizlogic.BiddingPrice;
using TorveRex.Bizlogic.Common;
using TorveRex.Bizlogic.QYZS;
using TorveRex.Bizlogic.QYZS.Trans;
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace TorveRex.Bizlogic.@global
{
    public partial class ProjectFileInfo
    {
        /// <summary>
        /// dyNum is written as zbnum or ownerzbnum to scope rows per number. tbFileChgInfo must
        /// have changetype, pkguid, filetype and FileTempName columns, because the filters and
        /// indexers below read them.
        /// </summary>
        public virtual void ImportDYFile(ZBFileInfo dyFileInfo, int dyNum,DataTable tbFileChgInfo)
        {
            Golobal.Log.Info("开始导入投标文件:" + dyFileInfo.ZBGuid);
            // dr is reused for every row written below, and each GetCommonDataRow call replaces
            // it. The value later handed to InsertRelateInfo is therefore whichever row was
            // assigned last.
            var dr = (Alvorio.Data.CommonDataRow)null;
            // The project table is emptied first, and the next row has its key field set to 1
            // before Init. That keeps a single header row, keyed 1, which Update then writes.
            ExecuteNonQuery("DELETE FROM bid_tb_project", null);

            dr = GetCommonDataRow("bid_tb_project");
            dr.R_KeyField.FieldValue = 1;
            dr.Init();

            dr["ProjectName"] = dyFileInfo.XiangMuMC;
            dr["ProjectCode"] = dyFileInfo.XiangMuBM;
            dr["BiaoDuanCode"] = dyFileInfo.BiaoDuanBM;
            dr["BiaoDuanName"] = dyFileInfo.BiaoDuanMC;
            dr["ProjectJSDW"] = dyFileInfo.JianSheDW;
            dr["ProjectZBDL"] = dyFileInfo.ZhaoBiaoDL;
            dr["ProjectType"] = dyFileInfo.ProjectType;
            dr["BiaoDuanType"] = dyFileInfo.BiaoDuanType;
            dr["AreaName"] = dyFileInfo.AreaName;
            // FromDY is "1" only when the template name contains either of the two place names;
            // any other name gives "0".
            if (dyFileInfo.UseZBTempName.Contains("佛山市") || dyFileInfo.UseZBTempName.Contains("公伯县"))
            {
                //佛山市
                dr["FromDY"] = "1";
            }
            else
            {
                dr["FromDY"] = "0";
            }
            dr["Version"] = dyFileInfo.Version;
            dr["ZBFileGuid"] = dyFileInfo.ZBGuid;
            // The import time uses a fixed pattern with milliseconds and invariant culture, so the
            // stored text does not depend on the machine's locale.
            dr["ImportTime"] = System.DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff", DateTimeFormatInfo.InvariantInfo);
            // TechAB is skipped only when it is exactly empty, while IsAllowZGYS is skipped when
            // null or empty. A skipped column keeps whatever the row held after Init.
            if (dyFileInfo.TechAB != "")
            {
                dr["TechAB"] = dyFileInfo.TechAB;
            }

            if(!string.IsNullOrEmpty(dyFileInfo.IsAllowZGYS))
            {
                dr["IsAllowZGYS"] = dyFileInfo.IsAllowZGYS;
            }

            dr["TechPFLX"] = dyFileInfo.TechPFLX;
            dr["ZBMoBanFileName"] = dyFileInfo.ZBMoBanFileName;
            dr["ZBQDFileName"] = dyFileInfo.ZBQDFileName;
            dr["ZBQDPDFFileName"] = dyFileInfo.ZBQDPDFFileName;
            dr["ZBDYFileName"] = dyFileInfo.ZBDYFileName;
            dr["PlatFormCode"] = dyFileInfo.PlatFormCode;
            
            dr["ZBFileCAType"] = dyFileInfo.ZBFileCAType;
            dr.Update();
            // Conditions for this area and template code are loaded before any tender files are
            // registered or parsed.
            context.CondtionContext.GetPerConditions(dyFileInfo.AreaName, dyFileInfo.UseZBTempCode);
            //读取投标文件

            //导入投标文件头
            var dvZBTender = dyFileInfo.GetZBFileTender();
            byte[] fileBuffer = null;
            // Each tender header row is registered from TmpPath\ZB\<Filename> with its GDlength
            // and filetype, GBK encoding, and scoped by ZBGuid and dyNum. Its pkguid is passed
            // both as the second and the last argument.
            foreach (DataRowView item in dvZBTender)
            {
                this.InsertFiles(item["Filename"].ToString(), item["pkguid"].ToString(), dyFileInfo.TmpPath + @"\ZB\" + item["Filename"]?.ToString(), item["GDlength"].ToString(), item["filetype"].ToString(), "GBK", dyFileInfo.ZBGuid, dyNum,item["pkguid"].ToString());
            }
            // The structure description XML is always registered. The optional files after it are
            // registered only if they were extracted into the ZB folder, and a missing one is
            // skipped without error.
            InsertFiles("ZBFileReg", "ZBFileReg", dyFileInfo.TmpPath + "\\ZB\\投标文件数据结构描述.xml", "2017", "0", "GBK", dyFileInfo.ZBGuid, dyNum, "");
            if (File.Exists(dyFileInfo.TmpPath + @"\ZB\售价销售报表.xls"))
            {
                InsertFiles("XSBBTYPE", "XSBBTYPE", dyFileInfo.TmpPath + @"\ZB\售价销售报表.xls", "售价销售报表", "0", "GBK", dyFileInfo.ZBGuid, dyNum, "");
            }

            if (File.Exists(dyFileInfo.TmpPath + @"\ZB\本地名称.txt"))
            {
                InsertFiles("ZBLocalNameReg", "ZBLocalNameReg", dyFileInfo.TmpPath + @"\ZB\本地名称.txt", "本地名称.txt", "0", "GBK", dyFileInfo.ZBGuid, dyNum, "");
            }
            if (File.Exists(dyFileInfo.TmpPath + @"\ZB\文件列表.txt"))
            {
                InsertFiles("FileList", "FileList", dyFileInfo.TmpPath + @"\ZB\文件列表.txt", "文件列表.txt", "0", "GBK", dyFileInfo.ZBGuid, dyNum, "");
            }

            if (File.Exists(dyFileInfo.TmpPath + @"\ZB\投标布局文件.xml"))
            {
                InsertFiles("TBBJINFO", "TBBJINFO", dyFileInfo.TmpPath + @"\ZB\投标布局文件.xml", "投标布局文件.xml", "0", "GBK", dyFileInfo.ZBGuid, dyNum, "");
            }

            if (File.Exists(dyFileInfo.TmpPath + @"\ZB\投标附加文件.xml"))
            {
                InsertFiles("TBFJINFO", "TBFJINFO", dyFileInfo.TmpPath + @"\ZB\投标附加文件.xml", "投标附加文件.xml", "0", "GBK", dyFileInfo.ZBGuid, dyNum, "");
            }

            context.FireDoProcess("解析投标文件...", 20, "", -1, false);
            // This one DataView over the change table is used twice: first filtered to removed
            // entries ('-1'), and later refiltered to '0'.
            var dv = new DataView(tbFileChgInfo);
            dv.RowFilter = "changetype='-1'";
            foreach (DataRowView item in dv)
            {
                // Each removed entry first deletes its file record, and then FileTempName picks
                // the extra cleanup. A value that matches no branch gets only the file deletion.
                this.DeleteFiles(item["pkguid"].ToString(), item["filetype"].ToString(), "0");
                // The values "1" and "工" clear four project tables and empty the MQD office-files
                // folder under TemplateSavaPath.
                if(item["FileTempName"].ToString() == "1" || item["FileTempName"].ToString() == "工")
                {
                    ExecuteNonQuery("DELETE FROM bid_tb_projectinfo", null);
                    ExecuteNonQuery("DELETE FROM bid_tb_workinfo", null);
                    ExecuteNonQuery("DELETE FROM bid_tb_xzpreiod", null);
                    ExecuteNonQuery("DELETE FROM bid_tb_pricelist", null);                    
                    DirectoryOpi.TruncateDirPath(context.TemplateSavaPath + @"Temp\OfficeFiles\MQD\", false);
                }
                else if (item["FileTempName"].ToString() == "TXT" || item["FileTempName"].ToString()== "否")
                {
                    this.DeleteFilesByFileType("MQDBSLIST");
                    this.DeleteFilesByFileType("MQDPERSONINFO");
                    this.DeleteFilesByFileType("MQDDYJL");
                    // The MQDDATA entry keyed by this row's filetype is deleted only when MQDType
                    // is not Normal.
                    if(context.MQDType!=TBContext.MultiQDType.Normal)
                        this.DeleteFilesByFileType("MQDDATA"+Convert.ToString(item["filetype"]));
                }
                else if (item["FileTempName"].ToString()== "施")
                {
                    ExecuteNonQuery("DELETE FROM BID_TB_IMPINFOLIST", null);
                }else if (item["FileTempName"].ToString()== "商")
                {
                    // "商" empties the folder named after the row's pkguid under TemplateSavaPath.
                    DirectoryOpi.TruncateDirPath(context.TemplateSavaPath + item["pkguid"].ToString()+ @"\\", false);
                }
                else if (item["FileTempName"].ToString() == "del" || item["FileTempName"].ToString() == "反")
                {
                    // This resets BAGCOUNT to 1 on every company row, not only on rows tied to
                    // this entry.
                    ExecuteNonQuery("UPDATE BID_TB_COMPANYINFO SET BAGCOUNT=1", null);
                }
                else if (item["FileTempName"].ToString() == "sjqd")
                {
                    // The signature file type is built from the row's filetype; for example,
                    // filetype "3" gives DSSCA@3_SIGN.
                    this.DeleteFilesByFileType("DSSCA@" + Convert.ToString(item["filetype"]) + "_SIGN");
                }
            }
            var dvTBTender = dyFileInfo.GetTBFileTender();
            // For each kept entry, the tender view is narrowed to the XT row whose Filename equals
            // the entry's pkguid and whose FileTempName and filetype also match. Only the first
            // match is used.
            dv.RowFilter = "changetype='0'";
            for (int i = 0; i < dv.Count; i++)
            {
                dvTBTender.RowFilter = "type='XT' and Filename='" + dv[i]["pkguid"]?.ToString() + "' and FileTempName='" + dv[i]["FileTempName"]?.ToString() + "' and filetype='" + dv[i]["filetype"]?.ToString() + "'";
                byte[] xslBuffer = null;
                string _filetype = "0";
                string _datetmp = "";
                string _filename = "";
                string _pkguid = "";
                if (dvTBTender.Count > 0)
                {
                    // TXT rows are stored with an empty buffer. Other types take FileContent cast
                    // with as, which yields null when the column does not hold a byte array.
                    if (dvTBTender[0]["filetype"].ToString()== "TXT")
                    {
                        xslBuffer = new byte[0];
                    }
                    else
                    {
                        xslBuffer = dvTBTender[0]["FileContent"] as byte[];
                    }

                    _filetype = dvTBTender[0]["filetype"].ToString();
                    _datetmp = dvTBTender[0]["filenametmp"].ToString();
                    _filename = dvTBTender[0]["Filename"].ToString();
                    _pkguid = dvTBTender[0]["pkguid"].ToString();
                }
                else
                {
                    // With no match, an empty buffer is stored and filetype stays "0". The change
                    // row's filetype goes into the filenametmp position, and its pkguid serves as
                    // both filename and key.
                    xslBuffer = System.Text.Encoding.Default.GetBytes("");
                    _datetmp = dv[i]["filetype"].ToString();
                    _filename = dv[i]["pkguid"].ToString();
                    _pkguid = dv[i]["pkguid"].ToString();
                }

                // This overload takes the content bytes instead of a path, and passes an empty
                // guid and 0 as the number.
                this.InsertFiles(_filename, _pkguid, xslBuffer, "0", _filetype, _datetmp, "", 0, "");
            }
            context.FireDoProcess("导入投标文件...", 40, "", -1, false);

            //获取投标文件里的商务标
            dvTBTender = dyFileInfo.GetTBFileTender();
            var dvTBTenderOther = dyFileInfo.GetTBFileTenderOther();

            // Upload state on the tender piece rows is reset before new piece rows are added
            // below.
            this.ExecuteNonQuery("UPDATE bid_tb_zbfilepiin set uploadstate=0 where  type in ('ZBTenderFile','ZBTenderFileJ') ", null);
            foreach (DataRowView item in dvTBTender)
            {
                // A swlist row causes every row of the other-files view to be imported, keyed by
                // pkguid, with the filename passed through ReplaceFileName and "swlist" as the
                // fifth argument. Several swlist rows repeat this import each time.
                if (item["filetype"].ToString() == "swlist")
                {
                    //导入商务标
                    foreach (DataRowView item1 in dvTBTenderOther)
                    {
                        fileBuffer = item1["FileContent"] as byte[];
                        this.InsertFiles(item1["pkguid"].ToString(), ComFunction.ReplaceFileName(item1["filename"].ToString()), fileBuffer, "0", "0", item["filetype"].ToString(), "", 0, "");
                    }
                    //导入商务标文件
                }

                //商务标各个文件表
                var dr1 = GetCommonDataRow("bid_tb_zbfilepiin");
                // Every tender row, whether swlist or not, also gets a bid_tb_zbfilepiin row
                // copying its name, temp name, type and data.
                dr1["filename"] = item["filename"];
                dr1["filenametmp"] = item["filenametmp"];
                dr1["filetype"] = item["filetype"];
                dr1["Type"] = item["Type"];
                dr1["filedata"] = item["filedata"];

                dr1.Insert();
            }

            string swsql = @"select pkguid,filename,filenametmp,filetype,Type,filedata From BID_TB_ZBFilePIIN";
            ExecuteDataView(swsql, null);
            

            //获取投标文件里的商务标，end
            this.context.ProjectFileInfo.ExecuteNonQuery("update bid_tb_zbfile set uploadstate=0 where OwnerProjectGuid=@OwnerProjectGuid and zbnum=@zbnum", new{ OwnerProjectGuid = dyFileInfo.ZBGuid , zbnum = dyNum});

            //读写文件结束
            context.FireDoProcess("导入网络标书...", 50, "", -1, false);

            //文件加密结束
            dr = GetCommonDataRow("bid_tb_companyinfo");
            // The three keys arrive as Base64 and are stored as raw bytes. Malformed Base64 throws
            // FormatException, which leaves the tables already changed above in their new state.
            dr["ZBEncryptPublicKey"] = Convert.FromBase64String(dyFileInfo.ZBREncryptPublicKey);
            dr["ZBPublicKey"] = Convert.FromBase64String(dyFileInfo.ZBRPublicKey);
            dr["ZBQianMing"] = Convert.FromBase64String(dyFileInfo.ZBRQianMingBase64);
            dr.Insert();
            context.FireDoProcess("导入CAD签名...", 60, "", -1, false);

            //获取加密密钥文件
            var xmlZBFileCAD = dyFileInfo.GetZBFileCAD();
            //插入CA文件结构
            context.ProjectFileInfo.ExecuteNonQuery("DELETE FROM bid_tb_zbfilecad WHERE ownerzbnum=@ownerzbnum", new {ownerzbnum =dyNum});
            // Existing CA rows for this number are deleted first. Each group node then becomes a
            // CAFileGroup row whose guid and parentguid are both the group guid. Each child
            // becomes a CAFile row with parentguid groupGuid_childGuid; for example, group "g1"
            // and child "c2" give "g1_c2".
            foreach (XmlNode item in xmlZBFileCAD.ChildNodes)
            {
                dr = GetCommonDataRow("bid_tb_zbfilecad", "pkguid");
                dr["pkguid"] = item.Attributes["name"].Value;
                dr["ctype"] = "CAFileGroup";
                dr["length"] = "0";
                dr["guid"] = item.Attributes["guid"].Value;
                dr["parentguid"] = item.Attributes["guid"].Value;
                dr["ownerzbnum"] = dyNum;
                dr.Insert();
                foreach (XmlNode item1 in item.ChildNodes)
                {
                    dr = GetCommonDataRow("bid_tb_zbfilecad", "pkguid");
                    dr["pkguid"] = item1.Attributes["Name"].Value;
                    dr["Filename"] = item1.Attributes["FileName"].Value;
                    dr["ctype"] = "CAFile";
                    dr["length"] = "1";
                    dr["guid"] = item.Attributes["guid"].Value;
                    dr["parentguid"] = item.Attributes["guid"].Value + "_" + item1.Attributes["Guid"].Value;
                    // Children of type "del" are flagged istmpDel "1" and get no content. Other
                    // children read their bytes from the ZB folder by Name, and a missing file
                    // stores null.
                    dr["istmpDel"] = item1.Attributes["type"].Value == "del" ? "1" : "0";
                    if ((string)dr["istmpDel"] == "0")
                    {
                        byte[] FileDate = null;
                        if (System.IO.File.Exists(dyFileInfo.TmpPath + @"\ZB\" + item1.Attributes["Name"].Value))
                        {
                            FileDate = System.IO.File.ReadAllBytes(dyFileInfo.TmpPath + @"\ZB\" + item1.Attributes["Name"].Value);
                        }
                        dr["FileContent"] = FileDate;
                    }
                    dr["ownerzbnum"] = dyNum;
                    dr.Insert();
                }
            }

            context.FireDoProcess("导入CADLIST文件...", 70, "", -1, false);
            xmlZBFileCAD = dyFileInfo.GetNetFile();
            // The network file table is cleared completely, not per number. Parent nodes get
            // isloadFN "1" and an empty socketData, and child nodes get isloadFN "0" with their
            // FieldList as socketData.
            ExecuteNonQuery("DELETE FROM bid_tb_netzbfile", null);
            foreach (XmlNode item in xmlZBFileCAD.ChildNodes)
            {
                dr = GetCommonDataRow("bid_tb_netzbfile", "cadguid");
                dr["cadguid"] = item.Attributes["CADGuid"].Value;
                dr["filename"] = item.Attributes["Name"].Value;
                dr["isloadFN"] = "1";
                dr["gdlength"] = item.Attributes["gdlength"].Value;
                dr["socketData"] = "";
                dr.Insert();
                foreach (XmlNode item1 in item.ChildNodes)
                {
                    dr = GetCommonDataRow("bid_tb_netzbfile", "cadguid");
                    dr["cadguid"] = item1.Attributes["CADGuid"].Value;
                    dr["filename"] =item1.Attributes["Name"].Value;
                    dr["isloadFN"] = "0";
                    dr["socketData"] = item1.Attributes["FieldList"].Value;
                    dr.Insert();
                }
            }

            context.FireDoProcess("获取并导入检查文件...", 80, "", -1, false);
            
            // Check contents are reloaded only when at least one change row has changetype '0'.
            // Otherwise the existing BID_TB_UploadTender rows stay as they are.
            if (tbFileChgInfo.Select("changetype='0'").Length >0)
            {
                ExecuteNonQuery("delete from BID_TB_UploadTender", null);
                var dtTechPS = dyFileInfo.GetTechPS();
                var _MapUrl = ExecuteToString("select MapUrl from dbo.BID_TB_ProjectInfo", null);
                if (!String.IsNullOrEmpty(_MapUrl) && BasicDB.Instance.Bid_TB_NeedUseMapUrl)
                {
                    // Because AND binds tighter than OR in a RowFilter, the filter keeps rows
                    // whose PSTYPE equals MapUrl plus every row whose PSTYPE is neither of the two
                    // listed values.
                    dtTechPS.RowFilter = "PSTYPE='" + _MapUrl + "' OR PSTYPE<>'东经' AND PSTYPE<>'北纬'";
                }
                foreach (DataRowView item in dtTechPS)
                {
                    // Each check row gets fixed "L" type and result values, is shown and selected,
                    // and receives a new GUID as UpLinker.
                    dr = GetCommonDataRow("BID_TB_UploadTender");
                    dr["UpfileContent"] = item["PSCONTENT"];
                    dr["FileType"] = "L";
                    dr["UpResult"] = "L";
                    dr["UpLinker"] = System.Guid.NewGuid().ToString();
                    dr["IsShow"] = "1";
                    dr["HaveDecryptFile"] = "0";
                    dr["IsSelected"] = "1";
                    dr.Insert();
                }
            }
            if (context.BasicDB.IsNeedRelate)
            {
                ExecuteNonQuery("DELETE FROM dbo.BID_TB_RelateTenderContent", null);
                InsertRelateInfo(dyFileInfo, dr);
            }
            var xmlFileKB = dyFileInfo.GetKBInfo();
            // Existing KB rows with a non-blank name are read before the table is cleared. Their
            // ReadErrInfo can then be copied onto the new rows that share the same KBSN.
            var dvkb = ExecuteDataView(@"SELECT * FROM dbo.BID_TB_KBInfo
WHERE KBName IS NOT NULL AND KBName<>' '
ORDER BY KBSN ", null);
            ExecuteNonQuery("delete BID_TB_KBInfo", null);
            if (xmlFileKB != null)
            {
                foreach (XmlNode item in xmlFileKB.ChildNodes)
                {
                    dr = GetCommonDataRow("BID_TB_KBInfo");
                    dr["KBSN"] = item.Attributes["KBSN"].Value;
                    dr["OwnerKBSN"] = item.Attributes["OwnerKBSN"].Value;
                    dr["KBName"] = item.Attributes["KBName"].Value;
                    dr["ErrMsg"] = item.Attributes["ErrMsg"].Value;
                    if(item.Attributes["PIndex"] != null)
                    {
                        dr["PIndex"] = item.Attributes["PIndex"].Value;
                    }
                    if (item.Attributes["PageId"] != null)
                    {
                        // PageNo is first taken from PageId, but a PageNo attribute, when present,
                        // overwrites it.
                        dr["PageNo"] = item.Attributes["PageId"].Value;
                    }
                    if (item.Attributes["PageNo"] != null)
                    {
                        dr["PageNo"] = item.Attributes["PageNo"].Value;
                    }
                    if (item.Attributes["PageCount"] != null)
                    {
                        dr["PageCount"] = item.Attributes["PageCount"].Value;
                    }
                    dr.Insert();
                    foreach (DataRowView item1 in dvkb)
                    {
                        // Every old row with an equal KBSN reopens the just-inserted row by KBSN
                        // and writes back its ReadErrInfo.
                        if (item1["KBSN"].Equals(dr["KBSN"]))
                        {
                            var ndr = GetCommonDataRow("BID_TB_KBInfo", "KBSN");
                            ndr.R_KeyField.FieldValue = dr["KBSN"];
                            ndr.Init();
                            ndr["ReadErrInfo"] = item1["ReadErrInfo"].ToString();
                            ndr.Update();
                        }
                    }
                }
            }
            //清空之前存储的酷表
            foreach (DataRowView item in ZBFileInfo.CreateFormPBZB(context,context.TemplateSavaPath+ CurrentProject.UseZBFileGuid+"\\代.ZB").GetZBExInfo())
            {
                 // The extension tables listed by the current template file (代.ZB under the
                 // UseZBFileGuid folder) are emptied before this package's extension settings are
                 // saved.
                 ExecuteNonQuery("delete " + item["TableName"].ToString()+";", null);
            }
            var ExInfoDV = dyFileInfo.GetZBExInfo();

            //暂时只支持字典项设置取值配置
            foreach (DataRowView item in ExInfoDV)
            {
                // Each TableName and OptTableName pair from the package is saved through
                // SaveProjectExInfor.
                SaveProjectExInfor(item["TableName"].ToString(), item["OptTableName"].ToString());
            }

            // Multi-QD files are imported while the package is still open, and dyFileInfo is
            // closed after that.
            InsertMutipleQDFiles(dyFileInfo, dyNum);
            dyFileInfo.Close();
        }
    }
}
