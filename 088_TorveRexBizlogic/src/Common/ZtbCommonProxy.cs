// Written for TorveRex.Bizlogic: the caller side of the helper-program task protocol that
// 038 IxviTo and 039 QuaroNex answer: the task goes as <folder>\log.json, the program is started
// with the folder, and its reply comes back as <folder>\EtbpInfoByObject.json (Message 1 = success).
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace TorveRex.Bizlogic.Common
{
    /// <summary>Task envelope of the helper programs; 039's InteraInfo, joined by derivation.</summary>
    public class InteraInfo : QuaroNex.InteraInfo
    {
    }

    /// <summary>Certificate details a CA helper task returns.</summary>
    public class CaCerInfo
    {
        public string ErrorInfo { get; set; }
        public string CertSN { get; set; }
        public string CertUnitName { get; set; }
        public string CertValidDate { get; set; }
        public string CertConext { get; set; }
        public string CertEncrypt { get; set; }
        public string SignData { get; set; }
        public string SerialNo { get; set; }
    }

    public class ZtbCommonProxy
    {
        /// <summary>Text a failed task's reply starts with.</summary>
        public const string ErrorPrefix = "调用服务出现异常，请联系系统管理员！";

        /// <summary>Folder of the helper program.</summary>
        public string ZtbToolPath { get; set; }

        /// <summary>File name of the helper program.</summary>
        public string ZtbToolExeName { get; set; }

        /// <summary>
        /// Runs one task: returns the reply's Content on success, ErrorPrefix + Content on failure.
        /// Throws when the program is missing or does not answer within timeout milliseconds.
        /// </summary>
        public string ExecuteZtbTool(InteraInfo info, int timeout)
        {
            // The callers name the folder with backslashes, as a Windows path; the program is started
            // under the system's separator, so that its own folder (where Mono looks for its libraries)
            // is that folder.
            string exe = Path.Combine(ZtbToolPath ?? "", ZtbToolExeName ?? "").Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(exe))
            {
                throw new FileNotFoundException("未找到程序：" + exe, exe);
            }
            string folder = Path.Combine(Path.GetTempPath(), "ZtbTool", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                info.LogFilePath = folder;
                File.WriteAllText(Path.Combine(folder, "log.json"), JSONHelper.JsonSerializer(info), Encoding.UTF8);
                ProcessStartInfo psi = new ProcessStartInfo(exe, "\"" + folder + "\"");
                psi.UseShellExecute = false;
                psi.WorkingDirectory = Path.GetDirectoryName(exe);
                using (Process p = Process.Start(psi))
                {
                    if (!p.WaitForExit(timeout))
                    {
                        try { p.Kill(); } catch { }
                        throw new TimeoutException(ZtbToolExeName + "未在规定时间内返回结果");
                    }
                }
                string reply = Path.Combine(folder, "EtbpInfoByObject.json");
                if (!File.Exists(reply))
                {
                    return ErrorPrefix + "未返回结果";
                }
                InteraInfo result = JSONHelper.DeserializeObject<InteraInfo>(File.ReadAllText(reply, Encoding.UTF8));
                return result.Message == 1 ? (result.Content ?? "") : ErrorPrefix + result.Content;
            }
            finally
            {
                try { Directory.Delete(folder, true); } catch { }
            }
        }
    }
}
