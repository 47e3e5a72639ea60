namespace DataBaseInterFace.Model
{
    using System.Collections.Generic;

    /// <summary>
    /// Xml2Memery DataBase映射 配置
    /// </summary>
    public class ConfigData_Import
    {
        /// <summary>
        /// 元素名称
        /// </summary>
        public string ElementName;

        /// <summary>
        /// 类别
        /// </summary>
        public string Lb;

        /// <summary>
        /// 需要动态解析的元素
        /// </summary>
        public Dictionary<string, string> DicEleName = new Dictionary<string, string>();
        /// <summary>
        /// 是否需要建立Dwgc和id之间的关系。
        /// </summary>
        public bool NeedSetRelationship = true;
    }
}
