/*
 * Opens the guarantee service's user center for the bidder through a single sign-on link.
 * RunModule checks that the template supports guarantees, that a certificate mode has been chosen
 * and that a certificate serial number is present. It then looks up the unit's credit code with
 * GetDanWeiInfo and passes it to enterUserCenter. That method encrypts a JSON body with a salt
 * from the token's MD5 digest, wraps the token and encrypted body in a second JSON string,
 * DES-encrypts that string with Encrypt, and appends the hex result to the SSO URL opened in the
 * browser.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using AlvorioWinLib.Common;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web;
using TorveRex.Bizlogic.Common;
using TorveRex.UI.IxriRen.WordShow;
using System.Security.Cryptography;
using System.IO;
using TorveRex.UI.IxriRen.GetElecGuarantee;

namespace TorveRex.UI.IxriRen
{
    [TBUIAttribute("M_BhManage", true)]
    public class ElectriLetter : IRunner
    {
        private TBContext m_TBContext;
        public TBContext TBContext
        {
            get { return m_TBContext; }
            set { m_TBContext = value; }
        }
        public void RunModule(params object[] parameters)
        {
            if (!TBContext.BasicDB.IsNeedPaymentOrder)
            {
                MsgBox.ShowWarning("此范本暂未开发电子保函功能！");
                return;
            }
            // Stops while the certificate mode is still at its initial choice, before any
            // certificate is read.
            if (TBContext.Instance.IsSelectedEntity == BasicDB.CAModeSelected.选择初始化)
            {
                MsgBox.ShowInformation("请先选择证书认证方式！");
                return;
            }
            string dogNum = TBContext.CAContext.GetCertSN();
            if (String.IsNullOrEmpty(dogNum))
            { MsgBox.ShowWarning("未检测到证书，无法继续！"); return; }
            Dictionary<string, string> danWei = GetDanWeiInfo(dogNum);
            if (danWei == null)
            { MsgBox.ShowWarning("未获取到单位社会统一信用代码！"); return; }

            // Only the credit code is passed on; the unit name from the lookup is not used.
            enterUserCenter(danWei["单位社会统一信用代码"]);
        }

        /// <summary>
        /// Errors here are shown to the user but not logged, unlike the guarantee request.
        /// </summary>
        private void enterUserCenter(string unitorgnum)
        {
            try
            {
                string usezbtempcode = TBContext.ProjectFileInfo.CurrentProject.UseZBTempCode;
                string url = AppSetting.ConfigGetValue("NT_BHUrl");
                var NT_Method = "/jstbtoolapi/sso?info=";
                string strurl = url + NT_Method;
                string appKey = AppSetting.ConfigGetValue("BHAppKey");
                string appSecret = AppSetting.ConfigGetValue("BHAppSecret");
                string token = ComFunction.CreateToken(appKey, Encoding.UTF8.GetBytes(appSecret));
                string param = "";
                string productCode = AppSetting.ConfigGetValue("ProductCode");
                string slat = ComFunction.GetMD5(token);
                slat = slat.Substring(slat.Length - 6, 6);
                // The same project-name rule as the guarantee request chooses the product code, so
                // the two modules send matching codes.
                if (BasicDB.Instance.ProjectName == "国任易保通")
                {
                    param = "{\"unitorgnum\":\"" + unitorgnum + "\",\"usezbtempcode\":\"" + usezbtempcode + "\",\"productcode\":\"TBaoHanGuoRenTBGJ\"}";
                }
                else if (BasicDB.Instance.ProjectName == "紫金投保通")
                {
                    param = "{\"unitorgnum\":\"" + unitorgnum + "\",\"usezbtempcode\":\"" + usezbtempcode + "\",\"productcode\":\"TBaoHanZJTBGJ\"}";
                }
                else
                {
                    param = "{\"unitorgnum\":\"" + unitorgnum + "\",\"usezbtempcode\":\"" + usezbtempcode + "\",\"productcode\":\"" + productCode + "\"}";
                }
                string encryptParam = InterFaceFunction.EncryInfo(param, slat.ToLower());
                // The token and encrypted body go into the URL inside this outer JSON rather than
                // as form fields, so they are not URL-encoded here.
                string stringParam = "{\"token\":\"" + token + "\",\"params\":\"" + encryptParam + "\"}";
                // The hex output of Encrypt contains only 0-9 and A-F, so it can be appended to
                // the query string without encoding.
                string pToEncrypt = Encrypt(stringParam, "SSOKEY00");
                ComFunction.CallWebBrowserRun(strurl + pToEncrypt, false);
            }
            catch (Exception ex)
            {
                MsgBox.ShowError(ex.Message);
            }
        }

        /// <summary>
        /// DES-encrypts a string and returns it as uppercase hex. The text, key and IV are all
        /// encoded with GB2312, and the key bytes serve as both key and IV, so the key must encode
        /// to exactly eight bytes, such as eight ASCII characters.
        /// </summary>
        public static string Encrypt(string pToEncrypt, string sKey)
        {
            StringBuilder ret = new StringBuilder();
            DESCryptoServiceProvider des = new DESCryptoServiceProvider();
            byte[] inputByteArray = Encoding.GetEncoding("gb2312").GetBytes(pToEncrypt);
            des.Key = Encoding.GetEncoding("gb2312").GetBytes(sKey);
            des.IV = Encoding.GetEncoding("gb2312").GetBytes(sKey);
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write);
            cs.Write(inputByteArray, 0, inputByteArray.Length);
            // Writes the final padded block; without it the stream would lack the last block. With
            // the default PKCS7 padding a 20-byte input becomes 24 bytes, giving 48 hex
            // characters.
            cs.FlushFinalBlock();
            foreach (byte b in ms.ToArray())
            {
                // Each byte becomes two uppercase hex digits, for example 0x0A becomes "0A".
                ret.AppendFormat("{0:X2}", b);
            }
            des.Dispose();
            ms.Dispose();
            cs.Dispose();

            return ret.ToString();
        }

        /// <summary>
        /// Same lookup as in the guarantee request, except that an empty or null response returns
        /// null before deserializing.
        /// </summary>
        public Dictionary<string, string> GetDanWeiInfo(string dogNum)
        {
            string appKey = AppSetting.ConfigGetValue("YWAppKey");
            string appSecret = AppSetting.ConfigGetValue("YWAppSecret");
            string token = ComFunction.CreateToken(appKey, Encoding.UTF8.GetBytes(appSecret));
            string param = "{\"dognum\":\"" + dogNum + "\"}";
            string urlyw = AppSetting.ConfigGetValue("NT_YWUrl");

            var NT_Method = "/getdanweiinfo";
            string url = urlyw + NT_Method;

            string slat = ComFunction.GetMD5(token);
            slat = slat.Substring(slat.Length - 6, 6);
            string encryptParam = InterFaceFunction.EncryInfo(param, slat.ToLower());
            Dictionary<string, string> paramsDic = new Dictionary<string, string>();
            paramsDic["token"] = HttpUtility.UrlEncode(token);
            paramsDic["params"] = HttpUtility.UrlEncode(encryptParam);
            string str = ElectricGuarantee.InvokePost(url, paramsDic);
            if (string.IsNullOrEmpty(str))
            {
                return null;
            }
            GetElecGuarantee.DanWeiInfo GTFS = JSONHelper.DeserializeObject<GetElecGuarantee.DanWeiInfo>(str);
            Dictionary<string, string> NewResult = new Dictionary<string, string>();
            NewResult.Add("单位名称", GTFS.custom?.danweiname);
            NewResult.Add("单位社会统一信用代码", GTFS.custom?.unitorgnum);
            // Only status code "1" counts as success; any other code returns null, and RunModule
            // then reports the missing credit code.
            if (GTFS.status.code == "1")
            {

                return NewResult;
            }
            else
            {
                return null;
            }
        }
    }
}
