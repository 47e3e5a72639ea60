using System.Collections.Generic;

namespace QuaroNex.Entity
{
    /// <summary>
    /// 组件查询请求参数（PostUrlHelper.GetPostUrlParams 组装，PostUrl 序列化后提交）
    /// </summary>
    public class ComponentInfo
    {
        public string appkey { get; set; }
        public string timestamp { get; set; }
        public string platformcode { get; set; }
        /// <summary>
        /// CurQDDllInfo 的 JSON 文本
        /// </summary>
        public string curQDDLLInfo { get; set; }
        public string sign { get; set; }
    }

    /// <summary>
    /// 本地已安装的清单插件信息
    /// </summary>
    public class CurQDDllInfo
    {
        public string prefectureGuid { get; set; }
        public string prefectureName { get; set; }
        public List<DllInfo> DllInfo { get; set; }
        public List<AreasInfo> areasInfo { get; set; }
    }
}
