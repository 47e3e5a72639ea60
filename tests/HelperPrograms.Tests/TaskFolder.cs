using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace HelperPrograms.Tests
{
    /// <summary>
    /// A message folder as the client hands it to a helper program: log.json holds the task, the
    /// program's Main gets the folder and writes its reply to EtbpInfoByObject.json.
    /// </summary>
    internal sealed class TaskFolder
    {
        public string Folder { get; }

        public TaskFolder()
        {
            Folder = Path.Combine(Path.GetTempPath(), "helperprograms-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
        }

        public string ReplyFile => Path.Combine(Folder, "EtbpInfoByObject.json");

        public void WriteTask(string taskName, Dictionary<string, string> param, bool withLogFilePath = true)
        {
            var msg = new JObject
            {
                ["TaskName"] = taskName,
                ["ParamData"] = JsonConvert.SerializeObject(param),
                ["LogFilePath"] = withLogFilePath ? Folder : null
            };
            File.WriteAllText(Path.Combine(Folder, "log.json"), msg.ToString(), Encoding.UTF8);
        }

        /// <summary>Runs the program's Main on this folder and returns the reply (null when none was written).</summary>
        public JObject Run(Assembly program, string mainType)
        {
            MethodInfo main = program.GetType(mainType, true).GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            main.Invoke(null, new object[] { new[] { Folder } });
            return File.Exists(ReplyFile) ? JObject.Parse(File.ReadAllText(ReplyFile, Encoding.UTF8)) : null;
        }
    }
}
