/*
 * Carries five strings, fileguid through url, plus one TBFileCheckApplyExtInfo value from the
 * domain namespace, each behind a get/set pair. The constructor sets nothing, so the five strings
 * start null.
 */
using Alvorio.Minonor.Api.MinonorSaas.domain;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class TBFileCheckApplyRequest
    {
        private string fileguid;
        private string filename;
        private string filetype;
        /// <summary>
        /// uploadtype, url and fileguid are independent fields; no method here ties a chosen
        /// uploadtype to which of them must be set.
        /// </summary>
        private string uploadtype;
        private string url;

        /// <summary>
        /// The one member not of type string; its type comes from the domain namespace, and this
        /// class neither creates nor checks it.
        /// </summary>
        private TBFileCheckApplyExtInfo extinfo;

        public TBFileCheckApplyRequest()
        {
           
        }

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
