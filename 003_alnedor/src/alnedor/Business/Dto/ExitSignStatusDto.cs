namespace alnedor.Business.Dto
{
    /// <summary>
    /// 获取退出连续标识
    /// </summary>
    public class ExitSignStatusDto:HttpBaseModelDto
    {

        /// <summary>
        /// 平台id
        /// </summary>
        public string PId;

        /// <summary>
        /// 网页与app通信id
        /// </summary>
        public string tId;

        /// <summary>
        /// Must stay a property named "url": the base class looks it up by that name, and a field
        /// would be skipped.
        /// </summary>
        public string url
        {
            get
            {
                return HttpSvcUrl.GetIsExitSignCntn;
            }
        }


    }
}
