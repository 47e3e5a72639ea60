/*
 * Wraps a single private string behind a get/set pair; it starts null and is stored unchanged.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class OcrCheckObject
    {
        private string scanfileinfo;

        public string getScanfileinfo()
        {
            return scanfileinfo;
        }

        public void setScanfileinfo(string scanfileinfo)
        {
            this.scanfileinfo = scanfileinfo;
        }
    }
}
