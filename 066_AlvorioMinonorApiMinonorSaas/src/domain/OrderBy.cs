/*
 * Same shape as Order, sortfield and sort; GridObject keeps a list of OrderBy, so an Order cannot
 * stand in for it.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
	public class OrderBy
	{

		private string sortfield;
		private int sort;

		public string getSortfield()
		{
			return sortfield;
		}

		public void setSortfield(string sortfield)
		{
			this.sortfield = sortfield;
		}

		public int getSort()
		{
			return sort;
		}

		public void setSort(int sort)
		{
			this.sort = sort;
		}
	}
}
