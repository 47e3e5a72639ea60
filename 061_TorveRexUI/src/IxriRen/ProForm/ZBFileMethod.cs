using TorveRex.DAL.Model;

namespace TorveRex.UI.IxriRen.ProForm
{
	/// <summary>
	/// Plain record of a chosen scoring method. Every value is kept as a string, including the
	/// scores, so any parsing and range checks are left to whoever reads it.
	/// </summary>
	public class ZBFileMethod
	{
		/// <summary>
		/// Which base-price option this record uses.
		/// </summary>
		public JZZConfig.EnumJZZ EnumJZZ { get; set; }
		/// <summary>
		/// 基准价公式。IxriRen
		/// </summary>
		public string JZZGS { get; set; }
		/// <summary>
		/// 基准价公式参数。IxriRen
		/// </summary>
		public string JZZGSParams { get; set; }
		/// <summary>
		/// 报价公式。IxriRen
		/// </summary>
		public string GS { get; set; }
		/// <summary>
		/// 报价公式参数。IxriRen
		/// </summary>
		public string GSParams { get; set; }
		/// <summary>
		/// 最高得分
		/// </summary>
		public string MaxDF { get; set; }
		/// <summary>
		/// 最低得分
		/// </summary>
		public string MinDF { get; set; }
		/// <summary>
		/// 评审因素
		/// </summary>
		public string Psys { get; set; }
	}
}
