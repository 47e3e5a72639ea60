/*
 * Holds a sort field name and an int sort value, defaulting to null and 0; no set of allowed sort
 * values is enforced.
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
