using System;

namespace Alvorio.QB.ZLGLAdvEntity
{
    ///<summary>
    /// 帮助文件消息
    ///</summary>
    [Serializable]
    public class FaqInfo
    {
        ///<summary>
        /// 窗体名称
        ///</summary>
        private string m_strFormName;
        ///<summary>
        /// 提示标题
        ///</summary>
        private string m_strFaqTitle;
        ///<summary>
        /// 提示内容
        ///</summary>
        private string m_strFaqContent;
        ///<summary>
        /// url
        ///</summary>
        private string m_strFaqUrl;

        /// <summary>
        /// 标题
        /// </summary>
        private string m_strFaqAbbrTitle;

        ///<summary>
        /// 窗体名称
        ///</summary>
        public string FormName
        {
            // The class is Serializable, so binary serialization records the private field names.
            // Renaming them stops older saved data from reading back.
            get { return m_strFormName; }
            set { m_strFormName = value; }
        }

        ///<summary>
        /// 标题
        ///</summary>
        public string FaqTitle
        {
            get { return m_strFaqTitle; }
            set { m_strFaqTitle = value; }
        }

        ///<summary>
        /// 内容
        ///</summary>
        public string FaqContent
        {
            get { return m_strFaqContent; }
            set { m_strFaqContent = value; }
        }

        /// <summary>
        /// URL
        /// </summary>
        public string FaqUrl
        {
            get { return m_strFaqUrl; }
            set { m_strFaqUrl = value; }
        }


        /// <summary>
        /// Stored separately from FaqTitle; both start as null.
        /// </summary>
        public string FaqAbbrTitle
        {
            get { return m_strFaqAbbrTitle; }
            set { m_strFaqAbbrTitle = value; }
        }
    }
}
