/*
 * Pairs two strings, biaoduaninfo and indicators, set through the two-argument constructor or the
 * setters.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class BiaoDuanIndexRequest
    {
        private string biaoduaninfo;
        private string indicators;

        /// <summary>
        /// Leaves both values null.
        /// </summary>
        public BiaoDuanIndexRequest()
        {
            
        }

        /// <summary>
        /// The first argument becomes biaoduaninfo and the second indicators; both are stored as
        /// given, so any structure inside them is not checked here.
        /// </summary>
        public BiaoDuanIndexRequest(string biaoduaninfo, string indicators)
        {
            this.biaoduaninfo = biaoduaninfo;
            this.indicators = indicators;
        }

        public string getBiaoduaninfo()
        {
            return biaoduaninfo;
        }

        public void setBiaoduaninfo(string biaoduaninfo)
        {
            this.biaoduaninfo = biaoduaninfo;
        }

        public string getIndicators()
        {
            return indicators;
        }

        public void setIndicators(string indicators)
        {
            this.indicators = indicators;
        }
    }
}
