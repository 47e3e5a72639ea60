/*
 * Maps upload kinds to a type string: file stays file, while jndt becomes xml.
 */
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.RentarenSEnum
{
	public static class UploadType
	{
		public static Dictionary<string, string> UploadTypeMap = new Dictionary<string, string>
		{
			{"file", "file"},
			{"jndt", "xml"}
		};
	}
}
