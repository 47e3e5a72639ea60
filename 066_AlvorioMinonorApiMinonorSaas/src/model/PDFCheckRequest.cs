/*
 * Gathers the settings for one check request: several strings, a checkseal flag, a list of Contain
 * items, a PDFModel and an isRecognizeAll flag, each behind a get and set pair. The full
 * constructor fills ten of the twelve fields. filestream and pdfmodel stay null until their
 * setters are called, so callers that need them must set them separately.
 */
using Alvorio.Minonor.Api.MinonorSaas.domain;
using System.Collections.Generic;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
	public class PDFCheckRequest
	{
		private string checktype;
		private string filetype;
		private string templatetype;
		private string itemtype;
		private string filepath;
		/// <summary>
		/// Not taken by the full constructor; only setFilestream assigns it.
		/// </summary>
		private string filestream;
		private bool checkseal;
		/// <summary>
		/// The list is stored by reference, not copied, so edits the caller makes after
		/// construction or setContains are seen here; null is accepted.
		/// </summary>
		private List<Contain> contains;
		/// <summary>
		/// Also left out of the full constructor, so it stays null until setPdfmodel.
		/// </summary>
		private PDFModel pdfmodel;
		private string datakey;
		private string fileurl;
		/// <summary>
		/// Starts false; the parameterless constructor keeps that value, while the full constructor
		/// replaces it with its argument.
		/// </summary>
		private bool isRecognizeAll = false;


		public PDFCheckRequest()
		{
		}

		public PDFCheckRequest(string checktype, string filetype, string templatetype, string itemtype, string filepath, bool checkseal, List<Contain> contains, string datakey, string fileurl, bool isRecognizeAll)
		{
			this.checktype = checktype;
			this.filetype = filetype;
			this.templatetype = templatetype;
			this.itemtype = itemtype;
			this.filepath = filepath;
			this.checkseal = checkseal;
			this.contains = contains;
			this.datakey = datakey;
			this.fileurl = fileurl;
			this.isRecognizeAll = isRecognizeAll;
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

		public string getFilestream()
		{
			return filestream;
		}

		public void setFilestream(string filestream)
		{
			this.filestream = filestream;
		}

		public string getChecktype()
		{
			return checktype;
		}

		public void setChecktype(string checktype)
		{
			this.checktype = checktype;
		}

		public string getFiletype()
		{
			return filetype;
		}

		public void setFiletype(string filetype)
		{
			this.filetype = filetype;
		}

		public string getItemtype()
		{
			return itemtype;
		}

		public void setItemtype(string itemtype)
		{
			this.itemtype = itemtype;
		}

		/// <summary>
		/// With the parameterless constructor this returns false until setCheckseal runs.
		/// </summary>
		public bool getCheckseal()
		{
			return checkseal;
		}

		public void setCheckseal(bool checkseal)
		{
			this.checkseal = checkseal;
		}

		public List<Contain> getContains()
		{
			return contains;
		}

		public void setContains(List<Contain> contains)
		{
			this.contains = contains;
		}

		public PDFModel getPdfmodel()
		{
			return pdfmodel;
		}

		public void setPdfmodel(PDFModel pdfmodel)
		{
			this.pdfmodel = pdfmodel;
		}

		public string getDatakey()
		{
			return datakey;
		}

		public void setDatakey(string datakey)
		{
			this.datakey = datakey;
		}

		public string getFileurl()
		{
			return fileurl;
		}

		public void setFileurl(string fileurl)
		{
			this.fileurl = fileurl;
		}

		public bool getIsRecognizeAll()
		{
			return isRecognizeAll;
		}

		public void setIsRecognizeAll(bool isRecognizeAll)
		{
			this.isRecognizeAll = isRecognizeAll;
		}
	}
}
