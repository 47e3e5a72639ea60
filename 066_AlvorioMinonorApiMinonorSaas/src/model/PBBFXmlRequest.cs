/*
 * Holds one string, pbbfno, which is null by default, is set by the constructor or setter, and is
 * returned unchanged.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
	public class PBBFXmlRequest
	{
		private string pbbfno;

		public PBBFXmlRequest()
		{
		}

		public PBBFXmlRequest(string pbbfno)
		{
			this.pbbfno = pbbfno;
		}

		public string getPbbfno()
		{
			return pbbfno;
		}

		public void setPbbfno(string pbbfno)
		{
			this.pbbfno = pbbfno;
		}
	}
}
