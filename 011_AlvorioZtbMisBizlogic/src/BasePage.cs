// The pages' common base, named bare by ContentPage and the other
// pages in this namespace, written from its callers.
using System;
using System.Web;

namespace Alvorio.ZtbMis.Bizlogic
{
    public class BasePage : System.Web.UI.Page
    {
        /// <summary>Whether the request comes from a mobile browser.</summary>
        protected bool IsRunInMobile()
        {
            HttpRequest request = HttpContext.Current != null ? HttpContext.Current.Request : null;
            if (request == null) return false;
            if (request.Browser != null && request.Browser.IsMobileDevice) return true;
            string agent = (request.UserAgent ?? "").ToLower();
            return agent.Contains("android") || agent.Contains("iphone") || agent.Contains("ipad") || agent.Contains("mobile");
        }

        /// <summary>Shows the message in the browser; close closes the page's dialog afterwards.</summary>
        protected void AlertAjaxMessage(string message, bool close)
        {
            string text = HttpUtility.JavaScriptStringEncode(message);
            WriteAjaxMessage(close ? "alert('" + text + "');CloseParentDialogBox();" : "alert('" + text + "');");
        }

        /// <summary>Ends the request with the error status (e.g. "400" for a bad request).</summary>
        protected void ToZtbError(string code)
        {
            Response.Clear();
            Response.StatusCode = int.Parse(code);
            Response.End();
        }

        /// <summary>Queues a script to run in the browser once the page has loaded.</summary>
        protected void WriteAjaxMessage(string script)
        {
            ClientScript.RegisterStartupScript(GetType(), "AjaxMessage" + Guid.NewGuid().ToString("N"), script, true);
        }
    }
}
