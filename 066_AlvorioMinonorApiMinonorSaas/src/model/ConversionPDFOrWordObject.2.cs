/*
 * Wraps a single downloadurl string behind a get/set pair; it stays null until the setter is
 * called.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ConversionPDFOrWordObject
    {
        private string downloadurl;
      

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
