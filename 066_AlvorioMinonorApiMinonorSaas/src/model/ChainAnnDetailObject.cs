/*
 * Holds five values that setters fill and getters read back: gonggaotitle, gonggaocontent and
 * areacode as Strings, publicdate as a DateTime and originaldate as a String. The two dates are
 * stored separately and never compared or converted into each other.
 */
using Alvorio.Minonor.Api.MinonorSaas.domain;
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    /// <summary>
    /// 公告详细返回对象
    /// </summary>
    public class ChainAnnDetailObject
    {
        private String gonggaotitle;
        private String gonggaocontent;
        /// <summary>
        /// DateTime is a value type, so an instance whose setPublicdate was never called reports
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime publicdate;
        private String originaldate;
        private String areacode;

        public String getGonggaotitle()
        {
            return gonggaotitle;
        }

        public void setGonggaotitle(String gonggaotitle)
        {
            this.gonggaotitle = gonggaotitle;
        }

        public String getGonggaocontent()
        {
            return gonggaocontent;
        }

        public void setGonggaocontent(String gonggaocontent)
        {
            this.gonggaocontent = gonggaocontent;
        }

        public DateTime getPublicdate()
        {
            return publicdate;
        }

        public void setPublicdate(DateTime publicdate)
        {
            this.publicdate = publicdate;
        }

        public String getOriginaldate()
        {
            return originaldate;
        }

        public void setOriginaldate(String originaldate)
        {
            this.originaldate = originaldate;
        }

        public String getAreacode()
        {
            return areacode;
        }

        public void setAreacode(String areacode)
        {
            this.areacode = areacode;
        }
    }
}
