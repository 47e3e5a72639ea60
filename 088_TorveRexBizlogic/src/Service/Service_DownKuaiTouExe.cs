// Written for TorveRex.Bizlogic: asks the tool's service (AdvanceTBGlobalInfo's PostUrl, as the
// other Service_BaseNew calls) where the quick-bid pre-encryption tool (快投预加密二合一) is downloaded
// and which version it is. The interface and method names and the reply's keys are chosen (no part
// gives them).
using System;
using System.Collections.Generic;

namespace TorveRex.Bizlogic.Service
{
    public class Service_DownKuaiTouExe : Service_BaseNew
    {
        /// <summary>Download address of the tool.</summary>
        public string KTInfo { get; private set; }
        /// <summary>Version of the tool offered.</summary>
        public string KTVersion { get; private set; }
        /// <summary>Why the request failed.</summary>
        public string DownExceptionInfo { get { return _exceptionInfo; } }

        public Service_DownKuaiTouExe(Dictionary<string, object> arguments)
            : base(arguments)
        {
        }

        protected override bool Do()
        {
            if (!base.Do())
            {
                return false;
            }
            Dictionary<string, string> paras = new Dictionary<string, string>();
            foreach (KeyValuePair<string, object> arg in _arguments)
            {
                paras[arg.Key] = Convert.ToString(arg.Value);
            }
            Dictionary<string, object> ret = GetUserArea("kuaitou", "getkuaitouexe", paras);
            if (ret.ContainsKey("url") && !string.IsNullOrEmpty(Convert.ToString(ret["url"])))
            {
                KTInfo = Convert.ToString(ret["url"]);
                KTVersion = ret.ContainsKey("version") ? Convert.ToString(ret["version"]) : "";
                return true;
            }
            _exceptionInfo = ret.ContainsKey("message") ? Convert.ToString(ret["message"]) : "获取快投工具下载地址失败";
            return false;
        }
    }
}
