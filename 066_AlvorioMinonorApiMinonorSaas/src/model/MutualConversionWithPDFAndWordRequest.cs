/*
 * Carries five string fields, each reached through a get and set method pair rather than
 * properties.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
	/// <summary>
	/// The fields are private and exposed only by methods, so ObjectUtil.ObjectToMap finds no
	/// properties here, and Json.NET by default serializes none of them.
	/// </summary>
	public class MutualConversionWithPDFAndWordRequest
    {
		/// <summary>
		/// Each field stays null until its setter is called.
		/// </summary>
		private String conversionguid;
		private String conversiontype;
		private String filetype;
		private String fileurl;
		private String filepath;
		
		public string getConversionguid()
		{
			return conversionguid;
		}
		
		public void setConversionguid(string conversionguid)
		{
			this.conversionguid = conversionguid;
		}
		
		public string getConversiontype()
		{
			return conversiontype;
		}
		
		public void setConversiontype(string conversiontype)
		{
			this.conversiontype = conversiontype;
		}
		
		public string getFiletype()
		{
			return filetype;
		}
		
		public void setFiletype(string filetype)
		{
			this.filetype = filetype;
		}
		
		public string getFileurl()
		{
			return fileurl;
		}
		
		public void setFileurl(string fileurl)
		{
			this.fileurl = fileurl;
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
