namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 表ZaoJia_Qd_Gznr的实体类
	/// </summary>
	public class WorkContentItem
	{
        ///<summary>
        /// 清单规范
        ///</summary>
        public string BillSection 
		{
			get;set;
		}
        ///<summary>
        /// 工作内容ID
        ///</summary>
        public int ItemId 
		{
			get;set;
		}
        ///<summary>
        /// 数据序号（表内唯一）
        ///</summary>
        public double SerialNumber 
		{
			// SerialNumber is a double, so equality tests on it can be inexact; uniqueness is only
			// stated, never checked in this class.
			get;set;
		}
        ///<summary>
        /// 工作内容
        ///</summary>
        public string WorkContent 
		{
			// WorkContent has no validation, so null and empty text both pass through.
			get;set;
		}
	}
}
