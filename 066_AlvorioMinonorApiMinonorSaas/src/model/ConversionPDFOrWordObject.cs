/*
 * Holds a single download URL string behind Java-style get and set methods rather than a C#
 * property.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
	public class ConversionPDFOrWordObject
    {
		private String downloadurl;
		
		public string getDownloadurl()
		{
			return downloadurl;
		}
		
		public void setDownloadurl(string downloadurl)
		{
			this.downloadurl = downloadurl;
		}

    }
}
