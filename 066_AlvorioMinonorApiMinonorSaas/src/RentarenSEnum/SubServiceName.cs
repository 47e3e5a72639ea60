/*
 * Maps five sub-service keys to the names they stand for, mostly the key with a trailing s.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum
{
	public static class SubServiceName
	{
		public static Dictionary<string, string> SubServiceNameMap = new Dictionary<string, string>
		{
			{"placeFile", "placeFiles"},
			{"placeOnlineAudit", "placeOnlineAudits"},
			{"placePHTGGF", "placePHTGGSGFs"},
			{"placeRiver", "placeRivers"},
			{"placeSQJD", "placeSQJDs"}
		};
	}
}
