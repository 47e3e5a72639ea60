/*
 * Restricts which pages a session can reach. When the Allow4THy app setting exists, Init parses it
 * into the shared static AllowAppName array and attaches the check; without that setting, the
 * module does nothing. On each request whose session carries a StatusCode other than "2", the
 * lowercased path must contain one of the configured fragments, or the user is redirected to
 * /index.html.
 */
using System;
using System.Linq;
using System.Web;
using System.Configuration;

namespace Alvorio.ZtbMis.Bizlogic.Common
{
    public class AlvorioZtbModule : IHttpModule
    {
        private static string[] AllowAppName = new string[] { };

        public void Dispose()
        {

        }

        public void Init(HttpApplication context)
        {
            //测试环境可以访问此子应用
            if (ConfigurationManager.AppSettings["Allow4THy"] != null)
            {
                // Example: "AppA;AppB;" becomes ["appa","appb"]. The trailing separator is trimmed
                // first so the split produces no extra entry, since Contains would match every
                // path against an empty fragment.
                AllowAppName = ConfigurationManager.AppSettings["Allow4THy"].ToString().ToLower().TrimEnd(';').Split(';');
                context.PreRequestHandlerExecute += new EventHandler(context_PreRequestHandlerExecute);
            }
        }

        void context_PreRequestHandlerExecute(object sender, EventArgs e)
        {
            // Requests without a session, or whose session has no StatusCode, pass through
            // unchecked.
            if (HttpContext.Current.Session == null || HttpContext.Current.Session["StatusCode"] == null) return;
            if (Convert.ToString(HttpContext.Current.Session["StatusCode"]) != "2")
            {
                HttpApplication app = (HttpApplication)sender;
                var url = app.Context.Request.Url.AbsolutePath.ToLower();
                bool CanAccess = false;
                foreach (var item in AllowAppName)
                {
                    if (url.Contains(item))
                    {
                        CanAccess = true;
                        break;
                    }
                }
                if (!CanAccess) app.Context.Response.Redirect("/index.html");

            }
        }
        
        #region log handle

        public void OnLogRequest(Object source, EventArgs e)
        {
            //自定义日志逻辑        
            try
            {
                HttpApplication app = (HttpApplication)source;
                HttpContext context = app.Context;

                //log filter       
                String s = context.Request.Url.LocalPath.ToLower();                
                string appPath = context.Request.ApplicationPath.ToLower();
            }
            catch (Exception ex)
            {
                LogHelper.Error("", ex);
            }
        }
        #endregion
        
    }
}
