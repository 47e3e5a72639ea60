/*
 * Holds a mutable code-and-text pair, read and replaced through getter and setter methods.
 */
namespace Alvorio.Minonor.Api.MinonorSaas
{
	public class MinonorRentarenSHeader
	{
		public string getCode()
		{
			return this.code;
		}

		public void setCode(string code)
		{
			this.code = code;
		}

		public string getText()
		{
			return this.text;
		}

		public void setText(string text)
		{
			this.text = text;
		}

		/// <summary>
		/// Both defaults stay until a setter replaces them, and setters store any value unchecked,
		/// null included.
		/// </summary>
		private string code = "200";

		private string text = "成功";
	}
}
