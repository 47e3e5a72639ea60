/*
 * Carries four strings, pictype, templatetype, filepath and fileurl, through Java-style get and
 * set methods. Each value is stored and returned exactly as given, with no checks or conversion.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
	public class OcrCheckRequest
	{
		private string pictype;
		private string templatetype;
		private string filepath;
		private string fileurl;

		/// <summary>
		/// Leaves all four fields null, so each getter returns null until its matching setter runs.
		/// </summary>
		public OcrCheckRequest()
		{
		}

		public OcrCheckRequest(string pictype, string templatetype, string filepath, string fileurl)
		{
			this.pictype = pictype;
			this.templatetype = templatetype;
			this.filepath = filepath;
			this.fileurl = fileurl;
		}

		public string getPictype()
		{
			return pictype;
		}

		public void setPictype(string pictype)
		{
			this.pictype = pictype;
		}

		public string getTemplatetype()
		{
			return templatetype;
		}

		public void setTemplatetype(string templatetype)
		{
			this.templatetype = templatetype;
		}

		public string getFilepath()
		{
			return filepath;
		}

		public void setFilepath(string filepath)
		{
			this.filepath = filepath;
		}

		public string getFileurl()
		{
			return fileurl;
		}

		public void setFileurl(string fileurl)
		{
			this.fileurl = fileurl;
		}
	}
}
