/*
 * Holds seven string values, platformcode through filepath, filled through the seven-argument
 * constructor or the individual setters and read back through the getters. No method validates,
 * parses or links the values, so filename, filetype and filepath can disagree with each other
 * without any error here.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class BaseRequest
    {
        private string platformcode;
        private string datarowguid;
        private string filename;
        private string filetype;
        private string industrytype;
        private string filestream;
        private string filepath;

        /// <summary>
        /// Builds an empty instance whose seven fields are all null; each needed value must be
        /// supplied through its setter.
        /// </summary>
        public BaseRequest()
        {
           
        }

        /// <summary>
        /// Stores each argument in the field of the same name in the listed order; since every
        /// parameter is a string, an argument placed in the wrong position compiles and is stored
        /// silently.
        /// </summary>
        public BaseRequest(string platformcode, string datarowguid, string filename, string filetype, string industrytype, string filestream, string filepath)
        {
            this.platformcode = platformcode;
            this.datarowguid = datarowguid;
            this.filename = filename;
            this.filetype = filetype;
            this.industrytype = industrytype;
            this.filestream = filestream;
            this.filepath = filepath;
        }

        public string getPlatformcode()
        {
            return platformcode;
        }

        public void setPlatformcode(string platformcode)
        {
            this.platformcode = platformcode;
        }

        public string getDatarowguid()
        {
            return datarowguid;
        }

        public void setDatarowguid(string datarowguid)
        {
            this.datarowguid = datarowguid;
        }

        public string getFilename()
        {
            return filename;
        }

        public void setFilename(string filename)
        {
            this.filename = filename;
        }

        public string getFiletype()
        {
            return filetype;
        }

        public void setFiletype(string filetype)
        {
            this.filetype = filetype;
        }

        public string getIndustrytype()
        {
            return industrytype;
        }

        public void setIndustrytype(string industrytype)
        {
            this.industrytype = industrytype;
        }

        /// <summary>
        /// Returns filestream exactly as stored; any encoding of its content is up to the caller.
        /// </summary>
        public string getFilestream()
        {
            return filestream;
        }

        public void setFilestream(string filestream)
        {
            this.filestream = filestream;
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
