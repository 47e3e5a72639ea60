/*
 * Extends the shared bid-file page with a link check, an upload path and a bid check. Before
 * generation, CheckExtend requires every RelateTerm row with NodeDept '1' to have a PFDMapUrl.
 * When they all do, it stores those rows as a JSON project file of type 369. The upload button
 * picks a generated encrypted or plain file from dicFileList, then either passes control to
 * EUploadBS or, when an upload IP is set, verifies the CA certificate before opening the
 * upload-operation list. CheckBS splits a generated bid into a temp folder, checks its bill
 * against the tender bill, imports it into a scratch database and returns an error text, which is
 * empty on success.
 */
using TorveRex.Bizlogic.Common;
using static TorveRex.Bizlogic.Golobal;
using TorveRex.Bizlogic.@global;
using static TorveRex.UI.GenBiaoShu.FileListControl;
using TorveRex.UI.Options.UOC_WebClient;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Security.AccessControl;
using System.Windows.Forms;
using TorveRex.Bizlogic;
using TorveRex.UI.GenBiaoShu;
using LorroLin;

namespace TorveRex.UI.CYLETOR
{
    [TBUI("-205",true)]
    class GenTouBiaoFile : TorveRex.UI.GenBiaoShu.GenTouBiaoFile
    {
        /// <summary>
        /// Returns false and removes the stored type 369 files when at least one RelateTerm row
        /// with NodeDept '1' has an empty or null PFDMapUrl. The count query runs only when the
        /// first query returned rows. With zero matching rows, an empty table is still written and
        /// saved, and true is returned.
        /// </summary>
        public bool CheckGlPFD()
        {
            string termsInfor = TBContext.TemplateTmpPath + "PFDGL.json";

            DataView dsrelate = TBContext.ProjectFileInfo.ExecuteDataView("select * from RelateTerm  where NodeDept = '1'", null);
            if (dsrelate.Count > 0 && TBContext.ProjectFileInfo.ExecuteToInt("select count(*) from RelateTerm where NodeDept = '1' and (PFDMapUrl = '' or PFDMapUrl is null)", null) > 0)
            {
                MsgBox.ShowInformation("您有评审条款未关联，请进入评审索引菜单进行关联!");
                TBContext.ProjectFileInfo.DeleteFilesByFileType("FileType=369");
                return false;
            }
            // The old JSON is deleted before WriteAllText, and the same temp path is then handed
            // to SaveFile under the name 条款关联表.json, file type 369 and this page's FileCatalog.
            FileOpi.Delete(termsInfor);
            File.WriteAllText(termsInfor, JSONHelper.JsonSerializer(dsrelate.ToTable()));
            TBContext.ProjectFileInfo.SaveFile("条款关联表.json", FileCatalog, termsInfor, "369", "",true);

            return true;
        }

        /// <summary>
        /// CheckGlPFD has already shown its message when it fails, so this only stops. On success
        /// it reports 100 for the CheckExtendFun stage.
        /// </summary>
        protected override bool CheckExtend()
        {
            if (!CheckGlPFD()) return false;
            TBContext.FireDoProcess("检测评分点关联情况 ", 100, "", (int)TorveRex.Bizlogic.@global.TBContext.FinshState.CheckExtendFun);
            return true;
        }

       
        /// <summary>
        /// In dicFileList the text 标书未生成 marks a file that has not been generated, and every branch
        /// stops with a message in that case. When IXSXF() is true, TBFileCount "1" selects
        /// EncryptTB. Otherwise both EncryptAtt and EncryptSPFile must exist, and EncryptAtt is the
        /// one used. When IXSXF() is false, IsZGYS 1 selects the unencrypted UEncryptTB and any
        /// other value selects EncryptTB.
        /// </summary>
        protected override void epBtnUploadHistroy_Click(object sender, EventArgs e)
        {//溯源
            string filePath;
            if (IXSXF())
            {
                if (TBContext.BasicDB.TBFileCount == "1")
                {
                    if (dicFileList[FileType.EncryptTB] != "标书未生成")
                        filePath = dicFileList[FileType.EncryptTB];
                    else
                    {
                        MsgBox.ShowInformation("加密文件不存在!");
                        return;
                    }
                }
                else
                {
                    if (dicFileList[FileType.EncryptAtt] != "标书未生成" && dicFileList[FileType.EncryptSPFile] != "标书未生成")
                        filePath = dicFileList[FileType.EncryptAtt];
                    else
                    {
                        MsgBox.ShowInformation("加密文件不存在!");
                        return;
                    }
                }
            }
            else
            {
                if (TBContext.ProjectFileInfo.CurrentProject.IsZGYS != 1)
                {
                    if (dicFileList[FileType.EncryptTB] != "标书未生成")
                        filePath = dicFileList[FileType.EncryptTB];
                    else
                    {
                        MsgBox.ShowInformation("加密文件不存在!");
                        return;
                    }
                }
                else
                {
                    if (dicFileList[FileType.UEncryptTB] != "标书未生成")
                        filePath = dicFileList[FileType.UEncryptTB];
                    else
                    {
                        MsgBox.ShowInformation("非加密文件不存在!");
                        return;
                    }
                }
            }
            // With no upload IP configured, the chosen path is not used and EUploadBS runs
            // instead.
            if (string.IsNullOrEmpty(TBContext.BasicDB.TBFileUploadIP))
            {
                EUploadBS();
                return;
            }
            UploadHistroy(filePath);
        }

