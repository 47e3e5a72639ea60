using System.Collections.Generic;

namespace TorveRex.Bizlogic.Entities
{
    /// <summary>
    /// 地市全量。
    /// </summary>
    public class prefectureallinfo
    {
        /// <summary>
        /// 处理状态。
        /// </summary>
        public string status;
        /// <summary>
        /// 条件。
        /// </summary>
        public condition condition;
    }
    /// <summary>
    /// 条件。
    /// </summary>
    public class condition
    {
        /// <summary>
        /// 项目类型列表。
        /// </summary>
        public List<string> projecttypelist;
        /// <summary>
        /// 辖区列表。
        /// </summary>
        public List<xiaqu> xiaqulist;
    }
    /// <summary>
    /// 辖区。
    /// </summary>
    public class xiaqu
    {
        /// <summary>
        /// 辖区编码。
        /// </summary>
        public string xiaqucode;
        /// <summary>
        /// 辖区名称。
        /// </summary>
        public string xiaquname;
    }

}
