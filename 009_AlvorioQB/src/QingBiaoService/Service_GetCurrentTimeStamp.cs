/*
 * Gets a timestamp string from the server's getTimeStamp endpoint by posting a fixed body with the
 * base class's _client, then disposes that client. A non-empty reply is stored in TimeStamp and Do
 * returns true. An empty reply or an exception leaves a message in _exceptionInfo.
 */
using System;
using System.Collections.Generic;

namespace Alvorio.QB.QingBiaoService
{
    /// <summary>
    /// 获取当前系统时间戳
    /// </summary>
    public class Service_GetCurrentTimeStamp : Service_Base
    {
        private string _tiemStamp;
        /// <summary>
        /// 产生的时间戳
        /// </summary>
        public string TimeStamp
        {
            get
            {
                return _tiemStamp;
            }
            private set
            {
                _tiemStamp = value;
            }
        }

        /// <summary>
        ///  初始化构造
        /// </summary>
        public Service_GetCurrentTimeStamp(Dictionary<string, Object> arguments)
            : base(arguments)
        { }

        /// <summary>
        /// 远程获取时间戳
        /// </summary>
        protected override bool Do()
        {
            try
            {
                // _restUrl is joined to the path by plain concatenation, so it must already end
                // with its own separator.
                var result = this._client.UploadString(this._restUrl + "api/getTimeStamp", "PAGAS12312AAADDDD");
                // The client is released right after the call and before the reply is checked, so
                // it is freed even when the reply is empty; an exception in UploadString skips
                // this step.
                this._client.Dispose();
                this._client = null;
                if (!String.IsNullOrEmpty(result))
                {
                    TimeStamp = result;
                    return true;
                }
                else
                {
                    this._exceptionInfo = "远程调用异常";
                    return false;
                }
            }
            catch (Exception ex)
            {
                this._exceptionInfo = ex.ToString();
                return false;
            }
        }
    }
}
