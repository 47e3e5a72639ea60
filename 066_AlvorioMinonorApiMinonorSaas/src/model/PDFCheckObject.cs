/*
 * Holds one string, scanfileinfo, which is null until setScanfileinfo runs; only the implicit
 * parameterless constructor exists.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
	public class PDFCheckObject
	{
		private string scanfileinfo;

		public string getScanfileinfo()
		{
			return scanfileinfo;
		}

		public void setScanfileinfo(string scanfileinfo)
		{
			this.scanfileinfo = scanfileinfo;
		}
	}
}
