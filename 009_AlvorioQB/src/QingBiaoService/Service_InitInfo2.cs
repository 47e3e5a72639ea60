/*
 * Same flow as Service_InitInfo, but calls GetAnbiao2 and reads the JSON under
 * qingbiaoLayfeeJson2. The result is a QingBiaoInfo list exposed through QingBiaoInfos. True means
 * at least one record was deserialized. An empty reply or an exception stores a message in
 * _exceptionInfo.
 */
namespace Alvorio.QB.QingBiaoService
{
    using Alvorio.QB.QingBiaoModel;
    using Alvorio.ZTBIntelligentEvaluation.Entity;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    public class Service_InitInfo2 : Service_Base
    {
        public List<QingBiaoInfo> _qingbiaoInfos;

        public Service_InitInfo2() : base(null)
        {
        }

        public Service_InitInfo2(Dictionary<string, object> arguments) : base(arguments)
        {
        }

        protected override bool Do()
        {
            // Cleared before the call so a failed run never leaves an earlier list, or null,
            // behind the getter.
            this._qingbiaoInfos = new List<QingBiaoInfo>();
            try
            {
                Dictionary<string, string> dictionary = new Dictionary<string, string> { { "WSBM", "QBFromClient" }, { "WSMM", "<WS_PASSWORD>" } };
                Dictionary<string, object> userArea = this.GetUserArea("Alvorio.service.qingbiaoLayfeeService", "GetAnbiao2", dictionary);
                if (userArea.Count > 0)
                {
                    // A missing qingbiaoLayfeeJson2 key or malformed JSON throws, and the catch
                    // records the exception text.
                    this._qingbiaoInfos = JsonConvert.DeserializeObject<List<QingBiaoInfo>>(userArea["qingbiaoLayfeeJson2"].ToString());
                    if (this._qingbiaoInfos.Count > 0)
                    {
                        return true;
                    }
                    // Zero records returns false with _exceptionInfo left as it was.
                    return false;
                }
                base._exceptionInfo = "未获取到数据！参数不对或服务端异常。请联系客户端支持人员李明。";
                return false;
            }
            catch (Exception exception)
            {
                base._exceptionInfo = exception.ToString();
                return false;
            }
        }

        public List<QingBiaoInfo> QingBiaoInfos
        {
            get
            {
                return this._qingbiaoInfos;
            }
        }
    }
}
