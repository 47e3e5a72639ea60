// Own code written for the build: what 077's keyless-office windows (Dog/OpenWithOutKey, Dog/SaveWithOutKey)
// call and no part holds, written from those callers. The keyless mode is granted by the maker's licence server,
// which is not rebuilt: PublicEngine below is its plain stand-in and always refuses (no keyless user is known,
// no login is recorded, no project list is given). No lock package is made: DataSaveHelper's package methods
// refuse, as no dongle is present here (see lib/SLM).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Alvorio.WPF.ZaoJia.Model;

namespace Alvorio.WPF.ZaoJia.Common.Client
{
    /// <summary>The client machine's network identity.</summary>
    public static class IpSetting
    {
        /// <summary>The MAC address of the first working network card (not the loopback).</summary>
        public static string CGetMACAddress()
        {
            var nic = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            if (nic == null)
                throw new InvalidOperationException("no network card");
            return string.Join("-", nic.GetPhysicalAddress().GetAddressBytes().Select(b => b.ToString("X2")));
        }
    }

    /// <summary>The file dialog of the keyless functions; OpenWithOutKey only creates it.</summary>
    public class OtherFunFileDialog
    {
    }
}

namespace Alvorio.WPF.ZaoJia.Model
{
    /// <summary>An offline work template record that SaveWithOutKey exports or links to a project.</summary>
    [Serializable]
    public class Model_Temp
    {
    }
}

namespace InterfaceB
{
    /// <summary>A server reply: ReCode "1" is success, Data the payload.</summary>
    public class ResultObj<T>
    {
        public string ReCode { get; set; }
        public T Data { get; set; }
    }
}

namespace Alvorio.WPF.ZaoJia.Core.Common
{
    /// <summary>The logged-in user.</summary>
    public class LoginInfo
    {
        public string ID { get; set; }
        public string UID { get; set; }
    }

    /// <summary>The program's saved login state and the offline packages written from it.</summary>
    public class DataSaveHelper
    {
        public static DataSaveHelper Instance { get; } = new DataSaveHelper();

        public LoginInfo LoginInfo { get; } = new LoginInfo();

        /// <summary>The program's own version, sent with a login record.</summary>
        public string InnerVersion
        {
            get { return typeof(DataSaveHelper).Assembly.GetName().Version.ToString(); }
        }

        /// <summary>Writes the offline work templates to folder\name.xml.</summary>
        public void CreateHyb(string folder, string name, List<Model_Temp> records)
        {
            using (var stream = File.Create(Path.Combine(folder, name + ".xml")))
                new XmlSerializer(typeof(List<Model_Temp>)).Serialize(stream, records);
        }

        /// <summary>A lock package carries the dongle's licence; with no dongle none is made.</summary>
        public void CreateNoXmPackage(string folder)
        {
            throw new InvalidOperationException("未检测到加密锁，无法生成离线锁包");
        }

        /// <summary>Keyless use is granted by the licence server only; nothing is saved here.</summary>
        public void SaveNoLockPackage(string gid)
        {
            throw new InvalidOperationException("未检测到加密锁，无法保存无锁办公包");
        }
    }
}

namespace Alvorio.WPF.ZaoJia.ExtensionCore.Engine
{
    /// <summary>A keyless user the licence server knows.</summary>
    public class NoLockUser
    {
        public string ID { get; set; }
        public string GID { get; set; }
    }

    /// <summary>
    /// Stand-in for the client of the maker's licence/cloud server (not rebuilt): it always refuses.
    /// </summary>
    public class PublicEngine
    {
        public static PublicEngine Instance { get; } = new PublicEngine();

        /// <summary>No keyless user is known: null.</summary>
        public Task<NoLockUser> CheckNoLockUser(string name, string company, string phone, string keyNum, string customerIp)
        {
            return Task.FromResult<NoLockUser>(null);
        }

        /// <summary>Today's keyless logins: the limit, so none is allowed.</summary>
        public Task<int> GetNoLockNum(string userId)
        {
            return Task.FromResult(int.MaxValue);
        }

        /// <summary>No login is recorded.</summary>
        public Task<bool> AddNoLockUserDayLogin(string userId, string customerIp, string version)
        {
            return Task.FromResult(false);
        }

        /// <summary>The server gives no project list (ReCode "0").</summary>
        public Task<InterfaceB.ResultObj<List<XmProject_Data>>> GetXMList(string query)
        {
            return Task.FromResult(new InterfaceB.ResultObj<List<XmProject_Data>> { ReCode = "0", Data = new List<XmProject_Data>() });
        }

        /// <summary>Links the templates to a cloud project; the server refuses.</summary>
        public Task<bool> ChangeMXTTask(string xmid, List<Model_Temp> records, XmProject_Data project)
        {
            return Task.FromResult(false);
        }
    }
}
