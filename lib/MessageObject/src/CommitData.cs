// MessageObject's upload of the check report (097 SystemCheckReporter, 057 ReportBuilder) to the
// collection service, as JSON. The callers name no address: it is the appSettings key
// "CollectDataUrl"; with none set the upload fails, which the callers log.
using System;
using System.Configuration;
using System.Net;
using System.Text;
using System.Web.Script.Serialization;
using MessageObject.DateBean;

namespace MessageObject
{
    public class CommitData
    {
        public static void CollectData(CommitDataEnity entity)
        {
            string url = ConfigurationManager.AppSettings["CollectDataUrl"];
            if (string.IsNullOrEmpty(url))
                throw new InvalidOperationException("CollectDataUrl is not set");
            string json = new JavaScriptSerializer().Serialize(entity);
            using (WebClient client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                client.UploadString(url, "POST", json);
            }
        }
    }
}
