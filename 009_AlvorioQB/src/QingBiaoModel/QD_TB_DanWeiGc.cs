namespace Alvorio.QB.QingBiaoModel
{
    /// <summary>
    /// 单位工程
    /// </summary>
    public class QD_TB_DanWeiGc
    {
        #region 属性
        /// <summary>
        /// The row id is an int here, while other types use double or long for their row ids.
        /// </summary>
        private int row_ID;
        /// <summary>
        /// ID
        /// </summary>
        public int Row_ID
        {
            get { return row_ID; }
            set { row_ID = value; }
        }

        /// <summary>
        /// 单位工程名称
        /// </summary>
        private string danWeiGCName;
        /// <summary>
        /// 单位工程名称
        /// </summary>
        public string DanWeiGCName
        {
            get { return danWeiGCName; }
            set { danWeiGCName = value; }
        }

        /// <summary>
        /// 狗号
        /// </summary>
        private string dogNum;
        /// <summary>
        /// 狗号
        /// </summary>
        public string DogNum
        {
            get { return dogNum; }
            set { dogNum = value; }
        }

        /// <summary>
        /// 正式机器码
        /// </summary>
        private string machineKey;
        /// <summary>
        /// 正式机器码
        /// </summary>
        public string MachineKey
        {
            get { return machineKey; }
            set { machineKey = value; }
        }

        #endregion

   
    }
}
