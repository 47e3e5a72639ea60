/*
 * Carries five strings, conversionguid, conversiontype, filetype, fileurl and filepath, each
 * behind a get/set pair, with no constructor besides the implicit parameterless one. Nothing here
 * requires exactly one of fileurl and filepath, nor checks conversiontype against filetype, so
 * every combination, including all null, can be built.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class MutualConversionWithPDFAndWordRequest
    {
      
        private string conversionguid;
        private string conversiontype;
        private string filetype;
        /// <summary>
        /// fileurl and filepath are independent fields; setting one leaves the other as it was.
        /// </summary>
        private string fileurl;
        private string filepath;
       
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
