// Own code written for the build: the settings-file reads and writes 044's GchzMobanSetViewModel calls on
// FileOperate (the chosen template's items and units, the header rows, the logo). Data is kept as JSON text.
using System;
using System.IO;
using Newtonsoft.Json;

namespace Alvorio.WPF.ZaoJia.Core
{
    public partial class FileOperate
    {
        private static readonly JsonSerializerSettings dataSettings = new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore };

        public void WriteAllData<T>(string path, T data)
        {
            CreateFolder(path);
            File.WriteAllText(path, JsonConvert.SerializeObject(data, dataSettings));
        }

        /// <summary>The data written to path, or default(T) when there is no such file.</summary>
        public T ReadAllData<T>(string path)
        {
            if (!File.Exists(path))
                return default(T);
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path), dataSettings);
        }

        public void WriteAllByet(string path, byte[] data)
        {
            CreateFolder(path);
            File.WriteAllBytes(path, data);
        }

        public void DeleteFile(string path)
        {
            if (File.Exists(path))
                File.Delete(path);
        }

        private static void CreateFolder(string path)
        {
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir) && !Directory.Exists(dir))
                Directory.CreateDirectory(dir);
        }
    }
}
