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

        static Nancy.Hosting.Self.NancyHost m_Host;

        /// <summary>
        /// Starts the local service on a free port of 127.0.0.1, once per process: the Nancy modules'
        /// routes (e.g. the CA tool's /CallBackRequest) and the pages the embedded viewer loads
        /// (/pdf/..., files of the program folder); sets TBContext's PDFBasePort and PDFBaseUrl.
        /// </summary>
        public virtual void StartService()
        {
            if (m_Host != null)
            {
                return;
            }
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Nancy.Hosting.Self.NancyHost host = new Nancy.Hosting.Self.NancyHost(new Uri("http://127.0.0.1:" + port + "/"));
            host.Start();
            m_Host = host;
            TBContext.Instance.PDFBasePort = port;
            TBContext.Instance.PDFBaseUrl = "http://127.0.0.1:" + port + "/";
        }
    }
}
