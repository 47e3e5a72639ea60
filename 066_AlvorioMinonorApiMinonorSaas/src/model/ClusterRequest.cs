/*
 * Holds the three strings platcode, danweiname and unitorgnum, set together through the
 * three-argument constructor or one at a time through the setters, and returns them unchanged
 * through the matching getters.
 */
using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public  class ClusterRequest
    {
        private String platcode;//平台编码
        private String danweiname;//单位名称
        private String unitorgnum;//单位统一社会信用代码
        /// <summary>
        /// With this constructor all three fields stay null until a setter runs. No setter checks
        /// its input, so null or empty strings pass straight through.
        /// </summary>
        public ClusterRequest(){}

        public ClusterRequest(String platcode,String danweiname,String unitorgnum){
			this.platcode=platcode;
			this.danweiname=danweiname;
			this.unitorgnum=unitorgnum;
		}
        public String getPlatcode() {
            return platcode;
        }

        public void setPlatcode(String platcode) {
			
			
            this.platcode = platcode;
        }
        public String getDanweiname() {
            return danweiname;
        }

        public void setDanweiname(String danweiname)
        {


          this.danweiname = danweiname;
        }

        public String getUnitorgnum() {
            return unitorgnum;
        }

        public void setUnitorgnum(String unitorgnum)
        {


          this.unitorgnum = unitorgnum;
        }
        
    }
}
