/*
 * Carries two paging integers, first and pageSize, through get/set pairs; both read 0 until set,
 * and no range is checked.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
	public class ConditionObject
	{
		private int first;
		private int pageSize;

		public int getFirst()
		{
			return first;
		}

		public void setFirst(int first)
		{
			this.first = first;
		}

		public int getPageSize()
		{
			return pageSize;
		}

		public void setPageSize(int pageSize)
		{
			this.pageSize = pageSize;
		}
	}
}
