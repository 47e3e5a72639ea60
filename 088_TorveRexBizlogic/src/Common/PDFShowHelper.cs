// Missing own code of TorveRex.Bizlogic: the base PDFShowHelper (the area parts 025, 029, 033, 035,
// 050 derive their viewers from it). Only the members the program start calls (080 Program:
// IsCefPdfType, StartService) and the list 019 reads are written; the viewer script commands the
// areas override are not in the sources. The PDF viewer types shown in the embedded browser (H5)
// are not in the sources either: the list starts empty and an area helper may fill it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Common
{
    public class PDFShowHelper
    {
        /// <summary>PDF viewer types shown by the H5 viewer in the embedded browser.</summary>
        public List<string> H5PdfTypeList { get; set; } = new List<string>();

        /// <summary>Whether the viewer type is shown in the embedded browser (the EMP types or an H5 type).</summary>
        public virtual bool IsCefPdfType(string currentPdfType)
        {
            if (string.IsNullOrEmpty(currentPdfType))
            {
                return false;
            }
            return currentPdfType.Equals(TBContext.Instance.EMPCAType) || currentPdfType.Equals(TBContext.Instance.EMPPdfType)
                || H5PdfTypeList.Contains(currentPdfType);
        }

        static HttpListener m_Listener;

        /// <summary>
        /// Starts the local page service the embedded viewer loads its pages from
        /// (http://127.0.0.1:{port}/pdf/..., files of the program folder) on a free port, once per
        /// process, and sets TBContext's PDFBasePort and PDFBaseUrl.
        /// </summary>
        public virtual void StartService()
        {
            if (m_Listener != null)
            {
                return;
            }
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            m_Listener = listener;
            TBContext.Instance.PDFBasePort = port;
            TBContext.Instance.PDFBaseUrl = "http://127.0.0.1:" + port + "/";
            string root = Application.StartupPath;
            Thread th = new Thread(() => Serve(listener, root)) { IsBackground = true };
            th.Start();
        }

        static void Serve(HttpListener listener, string root)
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    string rel = Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath).TrimStart('/');
                    string file = Path.GetFullPath(Path.Combine(root, rel.Replace('/', Path.DirectorySeparatorChar)));
                    if (!file.StartsWith(Path.GetFullPath(root)) || !File.Exists(file))
                    {
                        ctx.Response.StatusCode = 404;
                    }
                    else
                    {
                        byte[] data = File.ReadAllBytes(file);
                        ctx.Response.ContentType = System.Web.MimeMapping.GetMimeMapping(file);
                        ctx.Response.ContentLength64 = data.Length;
                        ctx.Response.OutputStream.Write(data, 0, data.Length);
                    }
                }
                catch (Exception ex)
                {
                    Golobal.Log.Error("PDF页面服务出错", ex);
                }
                finally
                {
                    ctx.Response.Close();
                }
            }
        }
    }
}
