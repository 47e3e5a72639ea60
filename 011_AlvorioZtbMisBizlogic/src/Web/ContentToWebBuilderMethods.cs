/*
 * Produces HTML for showing a document, either through a class named in configuration or, in
 * getOfficeWeb365Content, as an iframe around an OfficeWeb365 preview URL for a PDF attachment.
 * getContent loads the configured type by reflection and calls the named method with clientGuid
 * and fileCode. getOfficeWeb365Content has exactly that instance signature.
 */
using Alvorio.Frame.Bizlogic;
using Alvorio.ZtbMis.Bizlogic.Common;
using Alvorio.ZtbMis.Bizlogic.Sys;
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Web;

namespace Alvorio.ZtbMis.Bizlogic.Web
{
    public class ContentToWebBuilderMethods
    {
        /// <summary>
        /// 获取 office-web-365预览地址content
        /// </summary>
        /// <param name="clientGuid"></param>
        /// <param name="fileCode"></param>
        /// <returns></returns>
        public string getOfficeWeb365Content(string clientGuid, string fileCode)
        {
            DataView dv = new DB_ZHGL_AttachInfo_YeWu().SelectByClientType_Desc(clientGuid, fileCode);
            // Only PDF attachments stay in the view. The first one left supplies AttachGuid both
            // as the URL parameter and as the file name, e.g. abc gives fname abc.pdf.
            dv.RowFilter = " ContentType='application/pdf'";
            if (dv.Count > 0)
            {
                Dictionary<string, string> paramDic = new Dictionary<string, string>();
                paramDic.Add("AttachGuid", Convert.ToString(dv[0]["AttachGuid"]));
                Dictionary<string, string> filenameDic = new Dictionary<string, string>();
                filenameDic.Add("fname", Convert.ToString(dv[0]["AttachGuid"]) + ".pdf");
                string url = OfficeWeb365Util.generateUrl(paramDic, filenameDic);
                if (!String.IsNullOrEmpty(url))
                {
                    return "<iframe src='" + url + "' id='iframe_ggpdf_content' style='width:100%;height:600px;'></iframe>";
                }
            }
            // Null when no PDF attachment exists or generateUrl returns an empty URL.
            return null;
        }

        public static string getContent(string clientGuid, string fileCode)
        {
            string classValue = Frame_Config.GetConfigValue("ContentToWebBuilderClassName");
            if (String.IsNullOrEmpty(classValue))
            {
                return null;
            }
            else
            {
                string[] classValueArray = classValue.Split('@');
                Assembly assembly = Assembly.LoadFile(HttpContext.Current.Server.MapPath("~\\bin\\") + classValueArray[0]);
                Type type = assembly.GetType(classValueArray[1]);
                Object entity = Activator.CreateInstance(type);
                MethodInfo method = type.GetMethod(classValueArray[2]);
                Object Result = method.Invoke(entity, new object[] { clientGuid, fileCode });
                return Convert.ToString(Result);
            }
        }
    }
}
