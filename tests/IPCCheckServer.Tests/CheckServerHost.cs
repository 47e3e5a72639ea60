using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Xml;
using MessageObject;

namespace IPCCheckServer.Tests
{
    /// <summary>
    /// Hosts the ChannelQueue IPC server the checker posts to (as the detection UI does), and runs
    /// the checker from a copy of its output folder whose config names this server's port.
    /// </summary>
    static class CheckServerHost
    {
        static readonly string PortName = "IPCCheckTest" + Guid.NewGuid().ToString("N");
        static readonly object Gate = new object();
        static bool started;

        static void Start()
        {
            lock (Gate)
            {
                if (started) return;
                ChannelServices.RegisterChannel(new IpcServerChannel(PortName), false);
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(ChannelQueue), "ChannelQueue", WellKnownObjectMode.Singleton);
                started = true;
            }
        }

        static string Bin()
        {
            var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "All.slnx"))) dir = dir.Parent;
            return Path.Combine(dir.FullName, "095_IPCCheckServer", "bin", "Debug");
        }

        /// <summary>A fresh copy of the checker whose config posts to this host.</summary>
        public static string CopyChecker(Dictionary<string, string> settings = null)
        {
            var target = Path.Combine(Path.GetTempPath(), "ipccheck-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(target);
            foreach (var f in Directory.GetFiles(Bin()))
                File.Copy(f, Path.Combine(target, Path.GetFileName(f)), true);
            var config = Path.Combine(target, "IPCCheckServer.exe.config");
            var doc = new XmlDocument();
            doc.Load(config);
            var values = new Dictionary<string, string> { { "PRODUCT_NAME_EN", PortName } };
            if (settings != null)
                foreach (var kv in settings) values[kv.Key] = kv.Value;
            var appSettings = doc.SelectSingleNode("/configuration/appSettings");
            foreach (var kv in values)
            {
                var node = (XmlElement)appSettings.SelectSingleNode("add[@key='" + kv.Key + "']");
                if (node == null)
                {
                    node = doc.CreateElement("add");
                    node.SetAttribute("key", kv.Key);
                    appSettings.AppendChild(node);
                }
                node.SetAttribute("value", kv.Value);
            }
            doc.Save(config);
            return target;
        }

        /// <summary>Runs the checker with the given arguments and returns the messages it posted, in order.</summary>
        public static List<KeyValuePair<string, IpcMsg>> Run(string dir, string args)
        {
            Start();
            lock (Gate)
            {
                lock (ChannelQueue.qMsg) ChannelQueue.qMsg.Clear();
                var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "IPCCheckServer.exe") + "\" " + args)
                {
                    WorkingDirectory = dir,
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    RedirectStandardError = true,
                };
                psi.EnvironmentVariables["MONO_IOMAP"] = "all";
                // The checker's registry and certificate-store changes stay in its folder.
                psi.EnvironmentVariables["HOME"] = dir;
                psi.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(dir, ".config");
                using (var p = Process.Start(psi))
                {
                    p.StandardOutput.ReadToEnd();
                    p.StandardError.ReadToEnd();
                    if (!p.WaitForExit(120000))
                    {
                        p.Kill();
                        throw new TimeoutException("IPCCheckServer " + args);
                    }
                }
                lock (ChannelQueue.qMsg)
                {
                    var list = new List<KeyValuePair<string, IpcMsg>>(ChannelQueue.qMsg);
                    ChannelQueue.qMsg.Clear();
                    return list;
                }
            }
        }
    }
}
