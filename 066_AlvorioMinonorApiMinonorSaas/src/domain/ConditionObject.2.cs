/*
 * Holds two ints, first and pageSize; both default to 0, and the setters accept any value, zero or
 * negative included.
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
