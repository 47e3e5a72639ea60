/*
 * Same shape as Order but a distinct type with no conversion between them; GridObject's list takes
 * this one, so Order objects cannot go in.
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
