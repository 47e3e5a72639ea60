/*
 * Builds the final encrypted bid file for this region and checks it. The version string and its
 * hash, plus the cleaned project code and name, go to the shared CABaseCreate, and any result
 * other than "1" is logged and thrown. On success it waits until no process holds the encrypted
 * file, then runs CheckGenTBXML on it and throws on any reported problem. If the encrypted file is
 * missing, it writes a generator config first and then fails.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using TorveRex.Bizlogic.file;
using TorveRex.Bizlogic.@global;
using TorveRex.Bizlogic.Common;

    namespace TorveRex.Bizlogic.南平阳光招采
    {
        public class EpCreate : TorveRex.Bizlogic.Common.EpCreate
        {
            public EpCreate(TBContext TBContext) : base(TBContext)
            {
                
            }

            public override void CreateTBFile(string UnJMFile, string UnJMFile2, string JMFile, string techJMFile, string strZBRCerPath, string FileGLGuid, string techFileGLGuid, bool isShuangXinFeng)
            {

                string BanBenHao = BasicDB.Instance.BanBenHao;
                
                string BanBenHaoMD5 = ComFunction.ComputeHashString(Encoding.UTF8.GetBytes(BanBenHao));
                string strBDNo = ComFunction.ReplaceZhunYiFileName(TBContext.ProjectFileInfo.CurrentProject.GCBH);
                // Both values pass through ReplaceZhunYiFileName, and the name also has "m³"
                // spelled out as 立方米.
                string strBDName = ComFunction.ReplaceZhunYiFileName(TBContext.ProjectFileInfo.CurrentProject.GCMC).Replace("m³", "立方米");
                string strRes = CABaseCreate(UnJMFile, UnJMFile2, JMFile, techJMFile, strZBRCerPath, FileGLGuid, techFileGLGuid, strBDNo, strBDName, BanBenHao, BanBenHaoMD5, isShuangXinFeng);
                if (strRes != "1")
                {
                    Golobal.Log.Error("生成最终加密投标文件XML失败！ 返回值：" + strRes);
                    throw new NorvoBexException("生成最终加密投标文件XML失败！");
                }
                else
                {
                    
                    if (!File.Exists(JMFile))
                    {
                        // The config lists the plain and encrypted XML names, the certificate
                        // file, the crypt type, both guids, the project code and name, and the
                        // data file version with "V" removed. It is written to
                        // TemplatePath\gen.xml, replacing any older copy, before the failure is
                        // raised.
                        string strDBConfig = "<genconfig>\r\n<cfg Name='strOrgFilePath'>TB.xml</cfg>\r\n<cfg Name='strTBFilePath'>TB(加密).xml</cfg>\r\n<cfg Name='strCertPath'>ZBRcer.cer</cfg>\r\n<cfg Name='intCryptType'>" + BasicDB.Instance.JiaMi + "</cfg>\r\n<cfg Name='nDigest'>0</cfg>\r\n"
                            + "<cfg Name='TBFileGuid'>" + TBContext.ProjectFileInfo.CurrentProject.UseZBFileGuid + "</cfg>\r\n"
                            + "<cfg Name='FileGLGuid'>" + FileGLGuid + "</cfg>\r\n"
                            + "<cfg Name='strBiaoDuanNo'>" + strBDNo + "</cfg>\r\n<cfg Name='strBiaoDuanName'>" + strBDName + "</cfg>\r\n<cfg Name='strVersion'>" + TBContext.BasicDB.DataFileVersion.Replace("V", "") + "</cfg>\r\n</genconfig>";
                        string strDBConfigFile = TBContext.TemplatePath + @"\gen.xml";
                        FileOpi.Delete(strDBConfigFile);
                        File.WriteAllText(strDBConfigFile, strDBConfig, Encoding.UTF8);
                        Golobal.Log.Error("生成最终加密投标文件XML失败！ 返回值：null");
                        throw new NorvoBexException("生成最终加密投标文件XML失败：未找到生成后的加密文件");
                    }
                    else
                    {
                        while (true)
                        {
                            // Polls every two seconds with no time limit, so the check below reads
                            // the file only once no other process holds it open.
                            if (ComFunction.IsFileOpen(JMFile)) Thread.Sleep(2 * 1000);
                            else break;
                        }

                        string strModelStr;
                        strModelStr = ComFunction.CheckGenTBXML(TBContext, JMFile, TBContext.BasicDB.XSDCheckArea, TBContext.ProjectFileInfo.CurrentProject.XMType, TBContext.ProjectFileInfo.CurrentProject.BiaoDuanType, "");
                        if (!string.IsNullOrEmpty(strModelStr))
                        {
                            // Long reports are cut to their first 300 characters plus "..." so the
                            // exception text stays readable.
                            if (strModelStr.Length > 300) strModelStr = strModelStr.Substring(0, 300) + "...";
                            throw new Exception("生成的投标文件存在问题:\r\n" + strModelStr);
                        }
                    }
                }
            }
        }
    }
