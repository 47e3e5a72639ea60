namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 表QdSm的实体类
	/// </summary>
	public class BillDescription
	{
        ///<summary>
        /// 清单规范
        ///</summary>
        public string BillSection 
		{
			get;set;
		}
        ///<summary>
        /// 编码
        ///</summary>
        public string ItemCode 
		{
			get;set;
		}
        ///<summary>
        /// 说明
        ///</summary>
        public string Description 
		{
			// Description has no length limit or null check here; any text is stored as given.
			get;set;
		}
	}
}
