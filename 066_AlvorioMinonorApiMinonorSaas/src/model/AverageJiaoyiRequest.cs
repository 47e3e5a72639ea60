/*
 * Bundles three String parameters, starttime, endtime and xiaqucode, filled by the three-argument
 * constructor or by setters. The class accepts any text: it neither checks a time format nor
 * requires starttime to come before endtime.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    /// <summary>
    /// 平均交易耗时请求参数
    /// </summary>
    public class AverageJiaoyiRequest
    {
        private String starttime ;
        private String endtime;
        private String xiaqucode;

        public AverageJiaoyiRequest() { }

        /// <summary>
        /// Arguments are assigned by position, so swapping the two time strings compiles and
        /// silently reverses the range.
        /// </summary>
        public AverageJiaoyiRequest(
            String starttime,
            String endtime,
            String xiaqucode)
        {
            this.starttime = starttime;
            this.endtime = endtime;
            this.xiaqucode = xiaqucode;
        }

        public String getStarttime()
        {
            return starttime;
        }

        public void setStarttime(String starttime)
        {
            this.starttime = starttime;
        }

        public String getEndtime()
        {
            return endtime;
        }

        public void setEndtime(String endtime)
        {
            this.endtime = endtime;
        }

        public String getXiaqucode()
        {
            return xiaqucode;
        }

        public void setXiaqucode(String xiaqucode)
        {
            this.xiaqucode = xiaqucode;
        }
    }
}
