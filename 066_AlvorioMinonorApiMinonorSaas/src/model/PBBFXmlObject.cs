/*
 * Holds one string, xmlcontent, which starts null with the parameterless constructor and is stored
 * and returned without parsing.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
	public class PBBFXmlObject
	{
		private string xmlcontent;

		public PBBFXmlObject()
		{
		}

		public PBBFXmlObject(string xmlcontent)
		{
			this.xmlcontent = xmlcontent;
		}

		public string getXmlcontent()
		{
			return xmlcontent;
		}

		public void setXmlcontent(string xmlcontent)
		{
			this.xmlcontent = xmlcontent;
		}
	}
}
