// Webs, the list fetcher DBHelper uses when the form comes from the ASP.NET server
// (FileContent.aspx), missing from the first commit. Written from its callers: the same lists as Http,
// asked for at the FileContent.aspx address the form came from (ThisAddIn.tmpParam holds that form), so
// the fetch itself is Http.GetList.
using System.Data;

namespace ElteVik
{
    public class Webs
    {
        public static DataView GetSupportSysField(string FormID)
        {
            return Http.GetList("SupportSysField", FormID);
        }

        public static DataView GetSupportControl()
        {
            return Http.GetList("SupportControl", "");
        }

        public static DataView GetSupportPbbf(string FormID)
        {
            return Http.GetList("SupportPbbf", FormID);
        }

        public static DataView GetSupportCalMethod()
        {
            return Http.GetList("SupportCalMethod", "");
        }

        public static DataView GetSupportPbbfT()
        {
            return Http.GetList("SupportPbbfT", "");
        }
    }
}
