/*
 * Reports the outcome of a login as plain properties: IfLoginSuccess defaults to false and
 * ErrorMsg stays null unless set, and there is no logic here.
 */
namespace Alvorio.ZTBIntelligentEvaluation.Entity
{
    public class LoginEntity
    {
        /// 
        /// 专家标识
        /// 
        public string UserGuid { get; set; }
        /// 
        /// 专家
        /// 
        public string UserName { get; set; }
        /// 
        /// 头像地址
        /// 
        public string HeadPicUrl { get; set; }

        /// 
        /// 登录状态
        /// 
        public bool IfLoginSuccess { get; set; }

        /// 
        /// 错误信息
        /// 
        public string ErrorMsg { get; set; }
    }
}
