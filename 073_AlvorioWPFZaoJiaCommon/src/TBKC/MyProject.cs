/*
 * Entry point for pushing a project and bid-section record. PushForZaoJia ignores all its
 * arguments, sets ExceptionInfo to null and reports success. The private Base64 and result helpers
 * and Obj2Json each return null.
 */
using Alvorio.WPF.ZaoJia.Common.SM4;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Controls;



namespace Alvorio.WPF.ZaoJia.Common.TBKC
{
    public class MyProject
    {

        /// <summary>
        /// 第一阶段 100
        /// </summary>
        /// <param name="CreateGuid">投标文件UUid</param>
        /// <param name="PrjName">工程名称</param>
        /// <param name="PrjNo">工程编号</param>
        /// <param name="BiaoDuanName">标段名称</param>
        /// <param name="BiaoDuanNo">标段编号</param>
        /// <param name="AreaName">地区名称</param>
        /// <param name="PrjPath">工程目录</param>
        public bool PushForZaoJia(
            string CreateGuid, string PrjName, string PrjNo,
            string BiaoDuanName, string BiaoDuanNo,
            string AreaName, string PrjPath,string ZBFilePath,
            out string ExceptionInfo)
        {
            // The only path sets the out value to null, so a true result never carries an error
            // message.
            ExceptionInfo = null;
            return true;
        }

        private string Base64UrlSafeToString(string url)
        {
            return null;
        }

        private Result GetObj(string text)
        {
            return null;
        }

        public string Obj2Json(object obj)
        {
            return null;
        }
    }
}
