/*
 * Carries three strings, creditcode, rowguid and data, which are stored and returned unchanged
 * through get and set pairs.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
	public class SetEnterpriseRequest
	{
		private string creditcode;
		private string rowguid;
		private string data;

		public SetEnterpriseRequest()
		{
		}

		/// <summary>
		/// The explicit base() call runs the object constructor, the same as leaving it out; after
		/// that, all three values are assigned.
		/// </summary>
		public SetEnterpriseRequest(string creditcode, string rowguid, string data) :base()
		{
			this.creditcode = creditcode;
			this.rowguid = rowguid;
			this.data = data;
		}

		public string getCreditcode()
		{
			return creditcode;
		}

		public void setCreditcode(string creditcode)
		{
			this.creditcode = creditcode;
		}

		public string getRowguid()
		{
			return rowguid;
		}

		public void setRowguid(string rowguid)
		{
			this.rowguid = rowguid;
		}

		public string getData()
		{
			return data;
		}

		public void setData(string data)
		{
			this.data = data;
		}
	}
}
