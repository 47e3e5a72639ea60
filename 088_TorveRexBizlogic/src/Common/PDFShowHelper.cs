// Written for TorveRex.Bizlogic: the base PDFShowHelper (the area parts 025, 029, 033, 035,
// 050 derive their viewers from it). Only the members the program start calls (080 Program:
// IsCefPdfType, StartService), the list 019 reads and the viewer set-up script the areas override
// (GetInitCmd, GetSignMode, GetSwitchSignConfig: epTools.config as 025 and 035 build it) are
// written. The PDF viewer types shown in the embedded browser (H5)
// are not in the sources: the list starts empty and an area helper may fill it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using TorveRex.Bizlogic.@global;

namespace TorveRex.Bizlogic.Common
{
    public partial class PDFShowHelper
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

        /// <summary>
        /// The script that sets up the embedded viewer (epTools.config with the local action URL, the
        /// sign mode, CA type, viewer type and licence key, the certificate number and the signer's
        /// name), as the areas' helpers build it.
        /// </summary>
        public virtual string GetInitCmd(string CerSN, string SignMode, string Name = "")
        {
            string actionURL = TBContext.Instance.PDFBaseUrl + "/common/doAction";
            if (!string.IsNullOrEmpty(BasicDB.Instance.SwitchSignMode))
            {
                return GetSwitchSignConfig(actionURL, CerSN, Name);
            }
            Dictionary<string, string> jsonDic = Config(actionURL, CerSN, Name);
            jsonDic["signMode"] = GetSignMode(SignMode);
            return "epTools.config(" + JSONHelper.JsonSerializer(jsonDic) + ");";
        }

        /// <summary>The sign mode the viewer gets: the one asked for, else 1 (sign the PDF).</summary>
        public virtual string GetSignMode(string SignMode)
        {
            return string.IsNullOrEmpty(SignMode) ? "1" : SignMode;
        }

        /// <summary>The viewer set-up when the tool signs in the mode BasicDB.SwitchSignMode names.</summary>
        protected virtual string GetSwitchSignConfig(string actionURL, string CerSN, string Name)
        {
            Dictionary<string, string> jsonDic = Config(actionURL, CerSN, Name);
            jsonDic["signMode"] = BasicDB.Instance.SwitchSignMode;
            return "epTools.config(" + JSONHelper.JsonSerializer(jsonDic) + ");";
        }

        Dictionary<string, string> Config(string actionURL, string CerSN, string Name)
        {
            Dictionary<string, string> jsonDic = new Dictionary<string, string>();
            jsonDic["iwebnetport"] = TBContext.Instance.PDFBasePort.ToString();
            jsonDic["actionurl"] = actionURL;
            jsonDic["catype"] = BasicDB.Instance.Bid_CAType.ToString();
            jsonDic["PDFType"] = string.IsNullOrEmpty(BasicDB.Instance.InitH5PdfOpenType) ? BasicDB.Instance.PdfOpenType : BasicDB.Instance.InitH5PdfOpenType;
            jsonDic["LicenseKey"] = BasicDB.Instance.PdfDisplayCode;
            jsonDic["dognum"] = (CerSN ?? "").ToLower();
            if (!string.IsNullOrEmpty(Name))
            {
                jsonDic["name"] = Name;
            }
            return jsonDic;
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
