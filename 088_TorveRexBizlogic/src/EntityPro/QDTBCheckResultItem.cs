/*
 * One result row: a sequence number, the item checked, its result, and the values from the TBWJ
 * and QDFile sides, all kept as strings.
 */
namespace TorveRex.Bizlogic.EntityPro
{
    /// <summary>
    /// 存放清单核对结果每行数据
    /// </summary>
    public class QDTBCheckResultItem
    {
        /// <summary>
        /// XH is a string, so if rows are sorted by it they compare as text: "10" sorts before "9".
        /// </summary>
        private string _XH;
        private string _CheckItems;
        /// <summary>
        /// Result is free text; nothing here limits it to pass or fail values.
        /// </summary>
        private string _Result;
        private string _TBWJ;
        private string _QDFile;

        /// <summary>
        /// 序号
        /// </summary>
        public string XH
        {
            get { return _XH; }
            set { _XH = value; }
        }

        /// <summary>
        /// 校验项目
        /// </summary>
        public string CheckItems
        {
            get { return _CheckItems; }
            set { _CheckItems = value; }
        }

        /// <summary>
        /// 校验结果
        /// </summary>
        public string Result
        {
            get { return _Result; }
            set { _Result = value; }
        }

        /// <summary>
        /// 投标文件
        /// </summary>
        public string TBWJ
        {
            get { return _TBWJ; }
            set { _TBWJ = value; }
        }

        /// <summary>
        /// 清单文件
        /// </summary>
        public string QDFile
        {
            get { return _QDFile; }
            set { _QDFile = value; }
        }
    }
}
