/*
 * Wraps a list of OrderBy sort rules; the list is stored by reference and is null until
 * setOrderByList is called.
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
