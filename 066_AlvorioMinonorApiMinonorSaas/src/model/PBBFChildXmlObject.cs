/*
 * Wraps one Newtonsoft JArray. The constructor and the setter keep the caller's reference rather
 * than a copy, so later changes to that array show here.
 */
using Newtonsoft.Json.Linq;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
	public class PBBFChildXmlObject
	{
		private JArray list;

		public PBBFChildXmlObject()
		{
		}

		public PBBFChildXmlObject(JArray list)
		{
			this.list = list;
		}

		public JArray getList()
		{
			return this.list;
		}

		public void setList(JArray list)
		{
			this.list = list;
		}
	}
}
