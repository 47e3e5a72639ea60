// Written for TorveRex.Bizlogic: Service_Platform, the REST client of the tool platform
// (region/prefecture information, home-page tiles, access and hardware logs). Written from its
// callers (001 frmScreen, ModuleHelper, AccessLogHelper). The service address is not in the
// sources: it is the BasicDB setting BQServiceUrl (DQBasicInfo column of that name); each method is
// posted to <BQServiceUrl><method> in the form of the other platform services (form field "data"
// with the arguments as JSON, answer {"d":{"isSuccess",..},"data":..}). Service_BaseNew encrypts
// that JSON with TripleDES.GetSK192(), which is not a valid Triple-DES key size, so (as 009's
// Service_Base) the JSON goes as it is. A call no service answers logs the error and returns
// null / false.
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TorveRex.Bizlogic.Entities;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Service
{
    public partial class Service_Platform
    {
        protected string _restUrl;
        protected Dictionary<string, object> _arguments;
        protected string _exceptionInfo;
        public string ExceptionInfo { get { return _exceptionInfo; } }

        public Service_Platform(Dictionary<string, object> arguments)
        {
            _arguments = arguments ?? new Dictionary<string, object>();
            _restUrl = (BasicDB.Instance.BQServiceUrl ?? "").Trim();
        }

        /// <summary>Region (prefecture) information: basic data, agreements, adverts, applications.</summary>
        public PrefectureInfo getprefectureinfo(string prefectureGuid)
        {
            return Post<PrefectureInfo>("getprefectureinfo", new Dictionary<string, string> { { "prefectureguid", prefectureGuid ?? "" } });
        }

        /// <summary>The pre-bid information list shown on the home page.</summary>
        public List<BqbkInfomation> GetBqbkinformationList()
        {
            return Post<List<BqbkInfomation>>("getbqbkinformationlist", new Dictionary<string, string>());
        }

        /// <summary>Posts this machine's hardware information.</summary>
        public bool PostHardwareInfo(HardwareInfo hardwareInfo)
        {
            return Post<JToken>("posthardwareinfo", JsonConvert.DeserializeObject<Dictionary<string, string>>(JsonConvert.SerializeObject(hardwareInfo))) != null;
        }

        /// <summary>Posts a tool start/end record.</summary>
        public bool CheckEnterInfo(Dictionary<string, string> enterInfo)
        {
            return Post<JToken>("checkenterinfo", enterInfo) != null;
        }

        /// <summary>Posts the function clicks logged since the last run.</summary>
        public bool CheckClickInfo(List<FuncClickRecord> clickList)
        {
            return Post<JToken>("checkclickinfo", new Dictionary<string, string> { { "clicklist", JsonConvert.SerializeObject(clickList) } }) != null;
        }

        /// <summary>The user's home-page tiles of a kind (arguments userguid, ProjectType), with the defaults.</summary>
        public List<PrefectureApplication> GetHomepageAppConfigWithDefault()
        {
            return Post<List<PrefectureApplication>>("gethomepageappconfigwithdefault", new Dictionary<string, string>()) ?? new List<PrefectureApplication>();
        }

        /// <summary>Customer-service operators of the region's platform.</summary>
        public List<TorveRex.Bizlogic.EntityPro.CSInfo> GetRandomCsisOperatorList(string prefectureGuid, string platformGuid)
        {
            return Post<List<TorveRex.Bizlogic.EntityPro.CSInfo>>("getrandomcsisoperatorlist", new Dictionary<string, string> { { "prefectureguid", prefectureGuid ?? "" }, { "platformguid", platformGuid ?? "" } });
        }

        /// <summary>One customer-service operator of the region's platform.</summary>
        public TorveRex.Bizlogic.EntityPro.CSInfo GetRandomCsisOperator(string prefectureGuid, string platformGuid)
        {
            return Post<TorveRex.Bizlogic.EntityPro.CSInfo>("getrandomcsisoperator", new Dictionary<string, string> { { "prefectureguid", prefectureGuid ?? "" }, { "platformguid", platformGuid ?? "" } });
        }

        public TorveRex.Bizlogic.EntityPro.CSInfo GetRandomCsisOperator(PrefecturePlatform platform)
        {
            return platform == null ? GetRandomCsisOperator("", "") : GetRandomCsisOperator(platform.PrefectureGuid, platform.platformguid);
        }

        /// <summary>Sub-systems of a platform (argument pGUID).</summary>
        public List<PlatformSubsysInfo> GetPlatformSys()
        {
            return Post<List<PlatformSubsysInfo>>("getplatformsys", new Dictionary<string, string>()) ?? new List<PlatformSubsysInfo>();
        }

        /// <summary>Trading platforms of the province (the constructor's arguments).</summary>
        public List<PlatformInfo> GetPlatformByProvince()
        {
            return Post<List<PlatformInfo>>("getplatformbyprovince", new Dictionary<string, string>()) ?? new List<PlatformInfo>();
        }

        /// <summary>Special areas of a province (province code).</summary>
        public List<SpecialAreaInfo> GetSpecialAreaListByProvince(string provinceCode)
        {
            return Post<List<SpecialAreaInfo>>("getspecialarealistbyprovince", new Dictionary<string, string> { { "provincecode", provinceCode ?? "" } }) ?? new List<SpecialAreaInfo>();
        }

        /// <summary>Project types and regions offered for an application.</summary>
        public prefectureallinfo getProjectTypeinfo(string applicationGuid)
        {
            return Post<prefectureallinfo>("getprojecttypeinfo", new Dictionary<string, string> { { "applicationguid", applicationGuid ?? "" } });
        }

        /// <summary>Anonymous-bid rules (JSON text) of an application, project type and region; "" when there are none.</summary>
        public string getAnBiaoJson(string applicationGuid, string projectType, string xiaQuCode)
        {
            JToken data = Post<JToken>("getanbiaojson", new Dictionary<string, string> { { "applicationguid", applicationGuid ?? "" }, { "projecttype", projectType ?? "" }, { "xiaqucode", xiaQuCode ?? "" } });
            if (data == null || !data.HasValues && data.Type != JTokenType.String)
            {
                return "";
            }
            return data.Type == JTokenType.String ? data.ToString() : data.ToString(Formatting.None);
        }

        /// <summary>Member cities of a province.</summary>
        public List<HuiYuanCity> GetHuiYuanCityList(string provinceCode)
        {
            return Post<List<HuiYuanCity>>("gethuiyuancitylist", new Dictionary<string, string> { { "provincecode", provinceCode ?? "" } }) ?? new List<HuiYuanCity>();
        }

        /// <summary>Pictures of the CA certificates of the platform's areas (each with DownloadUrl).</summary>
        public List<Dictionary<string, string>> GetCertPicList()
        {
            return Post<List<Dictionary<string, string>>>("getcertpiclist", new Dictionary<string, string>()) ?? new List<Dictionary<string, string>>();
        }

        /// <summary>
        /// Posts the parameters (with the constructor's arguments) to the method and returns the
        /// answer's data as T; null when the call fails or the service reports failure.
        /// </summary>
        protected T Post<T>(string methodName, Dictionary<string, string> paras) where T : class
        {
            Dictionary<string, string> all = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> a in _arguments)
            {
                all[a.Key] = Convert.ToString(a.Value);
            }
            if (paras != null)
            {
                foreach (KeyValuePair<string, string> p in paras)
                {
                    all[p.Key] = p.Value;
                }
            }
            string url = _restUrl + methodName;
            try
            {
                string text = JsonConvert.SerializeObject(all);
                string json;
                using (WebClient client = new WebClient())
                {
                    client.Headers["Content-Type"] = "application/x-www-form-urlencoded";
                    client.Encoding = Encoding.UTF8;
                    json = client.UploadString(url, "POST", "data=" + WebUtility.UrlEncode(text));
                }
                JObject answer = JObject.Parse(json);
                JToken d = answer["d"];
                if (d != null && d.Type == JTokenType.String)
                {
                    d = JToken.Parse(d.ToString());
                }
                if (d != null && Convert.ToString(d["isSuccess"]) == "0")
                {
                    _exceptionInfo = Convert.ToString(d["message"]);
                    Golobal.Log.Error(methodName + "返回失败，原因：" + _exceptionInfo);
                    return null;
                }
                JToken data = answer["data"];
                if (data == null || data.Type == JTokenType.Null)
                {
                    return typeof(T) == typeof(JToken) ? (T)(object)new JObject() : null;
                }
                if (data.Type == JTokenType.String && typeof(T) != typeof(JToken))
                {
                    return JsonConvert.DeserializeObject<T>(data.ToString());
                }
                return data.ToObject<T>();
            }
            catch (Exception ex)
            {
                _exceptionInfo = ex.Message;
                Golobal.Log.Error(url + "请求异常，原因：" + ex.Message);
                return null;
            }
        }
    }
}
