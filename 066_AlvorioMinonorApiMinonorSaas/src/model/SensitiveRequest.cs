/*
 * Carries six strings and one bool, issync, for a single check request, set through the full
 * constructor or one by one through setters. Values are stored and returned unchanged. With the
 * parameterless constructor every string is null and issync is false.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
	public class SensitiveRequest
	{
		private string datarowguid;
		private string checktype;
		private string checktitle;
		/// <summary>
		/// Stored whole as one string, with no length limit or trimming applied here.
		/// </summary>
		private string checkcontent;
		private string checkfilename;
		/// <summary>
		/// Starts false; the full constructor overwrites it with its argument.
		/// </summary>
		private bool issync = false;
		private string filepath;
		public SensitiveRequest()
		{
		}

		public SensitiveRequest(string datarowguid, string checktype, string checktitle, string checkcontent, string checkfilename, bool issync, string filepath)
		{
			this.datarowguid = datarowguid;
			this.checktype = checktype;
			this.checktitle = checktitle;
			this.checkcontent = checkcontent;
			this.checkfilename = checkfilename;
			this.issync = issync;
			this.filepath = filepath;
		}

		public string getDatarowguid()
		{
			return datarowguid;
		}

		public void setDatarowguid(string datarowguid)
		{
			this.datarowguid = datarowguid;
		}

		public string getChecktype()
		{
			return checktype;
		}

		public void setChecktype(string checktype)
		{
			this.checktype = checktype;
		}

		public string getChecktitle()
		{
			return checktitle;
		}

		public void setChecktitle(string checktitle)
		{
			this.checktitle = checktitle;
		}

		public string getCheckcontent()
		{
			return checkcontent;
		}

		public void setCheckcontent(string checkcontent)
		{
			this.checkcontent = checkcontent;
		}

		public string getCheckfilename()
		{
			return checkfilename;
		}

		public void setCheckfilename(string checkfilename)
		{
			this.checkfilename = checkfilename;
		}

		/// <summary>
		/// This bool getter uses an is prefix, unlike the get prefix on the string fields, so
		/// callers must use isIssync.
		/// </summary>
		public bool isIssync()
		{
			return issync;
		}

		public void setIssync(bool issync)
		{
			this.issync = issync;
		}

		public string getFilepath()
		{
			return filepath;
		}

		public void setFilepath(string filepath)
		{
			this.filepath = filepath;
		}
	}
}
