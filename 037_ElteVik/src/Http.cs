// Http, the list fetcher DBHelper uses when the form comes from the Java server
// (filecontent.action), missing from the first commit. Written from its callers: each list is asked for
// at the address the form itself came from, the way ThisAddIn.eventInterface_DocumentOpen asks for the
// form's data source ("content=WordFormDS"), here with "content=SupportSysField" etc. The answer is a
// DataSet in XML; its first table is returned.
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;

namespace ElteVik
{
    public class Http
    {
        public static DataView GetSupportSysField(string FormID)
        {
            return GetList("SupportSysField", FormID);
        }

        public static DataView GetSupportControl()
        {
            return GetList("SupportControl", "");
        }

        public static DataView GetSupportPbbf(string FormID)
        {
            return GetList("SupportPbbf", FormID);
        }

        public static DataView GetSupportCalMethod()
        {
            return GetList("SupportCalMethod", "");
        }

        public static DataView GetSupportPbbfT()
        {
            return GetList("SupportPbbfT", "");
        }

        /// <summary>Fetches one list from the form's server; an empty answer gives an empty view.</summary>
        internal static DataView GetList(string content, string FormID)
        {
            string url = ThisAddIn.ServerAddress + Globals.ThisAddIn.tmpParam.Replace("WordForm", content)
                + FormID + "&method=get";
            WebClient wc = new WebClient();
            wc.Credentials = CredentialCache.DefaultCredentials;
            wc.Encoding = Encoding.UTF8;
            string xml = wc.DownloadString(url);
            DataSet ds = new DataSet();
            if (!string.IsNullOrEmpty(xml.Trim()))
                ds.ReadXml(new StringReader(xml));
            return ds.Tables.Count > 0 ? ds.Tables[0].DefaultView : new DataTable(content).DefaultView;
        }
    }
}
