namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>
    /// 表ZaoJia_Qd_Xmtzms的实体类
	/// </summary>
	public class ProjectFeatureItem
	{
        ///<summary>
        /// 清单规范
        ///</summary>
        public string BillSection 
		{
			get;set;
		}
        ///<summary>
        /// 投资ID
        ///</summary>
        public int Tzid 
		{
			get;set;
		}
        ///<summary>
        /// 项目投资描述
        ///</summary>
        public string FeatureDescription 
		{
			// FeatureDescription is a plain string with no length or null check; an empty or
			// missing description is stored as given.
			get;set;
		}
        ///<summary>
        /// 数据序号（表内唯一）
        ///</summary>
        public double SerialNumber 
		{
			// SerialNumber is a double, so compare it with care; the comment calls it unique
			// within the table, but nothing here enforces that.
			get;set;
		}
	}
}
