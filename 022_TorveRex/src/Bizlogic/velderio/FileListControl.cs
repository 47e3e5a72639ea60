/*
 * Uploads an encrypted bid file from the file list, or falls back to telling the user to upload it
 * through the member system. UploadBS checks the path, the upload server address and the
 * certificate mode, then reads certificate data through the CA proxy. It checks that the file
 * belongs to that certificate, passes the file and its hash to FileUploader, and turns the
 * server's reply into a message. EUploadBS is the fallback path, used only when no upload address
 * is configured.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;
using TorveRex.UI.GenBiaoShu;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace TorveRex.Bizlogic.velderio
{
    internal class FileListControl : TorveRex.UI.GenBiaoShu.FileListControl
    {
        /// <summary>
        /// Fallback when no upload server address exists: always shows instructions, and opens the
        /// member system address in a browser only if one is configured.
        /// </summary>
        private void EUploadBS()
        {
            if (string.IsNullOrEmpty(base.TBContext.BasicDB.HuiYuanIP))
            {
                MsgBox.ShowInformation("此地区项目需在会员系统中上传，无法直接跳转至会员系统，请手动登录会员地址。\n请先点击【复制电子标书】按钮将投标文件复制到本地，再登录会员系统选择投标文件进行上传。");
            }
            else
            {
                MsgBox.ShowInformation("此地区项目需在会员系统中上传。\n请先点击【复制电子标书】按钮将投标文件复制到本地，再登录会员系统选择投标文件进行上传。");
                ComFunction.CallWebBrowserRun(base.TBContext.BasicDB.HuiYuanIP, false);
            }
        }

        /// <summary>
        /// Checks run in a fixed order and each failure returns with a message: empty path, missing
        /// file, missing upload address (which diverts to EUploadBS), then no certificate mode
        /// selected.
        /// </summary>
        public override void UploadBS(string strPath)
        {
            if (string.IsNullOrEmpty(strPath))
            {
                MsgBox.ShowInformation("加密文件路径不正确!");
                return;
            }
            if (!File.Exists(strPath))
            {
                MsgBox.ShowInformation("加密文件不存在!");
                return;
            }
            if (string.IsNullOrEmpty(base.TBContext.BasicDB.TBFileUploadIP))
            {
                EUploadBS();
                return;
            }
            if (base.TBContext.IsSelectedEntity == TorveRex.Bizlogic.@global.BasicDB.CAModeSelected.None)
            {
                MsgBox.ShowInformation("请先选择证书认证方式！");
                return;
            }
            try
            {
                string ztbFileUploadIP = base.TBContext.BasicDB.TBFileUploadIP;
                // Asks the CA proxy for the certificate serial and unit name, with a flag asking
                // that the certificate be registered.
                CaCerInfo certInfo = base.TBContext.ZtbCaExternalProxy.GetCertInfo("GetCertSN★GetCertUnitName", new Dictionary<string, string>
                {
                    {
                        "IsNeedRegistCert",
                        "true"
                    }
                });
                // An error from the proxy stops the upload before the serial number is read.
                if (!string.IsNullOrEmpty(certInfo.ErrorInfo))
                {
                    MsgBox.ShowError(certInfo.ErrorInfo);
                }
                else
                {
                    string certSN = certInfo.CertSN;
                    if (string.IsNullOrEmpty(certSN))
                    {
                        MsgBox.ShowError(string.Format("未检测到{0}，请检查！", base.TBContext.IsScanCode ? "手机证书" : "CA锁"));
                    }
                    else
                    {
                        // The file hash is computed before any upload starts and is sent with the
                        // file.
                        string encryptTextFileHash = ComFunction.TransformParam(TorveRex.Bizlogic.Common.FileOpi.HashFile(strPath));
                        TorveRex.Bizlogic.Common.FileUploader fileUploader = new TorveRex.Bizlogic.Common.FileUploader();
                        // Upload progress is routed to the base class handler, which drives the
                        // progress bar set up below.
                        fileUploader.DoProcess += base.uploader_DoProcess;
                        int largeFileSize = 500;
                        // The bar runs from 0 to 100. The finally block ends it on every path out
                        // of the try, including the early returns after a failed ownership check.
                        base.TBContext.FireInitProcessBar("上传投标文件", 0, 100, ProcessEventArgs.SowType.luckydraw, true, "", null);
                        TorveRex.Bizlogic.Common.FileUploader.UpFileInnerInfo xmlFileInfo = TorveRex.Bizlogic.Common.FileUploader.GetXmlFileInfo(strPath);
                        // Ownership is checked one of two ways. If the file metadata carries an
                        // IsEncrypt value, project and certificate details are copied into it and
                        // unit names are compared. Otherwise the DogNum stored in the file must
                        // equal the certificate serial.
                        if (!string.IsNullOrEmpty(xmlFileInfo.IsEncrypt))
                        {
                            xmlFileInfo.UseZBFileGuid = base.TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid;
                            xmlFileInfo.DogNum = certInfo.CertUnitName;
                            xmlFileInfo.UnitName = base.TBContext.CAContext.CertUnitName;
                            xmlFileInfo.BiaoDuanNo = base.TBContext.ProjectFileInfo.CurrentProject.GCBH;
                            xmlFileInfo.BiaoDuanName = base.TBContext.ProjectFileInfo.CurrentProject.GCMC;
                            // The comparison ignores surrounding spaces, so "Unit A " matches
                            // "Unit A". A mismatch is logged with both names before the error is
                            // shown.
                            if (base.TBContext.TBDW.Trim() != base.TBContext.CAContext.CertUnitName.Trim())
                            {
                                Golobal.Log.Info("投标文件单位名称：" + base.TBContext.TBDW + "；当前证书单位名称：" + base.TBContext.CAContext.CertUnitName);
                                MsgBox.ShowError(string.Format("此投标文件非本{0}生成，不能上传本次投标！\r\n投标文件单位名称为【" + base.TBContext.TBDW + "】\r\n当前证书单位名称为【" + base.TBContext.CAContext.CertUnitName + "】", base.TBContext.IsScanCode ? "手机证书" : "CA锁"));
                                return;
                            }
                        }
                        else if (xmlFileInfo.DogNum != certSN)
                        {
                            MsgBox.ShowError(string.Format("此投标文件非本{0}生成，不能上传本次投标！", base.TBContext.IsScanCode ? "手机证书" : "CA锁"));
                            return;
                        }
                        // The uploader returns a text reply. Any reply containing "Success" counts
                        // as a success.
                        string text3 = fileUploader.UploadFile(base.TBContext, xmlFileInfo, ztbFileUploadIP, encryptTextFileHash, largeFileSize);
                        if (text3.Contains("Success"))
                        {
                            MsgBox.ShowInformation("上传成功!");
                        }
                        else
                        {
                            // Known server messages are replaced with friendlier text that also
                            // shows the current section name and number.
                            if (text3.Contains("未找到对应的标段信息"))
                            {
                                text3 = "\r\n未找到对应的标段信息！\r\n\r\n当前标段名称：" + xmlFileInfo.BiaoDuanName + "\r\n    标段编号：" + xmlFileInfo.BiaoDuanNo;
                            }
                            else if (text3.Contains("未找到对应的报名信息！"))
                            {
                                text3 = "\r\n当前标段未找到招标文件下载记录，请下载后上传！\r\n\r\n当前标段名称：" + xmlFileInfo.BiaoDuanName + "\r\n    标段编号：" + xmlFileInfo.BiaoDuanNo;
                            }
                            else if (text3.Contains("Description"))
                            {
                                // Other replies keep only the text between the Description tags,
                                // so "<Description>Closed</Description>" is shown as "Closed".
                                int num = text3.IndexOf("<Description>");
                                int num2 = text3.IndexOf("</Description>");
                                text3 = text3.Substring(num + "<Description>".Length, num2 - num - "<Description>".Length);
                            }
                            MsgBox.ShowError("上传异常，服务器返回信息:" + text3);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged with its stack and shown to the user. The progress bar
                // is still closed in the finally block.
                Golobal.Log.Error("上传投标文件失败", ex);
                MsgBox.ShowError("投标文件失败:" + ex.Message);
            }
            finally
            {
                base.TBContext.FireProcessEnd();
            }
        }
    }
}
