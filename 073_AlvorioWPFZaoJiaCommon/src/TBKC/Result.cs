using Alvorio.WPF.ZaoJia.Common.SM4;
using System.Web.Script.Serialization;

namespace Alvorio.WPF.ZaoJia.Common.TBKC
{
    /// <summary>
    /// 返回值定义
    /// </summary>
    public class Result
    {
        /// <summary>
        /// 本次操作状态 true/false
        /// </summary>
        public bool Status;
        /// <summary>
        /// 消息
        /// </summary>
        public string Description;
    }
}
