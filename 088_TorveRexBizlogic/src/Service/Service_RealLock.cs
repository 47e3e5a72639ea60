/*
 * Fetches real-name information tied to a lock number from a REST endpoint. GetRealLockInfo signs
 * the AppKey with AppSecret through invokeHel and posts the fields plus Sign via GetData. It then
 * checks the status in the reply's "content" before parsing "data". GetData can SM2-encrypt the
 * JSON body with the stored public key, but this caller turns that off. Failures come back as a
 * null result with ErrorMsg set, not as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.Common;

namespace TorveRex.Bizlogic.Service
{
  public  class Service_RealLock
    {
        public string RestUrl;
        string pubk;

        BridgeInvokeHel invokeHel;

        /// <summary>
        /// Returns null in two cases. If the status code is not "1", ErrorMsg takes the service's
        /// text. If any exception occurs, ErrorMsg gets a fixed message asking for a lock firmware
        /// upgrade.
        /// </summary>
        public RealNameInfo GetRealLockInfo( string AppKey,  string AppSecret,  string dognum, string companyname, string type, ref string ErrorMsg)
        {
            try
            {
                string url = RestUrl + "restD";
                
                Dictionary<string, string> list1 = new Dictionary<string, string>();
                list1.Add("AppKey",AppKey);
                // The signature covers only AppKey; dognum, companyname and type are sent
                // unsigned.
                string sign = invokeHel.GetSign(list1, AppSecret);


                Dictionary<string, string> list = new Dictionary<string, string>()
                {
                    {"AppKey",AppKey },
                    {"dognum",dognum },
                    { "companyname",companyname},
                    { "type",type},
                };
                list.Add("Sign", sign);
                // Passing false skips SM2 encryption, so the body goes out as plain JSON.
                var data1 = GetData(url, list, false);


                // If GetData failed, it returned an empty dictionary, so this indexer throws and
                // the catch below supplies the firmware message.
                var dic = JSONHelper.DeserializeObject<StatusResult>(data1["content"].ToString());

                if (dic.code == "1")
                {
                    return JSONHelper.DeserializeObject<RealNameInfo>(data1["data"].ToString());

                }
                else
                {
                    ErrorMsg = dic.text;
                    return null;
                }
           

            }catch(Exception)
            {
                ErrorMsg = "请升级加密锁固件";
                return null;
            }

          

        }

        /// <summary>
        /// Any failure is logged and becomes an empty dictionary, so callers must handle missing
        /// keys.
        /// </summary>
        protected Dictionary<string, object> GetData(string restUrl, Dictionary<string, string> paras, bool NeedSM2 = true)
        {
            System.Net.WebClient wc = new WebClient();
            wc.Headers["Content-Type"] = "application/json";//采取POST方式必须加的header，如果改为GET方式的话就去掉这句话即可  
            wc.Encoding = Encoding.UTF8;//设置utf-8编码  
            try
            {
                string paramJson = JsonConvert.SerializeObject(paras);

                //加密
                if (NeedSM2)
                {
                    paramJson = AlvorioWinLib.Common.GMCryptoUti.SM2Utils.EncryptNew(paramJson, pubk);
                }
 
                string jsonResult = wc.UploadString(restUrl, "POST", paramJson);

                wc.Dispose();
                wc = null;

                //返回的json对象
                return JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonResult);
            }
            catch (Exception e)
            {
                wc.Dispose();
                wc = null;
                Golobal.Log.Error("restful请求接口" + restUrl + "发生异常：" + e.Message + Environment.NewLine + e.StackTrace);
                return new Dictionary<string, object>();
            }
        }
        public Service_RealLock()
        {
            this.RestUrl = @global.BasicDB.Instance.RealNameRest;
            pubk = "C4C404C01414EE9FDE67F9DD4524838559E7FD234593591021ED4A50AE9A3AC105E4D6C8B3A32C49EDFD962F5D3562555585B179E70C5A848A33D6EF58488849";
            invokeHel = new BridgeInvokeHel();
        }

       

        /// <summary>
        /// Maps the reply's "content" object; GetRealLockInfo treats code "1" as success.
        /// </summary>
        class StatusResult
        {
            public string text;
            public string code;
        }

    }
}
