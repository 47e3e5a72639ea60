/*
 * Describes one file for a check-apply request: its fileguid, filename, filetype, uploadtype and
 * url as strings, plus a TBFileCheckApplyExtInfo for extra details, each exposed through a get/set
 * pair.
 */
using Alvorio.Minonor.Api.MinonorSaas.domain;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class TBFileCheckApplyRequest
    {
        private string fileguid;
        private string filename;
        private string filetype;
        private string uploadtype;
        private string url;
        /// <summary>
        /// extinfo keeps a reference to the caller's object, so changes made to that object after
        /// setExtinfo remain visible here.
        /// </summary>
        private TBFileCheckApplyExtInfo extinfo;
        /// <summary>
        /// This is the only constructor and it takes no arguments, so every field, extinfo
        /// included, starts null and must be filled through the setters.
        /// </summary>
        public TBFileCheckApplyRequest(){}

        public string getFileguid()
        {
            return fileguid;
        }

        public void setFileguid(string fileguid)
        {
            this.fileguid = fileguid;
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

        public string getUploadtype()
        {
            return uploadtype;
        }

        public void setUploadtype(string uploadtype)
        {
            this.uploadtype = uploadtype;
        }

        public string getUrl()
        {
            return url;
        }

        public void setUrl(string url)
        {
            this.url = url;
        }

        public TBFileCheckApplyExtInfo getExtinfo()
        {
            return extinfo;
        }

        public void setExtinfo(TBFileCheckApplyExtInfo extinfo)
        {
            this.extinfo = extinfo;
        }
    }
}
