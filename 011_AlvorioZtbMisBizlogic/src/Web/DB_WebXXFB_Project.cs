/*
 * Fetches WebXXFB_Project rows by ProjectGuid, doubling single quotes before embedding the id in
 * SQL; a null id gives ProjectGuid=''.
 */
using Alvorio.MisBizLogic2;
using System;
using System.Data;
using System.Data.Common;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Microsoft.Practices.EnterpriseLibrary.Data.Configuration;


namespace Alvorio.ZtbMis.Bizlogic.Web
{
    public class DB_WebXXFB_Project
    {
        public DataView GetProjectInfo(string ProjectGuid)
        {
            string sSql = "select * from WebXXFB_Project where ProjectGuid='" + (ProjectGuid == null ? null : ProjectGuid.Replace("'", "''")) + "'";
            return DB.ExecuteDataView(sSql);
        }
    }
}
