/*
 * Holds a biaoduanno and an indicators string for a score request, each behind a get/set pair.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class YqScoreRequest
    {
        public YqScoreRequest()
        {
        }
        /// <summary>
        /// indicators is a single string, so several values have to be combined into that one
        /// string before they reach here; it is stored as given.
        /// </summary>
        public YqScoreRequest(string biaoduanno, string indicators)
        {
            this.biaoduanno = biaoduanno;
            this.indicators = indicators;
        }
        private string biaoduanno;
        private string indicators;

        public string getBiaoduanno()
        {
            return this.biaoduanno;
        }

        public void setBiaoduanno(string biaoduanno)
        {
            this.biaoduanno = biaoduanno;
        }

        public string getIndicators()
        {
            return this.indicators;
        }

        public void setIndicators(string indicators)
        {
            this.indicators = indicators;
        }
    }
}
