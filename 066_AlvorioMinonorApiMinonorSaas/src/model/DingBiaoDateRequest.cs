/*
 * Pairs biaoduanguid with dbdate, both kept as plain strings and returned unchanged by their
 * getters.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using Alvorio.Minonor.Api.MinonorSaas.domain;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public  class DingBiaoDateRequest
    {
        private String biaoduanguid;//标段ID
        /// <summary>
        /// dbdate is never parsed, so its format is entirely up to whoever sets it.
        /// </summary>
        private String dbdate;//定标日期

        public DingBiaoDateRequest(){}

        public DingBiaoDateRequest(String biaoduanguid,String dbdate){
			this.biaoduanguid=biaoduanguid;
			this.dbdate=dbdate;
		}
        public String getBiaoduanguid() {
            return biaoduanguid;
        }

        public void setBiaoduanguid(String biaoduanguid) {
			
			
            this.biaoduanguid = biaoduanguid;
        }
        public String getDbdate() {
            return dbdate;
        }

        public void setDbdate(String dbdate)
        {


          this.dbdate = dbdate;
        }
        
    }
}
