/*
 * Holds seven String values, supplied through the seven-argument constructor or the setters and
 * returned unchanged by the getters. No field is checked or derived from another, so filename,
 * filetype and filepath can disagree and the class will not notice. Unset fields are null.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    /// <summary>
    /// 保存区块链附件请求对象
    /// </summary>
    public class BaseRequest
    {
        private String platformcode;

        private String datarowguid;

        private String filename;

        private String filetype;

        private String industrytype;

        /// <summary>
        /// Stored as a String, so file content must already be text when it is set; the class does
        /// no encoding or decoding.
        /// </summary>
        private String filestream;

        private String filepath;

        /// <summary>
        /// Leaves every field null so the setters can fill them one by one.
        /// </summary>
        public BaseRequest() { }

        /// <summary>
        /// All seven parameters are Strings assigned in the order written, so a misplaced argument,
        /// for example filename and filetype swapped, compiles and is stored as given.
        /// </summary>
        public BaseRequest(
            String platformcode,
            String datarowguid,
            String filename, 
            String filetype,
            String industrytype,
            String filestream,
            String filepath)
        {
            this.platformcode = platformcode;
            this.datarowguid = datarowguid;
            this.filename = filename;
            this.filetype = filetype;
            this.industrytype = industrytype;
            this.filestream = filestream;
            this.filepath = filepath;
        }

        public String getPlatformcode()
        {
            return platformcode;
        }

        public void setPlatformcode(String platformcode)
        {
            this.platformcode = platformcode;
        }

        public String getDatarowguid()
        {
            return datarowguid;
        }

        public void setDatarowguid(String datarowguid)
        {
            this.datarowguid = datarowguid;
        }

        public String getFilename()
        {
            return filename;
        }

        public void setFilename(String filename)
        {
            this.filename = filename;
        }

        public String getFiletype()
        {
            return filetype;
        }

        public void setFiletype(String filetype)
        {
            this.filetype = filetype;
        }

        public String getIndustrytype()
        {
            return industrytype;
        }

        public void setIndustrytype(String industrytype)
        {
            this.industrytype = industrytype;
        }

        public String getFilestream()
        {
            return filestream;
        }

        public void setFilestream(String filestream)
        {
            this.filestream = filestream;
        }

        public String getFilepath()
        {
            return filepath;
        }

        public void setFilepath(String filepath)
        {
            this.filepath = filepath;
        }
    }
}
