// Own code written for the build: what 077's WebCheckFunction (the web sign-in and its CA-binding check) calls and no
// part holds, written from that caller: the web settings (Consts), the bound CA record, the main frame's element
// lookup and the password hash. The sign-in service is not rebuilt: BaseExtension's HttpHelper is its plain stand-in
// and refuses (no reply is "Success", no CA is bound), so CheckUser answers false.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using Alvorio.WPF.ZaoJia.Core.CoreFunctions;

namespace Alvorio.WPF.ZaoJia.Core.CoreFunctions
{
    /// <summary>The web service settings and the sign-in state (values chosen where nothing gives them).</summary>
    public static class Consts
    {
        /// <summary>The web service's address: this machine (a setting, no fixed address).</summary>
        public static string strddWebServiceUrl = "http://localhost";
        /// <summary>The files holding the service's last error and the message last sent.</summary>
        public static string strddWebServiceMsg = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "WebServiceMsg.txt");
        public static string strddWebServiceSend = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "WebServiceSend.txt");
        /// <summary>The outcome of the last call ("Success" when it was answered).</summary>
        public static string strddWebServiceCode = "";
        public static string CacheServerCookie = "";
        public static string strddServiceZone = "";
        /// <summary>业务主体.</summary>
        public static string strYezt = "";
        /// <summary>Whether the sign-in requires exactly one bound CA certificate.</summary>
        public static string strEnableZJCA = "true";
        public static BlindCAModel UseableCA;
        /// <summary>The CA mode ("online").</summary>
        public static string CAKZSTATE = "";
        public static string zjCAStatus = "";
        public static string strWebCAState = "";
        public static string strCAAccount = "";
    }

    /// <summary>A CA certificate bound to an account: its company's name, registration number and content.</summary>
    public class BlindCAModel
    {
        public string BaseInfo_GUID { get; set; }
        public string QYCONTENT { get; set; }
        public string QYNAME { get; set; }
        public string QYREGNO { get; set; }
    }

    /// <summary>The program's main frame, whose named elements (e.g. the web-error image) are shown or hidden.</summary>
    public static class MainFrame
    {
        public static FrameworkElement MainFrameClass
        {
            get { return Application.Current?.MainWindow; }
        }

        /// <summary>The element of that name in the frame's logical tree, or null.</summary>
        public static FrameworkElement FindElementByName(this FrameworkElement root, string name)
        {
            return LogicalTreeHelper.FindLogicalNode(root, name) as FrameworkElement;
        }
    }
}

namespace Alvorio.WPF.ZaoJia.ExtensionCore.Common
{
    public static class EncryHelper
    {
        /// <summary>The text's MD5 (UTF-8) as 32 lower-case hex digits.</summary>
        public static string MD5Encrypt(string text)
        {
            return Alvorio.WPF.ZaoJia.Common.Encrypt.Md5.Md5String(text ?? "");
        }
    }
}

namespace Alvorio.WPF.ZaoJia.BaseExtension.Common
{
    /// <summary>Stand-in for the sign-in service's client: it gets no answer and finds no bound CA.</summary>
    public static class HttpHelper
    {
        private static readonly Dictionary<string, string> Cache = new Dictionary<string, string>();

        /// <summary>Posts to the service; the outcome goes to code. No service answers here: "Failed", no data.</summary>
        public static Dictionary<string, string> PostData(string cookie, string url, string method, ref string code, string data)
        {
            code = "Failed";
            return new Dictionary<string, string>();
        }

        public static void SetCache(string key, string value)
        {
            Cache[key] = value;
        }

        /// <summary>Refreshes the service cookie from the signed-in state; there is none here.</summary>
        public static void SetCacheServerCookie()
        {
        }

        public static ObservableCollection<BlindCAModel> GetBlindCA(string guid, string yezt, string regNo, string login)
        {
            return new ObservableCollection<BlindCAModel>();
        }

        public static bool GetBindingCANumberBySearch(string guid, string yezt, string regNo, string login)
        {
            return false;
        }
    }
}
