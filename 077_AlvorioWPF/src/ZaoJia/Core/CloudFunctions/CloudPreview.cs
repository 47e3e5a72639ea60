// Own code written for the build: what the file dialog's preview of a cloud project (AlvorioOpenFileDialog
// .LoadPreviewFile) names and no part holds, written from that caller: connecting to a downloaded project's data
// file and taking the connected project. The cloud archive's and .JZS file's ciphers (FileTool, SM4Config) are the
// cloud service's, not rebuilt: with the cloud stand-in no archive ever arrives, and the stand-ins refuse to decrypt.
using System;
using System.IO;
using Alvorio.WPF.ZaoJia.Core.AlvorioOpenFileDialog;
using Newtonsoft.Json.Linq;

namespace Alvorio.WPF.ZaoJia.Core.CloudFunctions
{
    /// <summary>The project data file the preview is connected to.</summary>
    public static class Mb
    {
        public static DataConnection Connection { get; } = new DataConnection();
    }

    public class DataConnection
    {
        public string Path { get; private set; }

        public bool Connect(string path)
        {
            Path = File.Exists(path) ? path : null;
            return Path != null;
        }
    }

    /// <summary>Connects to a downloaded project's data file (of the kind named, e.g. "jsdata").</summary>
    public class ConnectionCreated
    {
        public bool Connected(string path, string kind)
        {
            return Mb.Connection.Connect(path);
        }
    }

    /// <summary>Connects to a settlement (.JZS) file: it must hold JSON.</summary>
    public class S_JsonConfig
    {
        public bool Connected(string path)
        {
            if (!File.Exists(path)) return false;
            try
            {
                JToken.Parse(File.ReadAllText(path));
            }
            catch (Exception)
            {
                return false;
            }
            return Mb.Connection.Connect(path);
        }
    }

    /// <summary>Stand-in: the cloud archive's cipher (not rebuilt).</summary>
    public class FileTool
    {
        public string Decrypt(string text)
        {
            throw new NotSupportedException("The cloud archive's cipher is the cloud service's and is not available here.");
        }
    }

    /// <summary>Stand-in: the .JZS file's cipher (not rebuilt).</summary>
    public static class SM4Config
    {
        public static void DecryptJZS(string source, string destination)
        {
            throw new NotSupportedException("The .JZS file's cipher is the cloud service's and is not available here.");
        }
    }
}

namespace BriraLin.GclZaojiaAPI.server.Function
{
    /// <summary>The project of the connected data file.</summary>
    public class GClassFunction
    {
        private static readonly GClassFunction Instance = new GClassFunction();

        public static GClassFunction GGETInstance()
        {
            return Instance;
        }

        public GcFile GGETGetGClass()
        {
            string path = Alvorio.WPF.ZaoJia.Core.CloudFunctions.Mb.Connection.Path;
            return path == null ? null : new GcFile { Name = Path.GetFileNameWithoutExtension(path), Location = path };
        }
    }
}
