/*
 * Carries seven String values for an attachment-saving request. They are set either all at once
 * through the seven-argument constructor or one at a time through the setters, and read back
 * through matching getters. Nothing is validated or derived: each getter returns exactly what was
 * last stored, and a field never assigned stays null.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    /// <summary>
    /// 保存区块链附件请求对象
    /// </summary>
    public class AddSpaceAttachRequest
    {
        private String creditcode;

        private String danweitype;

        private String datatype;

        private String attachcode;

        private String attachname;

        /// <summary>
        /// This is a String rather than a Stream or byte array, so whatever content it carries must
        /// already be in text form before it is set.
        /// </summary>
        private String attachstream;

        private String filepath;

        /// <summary>
        /// Left empty so an instance can be built first and filled through the setters; all seven
        /// fields start as null.
        /// </summary>
        public AddSpaceAttachRequest() { }

        /// <summary>
        /// Every parameter is a String, so passing arguments in the wrong order compiles without
        /// error. The order here is creditcode, danweitype, datatype, attachcode, attachname,
        /// attachstream, filepath.
        /// </summary>
        public AddSpaceAttachRequest(
            String creditcode,
            String danweitype,
            String datatype, 
            String attachcode,
            String attachname,
            String attachstream,
            String filepath)
        {
            this.creditcode = creditcode;
            this.danweitype = danweitype;
            this.datatype = datatype;
            this.attachcode = attachcode;
            this.attachname = attachname;
            this.attachstream = attachstream;
            this.filepath = filepath;
        }

        public String getCreditcode()
        {
            return creditcode;
        }

        public void setCreditcode(String creditcode)
        {
            this.creditcode = creditcode;
        }

        public String getDanweitype()
        {
            return danweitype;
        }

        public void setDanweitype(String danweitype)
        {
            this.danweitype = danweitype;
        }

        public String getDatatype()
        {
            return datatype;
        }

        public void setDatatype(String datatype)
        {
            this.datatype = datatype;
        }

        public String getAttachcode()
        {
            return attachcode;
        }

        public void setAttachcode(String attachcode)
        {
            this.attachcode = attachcode;
        }

        public String getAttachname()
        {
            return attachname;
        }

        public void setAttachname(String attachname)
        {
            this.attachname = attachname;
        }

        public String getAttachstream()
        {
            return attachstream;
        }

        public void setAttachstream(String attachstream)
        {
            this.attachstream = attachstream;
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
