/*
 * Carries the tId used to fetch the login user's information from the GetUserInfo path.
 */
namespace alnedor.Business.Dto
{
    /// <summary>
    /// 获取用户信息所需参数
    /// </summary>
    public class UserInfoDto:HttpBaseModelDto
    {
        public string tId;

        public string url
        {
            get
            {
                return HttpSvcUrl.GetUserInfo;
            }
        }
    }
}
