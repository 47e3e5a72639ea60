using System;

namespace Alvorio.ZtbMis.Bizlogic.Sys
{
    /// <summary>
    /// Serializable lets instances be stored in session state or in caches that need serialization.
    /// </summary>
    [Serializable]
    public class E_HyMenuUrls
    {
        /// <summary>
        /// 单位类型
        /// </summary>
        public string DanWeiType;

        /// <summary>
        /// 单位二级类型
        /// </summary>
        public string SecondDanWeiType;

        /// <summary>
        /// 菜单类型
        /// </summary>
        public string MenuType;

        /// <summary>
        /// URL
        /// </summary>
        public string Url;

    }
}
