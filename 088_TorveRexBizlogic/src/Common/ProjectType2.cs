namespace TorveRex.Bizlogic.Common
{
    /// <summary>
    /// 项目类型
    /// </summary>
    public class ProjectType2
    {
        /// <summary>
        /// "GCJS"工程类 ,"HWL"货物类,"FWL"服务类
        /// </summary>
        public string Key { get; set; }
        /// <summary>
        /// 工程类GCJS
        /// </summary>
        public string Description { get; set; }
    }
}
