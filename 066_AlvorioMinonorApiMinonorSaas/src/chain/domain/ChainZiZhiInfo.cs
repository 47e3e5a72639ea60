/*
 * Holds one record of unit and qualification data in private fields. Each field is read and
 * written only through its own get/set method pair. No method checks, converts or derives
 * anything: setters store the argument as given and getters return it, so null strings and unset
 * dates pass through unchanged. Instances share no state, and the methods can be called in any
 * order.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.chain.domain
{
	/// <summary>
	/// Only the implicit parameterless constructor exists, so a new instance starts with every
	/// string null and every date at DateTime.MinValue until its setter is called.
	/// </summary>
	public class ChainZiZhiInfo
	{
		private string UNIT_CODE;

		private string QUAL_CERT_NO;

		private string QUAL_LEVEL;

		/// <summary>
		/// This is a non-nullable DateTime, so an absent value cannot be null; a caller that never
		/// sets it reads DateTime.MinValue.
		/// </summary>
		private DateTime DEADLINEDATE;

		/// <summary>
		/// This is kept as a string rather than a bool, so whatever text the source supplies comes
		/// back unchanged; nothing here maps it to true or false.
		/// </summary>
		private string ISMAIN;

		private string KECHENGDANYEWU;

		private string ZIZHIGUID;

		private DateTime DATA_TIMESTAMP;

		private string UNIT_NAME;

		private string QUAL_TYPE;

		private string FAZHENGJIGUAN;

		private DateTime FAZHENGDATE;

		public string getUNIT_CODE()
		{
			return UNIT_CODE;
		}

		public void setUNIT_CODE(string UNIT_CODE)
		{
			this.UNIT_CODE = UNIT_CODE;
		}

		public string getQUAL_CERT_NO()
		{
			return QUAL_CERT_NO;
		}

		public void setQUAL_CERT_NO(string QUAL_CERT_NO)
		{
			this.QUAL_CERT_NO = QUAL_CERT_NO;
		}

		public string getQUAL_LEVEL()
		{
			return QUAL_LEVEL;
		}

		public void setQUAL_LEVEL(string QUAL_LEVEL)
		{
			this.QUAL_LEVEL = QUAL_LEVEL;
		}

		public DateTime getDEADLINEDATE()
		{
			return DEADLINEDATE;
		}

		public void setDEADLINEDATE(DateTime DEADLINEDATE)
		{
			this.DEADLINEDATE = DEADLINEDATE;
		}

		public string getISMAIN()
		{
			return ISMAIN;
		}

		public void setISMAIN(string ISMAIN)
		{
			this.ISMAIN = ISMAIN;
		}

		public string getKECHENGDANYEWU()
		{
			return KECHENGDANYEWU;
		}

		public void setKECHENGDANYEWU(string KECHENGDANYEWU)
		{
			this.KECHENGDANYEWU = KECHENGDANYEWU;
		}

		public string getZIZHIGUID()
		{
			return ZIZHIGUID;
		}

		public void setZIZHIGUID(string ZIZHIGUID)
		{
			this.ZIZHIGUID = ZIZHIGUID;
		}

		public DateTime getDATA_TIMESTAMP()
		{
			return DATA_TIMESTAMP;
		}

		public void setDATA_TIMESTAMP(DateTime DATA_TIMESTAMP)
		{
			this.DATA_TIMESTAMP = DATA_TIMESTAMP;
		}

		public string getUNIT_NAME()
		{
			return UNIT_NAME;
		}

		public void setUNIT_NAME(string UNIT_NAME)
		{
			this.UNIT_NAME = UNIT_NAME;
		}

		public string getQUAL_TYPE()
		{
			return QUAL_TYPE;
		}

		public void setQUAL_TYPE(string QUAL_TYPE)
		{
			this.QUAL_TYPE = QUAL_TYPE;
		}

		public string getFAZHENGJIGUAN()
		{
			return FAZHENGJIGUAN;
		}

		public void setFAZHENGJIGUAN(string FAZHENGJIGUAN)
		{
			this.FAZHENGJIGUAN = FAZHENGJIGUAN;
		}

		public DateTime getFAZHENGDATE()
		{
			return FAZHENGDATE;
		}

		public void setFAZHENGDATE(DateTime FAZHENGDATE)
		{
			this.FAZHENGDATE = FAZHENGDATE;
		}
	}
}
