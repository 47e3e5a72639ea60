using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.IO;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace iWebNet
{
    class TLSUtil
    {
        private static String LOCALIP = "127.0.0.1";
        private static String FRIENDLYNAME = "WELTANO_SERVICE_TEST";
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void X509CertificateInstall(string subjectName, string certPort)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            store.Open(OpenFlags.OpenExistingOnly);
            store.Certificates.Find(
                X509FindType.FindBySubjectName,
                subjectName,
                false);

            UpdateHosts(LOCALIP, subjectName);

            X509Certificate2 cert = new X509Certificate2(Application.StartupPath + "\\certificate\\localhost.pfx", "123456", X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            store.Open(OpenFlags.ReadWrite);
            store.Remove(cert);
            store.Add(cert);
            store.Close();

            X509Store store1 = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            store1.Open(OpenFlags.ReadWrite);
            store1.Remove(cert);
            store1.Add(cert);
            store1.Close();

            int port;
            if (!int.TryParse(certPort, out port) || port < 0 || port > 65535)
            {
                return;
            }

            ProcessStartInfo info = new ProcessStartInfo();
            info.CreateNoWindow = true;
            info.UseShellExecute = false;

            info.FileName = "CMD.exe";
            info.Arguments = "/c netsh http delete sslcert ipport=0.0.0.0:" + port;
            Process pcmd = Process.Start(info);
            pcmd.WaitForExit();
            info.Arguments = "/c netsh http add sslcert ipport=0.0.0.0:" + port + " certhash=" + cert.Thumbprint + " appid={" + Guid.NewGuid().ToString() + "} certstorename=root";
            pcmd = Process.Start(info);
            pcmd.WaitForExit();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void UpdateHosts(string ip, string domain)
        {
            string System_Root = System.Environment.GetEnvironmentVariable("SystemRoot");
            string hostfile = System_Root + "\\System32\\drivers\\etc\\hosts";
            if (!File.Exists(hostfile))//如果其他软件导致hosts文件被删除，则拷贝一个进来
            {
                File.Copy(Application.StartupPath + "\\bak\\hosts", System_Root + "\\System32\\drivers\\etc\\hosts");
            }
            File.SetAttributes(hostfile, FileAttributes.Normal);
            string str = File.ReadAllText(hostfile, Encoding.Default);
            if (str.Contains(ip) && str.Contains(domain))
            {
                File.SetAttributes(hostfile, FileAttributes.ReadOnly);
                return;
            }
            try
            {
                using (StreamWriter sw = new StreamWriter(new FileStream(hostfile, FileMode.Append), Encoding.Default))
                {
                    sw.WriteLine("    " + ip + "    " + domain);
                    sw.Close();
                }
                File.SetAttributes(hostfile, FileAttributes.ReadOnly);
            }
            catch (Exception)
            {

                Console.WriteLine("err");
            }
        }
    }
}
