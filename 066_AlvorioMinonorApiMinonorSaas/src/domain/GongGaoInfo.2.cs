/*
 * Holds one item's guid, title, publish date, original date text and area code, each as set by the
 * caller with no parsing or checks.
 */
using System;

namespace Alvorio.Minonor.Api.MinonorSaas.domain
{
    public class GongGaoInfo
    {
        private string gonggaoguid;
        private string gonggaotitle;
        /// <summary>
        /// DateTime is a value type, so an unset publicdate reads as DateTime.MinValue, not null,
        /// and the getter returns a copy.
        /// </summary>
        private DateTime publicdate;
        /// <summary>
        /// Kept as a string beside publicdate; nothing here parses it or keeps the two in
        /// agreement.
        /// </summary>
        private string originaldate;
        private string areacode;

        public string getGonggaoguid()
        {
            return gonggaoguid;
        }

        public void setGonggaoguid(string gonggaoguid)
        {
            this.gonggaoguid = gonggaoguid;
        }

        public string getGonggaotitle()
        {
            return gonggaotitle;
        }

        public void setGonggaotitle(string gonggaotitle)
        {
            this.gonggaotitle = gonggaotitle;
        }

        public DateTime getPublicdate()
        {
            return publicdate;
        }

        public void setPublicdate(DateTime publicdate)
        {
            this.publicdate = publicdate;
        }

        public string getOriginaldate()
        {
            return originaldate;
        }

        public void setOriginaldate(string originaldate)
        {
            this.originaldate = originaldate;
        }

        public string getAreacode()
        {
            return areacode;
        }

        public void setAreacode(string areacode)
        {
            this.areacode = areacode;
        }
    }
}
