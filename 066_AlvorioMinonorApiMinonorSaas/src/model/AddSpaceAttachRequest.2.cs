/*
 * Carries seven string values, creditcode through filepath, that a caller fills either in one step
 * through the seven-argument constructor or one at a time through the matching get/set pairs. No
 * method checks or converts anything, so a value left unset stays null and a value passed in is
 * returned unchanged.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class AddSpaceAttachRequest
    {
        private string creditcode;
        private string danweitype;
        private string datatype;
        private string attachcode;
        private string attachname;
        private string attachstream;
        private string filepath;

        /// <summary>
        /// Leaves every field null; the caller must then use the setters for each value it needs.
        /// </summary>
        public AddSpaceAttachRequest()
        {
           
        }

        /// <summary>
        /// Arguments are taken by position in field order, so swapping two string arguments
        /// compiles but stores each in the other's field.
        /// </summary>
        public AddSpaceAttachRequest(string creditcode, string danweitype, string datatype, string attachcode, string attachname, string attachstream, string filepath)
        {
            this.creditcode = creditcode;
            this.danweitype = danweitype;
            this.datatype = datatype;
            this.attachcode = attachcode;
            this.attachname = attachname;
            this.attachstream = attachstream;
            this.filepath = filepath;
        }

        /// <summary>
        /// Each getter returns exactly the reference last stored by the constructor or its setter,
        /// with no copying or trimming.
        /// </summary>
        public string getCreditcode()
        {
            return creditcode;
        }

        public void setCreditcode(string creditcode)
        {
            this.creditcode = creditcode;
        }

        public string getDanweitype()
        {
            return danweitype;
        }

        public void setDanweitype(string danweitype)
        {
            this.danweitype = danweitype;
        }

        public string getDatatype()
        {
            return datatype;
        }

        public void setDatatype(string datatype)
        {
            this.datatype = datatype;
        }

        public string getAttachcode()
        {
            return attachcode;
        }

        public void setAttachcode(string attachcode)
        {
            this.attachcode = attachcode;
        }

        public string getAttachname()
        {
            return attachname;
        }

        public void setAttachname(string attachname)
        {
            this.attachname = attachname;
        }

        public string getAttachstream()
        {
            return attachstream;
        }

        public void setAttachstream(string attachstream)
        {
            this.attachstream = attachstream;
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
