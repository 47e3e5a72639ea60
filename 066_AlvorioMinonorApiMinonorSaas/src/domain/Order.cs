/*
 * Holds one sort rule as a field name and an int sort value; OrderBy has the same two fields but
 * is a separate type.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
	public class Order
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
