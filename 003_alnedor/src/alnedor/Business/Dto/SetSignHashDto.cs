/*
 * Parameters that pass the document hash list and the chosen seal to the app through
 * SetSignHashListToAppService. All eleven members are strings, so hashCodeList and signContinued
 * travel as text. Any member left null is left out of the query or form body.
 */
namespace alnedor.Business.Dto
{
    /// <summary>
    /// 设置摘要给App参数
    /// </summary>
    public class SetSignHashDto : HttpBaseModelDto
    {
        public string accessToken;
        public string hashCodeList;
        public string personalTransactionCode;
        public string platformCode;
        public string sealId;
        public string signContinued;
        public string unifiedTransactionCode;
        public string userType;
        /// <summary>
        /// 平台id
        /// </summary>
        public string PId;

        /// <summary>
        /// 印章归属（"0"-单位、"1"-个人）
        /// </summary>
        public string sealBelong;
        /// <summary>
        /// 图片类型,AI:ofd,AK:pdf,SC:专属名称,BH:骑缝章
        /// </summary>
        public string sealImageType;

        public string url
        {
            get
            {
                return HttpSvcUrl.SetSignHashListToAppService;
            }
        }
    }
}
