/*
 * An HTTP handler that returns help text for the jcdno request value. It loads an XML resource
 * embedded in a fixed assembly from the bin folder, or from the application startup folder when
 * there is no HttpContext. When the HelpMessageXMLPath_Individual setting is present, it also
 * loads a second assembly's resource and appends that document's top-level nodes to the first. It
 * then joins the text of every column under each /tables/table whose lower-cased id occurs in
 * jcdno and writes the result to the response.
 */
using System;
using System.Web;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Configuration;
namespace Alvorio.ZtbMis.Bizlogic.Common
{
    /// <summary>
    /// 帮助消息
    /// </summary>
    public class HelpMessage : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            // The format is the assembly file name, then '@', then the manifest resource name; the
            // appSetting below uses the same form.
            string StrConfigPath = "AlvorioBid_Constant.dll@AlvorioBid_Constant.Resources.HelpMessage.xml";//配置文件路径
            string[] StrConfigPathArray = StrConfigPath.Split('@');
            Assembly a1 = null;

            #region 被加载的dll动态生成项目
            try
            {
                if (HttpContext.Current != null)
                {
                    a1 = Assembly.LoadFile(System.Web.HttpContext.Current.Server.MapPath("~\\bin\\") + StrConfigPathArray[0]);
                }
                else
                {
                    a1 = Assembly.LoadFile(Path.Combine(System.Windows.Forms.Application.StartupPath, StrConfigPathArray[0]));
                }

                if (a1 == null)
                {

                    throw new Exception("初始化法律出处配置信息失败，错误原因：" + StrConfigPath + "不是个有效的路径，请检查Config文件配置！");
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("初始化法律出处配置信息失败报错1：", ex);
                // Any load failure is logged and replaced by a generic exception, so the original
                // cause appears only in the log.
                throw new Exception("初始化法律出处配置信息失败，错误原因：" + StrConfigPath + "不是个有效的路径！");
            }
            #endregion

            string StrConfigPath_Individual = ConfigurationManager.AppSettings["HelpMessageXMLPath_Individual"];//个性化配置文件路径
            string[] StrConfigPathArray_Individual = null;
            Assembly a2 = null;

            #region 被加载的dll动态生成项目
            // The second source is optional; an empty or missing setting keeps only the built-in
            // XML.
            if (!string.IsNullOrEmpty(StrConfigPath_Individual))
            {
                StrConfigPathArray_Individual = StrConfigPath_Individual.Split('@');
                try
                {
                    if (HttpContext.Current != null)
                    {
                        a2 = Assembly.LoadFile(System.Web.HttpContext.Current.Server.MapPath("~\\bin\\") + StrConfigPathArray_Individual[0]);
                    }
                    else
                    {
                        a2 = Assembly.LoadFile(Path.Combine(System.Windows.Forms.Application.StartupPath, StrConfigPathArray_Individual[0]));
                    }
                    if (a2 == null)
                    {

                        throw new Exception("初始化个性化法律出处配置信息失败，错误原因：" + StrConfigPath_Individual + "不是个有效的路径，请检查Config文件配置！");
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Error("初始化法律出处配置信息失败报错2：", ex);
                    throw new Exception("初始化个性化法律出处配置信息失败，错误原因：" + StrConfigPath_Individual + "不是个有效的路径，请检查Config文件配置！");
                }
            }

            #endregion

            Stream s = null;
            XmlDocument doc = null;
            string result = "";

            try
            {
                s = a1.GetManifestResourceStream(StrConfigPathArray[1]);
                doc = new XmlDocument();
                doc.Load(s);

                if (a2 != null)
                {
                    Stream s2 = a2.GetManifestResourceStream(StrConfigPathArray_Individual[1]);
                    XmlDocument doc2 = new XmlDocument();
                    doc2.Load(s2);

                    foreach (XmlNode newNode in doc2.DocumentElement.ChildNodes)
                    {
                        // ImportNode copies each node, with its children, into doc so it can be
                        // appended there. The extra tables sit after the built-in ones and are
                        // matched the same way.
                        doc.DocumentElement.AppendChild(doc.ImportNode(newNode, true));
                    }
                }


                string jcdno;
                jcdno = Convert.ToString(context.Request["jcdno"]);

                //解析XML
                XmlNodeList xnl;
                xnl = doc.SelectNodes("/tables/table");
                foreach (XmlNode xn in xnl)
                {
                    // This is a substring test: ids are lower-cased but jcdno is used as sent. One
                    // jcdno can match several tables, and all their columns are joined in document
                    // order.
                    if (jcdno.Contains(xn.Attributes["id"].Value.ToLower()))
                    {
                        XmlNodeList xnl1 = xn.SelectNodes("column");
                        foreach (XmlNode xnCon in xnl1)
                        {
                            result += xnCon.InnerText;
                            // Two HTML line breaks follow each column's text, including the last
                            // one.
                            result += "<br /><br />";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Error("初始化法律出处配置信息失败报错3：", ex);
                throw new Exception("初始化法律出处配置信息失败！" + Environment.NewLine + ex.Message);
            }
            finally
            {
                //释放资源
                if (s != null) s.Close();
                a1 = null;
            }

            // When no table matches, the response body is empty.
            context.Response.Write(result);
        }
        public bool IsReusable
        {
            get
            {
                // Returning false makes ASP.NET create a new handler instance for each request.
                return false;
            }
        }

    }
}
