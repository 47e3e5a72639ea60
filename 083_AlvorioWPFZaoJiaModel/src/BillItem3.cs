namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 表ZaoJia_Qd_Qdzy的实体类
	/// </summary>
	public class BillItem3
	{
        ///<summary>
        /// 清单规范
        ///</summary>
        public string BillSection 
		{
			get;set;
		}
        ///<summary>
        /// 清单关联ID
        ///</summary>
        public int ItemId 
		{
			get;set;
		}
        ///<summary>
        /// 工作内容
        ///</summary>
        public string WorkContent 
		{
			get;set;
		}
        ///<summary>
        /// KEY ID
        ///</summary>
        public string QuotaCode 
		{
			get;set;
		}
        ///<summary>
        /// 定额ID(附表ID)
        ///</summary>
        public int QuotaItemId 
		{
			get;set;
		}
        ///<summary>
        /// 数据序号（表内唯一）
        ///</summary>
        public double SerialNumber 
		{
			get;set;
		}
        /// <summary>
        /// IsUserDefine marks links added by the user; it defaults to false for any new instance.
        /// </summary>
        public bool IsUserDefine 
		{
			get;set;
		}
        /// <summary>
        /// IsDel flags a deleted link while the row is kept, so filtering out deleted entries is
        /// left to the code that reads it.
        /// </summary>
        public bool IsDel 
		{
			get;set;
		}
	}
}
