/*
 * Carries two private strings, userguid and tipinfo, reachable only through the get and set
 * methods or the two-argument constructor.
 */
using System;
using Newtonsoft.Json;
using Alvorio.Minonor.Api.MinonorSaas.model;

namespace Alvorio.Minonor.Api.MinonorSaas.model
{
    public class GuidRequest
    {
        private String userguid;
        private string tipinfo;


        /// <summary>
        /// Leaves both fields null until a setter runs.
        /// </summary>
        public GuidRequest()
        {
        }

        /// <summary>
        /// Stores both arguments as given; null or any format is accepted.
        /// </summary>
        public GuidRequest(String userguid, String tipinfo)
        {
            this.userguid = userguid;
            this.tipinfo = tipinfo;

        }

        //userguid
        public string getUserguid()
        {
            return userguid;
        }

        public void setUserguid(String userguid)
        {
            this.userguid = userguid;
        }
        //tipinfo
        public String getTipinfo()
        {
            return tipinfo;
        }

        public void setTipinfo(String tipinfo)
        {
            this.tipinfo = tipinfo;
        }

    }
}