        /// <summary>
        /// Stops unless a certificate mode is selected and the CA proxy returns a serial number
        /// with no error; the error texts speak of withdrawing this bid. If the file's XML info has
        /// any IsEncrypt value, that result is filled from the current project and certificate. The
        /// bid unit TBContext.TBDW must then equal the certificate unit name after trimming, or the
        /// mismatch is logged and shown. For an empty IsEncrypt, the GUID and section number passed
        /// to the dialog stay as GetXmlFileInfo returned them.
        /// </summary>
        protected void UploadHistroy(string strPath)
        {
            if (TorveRex.Bizlogic.@global.TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.noCheck)
            {
                MsgBox.ShowInformation("请先选择证书认证方式！");
                return;
            }

            // The requested certificate fields are joined with ★ in one string, and
            // IsNeedRegistCert is passed as "true".
            var cerInfo = TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertSN★GetCertConext★GetCertUnitName", new Dictionary<string, string>() { { "IsNeedRegistCert", "true" } });
            if (!string.IsNullOrEmpty(cerInfo.ErrorInfo))
            {
                MsgBox.ShowError(cerInfo.ErrorInfo);
                return;
            }
            if (string.IsNullOrEmpty(cerInfo.CertSN))
            {
                MsgBox.ShowError(string.Format("未检测到{0}，不能撤销本次投标！", TBContext.IsScanCode ? "手机证书" : "CA锁"));
                return;
            }

            var sendChkResult = FileUploader.GetXmlFileInfo(strPath);
            if (!string.IsNullOrEmpty(sendChkResult.IsEncrypt))
            {
                sendChkResult.UseZBFileGuid = TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid;
                sendChkResult.DogNum = TBContext.CAContext.CertUnitName;
                sendChkResult.UnitName = TBContext.CAContext.CertUnitName;
                sendChkResult.BiaoDuanNo = TBContext.ProjectFileInfo.CurrentProject.GCBH;
                sendChkResult.BiaoDuanName = TBContext.ProjectFileInfo.CurrentProject.GCMC;
                if (TBContext.TBDW.Trim() != TBContext.CAContext.CertUnitName.Trim())
                {
                    Log.Info("投标文件单位名称：" + TBContext.TBDW + "；当前证书单位名称：" + TBContext.CAContext.CertUnitName);
                    MsgBox.ShowError(string.Format("此投标文件非本{0}生成，不能撤销本次投标！\r\n投标文件单位名称为【" + TBContext.TBDW +
                        "】\r\n当前证书单位名称为【" + TBContext.CAContext.CertUnitName + "】", TBContext.IsScanCode ? "手机证书" : "CA锁"));
                    return;
                }
            }
           
            var tmpFrm = new TBFileUpOperLst()
            {
                DogNum = TBContext.CAContext.CertUnitName,
                UseZBFileGuid = sendChkResult.UseZBFileGuid,
                BiaoDuanNo = sendChkResult.BiaoDuanNo,
                TBContext = TBContext,
                CertContext = cerInfo.CertConext
            };
            tmpFrm.ShowDialog();
        }
        /// <summary>
        /// Each stage logs its exception and rethrows a fixed message, and the outer catch returns
        /// that message as the result. The finally block ends the progress display and deletes the
        /// scratch database whatever the outcome.
        /// </summary>
        protected override string CheckBS(string UnJMFile, BiaoShuManage.GenType TBFileType)
        {
            string MDBFile = TBContext.TemplateTmpPath + "123.mdb";
            // The scratch database is a .db3 instead of .mdb when IsSpliteQB is set. A failed
            // delete is ignored so that a leftover file does not stop the check.
            try
            {
                if (Bizlogic.@global.BasicDB.Instance.IsSpliteQB)
                    MDBFile = TBContext.TemplateTmpPath + "123.db3";
                FileOpi.Delete(MDBFile);
            }
            catch { }
            TBContext.FireDoProcess("检查标书", 20, "", (int)TorveRex.Bizlogic.@global.TBContext.FinshState.InitTBFile);
            string KBPath = TBContext.TemplateTmpKBPath;
            // The split folder is deleted and recreated so that files from an earlier check cannot
            // be read as output of this bid.
            if (Directory.Exists(KBPath))
            {
                Directory.Delete(KBPath, true);
            }
            Directory.CreateDirectory(KBPath);
            KaiBiaoManage kbm = new KaiBiaoManage(TBContext);
            try
            {
                string QDFile, ImMdbFile, RecordFile;
                try
                {
                    string errorInfo;
                    kbm.SeparateBS(UnJMFile, KBPath, out QDFile, out ImMdbFile, out RecordFile, out errorInfo);
                    if (TBFileType == BiaoShuManage.GenType.BS)
                    {
                        string sql = "select BinFile,RealName,FileGuid,FileCatalog from TBFiles where FileType=330 ";
                        // For a BS generation, a project holding type 330 files must get a bill
                        // file from the split. This exception is caught by the catch below and
                        // replaced with its generic message, so callers see that text instead.
                        if (TBContext.ProjectFileInfo.ExecuteDataView(sql).Count > 0 && !File.Exists(QDFile))
                        {
                            throw new Exception("标书文件存在问题:投标清单不存在，请重新生成标书！");
                        }
                    }
                }
                catch (Exception ee)
                {
                    Log.Error("拆分标书出错", ee);
                    throw new Exception("标书文件存在问题!");
                }

                #region 导入清单
                try
                {
                    // The bill check runs only when both the project and the bill context have
                    // XMType "1", BiaoDuanType is "1", XSDCheckArea is not "364" and the split
                    // produced a bill file.
                    if ((TBContext.ProjectFileInfo.CurrentProject.XMType == "1" && TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType == "1")
                        && TBContext.QDContext.qdBase.context.XMType == "1" && TBContext.QDContext.qdBase.context.XSDCheckArea != "364" && File.Exists(QDFile))
                    {

                        string ZBQDFile = TBContext.TemplateTmpPath + "招标工程量清单.xml";
                        // The highest ZBDYTimes in TBFiles selects the version; for example, rows
                        // with 0, 1 and 2 give 2. File type 99 is used when type 911 returns null
                        // or no bytes.
                        int ZBDYTimes = TBContext.ProjectFileInfo.ExecuteToInt("select max(ZBDYTimes) from TBFiles");
                        byte[] ZBQDBuffer = TBContext.ProjectFileInfo.GetFileByFileType("911", ZBDYTimes);
                        if (ZBQDBuffer == null || ZBQDBuffer.Length == 0)
                            ZBQDBuffer = TBContext.ProjectFileInfo.GetFileByFileType("99", ZBDYTimes);
                        if (File.Exists(ZBQDFile)) File.Delete(ZBQDFile);
                        File.WriteAllBytes(ZBQDFile, ZBQDBuffer);
                        if (!string.IsNullOrEmpty(TBContext.BasicDB.ZBEconType))
                            ZBQDFile = TBContext.QDContext.GetEconZBFile(ZBQDFile);

                        // CheckBSBaseForm replaces the default form when QDHandAreaPath is set.
                        // Either form receives the split bill file and the tender bill file.
                        CheckBSForm frm = new CheckBSForm();
                        if (!string.IsNullOrEmpty(TBContext.QDHandAreaPath))
                            frm = new CheckBSBaseForm();
                        frm.TBContext = TBContext;
                        frm.CheckBS(QDFile, ZBQDFile, false, true, "", "");
                    }
                }
                catch (Exception ee)
                {
                    Log.Error("导入清单出错", ee);
                    throw new Exception("清单文件中存在问题!");
                }

                #endregion

                #region 导入标书
                try
                {
                    // With QDHandAreaPath set, the import goes into TBFiledb.db3 and the extra
                    // check below is skipped. Otherwise the import goes into the scratch database,
                    // which CheckBSExtern then reads.
                    string _Mdb = MDBFile;
                    if (!string.IsNullOrEmpty(TBContext.QDHandAreaPath))
                        _Mdb = TBContext.TemplateTmpPath + "TBFiledb.db3";
                    kbm.ImportBiaoShu(ImMdbFile, RecordFile, _Mdb);
                }
                catch (Exception ee)
                {
                    Log.Error("导入标书出错", ee);
                    throw new Exception("标书文件中存在问题!");
                }
                #endregion

                #region 额外检测
                if (string.IsNullOrEmpty(TBContext.QDHandAreaPath))
                {
                    string strErr = CheckBSExtern(MDBFile);
                    if (!string.IsNullOrEmpty(strErr))
                        return strErr;
                }
                #endregion
                return "";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            finally
            {
                TBContext.FireProcessEnd();
                try
                {
                    if (File.Exists(MDBFile))
                        File.Delete(MDBFile);
                }
                catch { }
            }
        }
    }
}
