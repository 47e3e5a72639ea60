namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 表ZaoJia_Qd_Qdzy_Bc的实体类
	/// </summary>
	public class SupplementBillItem
	{
        ///<summary>
        /// 清单规范
        ///</summary>
        public string BillSection 
		{
			get;set;
		}
        ///<summary>
        /// 清单ID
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
        /// 定额关联KEY ID
        ///</summary>
        public string QuotaCode 
		{
			get;set;
		}
        ///<summary>
        /// 材料表ID
        ///</summary>
        public string MaterialCode 
		{
			// MaterialCode is a string key, unlike the integer QuotaItemId, so materials and quota
			// entries are matched by different kinds of key.
			get;set;
		}
        ///<summary>
        /// 数据序号（表内唯一）
        ///</summary>
        public double SerialNumber 
		{
			get;set;
		}
        ///<summary>
        /// 数量
        ///</summary>
        public decimal Quantity 
		{
			// Quantity is a decimal, so amounts keep exact base-ten values; for example, 0.1 plus
			// 0.2 gives exactly 0.3.
			get;set;
		}
        ///<summary>
        /// 定额ID
        ///</summary>
        public int QuotaItemId 
		{
			get;set;
		}
        ///<summary>
        /// 从临时定额读取的工作内容
        ///</summary>
        public bool ReadFromDekOrClk 
		{
			// ReadFromDekOrClk defaults to false, so the work content counts as not read from the
			// temporary quota until set.
			get;set;
		}
	}
}
