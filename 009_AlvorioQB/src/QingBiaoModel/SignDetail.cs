/*
 * Describes one file in a signature check: its original name, path and type, the current and
 * previous check types, an error summary drawn from the clauses, and whether a seal is required.
 * Each property only reads or writes its field, and all of them are strings.
 */
namespace Alvorio.QB.QingBiaoModel
{
    public class SignDetail
    {
        #region 属性

        /// <summary>
        /// 原始文件名称
        /// </summary>
        private string fileName;
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// 文件路径
        /// </summary>
        private string filePath;
        public string FilePath
        {
            get { return filePath; }
            set { filePath = value; }
        }

        /// <summary>
        /// 文件类型
        /// </summary>
        private string fileType;
        public string FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }

        /// <summary>
        /// 检查类型
        /// </summary>
        private string checkType;
        public string CheckType
        {
            get { return checkType; }
            set { checkType = value; }
        }

        /// <summary>
        /// 旧检查类型
        /// </summary>
        private string oldCheckType;
        /// <summary>
        /// OldCheckType is kept apart from CheckType; assigning CheckType does not copy the earlier
        /// value here.
        /// </summary>
        public string OldCheckType
        {
            get { return oldCheckType; }
            set { oldCheckType = value; }
        }


        /// <summary>
        /// 从条款获得的异常条款简述
        /// </summary>
        private string errorSummaryDetail;
        public string ErrorSummaryDetail
        {
            get { return errorSummaryDetail; }
            set { errorSummaryDetail = value; }
        }

       
        /// <summary>
        /// 是否需要签章
        /// </summary>
        private string isNeedQianZhang;
        /// <summary>
        /// The seal flag is a string, not a bool, so any text is accepted and its meaning rests
        /// with the code that reads it.
        /// </summary>
        public string IsNeedQianZhang
        {
            get { return isNeedQianZhang; }
            set { isNeedQianZhang = value; }
        }

        #endregion
    }
}
