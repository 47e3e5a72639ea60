/*
 * Holds a list of OrderBy, not Order, by reference: the setter keeps the caller's list and the
 * getter returns that same list.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class GridObject
    {
        private List<OrderBy> orderByList;

        public List<OrderBy> getOrderByList()
        {
            return orderByList;
        }

        public void setOrderByList(List<OrderBy> orderByList)
        {
            this.orderByList = orderByList;
        }
    }
}
