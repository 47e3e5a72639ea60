/*
 * Carries four strings, pbbfno, keyname, rowguid and conditionmap. They are set either one by one
 * through setters or all at once through the full constructor, and each is handed back unchanged.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
	public class PBBFChildXmlRequest
	{
		private string pbbfno;
		private string keyname;
		private string rowguid;
		/// <summary>
		/// Kept as a plain string; nothing here parses or checks its content.
		/// </summary>
		private string conditionmap;

		/// <summary>
		/// Leaves every field null until it is set.
		/// </summary>
		public PBBFChildXmlRequest()
		{
		}

		public PBBFChildXmlRequest(string pbbfno, string keyname, string rowguid, string conditionmap)
		{
			this.pbbfno = pbbfno;
			this.keyname = keyname;
			this.rowguid = rowguid;
			this.conditionmap = conditionmap;
		}

		public string getPbbfno()
		{
			return pbbfno;
		}

		public void setPbbfno(string pbbfno)
		{
			this.pbbfno = pbbfno;
		}

		public string getKeyname()
		{
			return keyname;
		}

		public void setKeyname(string keyname)
		{
			this.keyname = keyname;
		}

		public string getRowguid()
		{
			return rowguid;
		}

		public void setRowguid(string rowguid)
		{
			this.rowguid = rowguid;
		}

		public string getConditionmap()
		{
			return conditionmap;
		}

		public void setConditionmap(string conditionmap)
		{
			this.conditionmap = conditionmap;
		}
	}
}
