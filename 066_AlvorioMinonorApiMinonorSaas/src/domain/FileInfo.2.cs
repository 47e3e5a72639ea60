/*
 * Pairs a stream string with a no string; it shares its name with System.IO.FileInfo, so files
 * importing both namespaces must qualify it.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class FileInfo
    {
        private string stream;
        private string no;
        public string getStream()
        {
            return stream;
        }

        public void setStream(string stream)
        {
            this.stream = stream;
        }

        public string getNo()
        {
            return no;
        }

        public void setNo(string no)
        {
            this.no = no;
        }
    }
}
