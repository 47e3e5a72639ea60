using System.Collections.Generic;

namespace TorveRex.Bizlogic.Entities
{
    /// <summary>
    /// Data holder that pairs a bid document's RowGuid and PDF path with its indicator name to
    /// value pairs. The dictionary is not created by default, so it stays null until it is
    /// assigned.
    /// </summary>
    public class OcrNodeInfo
    {
        /// <summary>
        /// 投标文件RowGuid
        /// </summary>
        private string file;
        /// <summary>
        /// 投标文件RowGuid
        /// </summary>
        public string filecode
        {
            get { return file; }
            set { file = value; }
        }

        /// <summary>
        /// 投标文件PDF路径
        /// </summary>
        private string tsfiler;
        /// <summary>
        /// 投标文件PDF路径
        /// </summary>
        public string tsfile
        {
            get { return tsfiler; }
            set { tsfiler = value; }
        }

        /// <summary>
        /// 指标项 - 指标值
        /// </summary>
        private Dictionary<string, string> columndataitem;
        /// <summary>
        /// 指标项 - 指标值
        /// </summary>
        public Dictionary<string, string> columndata
        {
            get { return columndataitem; }
            set { columndataitem = value; }
        }

    }
}
