/*
 * Parameters for fetching the signing result: the tId goes with the GetSignValue path and is
 * omitted if null.
 */
using App_EncryptUtility;

namespace alnedor.Business.Dto
{
    /// <summary>
    /// 获取签名结果
    /// </summary>
    public class SignValueDto:HttpBaseModelDto
    {
        /// <summary>
        /// 网页与app通信id
        /// </summary>
        public string tId;

        public string url
        {
            get
            {
                return HttpSvcUrl.GetSignValue;
            }
        }
    }
}
