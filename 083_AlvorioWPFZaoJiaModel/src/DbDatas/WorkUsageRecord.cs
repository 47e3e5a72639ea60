/*
 * Plain data holder for one sub-item usage: content, detail id and index, sequence number and two
 * flags.
 */
namespace Alvorio.WPF.ZaoJia.Model.DbDatas
{
	/// <summary>
	/// 清单指引 -> 子目使用记录
	/// </summary>
	public class WorkUsageRecord
	{
		public string WorkContent;

		public string DetailId;

		public int DetailIndex;

		public bool IsUserDefine
        {
			get; set;
        }

		public double SequenceNo;

		public bool IsDel
		{
			get; set;
		}
	}
}
