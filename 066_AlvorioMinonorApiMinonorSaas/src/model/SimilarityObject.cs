/*
 * Holds a single url string, read and written only through getUrl and setUrl.
 */
using Alvorio.Minonor.Api.MinonorSaas.domain;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class SimilarityObject
    {
        private string url;

        public string getUrl()
        {
            return this.url;
        }

        public void setUrl(string url)
        {
            this.url = url;
        }
    }
}
