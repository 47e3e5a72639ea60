/*
 * Asks the server for the allowed yeji count of a biaoduan number and returns it through a ref
 * parameter. GetYeJiNum posts the number as a form field, logs the raw reply and deserializes it
 * into YeJiResponse. Of that response it reads only custom.yejinum and status.text. The bool
 * result says whether a count was obtained, and on false, message carries the reason.
 */
using TorveRex.Bizlogic;
using TorveRex.Bizlogic.@global;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace TorveRex.UI.DQNanTong
{
    public class Service_NTYeJi
    {
        /// <summary>
        /// The base address is the configured web service address with its WSDL suffix cut off, so
        /// that REST paths can be appended. An address without that suffix is used unchanged. The
        /// value is computed once, when the class is first used.
        /// </summary>
        protected static string NTServiceUrl = BasicDB.Instance.WebServiceIP.Replace("/services/WebService?wsdl","");
        public static bool GetYeJiNum(string biaoduanNo,ref int yejiNum ,ref string message )
        {
            try
            {


                string url = NTServiceUrl+ "/rest/NTToolInfoService/getAllowYejiNum";
                string responseBody;
                // Waiting on .Result makes the call block the caller's thread.
                // EnsureSuccessStatusCode turns a non-success status into an exception, which the
                // catch below handles.
                using (HttpClient client = new HttpClient())
                {


                    var content = new FormUrlEncodedContent(new Dictionary<string, string>
        {
            { "biaoduanno", biaoduanNo }
        });

                    // 发送请求并获取响应
                    HttpResponseMessage response = client.PostAsync(url, content).Result;


                    // 检查响应是否成功
                    response.EnsureSuccessStatusCode();

                    // 读取响应内容
                    responseBody = response.Content.ReadAsStringAsync().Result;
                    Golobal.Log.Info("南通获取业绩数量接口responseBody:" + responseBody);

                }
                var yeJiResponse= JsonConvert.DeserializeObject<Service_NTYeJi.YeJiResponse>(responseBody);

                // A missing or empty count counts as success with 0.
                if (string.IsNullOrEmpty(yeJiResponse.custom.yejinum))
                {
                    yejiNum = 0;
                    return true;
                }
                else
                {
                    // TryParse leaves yejiNum at 0 when it fails. For example, "abc" returns false
                    // with 0 and the server's status text as the message.
                    if (int.TryParse(yeJiResponse.custom.yejinum, out yejiNum))
                    {
                        return true;
                    }
                    else
                    {
                        message = yeJiResponse.status.text;
                        return false;

                    }
                }


            }
            catch (Exception ex)
            {
                // Network, HTTP status and JSON errors all end here: they are logged, message is
                // set to the exception text and false is returned.
                Golobal.Log.Error("南通获取业绩数量接口error", ex);
                message = ex.Message;
                return false;
                
            }
        }
        public class YeJiResponse
        {
            public object[] controls { get; set; }
            public Custom custom { get; set; }
            public Status status { get; set; }
        }

        public class Custom
        {
            public string yejinum { get; set; }
        }

        public class Status
        {
            public int code { get; set; }
            public string state { get; set; }
            public string text { get; set; }
            public bool top { get; set; }
            public string url { get; set; }
        }
    }
}
