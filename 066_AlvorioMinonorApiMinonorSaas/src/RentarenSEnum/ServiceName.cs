/*
 * Maps the short key query to its full service name; it is the only entry.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum
{
	public static class ServiceName
	{
		public static Dictionary<string, string> ServiceNameMap = new Dictionary<string, string>
		{
		    {"query", "queryCompanyByServiceId"}
		};
	}
}
