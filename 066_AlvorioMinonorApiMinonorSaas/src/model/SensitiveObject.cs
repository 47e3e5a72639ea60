/*
 * Holds twelve strings, each declared directly above its get and set pair, and stores and returns
 * each unchanged. No constructor is written, so only the implicit parameterless one exists. Every
 * field therefore starts null and is filled through setters.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
	public class SensitiveObject
	{
		private string checkType;
		public string getCheckType()
		{
			return checkType;
		}

		public void setCheckType(string checkType)
		{
			this.checkType = checkType;
		}
		private string content;
		public string getContent()
		{
			return content;
		}

		public void setContent(string content)
		{
			this.content = content;
		}
		/// <summary>
		/// Kept as a string; nothing here parses or validates its form.
		/// </summary>
		private string position;
		public string getPosition()
		{
			return position;
		}

		public void setPosition(string position)
		{
			this.position = position;
		}
		private string correctWord;
		public string getCorrectWord()
		{
			return correctWord;
		}

		public void setCorrectWord(string correctWord)
		{
			this.correctWord = correctWord;
		}
		/// <summary>
		/// Separate from checkType; the two are independent fields, and setting one does not change
		/// the other.
		/// </summary>
		private string type;
		public string getType()
		{
			return type;
		}

		public void setType(string type)
		{
			this.type = type;
		}
		private string level;
		public string getLevel()
		{
			return level;
		}

		public void setLevel(string level)
		{
			this.level = level;
		}
		private string errorcode;
		public string getErrorcode()
		{
			return errorcode;
		}

		public void setErrorcode(string errorcode)
		{
			this.errorcode = errorcode;
		}
		private string refer;
		public string getRefer()
		{
			return refer;
		}

		public void setRefer(string refer)
		{
			this.refer = refer;
		}
		private string errorurl;
		public string getErrorurl()
		{
			return errorurl;
		}

		public void setErrorurl(string errorurl)
		{
			this.errorurl = errorurl;
		}
		private string linktype;
		public string getLinktype()
		{
			return linktype;
		}

		public void setLinktype(string linktype)
		{
			this.linktype = linktype;
		}
		private string sentence;
		public string getSentence()
		{
			return sentence;
		}

		public void setSentence(string sentence)
		{
			this.sentence = sentence;
		}
		/// <summary>
		/// Held as a string rather than a number, so any numeric use needs parsing by the caller.
		/// Empty or non-numeric text is stored as given.
		/// </summary>
		private string pagenumber;
		public string getPagenumber()
		{
			return pagenumber;
		}

		public void setPagenumber(string pagenumber)
		{
			this.pagenumber = pagenumber;
		}
	}
}
