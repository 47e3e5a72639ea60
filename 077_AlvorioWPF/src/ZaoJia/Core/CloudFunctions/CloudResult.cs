/*
 * Holds the outcome of a cloud call as two separate code-and-description pairs, one for the
 * exchange itself and one for the business result. It also carries an untyped slot that lets the
 * caller get its own value back alongside the result.
 */
using Newtonsoft.Json;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    /// <summary>
    /// 云返回结果类
    /// </summary>
    public class CloudResult
    {
        private CloudResultInfo _ReturnInfo;
        /// <summary>
        /// 云交互返回信息
        /// </summary>
        public CloudResultInfo ReturnInfo
        {
            get { return _ReturnInfo; }
            set { _ReturnInfo = value; }
        }

        /// <summary>
        /// No constructor creates this or ReturnInfo, so both stay null until assigned and readers
        /// must check each one.
        /// </summary>
        private CloudResultInfo _BusinessInfo;
        /// <summary>
        /// 业务返回信息
        /// </summary>
        public CloudResultInfo BusinessInfo
        {
            get { return _BusinessInfo; }
            set { _BusinessInfo = value; }
        }
        /// <summary>
        /// Typed as object, so any value fits here, and a reader must cast it back to the type that
        /// was stored.
        /// </summary>
        private object _UserArea;
        /// <summary>
        /// 用户区，用于附带用户需传递的值
        /// </summary>
        public object UserArea
        {
            get { return _UserArea; }
            set { _UserArea = value; }
        }
    }
    /// <summary>
    /// Code and Description are plain strings with no fixed set of values in this code, and both
    /// start as null.
    /// </summary>
    public class CloudResultInfo
    {
        private string _Code;
        /// <summary>
        /// 交互代码
        /// </summary>
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }
        private string _Description;
        /// <summary>
        /// 交互描述
        /// </summary>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
    }
}
