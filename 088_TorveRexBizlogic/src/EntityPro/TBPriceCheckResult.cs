/*
 * Holds the price-check findings: TBPriceCheckResult wraps a list of TBPriceCheckResultItem rows.
 * Each row carries an amount in both its uppercase and lowercase forms, next to the file name,
 * page number, summary and problem text.
 */
using System.Collections.Generic;

namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 存放清标后检查结果数据
    /// </summary>
    public class TBPriceCheckResult
    {
        /// <summary>
        /// Null until assigned; the rows keep the order in which they were added.
        /// </summary>
        private List<TBPriceCheckResultItem> _TBPriceCheckResultItems;

        /// <summary>
        /// 清标后检查数据
        /// </summary>
        public List<TBPriceCheckResultItem> TBPriceCheckResultItems
        {
            get { return _TBPriceCheckResultItems; }
            set { _TBPriceCheckResultItems = value; }
        }
    }

    /// <summary>
    /// 存放清标后检查数据的每行数据
    /// </summary>
    public class TBPriceCheckResultItem
    {
        /// <summary>
        /// Both uppercase and lowercase hold the amount as text, and no member here ties them
        /// together, so any comparison between them is left to the code that fills or reads the
        /// row.
        /// </summary>
        private string _uppercase;

        /// <summary>
        /// 金额(大写)
        /// </summary>
        public string uppercase
        {
            get { return _uppercase; }
            set { _uppercase = value; }
        }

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

        private string _lowercase;

        /// <summary>
        /// 金额(小写)
        /// </summary>
        public string lowercase
        {
            get { return _lowercase; }
            set { _lowercase = value; }
        }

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
    }
}
