/*
 * Holds the findings of the naming check: TBNameCheckResult wraps a list of TBNameCheckResultItem
 * rows. Each row names a file, the bidder and a page, and gives the problem found with its
 * abnormal content. Every value is a string, and every list or field is null until a caller sets
 * it.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 存放投标文件命名检查数据
    /// </summary>
    public class TBNameCheckResult
    {
        /// <summary>
        /// The list is not created here, so code that adds rows must first assign a new list or it
        /// gets a NullReferenceException.
        /// </summary>
        private List<TBNameCheckResultItem> _TBNameCheckResultItems;
        /// <summary>
        /// 投标文件命名检查数据
        /// </summary>
        public List<TBNameCheckResultItem> TBNameCheckResultItems
        {
            get { return _TBNameCheckResultItems; }
            set { _TBNameCheckResultItems = value; }
        }

    }

    /// <summary>
    /// 存放投标文件命名检查数据的每行数据
    /// </summary>
    public class TBNameCheckResultItem
    {
        private string _summary;

        /// <summary>
        /// 摘要
        /// </summary>
        public string summary
        {
            get { return _summary; }
            set { _summary = value; }
        }

        private string _filename;

        /// <summary>
        /// 文件名
        /// </summary>
        public string filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        private string _danweiname;

        /// <summary>
        /// 投标人名称
        /// </summary>
        public string danweiname
        {
            get { return _danweiname; }
            set { _danweiname = value; }
        }

        /// <summary>
        /// pagenumber is a string, so a value such as "12" must be parsed before any arithmetic or
        /// numeric sorting.
        /// </summary>
        private string _pagenumber;

        /// <summary>
        /// 页码
        /// </summary>
        public string pagenumber
        {
            get { return _pagenumber; }
            set { _pagenumber = value; }
        }

        private string _problemitem;

        /// <summary>
        /// 问题项目
        /// </summary>
        public string problemitem
        {
            get { return _problemitem; }
            set { _problemitem = value; }
        }

        private string _abnormalcontent;

        /// <summary>
        /// 异常内容
        /// </summary>
        public string abnormalcontent
        {
            get { return _abnormalcontent; }
            set { _abnormalcontent = value; }
        }
    }
}
