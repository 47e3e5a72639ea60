/*
 * Loads one user's question records from the QBFromClient GetUserQuestions operation and exposes
 * them as QuestionInfos. The UserGuid comes from the constructor arguments, and the JSON under
 * UserQuestions is deserialized with Json.NET.
 */
namespace Alvorio.QB.QingBiaoService
{
    using Alvorio.QB.QingBiaoModel;
    using Alvorio.ZTBIntelligentEvaluation.Entity;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    public class Service_Question : Service_Base
    {
        /// <summary>
        /// Null until a successful Do, so check Do's result before reading QuestionInfos.
        /// </summary>
        private List<QuestionInfo> _questionInfos;

        public Service_Question(Dictionary<string, object> arguments) : base(arguments)
        {
        }

        protected override bool Do()
        {
            try
            {
                Dictionary<string, string> dictionary = new Dictionary<string, string> { { "UserGuid", Convert.ToString(this._arguments["UserGuid"]) } };
                Dictionary<string, object> userArea = this.GetUserArea("Alvorio.service.QBFromClient", "GetUserQuestions", dictionary);
                if (userArea.Count > 0)
                {
                    // Unlike the InitInfo services, any deserialized result returns true,
                    // including an empty list.
                    this._questionInfos = JsonConvert.DeserializeObject<List<QuestionInfo>>(userArea["UserQuestions"].ToString());
                    return true;
                }
                base._exceptionInfo = "未获取到数据！参数不对或服务端异常。";
                return false;
            }
            catch (Exception exception)
            {
                base._exceptionInfo = exception.ToString();
                return false;
            }
        }

        public List<QuestionInfo> QuestionInfos
        {
            get
            {
                return this._questionInfos;
            }
        }
    }
}
