/*
 * Carries starttime, endtime and xiaqucode as plain strings, set through the three-argument
 * constructor or the setters.
 */
namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class AverageJiaoyiRequest
    {
        private string starttime;
        private string endtime;
        private string xiaqucode;

        /// <summary>
        /// Leaves all three values null until their setters run.
        /// </summary>
        public AverageJiaoyiRequest()
        {
            
        }

        /// <summary>
        /// Arguments go in field order; because all three are strings, a swapped starttime and
        /// endtime is not caught, and no method compares the two.
        /// </summary>
        public AverageJiaoyiRequest(string starttime, string endtime, string xiaqucode)
        {
            this.starttime = starttime;
            this.endtime = endtime;
            this.xiaqucode = xiaqucode;
        }

        public string getStarttime()
        {
            return starttime;
        }

        public void setStarttime(string starttime)
        {
            this.starttime = starttime;
        }

        public string getEndtime()
        {
            return endtime;
        }

        public void setEndtime(string endtime)
        {
            this.endtime = endtime;
        }

        public string getXiaqucode()
        {
            return xiaqucode;
        }

        public void setXiaqucode(string xiaqucode)
        {
            this.xiaqucode = xiaqucode;
        }
    }
}
