/*
 * Runs one request to the configured post URL on a background task and turns the reply into a
 * dictionary. Building an instance with arguments stores them and immediately starts a task
 * running Do. The base Do only checks network status and records a message in ExceptionInfo when
 * offline. Do is virtual, so a derived class can replace it and call GetUserArea, which builds the
 * URL and hands it to DoHttpPost. Callers get the task from GetTask and read ExceptionInfo once it
 * has finished.
 */
using TorveRex.Bizlogic.Common;
 using TorveRex.Bizlogic.EntityPro;
 using static TorveRex.Bizlogic.Golobal;
 using TorveRex.Bizlogic.Helper;
 using Newtonsoft.Json;
 using Newtonsoft.Json.Linq;
 using System;
 using System.Collections.Generic;
 using System.Diagnostics;
 using TorveRex.Bizlogic.Entities;
 using System.Net;
 using System.Text;
 using System.Threading.Tasks;
 using Alvorio.QB.QingBiaoCommon;


namespace TorveRex.Bizlogic.Service
{
	public class Service_BaseNew
	{
		protected WebClient _client;

		protected string _restUrl;

		protected string _exceptionInfo;
		public string ExceptionInfo { get { return _exceptionInfo; } }


		protected Task<bool> _task;

		protected Dictionary<string, object> _arguments;

        private Service_BaseNew()
		{
			// Shares the client and URL setup with the public constructor, but never creates or
			// starts the task.
			this._restUrl = TorveRex.Bizlogic.EntityPro.AdvanceTBGlobalInfo.gSet.tempInfoDetail.PostUrl.Trim();
			this._client = new WebClient();
			this._client.Headers["Content-Type"] = "application/x-www-form-urlencoded";
			this._client.Encoding = Encoding.UTF8;
		}

		public Task<bool> GetTask()
		{
			return this._task;
		}

		public Service_BaseNew(Dictionary<string, object> arguments)
		{
			this._restUrl = TorveRex.Bizlogic.EntityPro.AdvanceTBGlobalInfo.gSet.tempInfoDetail.PostUrl.Trim();
			this._client = new WebClient();
			this._client.Headers["Content-Type"] = "application/x-www-form-urlencoded";
			this._client.Encoding = Encoding.UTF8;
			this._arguments = arguments;
			// The task starts before any derived constructor body runs, so an overriding Do can
			// rely only on _arguments and the fields set here.
			this._task = new Task<bool>(new Func<bool>(this.Do));
			this._task.Start();
		}

		protected virtual bool Do()
		{
			bool result = SystemHelper.NetWorkStatus();
            if (!result)
            {
				_exceptionInfo = "检测到网络已断开，无法完成该操作！";
				return false;
			}
            return result;
        }

		protected Dictionary<string, object> GetUserArea(string interfaceName, string methodName, Dictionary<string, string> paras)
		{
			// No separator is added between the base URL and interfaceName, so PostUrl must end
			// with one: "X/" + "User" + "/" + "Get" gives "X/User/Get".
			string url = this._restUrl + interfaceName + "/" + methodName;
			return this.DoHttpPost(url, methodName, paras);
		}

		protected Dictionary<string, object> DoHttpPost(string url, string methodName, Dictionary<string, string> paras)
		{
			Dictionary<string, object> result;
			try
			{
				string text = JsonConvert.SerializeObject(paras);
				// Parameters are sent as JSON encrypted with TripleDES, carried in a single form
				// field named "data".
				text = TripleDES.DES3Encrypt(Encoding.UTF8.GetBytes(text), TripleDES.GetSK192());
				text = string.Format("data={0}", text);

				string json = this._client.UploadString(url, "POST", text);
				// The client is disposed and cleared after one upload, so each instance sends at
				// most one request through it.
				this._client.Dispose();
				this._client = null;
				dynamic dynamic = JsonConvert.DeserializeObject<dynamic>(json);
				// The reply's "d" member holds the status with isSuccess and message; the payload
				// sits separately under "data".
				Dictionary<string, object> dictionary = JsonConvert.DeserializeObject<Dictionary<string, object>>(dynamic["d"].ToString());
				if (dictionary["isSuccess"].ToString() == "0")
				{
					Log.Error(methodName + "返回失败，原因：" + Convert.ToString(dictionary["message"]));
					// On failure the status dictionary itself is returned, so callers get
					// isSuccess and message instead of payload keys.
					result = dictionary;
					return result;
				}
				return JsonConvert.DeserializeObject<Dictionary<string, object>>(dynamic["data"].ToString());
			}
			catch (Exception ex)
			{
				Log.Error("返回失败，原因：" + url + "请求异常，原因：" + ex.Message + Environment.NewLine + ex.StackTrace);
				// Any exception, including a missing "d", "data" or isSuccess, gives an empty
				// dictionary.
				result = new Dictionary<string, object>();
			}
			return result;
		}


	}
}
