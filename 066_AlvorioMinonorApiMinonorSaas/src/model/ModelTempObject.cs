/*
 * Holds five private string values, each with a get/set pair, and has only the default
 * constructor, so every value starts null and changes only through its setter. Nothing is
 * validated, so whatever is stored comes back unchanged.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class ModelTempObject
    {
        private string chaptertitle;

        private string modeltempcontent;

        private string filecontent;

        /// <summary>
        /// Stored as free text; this class enforces no set of allowed values.
        /// </summary>
        private string action;

        private string url;

        public string getChaptertitle()
        {
            return chaptertitle;
        }

        public void setChaptertitle(string chaptertitle)
        {
            this.chaptertitle = chaptertitle;
        }

        public string getModeltempcontent()
        {
            return modeltempcontent;
        }

        public void setModeltempcontent(string modeltempcontent)
        {
            this.modeltempcontent = modeltempcontent;
        }

        public string getFilecontent()
        {
            return filecontent;
        }

        public void setFilecontent(string filecontent)
        {
            this.filecontent = filecontent;
        }

        public string getAction()
        {
            return action;
        }

        public void setAction(string action)
        {
            this.action = action;
        }

        public string getUrl()
        {
            return url;
        }

        public void setUrl(string url)
        {
            this.url = url;
        }
    }
}
