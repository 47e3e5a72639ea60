/*
 * Fetches the server's current timestamp by posting an empty body to GetCurrentTimeStamp under
 * _restUrl and keeps the text reply in TimeStamp; failures leave a message in _exceptionInfo.
 */
using TorveRex.Bizlogic;
using System;
using System.Collections.Generic;

namespace TorveRex.Bizlogic.Service
{
    public class Service_GetCurrentTimeStamp : Service_Base
    {
        private string _TimeStamp;

        public string TimeStamp
        {
            get { return _TimeStamp; }
            private set { _TimeStamp = value; }
        }

        public Service_GetCurrentTimeStamp(Dictionary<string, object> arguments)
            : base(arguments)
        {
        }
        protected override bool Do()
        {
            try
            {
                string timeStr = _client.UploadString(_restUrl + "GetCurrentTimeStamp", "");
                // The client is disposed and cleared after this single request, so _client is null
                // for any later call on this instance.
                _client.Dispose();
                _client = null;
                if (!string.IsNullOrEmpty(timeStr))
                {
                    TimeStamp = timeStr;
                }
                else
                {
                    _exceptionInfo = "获取授权失败,请检查您访问的URL是否正确";
                    return false;
                }
            }
            catch (Exception ex)
            {
                // The full exception text, stack trace included, becomes the message.
                _exceptionInfo = ex.ToString();
                return false;
            }
            return false;
        }
    }
}
