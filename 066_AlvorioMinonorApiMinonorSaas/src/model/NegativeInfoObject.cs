/*
 * Holds two private string values, each with a get/set pair. Nothing is checked, and both stay
 * null until their setters are called.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class NegativeInfoObject
    {
        private string negativeno;

        private string disablecontent;

        public string getNegativeno()
        {
            return negativeno;
        }

        public void setNegativeno(string negativeno)
        {
            this.negativeno = negativeno;
        }

        public string getDisablecontent()
        {
            return disablecontent;
        }

        public void setDisablecontent(string disablecontent)
        {
            this.disablecontent = disablecontent;
        }
    }
}
