/*
 * Collects pageindex and pagesize, a title, a time window, an areacode and a platformcodesearch
 * String for a request, each set and read through its own accessor pair. The class has only the
 * default constructor, so every value must be set individually, and nothing is validated.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    /// <summary>
    /// 公告查询请求对象
    /// </summary>
    public class ChainAnnRequest
    {
        /// <summary>
        /// Both int fields start at 0 when unset, and nothing here rejects a zero or negative
        /// pageindex or pagesize.
        /// </summary>
        private int pageindex;
        private int pagesize;
        private String gonggaotitle;
        /// <summary>
        /// As DateTime value types these start at DateTime.MinValue, not null, and nothing checks
        /// that the start precedes the end.
        /// </summary>
        private DateTime publicstarttime;
        private DateTime publicendtime;
        private String areacode;
        private String platformcodesearch;

        public int getPageindex()
        {
            return pageindex;
        }

        public void setPageindex(int pageindex)
        {
            this.pageindex = pageindex;
        }

        public int getPagesize()
        {
            return pagesize;
        }

        public void setPagesize(int pagesize)
        {
            this.pagesize = pagesize;
        }

        public String getGonggaotitle()
        {
            return gonggaotitle;
        }

        public void setGonggaotitle(String gonggaotitle)
        {
            this.gonggaotitle = gonggaotitle;
        }

        public DateTime getPublicstarttime()
        {
            return publicstarttime;
        }

        public void setPublicstarttime(DateTime publicstarttime)
        {
            this.publicstarttime = publicstarttime;
        }

        public DateTime getPublicendtime()
        {
            return publicendtime;
        }

        public void setPublicendtime(DateTime publicendtime)
        {
            this.publicendtime = publicendtime;
        }

        public String getAreacode()
        {
            return areacode;
        }

        public void setAreacode(String areacode)
        {
            this.areacode = areacode;
        }

        public String getPlatformcodesearch()
        {
            return platformcodesearch;
        }

        public void setPlatformcodesearch(String platformcodesearch)
        {
            this.platformcodesearch = platformcodesearch;
        }
    }

}
