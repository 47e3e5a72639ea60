using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace iWebNet
{
    class TLSUtil
    {

        // Certificate Details
        private static string LOCALIP = "127.0.0.1";
        private static string FRIENDLYNAME = "iWeb Service Certificate";


        public static void X509CertificateInstall(string subjectName, string certPort)
        {
            X509Store store = new X509Store(StoreName.My, StoreLocation.LocalMachine);
            // OpenExistingOnly makes this call throw if the personal store does not exist, before
            // the hosts file is touched.
            store.Open(OpenFlags.OpenExistingOnly);
            var oCers = store.Certificates.Find(X509FindType.FindBySubjectName, subjectName, false);
            UpdateHosts(LOCALIP, subjectName);


            // using a specific move instead of adding with export/import for security.
            X509Certificate2 certificate = new X509Certificate2(Application.StartupPath + @"\iweb20.pfx", "PFX_PASSWORD_PLACEHOLDER", X509KeyStorageFlags.MachineKeySet | X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            //对于同一个证书 在（受信任的根证书颁发机构下的证书）需要先删除再添加 windows安装证书时会提示是否信任证书
            //当当前用户不是管理员账户时需要修改私钥证书的权限 使当前用户拥有访问权限


            store.Open(OpenFlags.ReadWrite);
            // Remove has no effect when the certificate is absent, so the remove and add pair
            // installs the certificate whether or not a copy is already there.
            store.Remove(certificate);
            store.Add(certificate);
            store.Close();

            //安装根证书
            X509Store store2 = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            store2.Open(OpenFlags.ReadWrite);
            store2.Remove(certificate);
            store2.Add(certificate);
            store2.Close();

            int port;
            // A port that is not a number stops the method after the store installs, leaving any
            // existing binding as it was.
            if (!int.TryParse(certPort, out port))
            {
                return;
            }

            // get rid of existing mapping using netsh.  
            ProcessStartInfo psi = new ProcessStartInfo();
            psi.CreateNoWindow = true;
            psi.UseShellExecute = false;
            psi.FileName = "netsh";

            // The old binding is deleted first because netsh refuses to add a binding for an
            // ip:port that already has one. Exit codes are not checked, so a failed delete when no
            // binding exists does not stop the add.
            psi.Arguments = @"http delete sslcert ipport=0.0.0.0:" + port;
            Process.Start(psi).WaitForExit();

            // randomize the application id, cannot have all zeros.  
            psi.Arguments = @"http add sslcert ipport=0.0.0.0:" + port + @" certhash="
                + certificate.Thumbprint + @" appid={" + Guid.NewGuid().ToString() + @"}";
            Process.Start(psi).WaitForExit();

        }

        /// <summary>
        /// Appends an ip and domain line only if the file text does not already contain both
        /// strings. The check is a plain substring test anywhere in the file.
        /// </summary>
        private static void UpdateHosts(string ip, string domain)
        {
            try
            {
                string syspath = System.Environment.GetEnvironmentVariable("SystemRoot") + @"\System32\drivers\etc\hosts";

                //C:\WINDOWS\system32\drivers\etc
                string path = syspath;
                // A missing hosts file is replaced by the copy shipped next to the executable.
                if (!File.Exists(path))
                {
                    //不存在重新拷贝
                    File.Copy(Application.StartupPath + @"\hosts", System.Environment.GetEnvironmentVariable("SystemRoot") + @"\System32\drivers\etc\hosts");
                }

                //读写文件，需要先修改文件属性
                File.SetAttributes(path, FileAttributes.Normal);
                string kk = File.ReadAllText(path, Encoding.Default);
                if (kk.Contains(ip) && kk.Contains(domain))
                {
                    //恢复只读属性
                    File.SetAttributes(path, FileAttributes.ReadOnly);
                    return;
                }

                // The leading line break keeps the new entry on its own line even when the file
                // does not end with one.
                StreamWriter sw = new StreamWriter(new FileStream(path, System.IO.FileMode.Append), System.Text.Encoding.Default);
                sw.WriteLine("\r\n" + ip + "      " + domain);

                if (sw != null)
                {
                    //关闭此文件
                    sw.Close();
                }
                //恢复只读属性
                File.SetAttributes(path, FileAttributes.ReadOnly);
            }
            catch (Exception ex)
            {                
                Console.WriteLine("CA写入iwebsign域名失败");
            }
        }

        


    }
}
