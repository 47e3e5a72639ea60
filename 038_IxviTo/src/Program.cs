using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;

namespace IxviTo
{
    /// <summary>
    /// CA任务助手：参数为消息文件夹，读取 文件夹/log.json 中的任务（InteraInfo），执行 CAInit / CheckZBRCer /
    /// GetCertInfo，结果写回 LogFilePath（缺省为该文件夹）/EtbpInfoByObject.json。失败时 Content 以
    /// "调用服务出现异常，请联系系统管理员！" 开头（ZtbCaExternalProxy 据此判断失败）。
    /// </summary>
    static class Program
    {
        private static readonly log4net.ILog logger = log4net.LogManager.GetLogger(typeof(Program));
        private const string ErrorPrefix = "调用服务出现异常，请联系系统管理员！";

        [STAThread]
        static void Main(string[] args)
        {
            string folder = string.Join(" ", args);
            if (string.IsNullOrEmpty(folder) || !File.Exists(Path.Combine(folder, "log.json")))
            {
                logger.Error("无法读取来自协同客户端的消息:" + folder);
                return;
            }
            InteraInfo msg = null;
            try
            {
                msg = JSONHelper.DeserializeObject<InteraInfo>(File.ReadAllText(Path.Combine(folder, "log.json"), Encoding.UTF8));
                Dictionary<string, string> map = JSONHelper.DeserializeObject<Dictionary<string, string>>(msg.ParamData);
                msg.Content = RunTask(msg.TaskName, map);
                msg.Message = 1;
            }
            catch (Exception e)
            {
                logger.Error(ErrorPrefix, e);
                if (msg == null)
                {
                    msg = new InteraInfo();
                }
                msg.Message = 0;
                msg.Content = ErrorPrefix + e.Message;
            }
            string replyFolder = string.IsNullOrEmpty(msg.LogFilePath) ? folder : msg.LogFilePath;
            File.WriteAllText(Path.Combine(replyFolder, "EtbpInfoByObject.json"), JSONHelper.JsonSerializer(msg), Encoding.UTF8);
        }

        private static string RunTask(string taskName, Dictionary<string, string> map)
        {
            switch (taskName)
            {
                case "CAInit":
                    return AlvoRioCA.CAInit(int.Parse(map["Bid_CAType"])).ToString();
                case "CheckZBRCer":
                    return CheckZBRCer(map["ZBRCerPath"]);
                case "GetCertInfo":
                    return GetCertInfo(map);
            }
            throw new ArgumentException("未知任务：" + taskName);
        }

        /// <summary>
        /// 招标人证书（DER 或 BASE64 文本）在有效期内返回 "true"，否则 "false"
        /// </summary>
        private static string CheckZBRCer(string cerPath)
        {
            byte[] data = File.ReadAllBytes(cerPath);
            X509Certificate2 cert;
            try
            {
                cert = new X509Certificate2(Convert.FromBase64String(Encoding.ASCII.GetString(data).Trim()));
            }
            catch (FormatException)
            {
                cert = new X509Certificate2(data);
            }
            return (DateTime.Now >= cert.NotBefore && DateTime.Now <= cert.NotAfter) ? "true" : "false";
        }

        /// <summary>
        /// 按 NeedTypeNames（★分隔）依次取值，结果以★连接，顺序与名称一致；SignData、GetDecryptSK 的原文取参数中同名项
        /// </summary>
        private static string GetCertInfo(Dictionary<string, string> map)
        {
            AlvoRioCA.CAInit(int.Parse(map["Bid_CAType"]));
            List<string> values = new List<string>();
            foreach (string name in map["NeedTypeNames"].Split('★'))
            {
                string data;
                map.TryGetValue(name, out data);
                switch (name)
                {
                    case "GetCertSN":
                        values.Add(AlvoRioCA.GetCertSN());
                        break;
                    case "GetCertUnitName":
                        values.Add(AlvoRioCA.GetCertUnitName());
                        break;
                    case "GetCertConext":
                        values.Add(AlvoRioCA.GetCertConext());
                        break;
                    case "ReadSerialNo":
                        values.Add(AlvoRioCA.ReadSerialNo(map["Bid_KeyType"]));
                        break;
                    case "GetCertEncrypt":
                        values.Add(AlvoRioCA.GetCertEncrypt());
                        break;
                    case "GetDecryptSK":
                        values.Add(AlvoRioCA.GetDecryptSK(data));
                        break;
                    case "SignData":
                        values.Add(AlvoRioCA.EpSignData(data, 0));
                        break;
                    default:
                        values.Add("");
                        break;
                }
            }
            return string.Join("★", values);
        }
    }
}
