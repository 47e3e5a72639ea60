/*
 * Routes the lookup queries to one of two backends depending on the add-in's tmpParam.
 */
using System;
using System.Data;

namespace ElteVik
{
    public class DBHelper
    {

        public static DataView GetSupportSysField(string FormID)
        {
            // If tmpParam contains "filecontent.action", every query goes through Http; otherwise
            // it goes through Webs. The test is repeated on each call, so a change to tmpParam
            // takes effect on the next query.
            if (Globals.ThisAddIn.tmpParam.Contains("filecontent.action"))
            {
                return Http.GetSupportSysField(FormID);
            }
            else
            {
                return Webs.GetSupportSysField(FormID);
            }
        }

        public static DataView GetSupportControl()
        {
            if (Globals.ThisAddIn.tmpParam.Contains("filecontent.action"))
            {
                return Http.GetSupportControl();
            }
            else
            {
                return Webs.GetSupportControl();
            }
        }

        public static DataView GetSupportPbbf(string FormID)
        {
            if (Globals.ThisAddIn.tmpParam.Contains("filecontent.action"))
            {
                return Http.GetSupportPbbf(FormID);
            }
            else
            {
                return Webs.GetSupportPbbf(FormID);
            }
        }

        public static DataView GetSupportCalMethod()
        {
            if (Globals.ThisAddIn.tmpParam.Contains("filecontent.action"))
            {
                return Http.GetSupportCalMethod();
            }
            else
            {
                return Webs.GetSupportCalMethod();
            }
        }
        public static DataView GetSupportPbbfT()
        {
            if (Globals.ThisAddIn.tmpParam.Contains("filecontent.action"))
            {
                return Http.GetSupportPbbfT();
            }
            else
            {
                return Webs.GetSupportPbbfT();
            }
        }
    }
}
