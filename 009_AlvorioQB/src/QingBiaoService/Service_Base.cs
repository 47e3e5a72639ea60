using Alvorio.QB.QingBiaoHelper;
using Alvorio.ZTBIntelligentEvaluation.Common;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// Base of the bill-check tool's web calls: each service starts its Do on a task when built
    /// (GetTask().Result waits for it). GetUserArea posts the arguments as JSON in the form field
    /// "data" to the service address + interface + "/" + method; the reply carries its status in
    /// "d" (isSuccess, message) and the result in "data". GetUserArea answers the data, on a
    /// refused call the status, on an error an empty dictionary. The service address is the
    /// WebConfigFile.xml entry "ServiceUrl". (TorveRex's Service_BaseNew, 088, has the same form
    /// but Triple-DES encrypts the JSON with TripleDES.GetSK192(), a key that is not a valid
    /// Triple-DES key size, so that form cannot be sent; the JSON goes as it is.)
    /// </summary>
    public abstract class Service_Base
    {
        protected WebClient _client;

        protected string _restUrl;

        protected string _exceptionInfo;

        protected Dictionary<string, object> _arguments;

        protected Task<bool> _task;

        public string ExceptionInfo
        {
            get { return _exceptionInfo; }
        }

        public Service_Base(Dictionary<string, object> arguments)
        {
            this._restUrl = WebSetInfoHelper.GetUrl("ServiceUrl").Trim();
            this._client = new WebClient();
            this._client.Headers["Content-Type"] = "application/x-www-form-urlencoded";
            this._client.Encoding = Encoding.UTF8;
            this._arguments = arguments;
            this._task = new Task<bool>(new Func<bool>(this.Do));
            this._task.Start();
        }

        public Task<bool> GetTask()
        {
            return this._task;
        }

        protected virtual bool Do()
        {
            return true;
        }

        protected Dictionary<string, object> GetUserArea(string interfaceName, string methodName, Dictionary<string, string> paras)
        {
            string url = this._restUrl + interfaceName + "/" + methodName;
            try
            {
                string text = JsonConvert.SerializeObject(paras);
                text = "data=" + Uri.EscapeDataString(text);
                string json = this._client.UploadString(url, "POST", text);
                this._client.Dispose();
                this._client = null;
                Dictionary<string, object> reply = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                Dictionary<string, object> d = JsonConvert.DeserializeObject<Dictionary<string, object>>(reply["d"].ToString());
                if (d["isSuccess"].ToString() == "0")
                {
                    this._exceptionInfo = Convert.ToString(d["message"]);
                    Log.Write2LogFiles(methodName + "返回失败，原因：" + this._exceptionInfo);
                    return d;
                }
                return JsonConvert.DeserializeObject<Dictionary<string, object>>(reply["data"].ToString());
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles(url + "请求异常，原因：" + ex.Message + Environment.NewLine + ex.StackTrace);
                return new Dictionary<string, object>();
            }
        }
    }
}
