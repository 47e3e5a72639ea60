/*
 * Runs a scan-based CA initialisation and records the mobile certificates it yields. CheckMPCAInit
 * builds request parameters through CAParamInstance and sends a TBFile signing request through the
 * shared cbase instance. It then has the server verify the signed data, stores the encryption and
 * signing certificates in the Ini "CA" section and in Gloab, and derives the signing certificate's
 * serial number. Last, write_txt writes the encryption certificate to a text file. The static
 * IsScanCode and IsCAInit flags carry the outcome to other code and are set back to their earlier
 * values when the request or the server check fails.
 */
using NorvoBex;
using NorvoBex.TBFile;
using MessageObject;
using MessageObject.Helpers;
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace IPCCheckServer.Certificates
{
   public class CheckCertificates
    {
        /// <summary>
        /// Shared CA instance, replaced on each CheckMPCAInit call and used for both the signing
        /// request and the server verification.
        /// </summary>
        public static CABase cbase = null;
        /// <summary>
        /// 是否扫码
        /// </summary>
        public static bool IsScanCode = false;
        /// <summary>
        /// CA是否初始化成功
        /// </summary>
        public static int IsCAInit = 0;

        public static string MPEncert = "";
        public static string MPSigncert = "";

        /// <summary>
        /// 最后一步检测证书是否匹配
        /// </summary>
        /// <returns></returns>
        public static int CheckMPCAInit()
        {
            try
            {
                Ini mpini = new Ini();
                // Clears the stored certificates first, so a call that throws before the end
                // leaves the CA entries empty rather than holding earlier values.
                mpini.SetValue("CA", "EncCert", "");
                mpini.SetValue("CA", "SignCert", "");
                // Keeps the earlier scan flag so each failure path can restore it.
                bool isscancode = IsScanCode;
                cbase = AlvoRioCA.GetCAInstance(195);
                Dictionary<String, String> paramList = CAParamInstance();
                // 密钥索引（数字）
                paramList["keyIndex"] = "1";
                // The key index is added to the common parameter set before the context is built
                // from it.
                TBFileCAContext context = TBFileCAContext.getInstance(paramList);
                context.body.qrinfo.des = "PCI Client DYSX Scan";
                List<SignBean> list = context.body.qrinfo.signatureobjects;
                SignBean sb1 = new SignBean();
                sb1.oid = "";
                sb1.org = "PCI Client DYSX Scan";
                list.Add(sb1);
                // 获取电子签章接口
                RtnMsg getMsg = cbase.ProcessTBFileRequest(context);
                // On success the scan and CA flags are set before the server check; a server
                // rejection puts them back and returns 0.
                if (getMsg.IsGood)
                {
                    IsScanCode = true;//CA初始化成功

                    IsCAInit = 1;
                    Gloab.MobileCertSign = context.body.qrinfo.certobject.signcert;
                    // The server verifies the first signature object's signed value with the same
                    // description text the request carried; only the exact string "true" counts as
                    // accepted.
                    string data = context.body.qrinfo.signatureobjects[0].signed.ToString();
                    String UploadResult = cbase.DataVerifyOnServer("PCI Client DYSX Scan", Gloab.MobileCertSign, data);
                    if (!"true".Equals(UploadResult))
                    {
                        mpini.SetValue("CA", "EncCert", "");
                        mpini.SetValue("CA", "SignCert", "");
                        IsScanCode = isscancode;
                        IsCAInit = 0;
                        return 0;
                    }
                }
                else
                {
                    IsScanCode = isscancode;
                    IsCAInit = 0;
                }

                mpini.SetValue("CA", "EncCert", context.body.qrinfo.certobject.decryptcert);
                mpini.SetValue("CA", "SignCert", context.body.qrinfo.certobject.signcert);
                Gloab.MobileCertEnc = context.body.qrinfo.certobject.decryptcert;
                Gloab.MobileCertSign = context.body.qrinfo.certobject.signcert;

                // The signing certificate text is turned into bytes with the system default code
                // page and parsed. Text that cannot be parsed throws, and the method then returns
                // 0. The serial number is stored both in Gloab and in the Ini.
                byte[] bSigncert = System.Text.Encoding.Default.GetBytes(Gloab.MobileCertSign);
                X509Certificate2 cert = new X509Certificate2(bSigncert);
                Gloab.BztDogNum = cert.SerialNumber;
                mpini.SetValue("CA", "ProvinceCertSN", cert.SerialNumber);

                write_txt(Gloab.MobileCertEnc, "MPEncert.txt");//将加密证书写入本地文件
                // Returns IsCAInit, which is 1 only when the request succeeded and the server
                // accepted the signature.
                return IsCAInit;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// CA的公共参数工厂
        /// </summary>
        /// <returns></returns>
        public static Dictionary<string, string> CAParamInstance()
        {
            // 调用服务端接口获得电子签章的二维码数据
            Dictionary<String, String> paramList = new Dictionary<String, String>();

            // A configured server URL of "1", or the bare host address, maps to that host's /mp/
            // path. Any other value is used as it stands unless the BGZX special control replaces
            // it below.
            string mpUrl = (DetectionContext.Instance.MP_ServerURL == "http://172.16.101.110/" ||
                 DetectionContext.Instance.MP_ServerURL == "1") ? "http://172.16.101.110/mp/" : DetectionContext.Instance.MP_ServerURL;


            //特殊场景配置时使用内网认证服务器
            if (DetectionContext.Instance.SpecialControls == "BGZX")
            {
                mpUrl = "http://10.129.32.12/";// 认证服务器
            }

            paramList["serverURL"] = mpUrl;// 认证服务器
            paramList["soPath"] = "epsapi34";//初始化加密锁时需要加载的lib或者dll的名称，内置和外置都可以
            paramList["serverCosPath"] = "client";
            paramList["cosPath"] = "client";
            return paramList;
        }

        /// <summary>
        /// 将文件写入本地文件
        /// </summary>
        /// <param name="content"></param>
        /// <param name="txtName"></param>
        public static void write_txt(string content, string txtName)
        {
            // The file is placed directly in the application startup folder and replaced on every
            // call; the content gets one trailing line break.
            string tfe_path = System.Windows.Forms.Application.StartupPath + "\\" + txtName;
            // This makes sure the CheckProgram folder exists. The txt file
            // is not written there, so this step does not affect the write below.
            if (!System.IO.Directory.Exists(System.Windows.Forms.Application.StartupPath + @"\CheckProgram"))
            {
                System.IO.Directory.CreateDirectory(System.Windows.Forms.Application.StartupPath + @"\CheckProgram");
            }

            System.IO.StreamWriter sw;
            if (System.IO.File.Exists(tfe_path))
            {
                System.IO.File.Delete(tfe_path);
                sw = System.IO.File.CreateText(tfe_path);
            }
            else
            {
                sw = System.IO.File.CreateText(tfe_path);
            }
            sw.WriteLine(content);
            sw.Close();
        }

    }
}
